/*
 * Plots the per-sample server statistics held by a LogDocument as a set of ScottPlot graphs. A
 * frame-time graph fills the upper split panel, and nine count graphs sit in a two-column grid
 * below it. The constructor builds every graph with one placeholder point. OpenDocument later
 * copies the document's samples, keyed by timestamp in milliseconds, into parallel arrays that
 * replace each series' data. All graphs share one X range through linked controls, and moving the
 * mouse over any of them moves a vertical marker on every graph to the sample nearest the cursor;
 * each marker's label reads that sample from the current document. The splitter position is
 * restored from, and saved to, application settings once OnMainFormLoadedAndAppliedSettings has
 * run.
 */
using ScottPlot;
using ServerLogAnalyzer.Misc;
using ServerLogAnalyzer.Model;
using System.Drawing;

namespace ServerLogAnalyzer.Controls
{
    public partial class StatsControl : UserControl
    {
        /// <summary>
        /// Groups one plot control with the series used to find the sample under the mouse and the
        /// vertical marker line that the mouse moves. A graph may hold more series than Plot, but
        /// only Plot is consulted for the nearest-point lookup.
        /// </summary>
        private class Graph
        {
            public FormsPlot Control;
            /// <summary>
            /// Series whose X values GraphControl_MouseMove searches: on the frame-time graph this
            /// is the average series, and on the count graphs it is the first (total) series.
            /// </summary>
            public ScottPlot.Plottable.ScatterPlot Plot;
            /// <summary>
            /// Marker line moved to the hovered sample's X; its label text comes from the
            /// PositionFormatter set in CreateGraphs.
            /// </summary>
            public ScottPlot.Plottable.VLine CurrentTimeLine;
        }

        /// <summary>
        /// Document currently shown. It stays null until OpenDocument first succeeds, and every
        /// marker label formatter reads it at draw time, so labels describe whichever document is
        /// current.
        /// </summary>
        private LogDocument _document;
        /// <summary>
        /// All ten graphs in creation order, frame-time first. CreateGraphs fills this list in the
        /// constructor, so it is non-null once construction finishes.
        /// </summary>
        private List<Graph> _graphs;

        /// <summary>
        /// Series handles kept so UpdateGraphValuesWithDocument can replace their data in place.
        /// Each total/alive or total/active pair shares one graph, and all series start from the
        /// same one-point placeholder.
        /// </summary>
        private ScottPlot.Plottable.ScatterPlot _minTimePlot;
        private ScottPlot.Plottable.ScatterPlot _averageTimePlot;
        private ScottPlot.Plottable.ScatterPlot _maxTimePlot;
        private ScottPlot.Plottable.ScatterPlot _numCharactersPlot;
        private ScottPlot.Plottable.ScatterPlot _numAliveCharactersPlot;
        private ScottPlot.Plottable.ScatterPlot _numPrisonersPlot;
        private ScottPlot.Plottable.ScatterPlot _numAlivePrisonersPlot;
        private ScottPlot.Plottable.ScatterPlot _numZombiesPlot;
        private ScottPlot.Plottable.ScatterPlot _numAliveZombiesPlot;
        private ScottPlot.Plottable.ScatterPlot _numRazorsPlot;
        private ScottPlot.Plottable.ScatterPlot _numAliveRazorsPlot;
        private ScottPlot.Plottable.ScatterPlot _numSentriesPlot;
        private ScottPlot.Plottable.ScatterPlot _numAliveSentriesPlot;
        private ScottPlot.Plottable.ScatterPlot _numAnimalsPlot;
        private ScottPlot.Plottable.ScatterPlot _numAliveAnimalsPlot;
        private ScottPlot.Plottable.ScatterPlot _numVehiclesPlot;
        private ScottPlot.Plottable.ScatterPlot _numTotalItemsInVirtualizationSystemPlot;
        private ScottPlot.Plottable.ScatterPlot _numActiveItemsInVirtualizationSystemPlot;
        private ScottPlot.Plottable.ScatterPlot _numTotalNetworkObjectsPlot;
        private ScottPlot.Plottable.ScatterPlot _numActiveNetworkObjectsPlot;

        /// <summary>
        /// Backing field; the setter compares against it, so assigning the current value again does
        /// no work.
        /// </summary>
        private bool _isAntiAliasedRenderingEnabled = true;

        /// <summary>
        /// Switches every graph between high and low render quality.
        /// </summary>
        public bool IsAntiAliasedRenderingEnabled
        {
            get => _isAntiAliasedRenderingEnabled;
            set
            {
                // Only a real change is applied: each graph gets the matching quality mode and is
                // redrawn at once, so the change is visible without waiting for another refresh.
                if (_isAntiAliasedRenderingEnabled != value)
                {
                    _isAntiAliasedRenderingEnabled = value;

                    foreach (Graph graph in _graphs)
                    {
                        FormsPlot plotControl = graph.Control;
                        if (plotControl != null)
                        {
                            plotControl.Configuration.Quality = _isAntiAliasedRenderingEnabled ? ScottPlot.Control.QualityMode.High : ScottPlot.Control.QualityMode.Low;
                            plotControl.Refresh(fullRender: false, lowQuality: false);
                        }
                    }
                }
            }
        }

        public StatsControl()
        {
            // InitializeComponent must run first because CreateGraphs adds plot controls to
            // _splitContainer.Panel1 and _graphsTableLayoutPanel, which InitializeComponent
            // creates. Until OpenDocument is called, every series shows the single placeholder
            // point (0, 0).
            InitializeComponent();

            CreateGraphs();
        }

        /// <summary>
        /// Shows the given document's stats samples in every graph. A null argument throws. Passing
        /// the instance already shown returns without re-reading its samples, so changes made to
        /// that same object are not picked up by calling this again.
        /// </summary>
        public void OpenDocument(LogDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            if (_document == document)
            {
                return;
            }

            _document = document;

            // Layout is suspended while all twenty series are replaced and every graph refits and
            // redraws. The finally block resumes layout even if an update throws, so the control
            // is not left suspended.
            try
            {
                SuspendLayout();

                UpdateGraphValuesWithDocument(_document);
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Restores the saved splitter position and only afterwards starts listening for splitter
        /// moves. A saved value of 0 counts as nothing saved, which keeps the designer default of
        /// 200. Each call attaches the handler again, so this is meant to run once, after settings
        /// are applied.
        /// </summary>
        public void OnMainFormLoadedAndAppliedSettings()
        {
            if (Properties.Settings.Default.StatsControlSplitterDistance != 0)
            {
                _splitContainer.SplitterDistance = Properties.Settings.Default.StatsControlSplitterDistance;
            }

            // Attaching after the assignment keeps the programmatic position change above from
            // being written straight back into settings.
            _splitContainer.SplitterMoved += _splitContainer_SplitterMoved;
        }

        /// <summary>
        /// Rebuilds the data of every series from the document's samples. One pass over the sorted
        /// dictionary fills a single timestamp array shared by all series, plus one value array per
        /// statistic. Each series is then updated, and each graph's axes are refit and redrawn.
        /// </summary>
        private void UpdateGraphValuesWithDocument(LogDocument document)
        {
            SortedDictionary<long, LogStatsSample> statsSamples;
            // A null document, missing samples or an empty dictionary all fall back to one default
            // sample at timestamp 0. Every array then has exactly one element, and the graphs show
            // a single point instead of being left with the previous data.
            if (document != null && document.StatsSamples != null && document.StatsSamples.Count > 0)
            {
                statsSamples = document.StatsSamples;
            }
            else
            {
                statsSamples = new SortedDictionary<long, LogStatsSample>() { { 0, new LogStatsSample() } };
            }

            // SortedDictionary enumerates keys in ascending order, so timestamps comes out sorted.
            // The keys are milliseconds, matching the X axis formatter and the marker label. For
            // samples at 0, 1000 and 2000 ms, timestamps becomes {0, 1000, 2000} and the axis
            // shows 00:00:00, 00:00:01 and 00:00:02.
            double[] timestamps = new double[statsSamples.Count];

#pragma warning disable format
            double[] averageTimeValues                          = new double[statsSamples.Count];
            double[] minTimeValues                              = new double[statsSamples.Count];
            double[] maxTimeValues                              = new double[statsSamples.Count];
            double[] numCharactersValues                        = new double[statsSamples.Count];
            double[] numAliveCharactersValues                   = new double[statsSamples.Count];
            double[] numPrisonersValues                         = new double[statsSamples.Count];
            double[] numAlivePrisonersValues                    = new double[statsSamples.Count];
            double[] numZombiesValues                           = new double[statsSamples.Count];
            double[] numAliveZombiesValues                      = new double[statsSamples.Count];
            double[] numRazorsValues                            = new double[statsSamples.Count];
            double[] numAliveRazorsValues                       = new double[statsSamples.Count];
            double[] numSentriesValues                          = new double[statsSamples.Count];
            double[] numAliveSentriesValues                     = new double[statsSamples.Count];
            double[] numAnimalsValues                           = new double[statsSamples.Count];
            double[] numAliveAnimalsValues                      = new double[statsSamples.Count];
            double[] numVehiclesValues                          = new double[statsSamples.Count];
            double[] numTotalItemsInVirtualizationSystemValues  = new double[statsSamples.Count];
            double[] numActiveItemsInVirtualizationSystemValues = new double[statsSamples.Count];
            double[] numTotalNetworkObjectsValues               = new double[statsSamples.Count];
            double[] numActiveNetworkObjectsValues              = new double[statsSamples.Count];
#pragma warning restore format

            // index advances once per sample, so element i of every array describes the same
            // sample.
            int index = 0;
            foreach (KeyValuePair<long, LogStatsSample> pair in statsSamples)
            {
                timestamps                                          [index] = pair.Key;
                averageTimeValues                                   [index] = pair.Value.AverageTime;
                minTimeValues                                       [index] = pair.Value.MinTime;
                maxTimeValues                                       [index] = pair.Value.MaxTime;
                numCharactersValues                                 [index] = pair.Value.NumCharacters;
                numAliveCharactersValues                            [index] = pair.Value.NumAliveCharacters;
                numPrisonersValues                                  [index] = pair.Value.NumPrisoners;
                numAlivePrisonersValues                             [index] = pair.Value.NumAlivePrisoners;
                numZombiesValues                                    [index] = pair.Value.NumZombies;
                numAliveZombiesValues                               [index] = pair.Value.NumAliveZombies;
                numRazorsValues                                     [index] = pair.Value.NumRazors;
                numAliveRazorsValues                                [index] = pair.Value.NumAliveRazors;
                numSentriesValues                                   [index] = pair.Value.NumSentries;
                numAliveSentriesValues                              [index] = pair.Value.NumAliveSentries;
                numAnimalsValues                                    [index] = pair.Value.NumAnimals;
                numAliveAnimalsValues                               [index] = pair.Value.NumAliveAnimals;
                numVehiclesValues                                   [index] = pair.Value.NumVehicles;
                numTotalItemsInVirtualizationSystemValues           [index] = pair.Value.NumTotalItemsInVirtualizationSystem;
                numActiveItemsInVirtualizationSystemValues          [index] = pair.Value.NumActiveItemsInVirtualizationSystem;
                numTotalNetworkObjectsValues                        [index] = pair.Value.NumTotalNetworkObjects;
                numActiveNetworkObjectsValues                       [index] = pair.Value.NumActiveNetworkObjects;

                index++;
            }

            // Every series receives the same timestamps array, which is why an X found on one
            // graph is a valid sample key on every other graph.
            _minTimePlot                                       .Update(timestamps, minTimeValues);
            _averageTimePlot                                   .Update(timestamps, averageTimeValues);
            _maxTimePlot                                       .Update(timestamps, maxTimeValues);
            _numCharactersPlot                                 .Update(timestamps, numCharactersValues);
            _numAliveCharactersPlot                            .Update(timestamps, numAliveCharactersValues);
            _numPrisonersPlot                                  .Update(timestamps, numPrisonersValues);
            _numAlivePrisonersPlot                             .Update(timestamps, numAlivePrisonersValues);
            _numZombiesPlot                                    .Update(timestamps, numZombiesValues);
            _numAliveZombiesPlot                               .Update(timestamps, numAliveZombiesValues);
            _numRazorsPlot                                     .Update(timestamps, numRazorsValues);
            _numAliveRazorsPlot                                .Update(timestamps, numAliveRazorsValues);
            _numSentriesPlot                                   .Update(timestamps, numSentriesValues);
            _numAliveSentriesPlot                              .Update(timestamps, numAliveSentriesValues);
            _numAnimalsPlot                                    .Update(timestamps, numAnimalsValues);
            _numAliveAnimalsPlot                               .Update(timestamps, numAliveAnimalsValues);
            _numVehiclesPlot                                   .Update(timestamps, numVehiclesValues);
            _numTotalItemsInVirtualizationSystemPlot           .Update(timestamps, numTotalItemsInVirtualizationSystemValues);
            _numActiveItemsInVirtualizationSystemPlot          .Update(timestamps, numActiveItemsInVirtualizationSystemValues);
            _numTotalNetworkObjectsPlot                        .Update(timestamps, numTotalNetworkObjectsValues);
            _numActiveNetworkObjectsPlot                       .Update(timestamps, numActiveNetworkObjectsValues);

            foreach (Graph graph in _graphs)
            {
                FormsPlot plotControl = graph.Control;
                if (plotControl != null)
                {
                    // Update the plots to fit the data
                    plotControl.Plot.AxisAuto();

                    // Redraw and resize plots
                    plotControl.Refresh(fullRender: false, lowQuality: false);
                }
            }
        }

        /// <summary>
        /// Builds the ten graphs in order, places each one, and creates its series with placeholder
        /// data and its marker label. A final loop then applies the shared settings and links every
        /// graph to every other.
        /// </summary>
        private void CreateGraphs()
        {
            _graphs = new List<Graph>();

            // One shared single-point array serves as placeholder X and Y data for every series
            // until UpdateGraphValuesWithDocument replaces it.
            double[] zero = new double[] { 0 };

            // FPS Graph

            Func<double, string> xAxisLabelFormatCallback = (double time) => TimeSpan.FromMilliseconds(time).ToString();

            // The frame-time graph fills the upper split panel, while the count graphs go into
            // grid cells. The X tick callback above is applied to every graph later and turns
            // milliseconds into TimeSpan text, so 90000 shows as 00:01:30.
            Graph fpsGraph = new Graph();
            _graphs.Add(fpsGraph);
            fpsGraph.Control = new FormsPlot();
            _splitContainer.Panel1.Controls.Add(fpsGraph.Control);

            // Three series share the frame-time graph, added as max, average and min in red, blue
            // and green, with line width 1 and no markers.
            _maxTimePlot = fpsGraph.Control.Plot.AddScatter(zero, zero, Color.Red, 1, 5, ScottPlot.MarkerShape.none, ScottPlot.LineStyle.Solid, "Max Time");
            _averageTimePlot = fpsGraph.Control.Plot.AddScatter(zero, zero, Color.Blue, 1, 5, ScottPlot.MarkerShape.none, ScottPlot.LineStyle.Solid, "Average Time");
            _minTimePlot = fpsGraph.Control.Plot.AddScatter(zero, zero, Color.Green, 1, 5, ScottPlot.MarkerShape.none, ScottPlot.LineStyle.Solid, "Min Time");

            // The mouse marker snaps to points of the average series. All three series get the
            // same X values, so this choice only decides which series is searched.
            fpsGraph.Plot = _averageTimePlot;

            // Add a custom axis tick formatter
            fpsGraph.Control.Plot.YAxis.TickLabelFormat(value => $"{value:F0}ms ({1000.0 / value:F0}FPS), ");

            // Y ticks, set above, read as milliseconds with the matching frame rate: 20 becomes
            // "20ms (50FPS), ". The marker is a 2-pixel black solid vertical line starting at X 0,
            // with its position label turned on below.
            fpsGraph.CurrentTimeLine = fpsGraph.Control.Plot.AddVerticalLine(0, Color.Black, 2, ScottPlot.LineStyle.Solid, null);
            fpsGraph.CurrentTimeLine.PositionLabel = true;
            // Builds the marker label from the current document. The double X is cast to long and
            // looked up exactly, so text appears only when the line sits on a sample timestamp,
            // which GraphControl_MouseMove arranges by snapping to the nearest point.
            fpsGraph.CurrentTimeLine.PositionFormatter = (timestamp) =>
            {
                if (_document == null || _document.StatsSamples == null)
                {
                    return string.Empty;
                }

                LogStatsSample sample;
                if (!_document.StatsSamples.TryGetValue((long)timestamp, out sample))
                {
                    return string.Empty;
                }

                // Elapsed time is rounded to whole seconds: 65400 ms gives 65.4, which rounds to
                // 65 and shows as 00:01:05.
                TimeSpan elapsedTimeSpan = TimeSpan.FromSeconds(Math.Round(timestamp / 1000.0));

                var floatNumberCulture = Statics.FloatNumberFormat;

                // Placeholder 6 puts the elapsed time first, then min, average and max with one
                // decimal each. A sample with MinTime 10, AverageTime 20 and MaxTime 50 at 65400
                // ms reads "00:01:05 - 10.0ms (100.0FPS), 20.0ms (50.0FPS), 50.0ms (20.0FPS)",
                // with digits formatted through Statics.FloatNumberFormat.
                return string.Format("{6} - {0}ms ({1}FPS), {2}ms ({3}FPS), {4}ms ({5}FPS)",
                                        sample.MinTime    .ToString("F1", floatNumberCulture), (1000.0f/sample.MinTime    ).ToString("F1", floatNumberCulture),
                                        sample.AverageTime.ToString("F1", floatNumberCulture), (1000.0f/sample.AverageTime).ToString("F1", floatNumberCulture),
                                        sample.MaxTime    .ToString("F1", floatNumberCulture), (1000.0f/sample.MaxTime    ).ToString("F1", floatNumberCulture),
                                        elapsedTimeSpan);
            };

            // Count graphs fill the five-row, two-column table by (column, row); the characters
            // graph takes column 0 of row 0.
            Graph characterGraph = new Graph();
            _graphs.Add(characterGraph);
            characterGraph.Control = new FormsPlot();
            _graphsTableLayoutPanel.Controls.Add(characterGraph.Control, 0, 0);

            // Count series keep ScottPlot's default colours and line style; only markers are
            // turned off and a legend label is set.
            _numCharactersPlot = characterGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Characters");

            _numAliveCharactersPlot = characterGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Alive Characters");

            // As on every count graph, the total series is the one the marker snaps to.
            characterGraph.Plot = _numCharactersPlot;

            characterGraph.CurrentTimeLine = characterGraph.Control.Plot.AddVerticalLine(0, Color.Black, 2, ScottPlot.LineStyle.Solid, null);
            characterGraph.CurrentTimeLine.PositionLabel = true;
            // The label shows the total, then the alive count in parentheses, so 40 characters
            // with 35 alive reads 40(35). Away from a sample timestamp, or without a document, the
            // label is empty.
            characterGraph.CurrentTimeLine.PositionFormatter = (timestamp) =>
            {
                return _document != null && _document.StatsSamples != null && _document.StatsSamples.TryGetValue((long)timestamp, out LogStatsSample sample) ? $"{sample.NumCharacters}({sample.NumAliveCharacters})" : string.Empty;
            };

            Graph prisonersGraph = new Graph();
            _graphs.Add(prisonersGraph);
            prisonersGraph.Control = new FormsPlot();
            // Prisoners sit beside characters in column 1 of row 0. Zombies and razors fill row 1,
            // and sentries and animals fill row 2, using the same total(alive) label form.
            _graphsTableLayoutPanel.Controls.Add(prisonersGraph.Control, 1, 0);

            _numPrisonersPlot = prisonersGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Prisoners");

            _numAlivePrisonersPlot = prisonersGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Alive Prisoners");

            prisonersGraph.Plot = _numPrisonersPlot;

            prisonersGraph.CurrentTimeLine = prisonersGraph.Control.Plot.AddVerticalLine(0, Color.Black, 2, ScottPlot.LineStyle.Solid, null);
            prisonersGraph.CurrentTimeLine.PositionLabel = true;
            prisonersGraph.CurrentTimeLine.PositionFormatter = (timestamp) =>
            {
                return _document != null && _document.StatsSamples != null && _document.StatsSamples.TryGetValue((long)timestamp, out LogStatsSample sample) ? $"{sample.NumPrisoners}({sample.NumAlivePrisoners})" : string.Empty;
            };

            Graph zombiesGraph = new Graph();
            _graphs.Add(zombiesGraph);
            zombiesGraph.Control = new FormsPlot();
            _graphsTableLayoutPanel.Controls.Add(zombiesGraph.Control, 0, 1);

            _numZombiesPlot = zombiesGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Zombies");

            _numAliveZombiesPlot = zombiesGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Alive Zombies");

            zombiesGraph.Plot = _numZombiesPlot;

            zombiesGraph.CurrentTimeLine = zombiesGraph.Control.Plot.AddVerticalLine(0, Color.Black, 2, ScottPlot.LineStyle.Solid, null);
            zombiesGraph.CurrentTimeLine.PositionLabel = true;
            zombiesGraph.CurrentTimeLine.PositionFormatter = (timestamp) =>
            {
                return _document != null && _document.StatsSamples != null && _document.StatsSamples.TryGetValue((long)timestamp, out LogStatsSample sample) ? $"{sample.NumZombies}({sample.NumAliveZombies})" : string.Empty;
            };

            Graph razorsGraph = new Graph();
            _graphs.Add(razorsGraph);
            razorsGraph.Control = new FormsPlot();
            _graphsTableLayoutPanel.Controls.Add(razorsGraph.Control, 1, 1);

            _numRazorsPlot = razorsGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Razors");

            _numAliveRazorsPlot = razorsGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Alive Razors");

            razorsGraph.Plot = _numRazorsPlot;

            razorsGraph.CurrentTimeLine = razorsGraph.Control.Plot.AddVerticalLine(0, Color.Black, 2, ScottPlot.LineStyle.Solid, null);
            razorsGraph.CurrentTimeLine.PositionLabel = true;
            razorsGraph.CurrentTimeLine.PositionFormatter = (timestamp) =>
            {
                return _document != null && _document.StatsSamples != null && _document.StatsSamples.TryGetValue((long)timestamp, out LogStatsSample sample) ? $"{sample.NumRazors}({sample.NumAliveRazors})" : string.Empty;
            };

            Graph sentriesGraph = new Graph();
            _graphs.Add(sentriesGraph);
            sentriesGraph.Control = new FormsPlot();
            _graphsTableLayoutPanel.Controls.Add(sentriesGraph.Control, 0, 2);

            _numSentriesPlot = sentriesGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Sentries");

            _numAliveSentriesPlot = sentriesGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Alive Sentries");

            sentriesGraph.Plot = _numSentriesPlot;

            sentriesGraph.CurrentTimeLine = sentriesGraph.Control.Plot.AddVerticalLine(0, Color.Black, 2, ScottPlot.LineStyle.Solid, null);
            sentriesGraph.CurrentTimeLine.PositionLabel = true;
            sentriesGraph.CurrentTimeLine.PositionFormatter = (timestamp) =>
            {
                return _document != null && _document.StatsSamples != null && _document.StatsSamples.TryGetValue((long)timestamp, out LogStatsSample sample) ? $"{sample.NumSentries}({sample.NumAliveSentries})" : string.Empty;
            };

            Graph animalsGraph = new Graph();
            _graphs.Add(animalsGraph);
            animalsGraph.Control = new FormsPlot();
            _graphsTableLayoutPanel.Controls.Add(animalsGraph.Control, 1, 2);

            _numAnimalsPlot = animalsGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Animals");

            _numAliveAnimalsPlot = animalsGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Alive Animals");

            animalsGraph.Plot = _numAnimalsPlot;

            animalsGraph.CurrentTimeLine = animalsGraph.Control.Plot.AddVerticalLine(0, Color.Black, 2, ScottPlot.LineStyle.Solid, null);
            animalsGraph.CurrentTimeLine.PositionLabel = true;
            animalsGraph.CurrentTimeLine.PositionFormatter = (timestamp) =>
            {
                return _document != null && _document.StatsSamples != null && _document.StatsSamples.TryGetValue((long)timestamp, out LogStatsSample sample) ? $"{sample.NumAnimals}({sample.NumAliveAnimals})" : string.Empty;
            };

            // Vehicles has a single series, so its label is just the count. It alone occupies
            // column 0 of row 3.
            Graph vehiclesGraph = new Graph();
            _graphs.Add(vehiclesGraph);
            vehiclesGraph.Control = new FormsPlot();
            _graphsTableLayoutPanel.Controls.Add(vehiclesGraph.Control, 0, 3);

            _numVehiclesPlot = vehiclesGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Vehicles");

            vehiclesGraph.Plot = _numVehiclesPlot;

            vehiclesGraph.CurrentTimeLine = vehiclesGraph.Control.Plot.AddVerticalLine(0, Color.Black, 2, ScottPlot.LineStyle.Solid, null);
            vehiclesGraph.CurrentTimeLine.PositionLabel = true;
            vehiclesGraph.CurrentTimeLine.PositionFormatter = (timestamp) =>
            {
                return _document != null && _document.StatsSamples != null && _document.StatsSamples.TryGetValue((long)timestamp, out LogStatsSample sample) ? $"{sample.NumVehicles}" : string.Empty;
            };

            // Virtualized items and network objects share the last of the five rows. Each labels
            // its marker as total followed by active in parentheses.
            Graph numVirtualizationItemsGraph = new Graph();
            _graphs.Add(numVirtualizationItemsGraph);
            numVirtualizationItemsGraph.Control = new FormsPlot();
            _graphsTableLayoutPanel.Controls.Add(numVirtualizationItemsGraph.Control, 0, 4);

            _numTotalItemsInVirtualizationSystemPlot = numVirtualizationItemsGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Total Virtualized Items");
            _numActiveItemsInVirtualizationSystemPlot = numVirtualizationItemsGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Active Virtualized Items");

            numVirtualizationItemsGraph.Plot = _numTotalItemsInVirtualizationSystemPlot;

            numVirtualizationItemsGraph.CurrentTimeLine = numVirtualizationItemsGraph.Control.Plot.AddVerticalLine(0, Color.Black, 2, ScottPlot.LineStyle.Solid, null);
            numVirtualizationItemsGraph.CurrentTimeLine.PositionLabel = true;
            numVirtualizationItemsGraph.CurrentTimeLine.PositionFormatter = (timestamp) =>
            {
                return _document != null && _document.StatsSamples != null && _document.StatsSamples.TryGetValue((long)timestamp, out LogStatsSample sample) ? $"{sample.NumTotalItemsInVirtualizationSystem}({sample.NumActiveItemsInVirtualizationSystem})" : string.Empty;
            };

            Graph networkObjectsGraph = new Graph();
            _graphs.Add(networkObjectsGraph);
            networkObjectsGraph.Control = new FormsPlot();
            _graphsTableLayoutPanel.Controls.Add(networkObjectsGraph.Control, 1, 4);

            _numTotalNetworkObjectsPlot = networkObjectsGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Total Network Objects");
            _numActiveNetworkObjectsPlot = networkObjectsGraph.Control.Plot.AddScatter(zero, zero, markerShape: ScottPlot.MarkerShape.none, label: "Active Network Objects");

            networkObjectsGraph.Plot = _numTotalNetworkObjectsPlot;

            networkObjectsGraph.CurrentTimeLine = networkObjectsGraph.Control.Plot.AddVerticalLine(0, Color.Black, 2, ScottPlot.LineStyle.Solid, null);
            networkObjectsGraph.CurrentTimeLine.PositionLabel = true;
            networkObjectsGraph.CurrentTimeLine.PositionFormatter = (timestamp) =>
            {
                return _document != null && _document.StatsSamples != null && _document.StatsSamples.TryGetValue((long)timestamp, out LogStatsSample sample) ? $"{sample.NumTotalNetworkObjects}({sample.NumActiveNetworkObjects})" : string.Empty;
            };

            // Shared settings are applied in a separate loop after all graphs exist, because
            // linking needs every control to be created. Each control is docked to fill its cell
            // or panel.
            foreach (Graph graph in _graphs)
            {
                FormsPlot plotControl = graph.Control;

                if (plotControl == null)
                {
                    continue;
                }

                // Position the plot control
                plotControl.Dock = DockStyle.Fill;

                // Add a custom X-Axis tick label formatter
                plotControl.Plot.XAxis.TickLabelFormat(xAxisLabelFormatCallback);

                // Customize legend
                plotControl.Plot.Legend().Location = Alignment.UpperLeft;

                // Attach the event handler that redraws the vertical line 
                // whenever the user moves the mouse over the figure
                plotControl.MouseMove += GraphControl_MouseMove;

                // Link the graphs together (Quickly move between the differents stat graphs)
                foreach (Graph otherGraph in _graphs)
                {
                    // Every control links to the nine others on the X axis only. Zooming or
                    // panning time on one graph therefore moves all of them, while each keeps its
                    // own Y range.
                    FormsPlot otherPlotControl = otherGraph.Control;
                    if (otherPlotControl == null || plotControl == otherPlotControl)
                    {
                        continue;
                    }

                    plotControl.Configuration.AddLinkedControl(otherPlotControl, linkX: true, linkY: false, linkZ: false);
                }
            }
        }

        /// <summary>
        /// Snaps the marker on all graphs to the sample nearest the cursor's X on the hovered
        /// graph. The sender is matched back to its Graph entry to reach the series used for
        /// lookup, and events from controls not in _graphs are ignored.
        /// </summary>
        private void GraphControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (_graphs == null) return;

            FormsPlot plot = sender as FormsPlot;
            if (plot == null) return;

            Graph graph = _graphs.Where(item => item.Control == plot).FirstOrDefault();
            if (graph == null || graph.Control == null || graph.Plot == null) return;

            // Item1 of each tuple is an X value: first the cursor's X in plot units, then the X of
            // the nearest point in Graph.Plot, which is one of the shared timestamps.
            double mouseCoordX = graph.Control.GetMouseCoordinates().Item1;
            double pointNearestX = graph.Plot.GetPointNearestX(mouseCoordX).Item1;
            
            // Every graph, the hovered one included, gets the same X and is rendered immediately,
            // so each marker label is re-evaluated against the document on each mouse move.
            foreach (Graph targetGraph in _graphs)
            {
                if (targetGraph.Control != null && targetGraph.CurrentTimeLine != null)
                {
                    // place the vertical line the nearest X point
                    targetGraph.CurrentTimeLine.X = pointNearestX;

                    // redraw the plot
                    targetGraph.Control.Render();
                }
            }
        }

        /// <summary>
        /// Persists the splitter position after the user moves it. Comparing first skips touching
        /// settings when the distance is unchanged, and Save writes the settings out on every real
        /// change.
        /// </summary>
        private void _splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (Properties.Settings.Default.StatsControlSplitterDistance != _splitContainer.SplitterDistance)
            {
                Properties.Settings.Default.StatsControlSplitterDistance = _splitContainer.SplitterDistance;
                Properties.Settings.Default.Save();
            }
        }
    }
}

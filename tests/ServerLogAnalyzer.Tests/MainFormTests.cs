/*
 * Drives MainForm the way a user would, through its menu items, dialogs, drag-and-drop and mouse
 * overrides, and checks the caption, the graphs and the saved settings. Each form is built by
 * NewMainForm, which first puts Settings.Default into a known state. Dialogs are modal, so a test
 * registers its handling with OnNextDialog before the action that opens one. Protected overrides,
 * private handlers and private fields are reached by name through Invoke and Field.
 */
using ServerLogAnalyzer.Controls;
using ServerLogAnalyzer.Misc;
using ServerLogAnalyzer.Properties;
using static ServerLogAnalyzer.Tests.TestHelpers;

namespace ServerLogAnalyzer.Tests;

public class MainFormTests
{
    /// <summary>
    /// The first line has no stats marker, and the three stats lines are 5000 and 5050 ms apart, so
    /// the X values are 0, 5000 and 10050.
    /// </summary>
    private static readonly string[] Log =
    {
        "[2026.03.22-00.32.10:000][  0]LogInit: Display: Starting Game.",
        StatsLine("00.32.13:756", 680, 41.1f),
        StatsLine("00.32.18:756", 690, 40.0f),
        StatsLine("00.32.23:806", 700, 20.0f),
    };

    /// <summary>
    /// A main form shown as the program starts it, with the window placement of a start after
    /// the first.
    /// </summary>
    private static MainForm ShowMainForm(bool isFirstStart = false)
    {
        var form = NewMainForm(isFirstStart);
        form.Show();
        return form;
    }

    /// <summary>
    /// Resets the window and rendering settings so that earlier tests' saves don't carry over. A
    /// SettingsVersion of 0 differs from Statics.SettingsVersion, so the stored placement is left
    /// unused, as on a first start.
    /// </summary>
    private static MainForm NewMainForm(bool isFirstStart = false)
    {
        Settings.Default.SettingsVersion = isFirstStart ? 0 : Statics.SettingsVersion;
        Settings.Default.MainFormIsMinimized = false;
        Settings.Default.MainFormIsMaximized = false;
        Settings.Default.MainFormLocation = new Point(10, 10);
        Settings.Default.MainFormSize = new Size(1000, 800);
        Settings.Default.IsAntiAliasedRenderingEnabled = true;
        return new MainForm();
    }

    /// <summary>
    /// Opens the log by dropping it, the same way a user's drop does.
    /// </summary>
    private static MainForm ShowMainFormWithLog(string path)
    {
        var form = ShowMainForm();
        new DropTarget(form).Drop(path);
        return form;
    }

    /// <summary>
    /// Reaches MainForm's drag-and-drop overrides as Windows Forms does.
    /// </summary>
    private class DropTarget
    {
        private readonly MainForm _form;

        public DropTarget(MainForm form) => _form = form;

        public DragDropEffects Over(params string[] paths)
        {
            var e = Args(paths);
            Invoke(_form, "OnDragOver", e);
            return e.Effect;
        }

        public void Drop(params string[] paths) => Invoke(_form, "OnDragDrop", Args(paths));

        /// <summary>
        /// The files arrive as a FileDrop string array, with Copy as the only allowed effect. The
        /// effect starts as None, so the form accepts a drag only by setting it to Copy.
        /// </summary>
        private static DragEventArgs Args(string[] paths) =>
            new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
    }

    [Fact]
    public void Start_ShowsCaptionAndGraphsAndOpensMaximizedTheFirstTime()
    {
        using var form = NewMainForm(isFirstStart: true);
        // No window manager runs under Xvfb to maximize a shown window, so the form loads before
        // it has one.
        Invoke(form, "OnLoad", EventArgs.Empty);

        Assert.Equal("Server Log Analyzer", form.Text);
        // Settings version 0 opens the window maximized.
        Assert.Equal(FormWindowState.Maximized, form.WindowState);
        var graphs = Graphs(form);
        Assert.Equal(10, graphs.Count);
        var splitContainer = Field<SplitContainer>(StatsControl(form), "_splitContainer");
        // The first graph fills the split container's upper panel on its own, and the other nine
        // sit in the table layout, in order.
        Assert.Same(graphs[0].Control, splitContainer.Panel1.Controls.Cast<Control>().Single());
        Assert.Equal(graphs.Skip(1).Select(graph => graph.Control), Field<TableLayoutPanel>(StatsControl(form), "_graphsTableLayoutPanel").Controls.Cast<Control>());
    }

    [Fact]
    public void FileOpen_FillsEveryGraphFromTheChosenFileAndKeepsItWhenAnotherCannotBeRead()
    {
        var path = WriteLog(Log);
        using var form = ShowMainForm();

        // Registered before the click, since the modal file dialog blocks until it closes.
        OnNextDialog(dialog =>
        {
            // Mono's file dialog: the file name box and the Open button.
            var controls = Descendants(dialog).ToList();
            controls.OfType<ComboBox>().Single(comboBox => comboBox.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            controls.OfType<Button>().Single(button => button.Text == "Open").PerformClick();
        });
        MenuItem(form, "Open...").PerformClick();

        Assert.Equal("Server Log Analyzer - " + path, form.Text);
        // Every graph gets the same three X values: milliseconds from the first stats line.
        Assert.All(Graphs(form), graph => Assert.Equal(new double[] { 0, 5000, 10050 }, Xs(graph.Plot)));

        string message = null;
        OnNextDialog(messageBox =>
        {
            message = messageBox.Text;
            messageBox.Close();
        });
        // FileOpen is reached by name with a path that does not exist, so the parse fails.
        Invoke(form, "FileOpen", path + ".missing");

        Assert.Equal(form.Text, message);
        Assert.Equal("Server Log Analyzer - " + path, form.Text);
        // The failed open leaves the earlier document and its three samples in place.
        Assert.Equal(3, Xs(Graphs(form)[0].Plot).Length);
    }

    private static IEnumerable<Control> Descendants(Control control) =>
        control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));

    [Fact]
    public void DragAndDrop_AcceptsLogFilesAndOpensTheFirst()
    {
        var path = WriteLog(Log);
        using var form = ShowMainForm();
        var dropTarget = new DropTarget(form);

        // A drag holding no .log file is refused, while one .log among other files is enough for
        // it to be accepted.
        Assert.Equal(DragDropEffects.None, dropTarget.Over("notes.txt"));
        Assert.Equal(DragDropEffects.Copy, dropTarget.Over("notes.txt", path));
        // The second file holds only the start line. The caption and the three samples show that
        // the first file is the one opened.
        dropTarget.Drop(path, WriteLog(Log[0]));

        Assert.Equal("Server Log Analyzer - " + path, form.Text);
        Assert.Equal(3, Xs(Graphs(form)[1].Plot).Length);
    }

    [Fact]
    public void TimeMarker_PutsEveryGraphsMarkerOnTheSampleNearestTheMouse()
    {
        using var form = ShowMainFormWithLog(WriteLog(Log));
        var graphs = Graphs(form);
        var countGraph = graphs[1].Control;

        // Past the right end of the data, the nearest sample is the last one.
        Invoke(countGraph, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, countGraph.ClientSize.Width - 1, 10, 0));

        // Moving the mouse over one graph moves the marker on all ten.
        Assert.All(graphs, graph => Assert.Equal(10050, graph.TimeLine.X));
        // Elapsed 10050 ms shows as 00:00:10, followed by each frame time with 1000 divided by it
        // as FPS, so 20.0 ms gives 50.0FPS.
        Assert.Equal("00:00:10 - 35.7ms (28.0FPS), 20.0ms (50.0FPS), 87.2ms (11.5FPS)", graphs[0].TimeLine.PositionFormatter(10050));
        Assert.Equal("700(646)", graphs[1].TimeLine.PositionFormatter(10050));
    }

    [Fact]
    public void MouseWheel_GivesEveryGraphTheSameTimeRange()
    {
        using var form = ShowMainFormWithLog(WriteLog(Log));
        var graphs = Graphs(form);
        var fpsGraph = graphs[0].Control;

        // A Delta of 120 is one notch forward at mid-width, which shrinks the time range to 80%:
        // with the axis fitted to the data, 10050 ms across becomes 8040.
        Invoke(fpsGraph, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, fpsGraph.ClientSize.Width / 2, 10, 120));

        var range = XRange(fpsGraph);
        Assert.True(range.Max - range.Min < 10050);
        // The wheeled graph passes its limits to its linked controls, so every graph ends with the
        // same range.
        Assert.All(graphs, graph => Assert.Equal(range, XRange(graph.Control)));
    }

    /// <summary>
    /// Min and Max are internal to the axis, so they are read by name.
    /// </summary>
    private static (double Min, double Max) XRange(ScottPlot.FormsPlot control) =>
        (Field<double>(control.Plot.XAxis, "Min"), Field<double>(control.Plot.XAxis, "Max"));

    [Fact]
    public void AntiAliasedRendering_SwitchesEveryGraphAndComesBackAtTheNextStart()
    {
        using (var form = ShowMainForm())
        {
            MenuItem(form, "Anti-Aliased Rendering").PerformClick();

            Assert.All(Graphs(form), graph => Assert.Equal(ScottPlot.Control.QualityMode.Low, graph.Control.Configuration.Quality));
        }

        // Reload discards whatever is only in memory, so false here means the click saved the
        // setting.
        Settings.Default.Reload();
        Assert.False(Settings.Default.IsAntiAliasedRenderingEnabled);
        // Built without NewMainForm, so it starts from the reloaded settings.
        using var nextForm = new MainForm();
        nextForm.Show();

        Assert.False(MenuItem(nextForm, "Anti-Aliased Rendering").Checked);
        Assert.All(Graphs(nextForm), graph => Assert.Equal(ScottPlot.Control.QualityMode.Low, graph.Control.Configuration.Quality));
    }

    [Fact]
    public void Refresh_ReadsTheOpenFileAgain()
    {
        var path = WriteLog(Log);
        using var form = ShowMainFormWithLog(path);

        File.AppendAllLines(path, new[] { StatsLine("00.32.28:806", 710) });
        MenuItem(form, "Refresh").PerformClick();

        Assert.All(Graphs(form), graph => Assert.Equal(4, Xs(graph.Plot).Length));
    }

    [Fact]
    public void AutoRefresh_ReadsTheFileAtOnceAndAgainEveryFiveSeconds()
    {
        var path = WriteLog(Log);
        using var form = ShowMainFormWithLog(path);
        File.AppendAllLines(path, new[] { StatsLine("00.32.28:806", 710) });
        var autoRefresh = MenuItem(form, "Auto Refresh");

        // Turning it on reads the file at once and shows a 5-second countdown in the caption.
        autoRefresh.PerformClick();

        Assert.Equal("Server Log Analyzer - " + path + " (Auto Refresh in 5s)", form.Text);
        Assert.Equal(4, Xs(Graphs(form)[0].Plot).Length);

        File.AppendAllLines(path, new[] { StatsLine("00.32.33:806", 720) });
        // 100 ms ticks: the countdown passes zero on the 51st.
        for (var tick = 0; tick < 50; tick++)
            Invoke(form, "_autoRefreshTimer_Tick", form, EventArgs.Empty);
        // Fifty ticks leave the countdown short of zero, so the fifth line is not read yet.
        Assert.Equal(4, Xs(Graphs(form)[0].Plot).Length);
        Invoke(form, "_autoRefreshTimer_Tick", form, EventArgs.Empty);
        Assert.Equal(5, Xs(Graphs(form)[0].Plot).Length);

        // While a failed reload's error box is open, no tick may open another.
        File.Move(path, path + ".away");
        var timer = Field<System.Windows.Forms.Timer>(form, "_autoRefreshTimer");
        bool? isTimerRunningUnderError = null;
        OnNextDialog(messageBox =>
        {
            isTimerRunningUnderError = timer.Enabled;
            messageBox.Close();
        });
        MenuItem(form, "Refresh").PerformClick();
        // The timer was stopped while the box was open and started again once it closed.
        Assert.False(isTimerRunningUnderError);
        Assert.True(timer.Enabled);
        File.Move(path + ".away", path);

        autoRefresh.PerformClick();

        Assert.Equal("Server Log Analyzer - " + path, form.Text);
        // Turning it off discards the timer itself rather than just stopping it.
        Assert.Null(Field<object>(form, "_autoRefreshTimer"));
    }

    [Fact]
    public void Closing_SavesWindowPlacementAndSplitterAndTheNextStartRestoresThem()
    {
        using (var form = ShowMainForm())
        {
            form.Location = new Point(120, 60);
            form.Size = new Size(900, 700);
            Field<SplitContainer>(StatsControl(form), "_splitContainer").SplitterDistance = 300;
            form.Close();
        }

        Settings.Default.Reload();
        using var nextForm = new MainForm();
        nextForm.Show();

        // The saved SettingsVersion matches, so the stored placement is used rather than the first
        // start's maximized window.
        Assert.Equal(FormWindowState.Normal, nextForm.WindowState);
        Assert.Equal(new Point(120, 60), nextForm.Location);
        Assert.Equal(new Size(900, 700), nextForm.Size);
        Assert.Equal(300, Field<SplitContainer>(StatsControl(nextForm), "_splitContainer").SplitterDistance);
    }

    [Fact]
    public void About_ShowsNameAndVersion()
    {
        using var form = ShowMainForm();
        string[] texts = null;
        OnNextDialog(dialog =>
        {
            // The dialog's controls in the order they were added: name, version, then OK.
            texts = dialog.Controls.Cast<Control>().Select(control => control.Text).ToArray();
            dialog.Controls.OfType<Button>().Single().PerformClick();
        });

        MenuItem(form, "About Server Log Analyzer").PerformClick();

        // The version label shows three parts of the built assembly's version.
        Assert.Equal(new[] { "Server Log Analyzer", "Version 1.0.0", "OK" }, texts);
    }

    [Fact]
    public void Exit_ClosesAndSavesTheSettings()
    {
        // Not in a using block, because Exit should dispose the form itself; this first start
        // stores settings version 0.
        var form = ShowMainForm(isFirstStart: true);

        MenuItem(form, "Exit").PerformClick();

        Assert.True(form.IsDisposed);
        Settings.Default.Reload();
        // Exit saved the settings, replacing the first start's 0 with the current SettingsVersion.
        Assert.Equal(Statics.SettingsVersion, Settings.Default.SettingsVersion);
    }
}

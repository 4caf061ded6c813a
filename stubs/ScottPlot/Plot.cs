// Stand-in for ScottPlot 4: the plot of a FormsPlot, its series, axes and legend, and the drawing
// of all of them with System.Drawing.
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using ScottPlot.Plottable;

namespace ScottPlot;

public class Plot
{
    // Series added without a colour take the next of these, so the series of one plot differ.
    private static readonly Color[] Palette =
    {
        Color.FromArgb(31, 119, 180),
        Color.FromArgb(255, 127, 14),
        Color.FromArgb(44, 160, 44),
        Color.FromArgb(214, 39, 40),
    };

    private const int Margin = 10;

    private readonly List<ScatterPlot> _scatterPlots = new();
    private readonly List<VLine> _verticalLines = new();
    private readonly Legend _legend = new();

    public Axis XAxis { get; } = new();
    public Axis YAxis { get; } = new();

    public ScatterPlot AddScatter(double[] xs, double[] ys, Color? color = null, float lineWidth = 1, float markerSize = 5,
        MarkerShape markerShape = MarkerShape.none, LineStyle lineStyle = LineStyle.Solid, string label = null)
    {
        // markerSize, markerShape and lineStyle have only one way to be drawn here: no markers and
        // a solid line.
        var scatterPlot = new ScatterPlot(xs, ys)
        {
            Color = color ?? Palette[_scatterPlots.Count % Palette.Length],
            LineWidth = lineWidth,
            Label = label,
        };
        _scatterPlots.Add(scatterPlot);
        return scatterPlot;
    }

    public VLine AddVerticalLine(double x, Color color, float width, LineStyle style, string label)
    {
        var verticalLine = new VLine { X = x, Color = color, LineWidth = width, Label = label };
        _verticalLines.Add(verticalLine);
        return verticalLine;
    }

    public Legend Legend() => _legend;

    /// <summary>
    /// Fits both axes to the data of the scatter plots, with room above and below the values.
    /// </summary>
    public void AxisAuto()
    {
        if (_scatterPlots.Count == 0)
            return;

        XAxis.Fit(_scatterPlots.SelectMany(scatterPlot => scatterPlot.Xs), 0);
        YAxis.Fit(_scatterPlots.SelectMany(scatterPlot => scatterPlot.Ys), 0.1);
    }

    /// <summary>
    /// The data area leaves room on the left for the widest Y tick label and below for the X
    /// tick labels.
    /// </summary>
    internal Rectangle GetDataArea(Size size, Font font)
    {
        var height = Math.Max(1, size.Height - font.Height - 2 * Margin);
        var labelWidth = GetYTicks(height, font)
            .Select(tick => TextRenderer.MeasureText(YAxis.Format(tick), font).Width)
            .DefaultIfEmpty(0)
            .Max();
        return new Rectangle(labelWidth + Margin, Margin, Math.Max(1, size.Width - labelWidth - 2 * Margin), height);
    }

    /// <summary>
    /// The Y ticks that the data area makes room for are the ones drawn, three lines apart.
    /// </summary>
    private IEnumerable<double> GetYTicks(int height, Font font) => YAxis.GetTicks(height, 3 * font.Height);

    internal PointF ToPixel(Rectangle dataArea, double x, double y)
    {
        return new PointF(XAxis.ToPixel(x, dataArea.Left, dataArea.Width), YAxis.ToPixel(y, dataArea.Bottom, -dataArea.Height));
    }

    internal void Render(Graphics graphics, Size size, Font font, bool isAntiAliased)
    {
        graphics.SmoothingMode = isAntiAliased ? SmoothingMode.AntiAlias : SmoothingMode.None;
        graphics.TextRenderingHint = isAntiAliased ? TextRenderingHint.AntiAlias : TextRenderingHint.SingleBitPerPixel;
        graphics.Clear(Color.White);

        var dataArea = GetDataArea(size, font);
        var xLabelWidth = new[] { XAxis.Min, XAxis.Max }.Max(x => TextRenderer.MeasureText(XAxis.Format(x), font).Width);
        foreach (var tick in XAxis.GetTicks(dataArea.Width, xLabelWidth + 2 * Margin))
        {
            var x = ToPixel(dataArea, tick, 0).X;
            graphics.DrawLine(Pens.Gainsboro, x, dataArea.Top, x, dataArea.Bottom);
            var text = XAxis.Format(tick);
            graphics.DrawString(text, font, Brushes.Black, x - graphics.MeasureString(text, font).Width / 2, dataArea.Bottom);
        }

        foreach (var tick in GetYTicks(dataArea.Height, font))
        {
            var y = ToPixel(dataArea, 0, tick).Y;
            graphics.DrawLine(Pens.Gainsboro, dataArea.Left, y, dataArea.Right, y);
            var text = YAxis.Format(tick);
            var textSize = graphics.MeasureString(text, font);
            graphics.DrawString(text, font, Brushes.Black, dataArea.Left - textSize.Width, y - textSize.Height / 2);
        }

        graphics.DrawRectangle(Pens.Black, dataArea);

        graphics.SetClip(dataArea);
        foreach (var scatterPlot in _scatterPlots)
            scatterPlot.Render(graphics, this, dataArea);
        graphics.ResetClip();

        // The labels of the vertical lines lie under the data area, outside the clip.
        foreach (var verticalLine in _verticalLines)
            verticalLine.Render(graphics, this, dataArea, size, font);

        _legend.Render(graphics, dataArea, font,
            _scatterPlots.Select(scatterPlot => (scatterPlot.Label, scatterPlot.Color))
                .Concat(_verticalLines.Select(verticalLine => (verticalLine.Label, verticalLine.Color))));
    }
}

public class Axis
{
    private Func<double, string> _tickLabelFormat = value => value.ToString("G5");

    internal double Min { get; private set; }
    internal double Max { get; private set; } = 1;

    public void TickLabelFormat(Func<double, string> tickLabelFormat)
    {
        _tickLabelFormat = tickLabelFormat;
    }

    internal string Format(double value) => _tickLabelFormat(value);

    internal void SetLimits(double min, double max)
    {
        Min = min;
        Max = max;
    }

    /// <summary>
    /// Fits the limits to the values, with margin times their span added on both sides. A single
    /// value gets a span of 2 around it, since an empty range can't be drawn.
    /// </summary>
    internal void Fit(IEnumerable<double> values, double margin)
    {
        double min = values.Min(), max = values.Max();
        var padding = max > min ? (max - min) * margin : 1;
        SetLimits(min - padding, max + padding);
    }

    /// <summary>
    /// Maps a value to a pixel; a negative length runs the pixels up from start, as on the Y axis.
    /// </summary>
    internal float ToPixel(double value, int start, int length) => (float)(start + (value - Min) / (Max - Min) * length);

    internal double ToValue(float pixel, int start, int length) => Min + (pixel - start) / length * (Max - Min);

    /// <summary>
    /// Ticks at a round step of 1, 2 or 5 times a power of ten, at least minSpacing pixels apart.
    /// </summary>
    internal IEnumerable<double> GetTicks(int pixels, int minSpacing)
    {
        var roughStep = (Max - Min) * minSpacing / Math.Max(1, pixels);
        var magnitude = Math.Pow(10, Math.Floor(Math.Log10(roughStep)));
        var step = new[] { 1, 2, 5, 10 }.Select(factor => factor * magnitude).First(candidate => candidate >= roughStep);
        for (var index = Math.Ceiling(Min / step); index * step <= Max; index++)
            yield return index * step;
    }
}

public class Legend
{
    /// <summary>
    /// The corner of the data area where the legend is drawn; upper left is the only one.
    /// </summary>
    public Alignment Location { get; set; } = Alignment.UpperLeft;

    internal void Render(Graphics graphics, Rectangle dataArea, Font font, IEnumerable<(string Label, Color Color)> items)
    {
        var labelled = items.Where(item => item.Label != null).ToList();
        if (labelled.Count == 0)
            return;

        const int sampleWidth = 20, padding = 4;
        var lineHeight = font.Height;
        var width = sampleWidth + 3 * padding + (int)labelled.Max(item => graphics.MeasureString(item.Label, font).Width);
        var box = new Rectangle(dataArea.Left + padding, dataArea.Top + padding, width, labelled.Count * lineHeight + 2 * padding);
        graphics.FillRectangle(Brushes.White, box);
        graphics.DrawRectangle(Pens.Black, box);

        for (var index = 0; index < labelled.Count; index++)
        {
            var y = box.Top + padding + index * lineHeight;
            using (var pen = new Pen(labelled[index].Color, 2))
                graphics.DrawLine(pen, box.Left + padding, y + lineHeight / 2, box.Left + padding + sampleWidth, y + lineHeight / 2);
            graphics.DrawString(labelled[index].Label, font, Brushes.Black, box.Left + 2 * padding + sampleWidth, y);
        }
    }
}

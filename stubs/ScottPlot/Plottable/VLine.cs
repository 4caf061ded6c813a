// Stand-in for ScottPlot 4: a vertical line across the data area, with an optional label of its
// position.
namespace ScottPlot.Plottable;

public class VLine
{
    public double X { get; set; }

    /// <summary>
    /// While true, PositionFormatter(X) is drawn where the line meets the X axis.
    /// </summary>
    public bool PositionLabel { get; set; }

    public Func<double, string> PositionFormatter { get; set; }

    internal Color Color { get; set; }
    internal float LineWidth { get; set; }
    internal string Label { get; set; }

    internal void Render(Graphics graphics, Plot plot, Rectangle dataArea, Size size, Font font)
    {
        var x = plot.ToPixel(dataArea, X, 0).X;
        using (var pen = new Pen(Color, LineWidth))
            graphics.DrawLine(pen, x, dataArea.Top, x, dataArea.Bottom);

        var text = PositionLabel ? PositionFormatter?.Invoke(X) : null;
        if (string.IsNullOrEmpty(text))
            return;

        // The label covers the tick labels under the line, kept inside the control.
        var textSize = graphics.MeasureString(text, font);
        var left = Math.Max(0, Math.Min(x - textSize.Width / 2, size.Width - textSize.Width));
        using var brush = new SolidBrush(Color);
        graphics.FillRectangle(brush, left, dataArea.Bottom, textSize.Width, textSize.Height);
        graphics.DrawString(text, font, Brushes.White, left, dataArea.Bottom);
    }
}

// Stand-in for ScottPlot 4: a scatter series, drawn as a line through its points in X order.
namespace ScottPlot.Plottable;

public class ScatterPlot
{
    internal ScatterPlot(double[] xs, double[] ys)
    {
        Update(xs, ys);
    }

    internal double[] Xs { get; private set; }
    internal double[] Ys { get; private set; }
    internal Color Color { get; set; }
    internal float LineWidth { get; set; }
    internal string Label { get; set; }

    public void Update(double[] xs, double[] ys)
    {
        Xs = xs;
        Ys = ys;
    }

    public (double x, double y, int index) GetPointNearestX(double x)
    {
        var nearest = 0;
        for (var index = 1; index < Xs.Length; index++)
        {
            if (Math.Abs(Xs[index] - x) < Math.Abs(Xs[nearest] - x))
                nearest = index;
        }

        return (Xs[nearest], Ys[nearest], nearest);
    }

    internal void Render(Graphics graphics, Plot plot, Rectangle dataArea)
    {
        // A single point has no line to draw, and the stand-in draws no markers.
        if (Xs.Length < 2)
            return;

        var points = new PointF[Xs.Length];
        for (var index = 0; index < Xs.Length; index++)
            points[index] = plot.ToPixel(dataArea, Xs[index], Ys[index]);

        using var pen = new Pen(Color, LineWidth);
        graphics.DrawLines(pen, points);
    }
}

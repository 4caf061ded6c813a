// Stand-in for ScottPlot 4's WinForms control: draws its Plot, reports the mouse's data
// coordinates and zooms the X axis with the mouse wheel.
using System.Windows.Forms;

namespace ScottPlot;

public class FormsPlot : UserControl
{
    private Point _mousePosition;

    public FormsPlot()
    {
        DoubleBuffered = true;
        ResizeRedraw = true;
    }

    public Plot Plot { get; } = new();

    public Control.Configuration Configuration { get; } = new();

    /// <summary>
    /// The stand-in draws everything on each paint, at the quality of the configuration, so a
    /// full and a quick refresh are the same.
    /// </summary>
    public void Refresh(bool fullRender, bool lowQuality)
    {
        Invalidate();
    }

    public void Render()
    {
        Invalidate();
    }

    public (double x, double y) GetMouseCoordinates()
    {
        var dataArea = Plot.GetDataArea(ClientSize, Font);
        return (Plot.XAxis.ToValue(_mousePosition.X, dataArea.Left, dataArea.Width),
            Plot.YAxis.ToValue(_mousePosition.Y, dataArea.Bottom, -dataArea.Height));
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        // Recorded before the MouseMove handlers run, since they ask for the mouse coordinates.
        _mousePosition = e.Location;
        base.OnMouseMove(e);
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);

        // The wheel goes to the focused control, so the graph under the mouse takes the focus.
        Focus();
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);

        // Each notch forward shows 80% of the time range and each notch back 125%, about the
        // time under the cursor, which stays where it is.
        _mousePosition = e.Location;
        var x = GetMouseCoordinates().x;
        var scale = Math.Pow(0.8, e.Delta / 120.0);
        Plot.XAxis.SetLimits(x - (x - Plot.XAxis.Min) * scale, x + (Plot.XAxis.Max - x) * scale);
        Invalidate();
        Configuration.UpdateLinkedControls(Plot);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        Plot.Render(e.Graphics, ClientSize, Font, Configuration.Quality == Control.QualityMode.High);
    }
}

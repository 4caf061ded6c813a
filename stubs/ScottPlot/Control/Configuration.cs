// Stand-in for ScottPlot 4: the FormsPlot's configuration, its render quality and its linked
// controls.
namespace ScottPlot.Control;

public enum QualityMode
{
    Low,
    High,
}

public class Configuration
{
    private readonly List<(FormsPlot Control, bool LinkX, bool LinkY)> _linkedControls = new();

    /// <summary>
    /// High draws anti-aliased and Low does not. High is the default, as in the library, where
    /// only dragging draws in low quality.
    /// </summary>
    public QualityMode Quality { get; set; } = QualityMode.High;

    /// <summary>
    /// linkZ has nothing to act on here: the stand-in has no layout for linked controls to share.
    /// </summary>
    public void AddLinkedControl(FormsPlot otherPlot, bool linkX, bool linkY, bool linkZ)
    {
        _linkedControls.Add((otherPlot, linkX, linkY));
    }

    /// <summary>
    /// Gives each linked control the limits of the plot that changed. The linked controls don't
    /// pass them on, so controls linked to each other don't bounce the change back and forth.
    /// </summary>
    internal void UpdateLinkedControls(Plot plot)
    {
        foreach (var (control, linkX, linkY) in _linkedControls)
        {
            if (linkX)
                control.Plot.XAxis.SetLimits(plot.XAxis.Min, plot.XAxis.Max);
            if (linkY)
                control.Plot.YAxis.SetLimits(plot.YAxis.Min, plot.YAxis.Max);
            control.Invalidate();
        }
    }
}

// Stand-in for ScottPlot 4: the enums that StatsControl names, with only the members it uses.
namespace ScottPlot;

// Markers are never drawn by the stand-in, so the only shape is none.
public enum MarkerShape
{
    none,
}

public enum LineStyle
{
    Solid,
}

public enum Alignment
{
    UpperLeft,
}

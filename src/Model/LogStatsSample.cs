namespace ServerLogAnalyzer.Model;

/// <summary>
/// One stats line of the log: the frame times in milliseconds, and the counts, most of them as
/// total and alive (or active).
/// </summary>
public class LogStatsSample
{
    public float MinTime { get; set; }
    public float AverageTime { get; set; }
    public float MaxTime { get; set; }

    public int NumCharacters { get; set; }
    public int NumAliveCharacters { get; set; }
    public int NumPrisoners { get; set; }
    public int NumAlivePrisoners { get; set; }
    public int NumZombies { get; set; }
    public int NumAliveZombies { get; set; }
    public int NumRazors { get; set; }
    public int NumAliveRazors { get; set; }
    public int NumSentries { get; set; }
    public int NumAliveSentries { get; set; }
    public int NumAnimals { get; set; }
    public int NumAliveAnimals { get; set; }
    public int NumVehicles { get; set; }
    public int NumTotalItemsInVirtualizationSystem { get; set; }
    public int NumActiveItemsInVirtualizationSystem { get; set; }
    public int NumTotalNetworkObjects { get; set; }
    public int NumActiveNetworkObjects { get; set; }
}

namespace ServerLogAnalyzer.Model;

public class LogDocument
{
    public LogDocument(string filePath)
    {
        FilePath = filePath;
    }

    /// <summary>
    /// The parsed file, which a refresh parses again.
    /// </summary>
    public string FilePath { get; }

    /// <summary>
    /// Keyed by the sample's time in milliseconds from the first stats line.
    /// </summary>
    public SortedDictionary<long, LogStatsSample> StatsSamples { get; } = new SortedDictionary<long, LogStatsSample>();
}

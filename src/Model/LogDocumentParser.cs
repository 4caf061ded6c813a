using System.Globalization;
using System.Text.RegularExpressions;
using ServerLogAnalyzer.Misc;

namespace ServerLogAnalyzer.Model;

public static class LogDocumentParser
{
    #region Fields

    private const string StatsLineMarker = "Global Stats:";
    private const string TimeFormat = "yyyy.MM.dd-HH.mm.ss:fff";

    /// <summary>
    /// [time][frame]Category: Global Stats: the min, average and max frame times, each with its
    /// rate, which is not kept; then characters, prisoners, zombies, razors, sentries and animals
    /// as total (alive), vehicles, and virtualized items and network objects as total (active).
    /// </summary>
    private static readonly Regex StatsLineRegex = new Regex(
        @"^\[(?<time>[^\]]*)\]\[\s*\d+\]\w+:\s*" + StatsLineMarker +
        FrameTime("min") + "," + FrameTime("average") + "," + FrameTime("max") + @"\s*\|" +
        Counts("C") + "," + Counts("P") + "," + Counts("Z") + "," + Counts("R") + "," + Counts("S") + "," + Counts("A") +
        @",\s*V:\s*(?<V>\d+)\s*\|" + Counts("IV") + @"\s*\|" + Counts("NO"),
        RegexOptions.Compiled);

    #endregion

    #region Methods

    public static LogDocument Parse(string path)
    {
        var document = new LogDocument(path);

        // The server keeps the log open and goes on writing it while it is read again.
        using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        using var reader = new StreamReader(stream);

        DateTime? firstTime = null;
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            if (!line.Contains(StatsLineMarker))
                continue;

            // A stats line that does not fit, such as the last one cut off while the server
            // writes it, is passed over.
            var match = StatsLineRegex.Match(line);
            if (!match.Success ||
                !DateTime.TryParseExact(match.Groups["time"].Value, TimeFormat, Statics.FloatNumberFormat, DateTimeStyles.None, out var time))
                continue;

            firstTime ??= time;
            var key = (long)(time - firstTime.Value).TotalMilliseconds;
            document.StatsSamples[key] = new LogStatsSample
            {
                MinTime = ParseFloat(match, "min"),
                AverageTime = ParseFloat(match, "average"),
                MaxTime = ParseFloat(match, "max"),
                NumCharacters = ParseInt(match, "C"),
                NumAliveCharacters = ParseInt(match, "CAlive"),
                NumPrisoners = ParseInt(match, "P"),
                NumAlivePrisoners = ParseInt(match, "PAlive"),
                NumZombies = ParseInt(match, "Z"),
                NumAliveZombies = ParseInt(match, "ZAlive"),
                NumRazors = ParseInt(match, "R"),
                NumAliveRazors = ParseInt(match, "RAlive"),
                NumSentries = ParseInt(match, "S"),
                NumAliveSentries = ParseInt(match, "SAlive"),
                NumAnimals = ParseInt(match, "A"),
                NumAliveAnimals = ParseInt(match, "AAlive"),
                NumVehicles = ParseInt(match, "V"),
                NumTotalItemsInVirtualizationSystem = ParseInt(match, "IV"),
                NumActiveItemsInVirtualizationSystem = ParseInt(match, "IVAlive"),
                NumTotalNetworkObjects = ParseInt(match, "NO"),
                NumActiveNetworkObjects = ParseInt(match, "NOAlive"),
            };
        }

        return document;
    }

    private static string FrameTime(string name) => $@"\s*(?<{name}>\d+(?:\.\d+)?)ms\s*\([^)]*\)";

    private static string Counts(string name) => $@"\s*{name}:\s*(?<{name}>\d+)\s*\(\s*(?<{name}Alive>\d+)\)";

    private static float ParseFloat(Match match, string name) =>
        float.Parse(match.Groups[name].Value, NumberStyles.Float, Statics.FloatNumberFormat);

    private static int ParseInt(Match match, string name) =>
        int.Parse(match.Groups[name].Value, NumberStyles.Integer, Statics.FloatNumberFormat);

    #endregion
}

/*
 * Checks LogDocumentParser against small log files: which lines become samples, how they are
 * keyed, how each field is read, and that a path it cannot open throws.
 */
using ServerLogAnalyzer.Model;
using static ServerLogAnalyzer.Tests.TestHelpers;

namespace ServerLogAnalyzer.Tests;

public class LogDocumentParserTests
{
    [Fact]
    public void Parse_ReadsEveryStatsLineKeyedByMillisecondsFromTheFirst()
    {
        // Only well-formed stats lines count: the first line lacks the marker, and both the "none
        // this time" line and the line cut to 150 characters fail the pattern. That leaves keys
        // timed from 00.32.13:756 rather than from the start line, giving 0, then 5000 and 60001
        // ms.
        var path = WriteLog(
            "[2026.03.22-00.32.10:000][  0]LogInit: Display: Starting Game.",
            "[2026.03.22-00.32.13:756][572]LogServer: Global Stats:  35.7ms ( 28.0FPS),  41.1ms ( 24.4FPS),  87.2ms ( 11.5FPS) | C: 680 (646), P:  57 ( 56), Z: 544 (521), R:   3 (  2), S:  23 ( 22), A:  24 ( 21), V: 175 | IV: 7883 (8916) | NO: 12983 (12980)",
            "[2026.03.22-00.32.15:000][600]LogNet: Global Stats: none this time",
            StatsLine("00.32.18:756", 690),
            StatsLine("00.33.13:757", 700),
            StatsLine("00.33.18:757", 710).Substring(0, 150));

        var document = LogDocumentParser.Parse(path);

        Assert.Equal(path, document.FilePath);
        Assert.Equal(new long[] { 0, 5000, 60001 }, document.StatsSamples.Keys);
        var sample = document.StatsSamples[0];
        // The FPS figures in parentheses are matched but not kept.
        Assert.Equal(new float[] { 35.7f, 41.1f, 87.2f }, new[] { sample.MinTime, sample.AverageTime, sample.MaxTime });
        Assert.Equal(
            new[] { 680, 646, 57, 56, 544, 521, 3, 2, 23, 22, 24, 21, 175, 7883, 8916, 12983, 12980 },
            new[]
            {
                sample.NumCharacters, sample.NumAliveCharacters, sample.NumPrisoners, sample.NumAlivePrisoners,
                sample.NumZombies, sample.NumAliveZombies, sample.NumRazors, sample.NumAliveRazors,
                sample.NumSentries, sample.NumAliveSentries, sample.NumAnimals, sample.NumAliveAnimals, sample.NumVehicles,
                sample.NumTotalItemsInVirtualizationSystem, sample.NumActiveItemsInVirtualizationSystem,
                sample.NumTotalNetworkObjects, sample.NumActiveNetworkObjects,
            });
        Assert.Equal(700, document.StatsSamples[60001].NumCharacters);
    }

    [Fact]
    public void Parse_ThrowsForAFileThatCannotBeRead()
    {
        // A fresh GUID name matches no existing file, and Parse does not catch the
        // FileNotFoundException that opening it with FileMode.Open throws.
        Assert.Throws<FileNotFoundException>(() => LogDocumentParser.Parse(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log")));
    }
}

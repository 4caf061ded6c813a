using System.Reflection;
using ScottPlot;
using ServerLogAnalyzer.Controls;

// The forms share Windows Forms' one message loop and the settings, so the tests run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServerLogAnalyzer.Tests;

internal static class TestHelpers
{
    public static string StatsLine(string time, int characters, float averageTime = 41.1f) =>
        $"[2026.03.22-{time}][572]LogServer: Global Stats:  35.7ms ( 28.0FPS),  {averageTime:F1}ms ( 24.4FPS),  87.2ms ( 11.5FPS) " +
        $"| C: {characters} (646), P:  57 ( 57), Z: 544 (521), R:   0 (  0), S:  23 ( 23), A:  24 ( 24), V: 175 | IV: 7883 (8916) | NO: 12983 (12983)";

    public static string WriteLog(params string[] lines)
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
        File.WriteAllLines(path, lines);
        return path;
    }

    public static T Field<T>(object target, string name)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            var member = (MemberInfo)type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) ??
                type.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (member is FieldInfo field)
                return (T)field.GetValue(target);
            if (member is PropertyInfo property)
                return (T)property.GetValue(target);
        }

        throw new MissingMemberException(target.GetType().Name, name);
    }

    public static void Invoke(object target, string method, params object[] arguments)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            var info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, arguments.Select(argument => argument.GetType()).ToArray(), null);
            if (info != null)
            {
                info.Invoke(target, arguments);
                return;
            }
        }

        throw new MissingMethodException(target.GetType().Name, method);
    }

    public static ToolStripMenuItem MenuItem(Form form, string text) =>
        form.MainMenuStrip.Items.OfType<ToolStripMenuItem>()
            .SelectMany(menu => menu.DropDownItems.OfType<ToolStripMenuItem>())
            .Single(item => item.Text.Replace("&", "") == text);

    public static StatsControl StatsControl(MainForm form) => Field<StatsControl>(form, "_statsControl");

    /// <summary>
    /// StatsControl's graphs in the order it made them, the FPS graph first: each with its plot
    /// control, the series its time marker snaps to, and the time marker.
    /// </summary>
    public static List<(FormsPlot Control, ScottPlot.Plottable.ScatterPlot Plot, ScottPlot.Plottable.VLine TimeLine)> Graphs(MainForm form) =>
        Field<System.Collections.IEnumerable>(StatsControl(form), "_graphs").Cast<object>()
            .Select(graph => (Field<FormsPlot>(graph, "Control"), Field<ScottPlot.Plottable.ScatterPlot>(graph, "Plot"), Field<ScottPlot.Plottable.VLine>(graph, "CurrentTimeLine")))
            .ToList();

    public static double[] Xs(ScottPlot.Plottable.ScatterPlot plot) => Field<double[]>(plot, "Xs");

    /// <summary>
    /// Runs the action on the first form other than the given ones to open while a modal loop
    /// runs, such as a message box or a dialog, which the action then closes.
    /// </summary>
    public static void OnNextDialog(Action<Form> action)
    {
        var known = Application.OpenForms.Cast<Form>().ToList();
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => !known.Contains(form) && form.Visible);
            if (dialog == null)
                return;

            timer.Dispose();
            action(dialog);
        };
        timer.Start();
    }
}

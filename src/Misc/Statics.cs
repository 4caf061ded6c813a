using System.Globalization;

namespace ServerLogAnalyzer.Misc;

public static class Statics
{
    #region Fields

    public const string LogFileExtension = ".log";

    /// <summary>
    /// Compared with the saved settings' version: a saved version that differs, as the 0 of the
    /// first start does, leaves the stored window placement unused.
    /// </summary>
    public const int SettingsVersion = 1;

    /// <summary>
    /// In seconds. The server writes its stats about every 5 seconds.
    /// </summary>
    public const float AutoRefreshInterval = 5f;

    /// <summary>
    /// The log's numbers are read, and the figures shown, the same way in every culture.
    /// </summary>
    public static readonly IFormatProvider FloatNumberFormat = CultureInfo.InvariantCulture;

    #endregion

    #region Methods

    public static string GetLogFileToOpenFromDialog()
    {
        using var dialog = new OpenFileDialog
        {
            Filter = $"Log Files (*{LogFileExtension})|*{LogFileExtension}|All Files (*.*)|*.*",
        };

        return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
    }

    #endregion
}

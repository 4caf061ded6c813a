/*
 * Hosts a single stats tab and feeds it parsed log documents: opening from the menu, from a
 * dropped file or by refreshing all parse a file path and pass the result to the stats control,
 * and any parse error is shown in a message box. The shared state is the current document plus an
 * optional timer that counts down in tenths of a second and reopens the same path when the
 * countdown passes zero. The caption shows the file path and, while auto refresh runs, the seconds
 * left. Window placement is restored on load and saved on close, and the anti-aliasing choice is
 * saved whenever it changes.
 */
using ServerLogAnalyzer.Misc;
using ServerLogAnalyzer.Model;
using ServerLogAnalyzer.Properties;

namespace ServerLogAnalyzer.Controls;

public partial class MainForm : Form
{
    #region Constructors

    public MainForm()
    {
        InitializeComponent();

        UpdateCaption();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Throws on null, then stores the document before handing it to the stats control and updating
    /// the caption, so the caption shows the new path.
    /// </summary>
    public void OpenDocument(LogDocument document)
    {
        if (document == null)
            throw new ArgumentNullException(nameof(document));

        // Ignore if same document.
        if (_document == document)
            return;

        _document = document;
        _statsControl.OpenDocument(_document);

        UpdateCaption();
    }

    private void FileOpen()
    {
        // Select log file to open.
        var path = Statics.GetLogFileToOpenFromDialog();
        if (path == null)
            return;

        // Open log file.
        FileOpen(path);
    }

    /// <summary>
    /// An exception while parsing never reaches OpenDocument, so _document keeps the previous log
    /// and a failed reload leaves the old data on screen; the form's caption is used as the error
    /// box title.
    /// </summary>
    private void FileOpen(string path)
    {
        try
        {
            // Parse log file.
            OpenDocument(LogDocumentParser.Parse(path));
        }
        catch (Exception exception)
        {
            // Error opening log file.
            MessageBox.Show(exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void ViewAntiAliasedRendering()
    {
        // CheckOnClick has already flipped Checked when this runs, so it holds the new state.
        var isAntiAliasedRenderingEnabled = _viewIsAntiAliasedRenderingEnabledMenuItem.Checked;
        _statsControl.IsAntiAliasedRenderingEnabled = isAntiAliasedRenderingEnabled;

        // Save anti-aliased rendering.
        var settings = Settings.Default;
        // Settings are written only on a real change, so when OnLoad sets the menu item to the
        // stored value the resulting call saves nothing.
        if (settings.IsAntiAliasedRenderingEnabled != isAntiAliasedRenderingEnabled)
        {
            settings.IsAntiAliasedRenderingEnabled = isAntiAliasedRenderingEnabled;
            settings.Save();
        }
    }

    private void ViewRefresh()
    {
        // Does nothing until some log has been opened.
        if (_document == null)
            return;

        // Refresh by opening current log file again. Auto refresh waits meanwhile, so its ticks
        // don't stack a new error box on a failed reload's.
        _autoRefreshTimer?.Stop();
        FileOpen(_document.FilePath);
        _autoRefreshTimer?.Start();
    }

    private void ViewAutoRefresh()
    {
        if (_viewAutoRefreshMenuItem.Checked)
        {
            // The countdown is in seconds, since each tick subtracts Interval / 1000.
            _autoRefreshCountdown = Statics.AutoRefreshInterval;
            // A 100 ms interval updates the caption countdown ten times a second.
            _autoRefreshTimer = new System.Windows.Forms.Timer { Interval = 100 };
            _autoRefreshTimer.Tick += _autoRefreshTimer_Tick;
            _autoRefreshTimer.Start();
        }
        else
        {
            // Reached only when the item is unchecked, which follows a check that created the
            // timer.
            _autoRefreshTimer.Stop();
            _autoRefreshTimer = null;
        }

        UpdateCaption();
    }

    private void UpdateCaption()
    {
        string mainFormCaption;
        if (_document != null && !string.IsNullOrWhiteSpace(_document.FilePath))
            mainFormCaption = string.Format(Resources.MainFormCaption, _document.FilePath);
        else
            mainFormCaption = Resources.MainFormCaptionNoLogFile;

        // The suffix is dropped while ViewRefresh has the timer stopped and once the countdown
        // falls to zero or below.
        if (_autoRefreshTimer != null &&
            _autoRefreshTimer.Enabled &&
            _autoRefreshCountdown > 0)
        {
            var autoRefreshTimerSuffix = string.Format(
                Resources.MainFormCaptionAutoRefreshSuffixFormat,
                Math.Round(_autoRefreshCountdown));

            Text = mainFormCaption + " " + autoRefreshTimerSuffix;
        }
        else
            Text = mainFormCaption;
    }

    #endregion

    #region Event Handlers

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // Apply settings.
        var settings = Settings.Default;
        // A version mismatch, such as defaults never saved, ignores the stored placement and opens
        // maximized.
        if (settings.SettingsVersion == Statics.SettingsVersion)
        {
            if (settings.MainFormIsMinimized)
                WindowState = FormWindowState.Minimized;
            else if (settings.MainFormIsMaximized)
                WindowState = FormWindowState.Maximized;
            else
            {
                Location = settings.MainFormLocation;
                Size = settings.MainFormSize;
            }
        }
        else
            WindowState = FormWindowState.Maximized;

        _statsControl.OnMainFormLoadedAndAppliedSettings();
        _statsControl.IsAntiAliasedRenderingEnabled = settings.IsAntiAliasedRenderingEnabled;
        // Setting Checked raises CheckedChanged only if it differs from its current state, which
        // then reapplies the same value to the stats control.
        _viewIsAntiAliasedRenderingEnabledMenuItem.Checked = settings.IsAntiAliasedRenderingEnabled;
    }

    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);

        // Save settings.
        var settings = Settings.Default;
        settings.SettingsVersion = Statics.SettingsVersion;

        // Location and Size are saved only in the normal state, so a minimized or maximized close
        // keeps the last normal bounds stored.
        if (WindowState == FormWindowState.Minimized)
        {
            settings.MainFormIsMinimized = true;
            settings.MainFormIsMaximized = false;
        }
        else if (WindowState == FormWindowState.Maximized)
        {
            settings.MainFormIsMinimized = false;
            settings.MainFormIsMaximized = true;
        }
        else
        {
            settings.MainFormIsMinimized = false;
            settings.MainFormIsMaximized = false;
            settings.MainFormLocation = Location;
            settings.MainFormSize = Size;
        }

        settings.Save();
    }

    protected override void OnDragOver(DragEventArgs e)
    {
        base.OnDragOver(e);

        // Allow dragging valid log file onto the form.
        if (e.Data == null || !e.Data.GetDataPresent(DataFormats.FileDrop))
            return;

        if (!(e.Data.GetData(DataFormats.FileDrop) is string[] items) || items.Length == 0)
            return;

        // The copy effect is granted if any item has the log extension, compared case-sensitively;
        // otherwise the effect is left unchanged.
        foreach (var item in items)
        {
            var itemExtension = Path.GetExtension(item);
            if (string.CompareOrdinal(itemExtension, Statics.LogFileExtension) == 0)
                e.Effect = DragDropEffects.Copy;
        }
    }

    protected override void OnDragDrop(DragEventArgs e)
    {
        base.OnDragDrop(e);

        // Open valid log file dragged onto the form.
        if (e.Data == null || !e.Data.GetDataPresent(DataFormats.FileDrop))
            return;

        if (!(e.Data.GetData(DataFormats.FileDrop) is string[] items) || items.Length == 0)
            return;

        // Only the first dropped log file is opened, as any one of them enables the drop.
        var item = items.FirstOrDefault(droppedItem =>
            string.CompareOrdinal(Path.GetExtension(droppedItem), Statics.LogFileExtension) == 0);
        // A match exists here because OnDragOver grants a drop effect only when some item has the
        // log extension.
        FileOpen(item);
    }

    #region File

    private void _fileOpenMenuItem_Click(object sender, EventArgs e)
    {
        FileOpen();
    }

    private void _fileExitMenuItem_Click(object sender, EventArgs e)
    {
        Close();
    }

    #endregion

    #region View

    private void _viewAntiAliasedRenderingMenuItem_CheckedChanged(object sender, EventArgs e)
    {
        ViewAntiAliasedRendering();
    }

    private void _viewRefreshMenuItem_Click(object sender, EventArgs e)
    {
        ViewRefresh();
    }

    private void _viewAutoRefreshMenuItem_CheckedChanged(object sender, EventArgs e)
    {
        // Refreshing first reloads at once when auto refresh is switched on; when switched off,
        // the refresh runs while the timer still exists and ViewAutoRefresh then stops it.
        ViewRefresh();
        ViewAutoRefresh();
    }

    private void _autoRefreshTimer_Tick(object sender, EventArgs e)
    {
        // With a countdown of 1, ticks give about 0.9, 0.8 and so on, and the refresh fires on the
        // tick it drops below 0, about eleven ticks in; the countdown is reset before ViewRefresh.
        _autoRefreshCountdown -= _autoRefreshTimer.Interval / 1000f;
        UpdateCaption();
        if (_autoRefreshCountdown < 0)
        {
            _autoRefreshCountdown = Statics.AutoRefreshInterval;
            ViewRefresh();
        }
    }

    #endregion

    #region Help

    private void _helpAboutMenuItem_Click(object sender, EventArgs e)
    {
        using var dialog = new AboutDialog();
        dialog.ShowDialog(this);
    }

    #endregion

    #endregion

    #region Fields

    private LogDocument _document;
    /// <summary>
    /// Null while auto refresh is off.
    /// </summary>
    private System.Windows.Forms.Timer _autoRefreshTimer;
    /// <summary>
    /// Seconds left before the next automatic refresh.
    /// </summary>
    private float _autoRefreshCountdown;

    #endregion
}

namespace ServerLogAnalyzer.Controls;

public partial class AboutDialog : Form
{
    #region Constructors

    public AboutDialog()
    {
        InitializeComponent();

        // The version is the built assembly's, so it needs no update by hand.
        _versionLabel.Text = "Version " + typeof(AboutDialog).Assembly.GetName().Version.ToString(3);
    }

    #endregion
}

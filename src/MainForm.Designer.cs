namespace ServerLogAnalyzer.Controls
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            _mainTabControl = new System.Windows.Forms.TabControl();
            _statsTabPage = new System.Windows.Forms.TabPage();
            _statsControl = new StatsControl();
            _menuStrip = new System.Windows.Forms.MenuStrip();
            fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            _fileOpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            _fileExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            _viewIsAntiAliasedRenderingEnabledMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            _viewRefreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            _viewAutoRefreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            _helpAboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            _mainTabControl.SuspendLayout();
            _statsTabPage.SuspendLayout();
            _menuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // _mainTabControl
            // 
            _mainTabControl.Controls.Add(_statsTabPage);
            _mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            _mainTabControl.Location = new System.Drawing.Point(0, 24);
            _mainTabControl.Name = "_mainTabControl";
            _mainTabControl.SelectedIndex = 0;
            _mainTabControl.Size = new System.Drawing.Size(1429, 891);
            _mainTabControl.TabIndex = 0;
            // 
            // _statsTabPage
            // 
            _statsTabPage.Controls.Add(_statsControl);
            _statsTabPage.Location = new System.Drawing.Point(4, 24);
            _statsTabPage.Name = "_statsTabPage";
            _statsTabPage.Padding = new System.Windows.Forms.Padding(3);
            _statsTabPage.Size = new System.Drawing.Size(1421, 863);
            _statsTabPage.TabIndex = 1;
            _statsTabPage.Text = "Stats";
            _statsTabPage.UseVisualStyleBackColor = true;
            // 
            // _statsControl
            // 
            _statsControl.BackColor = System.Drawing.Color.Transparent;
            _statsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            _statsControl.IsAntiAliasedRenderingEnabled = true;
            _statsControl.Location = new System.Drawing.Point(3, 3);
            _statsControl.Name = "_statsControl";
            _statsControl.Size = new System.Drawing.Size(1415, 857);
            _statsControl.TabIndex = 0;
            // 
            // _menuStrip
            // 
            _menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { fileToolStripMenuItem, viewToolStripMenuItem, helpToolStripMenuItem });
            _menuStrip.Location = new System.Drawing.Point(0, 0);
            _menuStrip.Name = "_menuStrip";
            _menuStrip.Size = new System.Drawing.Size(1429, 24);
            _menuStrip.TabIndex = 1;
            _menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { _fileOpenMenuItem, toolStripSeparator1, _fileExitMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            fileToolStripMenuItem.Text = "&File";
            // 
            // _fileOpenMenuItem
            // 
            _fileOpenMenuItem.Name = "_fileOpenMenuItem";
            _fileOpenMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            _fileOpenMenuItem.Size = new System.Drawing.Size(180, 22);
            _fileOpenMenuItem.Text = "&Open...";
            _fileOpenMenuItem.Click += _fileOpenMenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // _fileExitMenuItem
            // 
            _fileExitMenuItem.Name = "_fileExitMenuItem";
            _fileExitMenuItem.Size = new System.Drawing.Size(180, 22);
            _fileExitMenuItem.Text = "E&xit";
            _fileExitMenuItem.Click += _fileExitMenuItem_Click;
            // 
            // viewToolStripMenuItem
            // 
            viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { _viewIsAntiAliasedRenderingEnabledMenuItem, _viewRefreshMenuItem, _viewAutoRefreshMenuItem });
            viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            viewToolStripMenuItem.Text = "&View";
            // 
            // _viewIsAntiAliasedRenderingEnabledMenuItem
            // 
            _viewIsAntiAliasedRenderingEnabledMenuItem.CheckOnClick = true;
            _viewIsAntiAliasedRenderingEnabledMenuItem.Name = "_viewIsAntiAliasedRenderingEnabledMenuItem";
            _viewIsAntiAliasedRenderingEnabledMenuItem.Size = new System.Drawing.Size(196, 22);
            _viewIsAntiAliasedRenderingEnabledMenuItem.Text = "&Anti-Aliased Rendering";
            _viewIsAntiAliasedRenderingEnabledMenuItem.CheckedChanged += _viewAntiAliasedRenderingMenuItem_CheckedChanged;
            // 
            // _viewRefreshMenuItem
            // 
            _viewRefreshMenuItem.Name = "_viewRefreshMenuItem";
            _viewRefreshMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            _viewRefreshMenuItem.Size = new System.Drawing.Size(196, 22);
            _viewRefreshMenuItem.Text = "Refresh";
            _viewRefreshMenuItem.Click += _viewRefreshMenuItem_Click;
            // 
            // _viewAutoRefreshMenuItem
            // 
            _viewAutoRefreshMenuItem.CheckOnClick = true;
            _viewAutoRefreshMenuItem.Name = "_viewAutoRefreshMenuItem";
            _viewAutoRefreshMenuItem.Size = new System.Drawing.Size(196, 22);
            _viewAutoRefreshMenuItem.Text = "Auto Refresh";
            _viewAutoRefreshMenuItem.CheckedChanged += _viewAutoRefreshMenuItem_CheckedChanged;
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { _helpAboutMenuItem });
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            helpToolStripMenuItem.Text = "&Help";
            // 
            // _helpAboutMenuItem
            // 
            _helpAboutMenuItem.Name = "_helpAboutMenuItem";
            _helpAboutMenuItem.Size = new System.Drawing.Size(213, 22);
            _helpAboutMenuItem.Text = "&About Server Log Analyzer";
            _helpAboutMenuItem.Click += _helpAboutMenuItem_Click;
            // 
            // MainForm
            // 
            AllowDrop = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1429, 915);
            Controls.Add(_mainTabControl);
            Controls.Add(_menuStrip);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MainMenuStrip = _menuStrip;
            Name = "MainForm";
            _mainTabControl.ResumeLayout(false);
            _statsTabPage.ResumeLayout(false);
            _menuStrip.ResumeLayout(false);
            _menuStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl _mainTabControl;
        private System.Windows.Forms.TabPage _statsTabPage;
        private System.Windows.Forms.MenuStrip _menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _fileOpenMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _fileExitMenuItem;
        private StatsControl _statsControl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _viewIsAntiAliasedRenderingEnabledMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _viewRefreshMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _viewAutoRefreshMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _helpAboutMenuItem;
    }
}

namespace ServerLogAnalyzer.Controls
{
    partial class StatsControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _graphsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            _splitContainer = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)_splitContainer).BeginInit();
            _splitContainer.Panel2.SuspendLayout();
            _splitContainer.SuspendLayout();
            SuspendLayout();
            // 
            // _graphsTableLayoutPanel
            // 
            _graphsTableLayoutPanel.ColumnCount = 2;
            _graphsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            _graphsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            _graphsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _graphsTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            _graphsTableLayoutPanel.Name = "_graphsTableLayoutPanel";
            _graphsTableLayoutPanel.RowCount = 5;
            _graphsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.000004F));
            _graphsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 19.999998F));
            _graphsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 19.999998F));
            _graphsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 19.999998F));
            _graphsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.000004F));
            _graphsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _graphsTableLayoutPanel.Size = new System.Drawing.Size(1075, 461);
            _graphsTableLayoutPanel.TabIndex = 0;
            // 
            // _splitContainer
            // 
            _splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            _splitContainer.Location = new System.Drawing.Point(0, 0);
            _splitContainer.Name = "_splitContainer";
            _splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _splitContainer.Panel2
            // 
            _splitContainer.Panel2.Controls.Add(_graphsTableLayoutPanel);
            _splitContainer.Size = new System.Drawing.Size(1077, 667);
            _splitContainer.SplitterDistance = 200;
            _splitContainer.TabIndex = 0;
            // 
            // StatsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_splitContainer);
            Name = "StatsControl";
            Size = new System.Drawing.Size(1077, 667);
            _splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)_splitContainer).EndInit();
            _splitContainer.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _graphsTableLayoutPanel;
        private System.Windows.Forms.SplitContainer _splitContainer;
    }
}

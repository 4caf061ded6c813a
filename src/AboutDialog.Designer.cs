namespace ServerLogAnalyzer.Controls
{
    partial class AboutDialog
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
            _nameLabel = new System.Windows.Forms.Label();
            _versionLabel = new System.Windows.Forms.Label();
            _okButton = new System.Windows.Forms.Button();
            // Layout is not suspended here: under Mono the OK button then draws no text.
            // 
            // _nameLabel
            // 
            _nameLabel.AutoSize = true;
            _nameLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            _nameLabel.Location = new System.Drawing.Point(12, 12);
            _nameLabel.Name = "_nameLabel";
            _nameLabel.Size = new System.Drawing.Size(160, 21);
            _nameLabel.TabIndex = 0;
            _nameLabel.Text = "Server Log Analyzer";
            // 
            // _versionLabel
            // 
            _versionLabel.AutoSize = true;
            _versionLabel.Location = new System.Drawing.Point(12, 42);
            _versionLabel.Name = "_versionLabel";
            _versionLabel.Size = new System.Drawing.Size(45, 15);
            _versionLabel.TabIndex = 1;
            _versionLabel.Text = "Version";
            // 
            // _okButton
            // 
            _okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            _okButton.Location = new System.Drawing.Point(197, 72);
            _okButton.Name = "_okButton";
            _okButton.Size = new System.Drawing.Size(75, 23);
            _okButton.TabIndex = 2;
            _okButton.Text = "OK";
            _okButton.UseVisualStyleBackColor = true;
            // 
            // AboutDialog
            // 
            AcceptButton = _okButton;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = _okButton;
            ClientSize = new System.Drawing.Size(284, 107);
            Controls.Add(_nameLabel);
            Controls.Add(_versionLabel);
            Controls.Add(_okButton);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutDialog";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "About Server Log Analyzer";
        }

        #endregion

        private System.Windows.Forms.Label _nameLabel;
        private System.Windows.Forms.Label _versionLabel;
        private System.Windows.Forms.Button _okButton;
    }
}

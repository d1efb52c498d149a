using System.ComponentModel;
using System.Windows.Forms;

namespace CheckForDuplicatesDazRenderosity
{
    partial class FormMain
    {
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
        private IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCheckForUpdates = new System.Windows.Forms.Button();
            this.chkCheckForUpdatesOnStartup = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnCheckForUpdates
            // 
            this.btnCheckForUpdates.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnCheckForUpdates.FlatStyle = FlatStyle.Flat;
            this.btnCheckForUpdates.Location = new System.Drawing.Point(12, 12);
            this.btnCheckForUpdates.Name = "btnCheckForUpdates";
            this.btnCheckForUpdates.Size = new System.Drawing.Size(120, 23);
            this.btnCheckForUpdates.TabIndex = 0;
            this.btnCheckForUpdates.Text = "Check for Updates";
            this.btnCheckForUpdates.UseVisualStyleBackColor = false;
            this.btnCheckForUpdates.Click += new System.EventHandler(this.btnCheckForUpdates_Click);
            // 
            // chkCheckForUpdatesOnStartup
            // 
            this.chkCheckForUpdatesOnStartup.AutoSize = true;
            this.chkCheckForUpdatesOnStartup.Location = new System.Drawing.Point(12, 45);
            this.chkCheckForUpdatesOnStartup.Name = "chkCheckForUpdatesOnStartup";
            this.chkCheckForUpdatesOnStartup.Size = new System.Drawing.Size(170, 17);
            this.chkCheckForUpdatesOnStartup.TabIndex = 1;
            this.chkCheckForUpdatesOnStartup.Text = "Check for updates on startup";
            this.chkCheckForUpdatesOnStartup.CheckedChanged += new System.EventHandler(this.chkCheckForUpdatesOnStartup_CheckedChanged);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(300, 75);
            this.Controls.Add(this.chkCheckForUpdatesOnStartup);
            this.Controls.Add(this.btnCheckForUpdates);
            this.Name = "FormMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Check For Duplicates DAZ Renderosity";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button btnCheckForUpdates;
        private CheckBox chkCheckForUpdatesOnStartup;
        #endregion
    }
}

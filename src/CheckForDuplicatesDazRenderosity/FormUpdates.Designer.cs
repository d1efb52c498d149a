using System.ComponentModel;
using System.Windows.Forms;

namespace CheckForDuplicatesDazRenderosity
{
    partial class FormUpdates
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
            this.webBrowserUpdates = new System.Windows.Forms.WebBrowser();
            this.btnSkipUpdate = new System.Windows.Forms.Button();
            this.btnViewInBrowser = new System.Windows.Forms.Button();
            this.btnDownloadUpdate = new System.Windows.Forms.Button();
            this.btnAutoInstall = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // webBrowserUpdates
            // 
            this.webBrowserUpdates.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.webBrowserUpdates.Location = new System.Drawing.Point(0, 0);
            this.webBrowserUpdates.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserUpdates.Name = "webBrowserUpdates";
            this.webBrowserUpdates.Size = new System.Drawing.Size(559, 284);
            this.webBrowserUpdates.TabIndex = 0;
            // 
            // btnSkipUpdate
            // 
            this.btnSkipUpdate.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnSkipUpdate.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnSkipUpdate.FlatStyle = FlatStyle.Flat;
            this.btnSkipUpdate.Location = new System.Drawing.Point(352, 295);
            this.btnSkipUpdate.Name = "btnSkipUpdate";
            this.btnSkipUpdate.Size = new System.Drawing.Size(87, 23);
            this.btnSkipUpdate.TabIndex = 1;
            this.btnSkipUpdate.Text = "Not this time";
            this.btnSkipUpdate.UseVisualStyleBackColor = false;
            this.btnSkipUpdate.Click += new System.EventHandler(this.btnSkipUpdate_Click);
            // 
            // btnViewInBrowser
            // 
            this.btnViewInBrowser.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnViewInBrowser.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnViewInBrowser.FlatStyle = FlatStyle.Flat;
            this.btnViewInBrowser.Location = new System.Drawing.Point(452, 295);
            this.btnViewInBrowser.Name = "btnViewInBrowser";
            this.btnViewInBrowser.Size = new System.Drawing.Size(95, 23);
            this.btnViewInBrowser.TabIndex = 1;
            this.btnViewInBrowser.Text = "View in Browser";
            this.btnViewInBrowser.UseVisualStyleBackColor = false;
            this.btnViewInBrowser.Click += new System.EventHandler(this.btnViewInBrowser_Click);
            // 
            // btnDownloadUpdate
            // 
            this.btnDownloadUpdate.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnDownloadUpdate.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnDownloadUpdate.FlatStyle = FlatStyle.Flat;
            this.btnDownloadUpdate.Location = new System.Drawing.Point(12, 295);
            this.btnDownloadUpdate.Name = "btnDownloadUpdate";
            this.btnDownloadUpdate.Size = new System.Drawing.Size(210, 23);
            this.btnDownloadUpdate.TabIndex = 1;
            this.btnDownloadUpdate.Text = "Download Zip file and install manually";
            this.btnDownloadUpdate.UseVisualStyleBackColor = false;
            this.btnDownloadUpdate.Click += new System.EventHandler(this.btnDownloadUpdate_Click);
            // 
            // btnAutoInstall
            // 
            this.btnAutoInstall.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnAutoInstall.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnAutoInstall.FlatStyle = FlatStyle.Flat;
            this.btnAutoInstall.Location = new System.Drawing.Point(228, 295);
            this.btnAutoInstall.Name = "btnAutoInstall";
            this.btnAutoInstall.Size = new System.Drawing.Size(81, 23);
            this.btnAutoInstall.TabIndex = 1;
            this.btnAutoInstall.Text = "Auto Install";
            this.btnAutoInstall.UseVisualStyleBackColor = false;
            this.btnAutoInstall.Visible = false;
            this.btnAutoInstall.Click += new System.EventHandler(this.btnAutoInstall_Click);
            // 
            // FormUpdates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ClientSize = new System.Drawing.Size(559, 326);
            this.Controls.Add(this.btnAutoInstall);
            this.Controls.Add(this.btnDownloadUpdate);
            this.Controls.Add(this.btnViewInBrowser);
            this.Controls.Add(this.btnSkipUpdate);
            this.Controls.Add(this.webBrowserUpdates);
            this.MaximumSize = new System.Drawing.Size(575, 365);
            this.MinimumSize = new System.Drawing.Size(575, 365);
            this.Name = "FormUpdates";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Product Manager for DAZ3D - Update Info";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormUpdates_Load);
            this.ResumeLayout(false);
        }

        public WebBrowser webBrowserUpdates;
        private Button btnSkipUpdate;
        private Button btnViewInBrowser;
        private Button btnAutoInstall;
        private Button btnDownloadUpdate;
        #endregion
    }
}

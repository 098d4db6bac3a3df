/*
 * Shows a fixed-size About dialog with the program name, the running assembly's version and a
 * latest-version line. The latest-version line is fetched from a URL in the settings while the
 * window is being built. OK is both the accept and the cancel button, so Enter and Escape both
 * close the dialog with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using clipmon32.Properties;
namespace clipmon32.Forms {
    public class AboutWindow : Form {
        private IContainer components = null;
        private Label uxName;
        private Label uxVersion;
        private Label uxLatestVersion;
        private Button uxOk;
        public AboutWindow() {
            this.InitializeComponent();
            this.uxVersion.Text = "Version " + typeof(AboutWindow).Assembly.GetName().Version;
            // The download runs on the calling thread inside the constructor, so the dialog cannot
            // appear until it finishes or fails.
            this.uxLatestVersion.Text = ReadLatestVersion();
        }
        /// <summary>
        /// Downloads Settings.LatestVersionUrl and takes the VersionNumber group of Settings.VersionRegex from it.
        /// </summary>
        private static string ReadLatestVersion() {
            try {
                using (WebClient client = new WebClient()) {
                    Match match = Regex.Match(client.DownloadString(Settings.Default.LatestVersionUrl), Settings.Default.VersionRegex);
                    if (match.Success) {
                        return "Latest version: " + match.Groups["VersionNumber"].Value;
                    }
                }
            } catch (WebException) {
            }
            // Reached on no match or a WebException; any other exception, such as one from an
            // invalid pattern, still propagates.
            return "The latest version could not be read.";
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.uxName = new Label();
            this.uxVersion = new Label();
            this.uxLatestVersion = new Label();
            this.uxOk = new Button();
            this.SuspendLayout();
            // 
            // uxName
            // 
            this.uxName.AutoSize = true;
            this.uxName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.uxName.Location = new Point(12, 12);
            this.uxName.Name = "uxName";
            this.uxName.TabIndex = 0;
            this.uxName.Text = "Clipboard History";
            // 
            // uxVersion
            // 
            this.uxVersion.AutoSize = true;
            this.uxVersion.Location = new Point(12, 44);
            this.uxVersion.Name = "uxVersion";
            this.uxVersion.TabIndex = 1;
            // 
            // uxLatestVersion
            // 
            this.uxLatestVersion.AutoSize = true;
            this.uxLatestVersion.Location = new Point(12, 66);
            this.uxLatestVersion.Name = "uxLatestVersion";
            this.uxLatestVersion.TabIndex = 2;
            // 
            // uxOk
            // 
            this.uxOk.DialogResult = DialogResult.OK;
            this.uxOk.Location = new Point(197, 96);
            this.uxOk.Name = "uxOk";
            this.uxOk.Size = new Size(75, 23);
            this.uxOk.TabIndex = 3;
            this.uxOk.Text = "OK";
            this.uxOk.UseVisualStyleBackColor = true;
            // 
            // AboutWindow
            // 
            this.AcceptButton = this.uxOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.uxOk;
            this.ClientSize = new Size(284, 131);
            this.Controls.Add(this.uxName);
            this.Controls.Add(this.uxVersion);
            this.Controls.Add(this.uxLatestVersion);
            this.Controls.Add(this.uxOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Shows a centered dialog whose WebBrowser fills the window and opens a given address;
 * InitializeComponent must run first, as uxBrowser is null until it does.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace clipmon32.Forms {
    public class BrowserWindow : Form {
        private IContainer components = null;
        private WebBrowser uxBrowser;
        /// <summary>
        /// An invalid or relative string makes new Uri throw before the form is built.
        /// </summary>
        public BrowserWindow(Size size, string url) : this(size,new Uri(url)) {
        }
        public BrowserWindow(Size size, Uri url) {
            this.InitializeComponent();
            this.Size = size;
            uxBrowser.Navigate(url);
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.uxBrowser = new WebBrowser();
            this.SuspendLayout();
            // 
            // uxBrowser
            // 
            this.uxBrowser.AllowWebBrowserDrop = false;
            this.uxBrowser.Dock = DockStyle.Fill;
            this.uxBrowser.IsWebBrowserContextMenuEnabled = false;
            this.uxBrowser.Location = new Point(0, 0);
            this.uxBrowser.MinimumSize = new Size(20, 20);
            this.uxBrowser.Name = "uxBrowser";
            this.uxBrowser.ScriptErrorsSuppressed = true;
            this.uxBrowser.Size = new Size(563, 336);
            this.uxBrowser.TabIndex = 0;
            this.uxBrowser.Url = new Uri("about:blank", UriKind.Absolute);
            // 
            // BrowserWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(563, 336);
            this.Controls.Add(this.uxBrowser);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BrowserWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Web-Based Plugin";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows an HTML string in a WebBrowser that fills the control, with its context menu,
 * drag-and-drop and script-error dialogs turned off. SetContent loads the string as the document.
 */
namespace clipmon32.SDK.PreviewPane
{
    public class PreviewAsHtmlControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser uxBrowser;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.uxBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // uxBrowser
            // 
            this.uxBrowser.AllowWebBrowserDrop = false;
            this.uxBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxBrowser.IsWebBrowserContextMenuEnabled = false;
            this.uxBrowser.Location = new System.Drawing.Point(0, 0);
            this.uxBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.uxBrowser.Name = "uxBrowser";
            this.uxBrowser.ScriptErrorsSuppressed = true;
            this.uxBrowser.Size = new System.Drawing.Size(296, 209);
            this.uxBrowser.TabIndex = 0;
            // 
            // PreviewAsHtmlControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxBrowser);
            this.Name = "PreviewAsHtmlControl";
            this.Size = new System.Drawing.Size(296, 209);
            this.ResumeLayout(false);
        }
        #endregion

        public PreviewAsHtmlControl()
        {
            InitializeComponent();
        }

        public void SetContent(string html)
        {
            uxBrowser.DocumentText = html;
        }
    }
}

/*
 * Shows text read-only in a multiline TextBox that fills the control, with both scroll bars and no
 * word wrap, so long lines scroll sideways. SetText replaces the whole text.
 */
namespace clipmon32.SDK.PreviewPane
{
    public class PreviewAsTextControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox uxText;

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
            this.uxText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // uxText
            // 
            this.uxText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxText.Location = new System.Drawing.Point(0, 0);
            this.uxText.Multiline = true;
            this.uxText.Name = "uxText";
            this.uxText.ReadOnly = true;
            this.uxText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.uxText.Size = new System.Drawing.Size(296, 209);
            this.uxText.TabIndex = 0;
            this.uxText.WordWrap = false;
            // 
            // PreviewAsTextControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxText);
            this.Name = "PreviewAsTextControl";
            this.Size = new System.Drawing.Size(296, 209);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public PreviewAsTextControl()
        {
            InitializeComponent();
        }

        public void SetText(string text)
        {
            uxText.Text = text;
        }
    }
}

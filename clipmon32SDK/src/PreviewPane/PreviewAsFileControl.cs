/*
 * Lists files in a details view that fills the control, with one name column and one path column.
 * SetContent clears the view and then adds one row per file.
 */
namespace clipmon32.SDK.PreviewPane
{
    public class PreviewAsFileControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView uxFiles;
        private System.Windows.Forms.ColumnHeader uxNameColumn;
        private System.Windows.Forms.ColumnHeader uxPathColumn;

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
            this.uxFiles = new System.Windows.Forms.ListView();
            this.uxNameColumn = new System.Windows.Forms.ColumnHeader();
            this.uxPathColumn = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // uxFiles
            // 
            this.uxFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.uxNameColumn,
            this.uxPathColumn});
            this.uxFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxFiles.FullRowSelect = true;
            this.uxFiles.Location = new System.Drawing.Point(0, 0);
            this.uxFiles.Name = "uxFiles";
            this.uxFiles.Size = new System.Drawing.Size(296, 209);
            this.uxFiles.TabIndex = 0;
            this.uxFiles.UseCompatibleStateImageBehavior = false;
            this.uxFiles.View = System.Windows.Forms.View.Details;
            // 
            // uxNameColumn
            // 
            this.uxNameColumn.Text = "Name";
            this.uxNameColumn.Width = 100;
            // 
            // uxPathColumn
            // 
            this.uxPathColumn.Text = "Path";
            this.uxPathColumn.Width = 190;
            // 
            // PreviewAsFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxFiles);
            this.Name = "PreviewAsFileControl";
            this.Size = new System.Drawing.Size(296, 209);
            this.ResumeLayout(false);
        }
        #endregion

        public PreviewAsFileControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// names and paths are parallel arrays: one row a file.
        /// </summary>
        public void SetContent(string[] names, string[] paths)
        {
            uxFiles.Items.Clear();
            // The loop is bounded by names, so a shorter paths array throws
            // IndexOutOfRangeException and extra paths are ignored.
            for (int i = 0; i < names.Length; i++)
                uxFiles.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { names[i], paths[i] }));
        }
    }
}

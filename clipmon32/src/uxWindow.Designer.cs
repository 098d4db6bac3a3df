namespace clipmon32
{
    partial class uxWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uxWindow));
            this.output = new System.Windows.Forms.ListBox();
            this.uxIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uxSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uxQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.clipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uxClearClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uxAboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uxHotKeyComponent = new MCLHotkey.SystemWideHotkeyComponent(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.uxHistoryCaption = new Ascend.Windows.Forms.GradientCaption();
            this.gradientSplitBar1 = new Ascend.Windows.Forms.GradientSplitBar();
            this.uxPreviewCaption = new Ascend.Windows.Forms.GradientCaption();
            this.uxPreviewPane = new clipmon32.UserControls.PreviewPane();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // output
            // 
            this.output.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.output.Font = new System.Drawing.Font("Courier New", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.output.ItemHeight = 17;
            this.output.Location = new System.Drawing.Point(12, 24);
            this.output.Name = "output";
            this.output.Size = new System.Drawing.Size(305, 361);
            this.output.TabIndex = 0;
            this.output.DoubleClick += new System.EventHandler(this.output_DoubleClick);
            this.output.SelectedIndexChanged += new System.EventHandler(this.output_SelectedIndexChanged);
            this.output.KeyDown += new System.Windows.Forms.KeyEventHandler(this.output_KeyDown);
            // 
            // uxIcon
            // 
            this.uxIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("uxIcon.Icon")));
            this.uxIcon.Text = "Clipboard.NET";
            this.uxIcon.Visible = true;
            this.uxIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.uxIcon_MouseDoubleClick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.clipboardToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(329, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uxSettingsMenuItem,
            this.hideToolStripMenuItem,
            this.uxQuit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(36, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // uxSettingsMenuItem
            // 
            this.uxSettingsMenuItem.Name = "uxSettingsMenuItem";
            this.uxSettingsMenuItem.Size = new System.Drawing.Size(137, 22);
            this.uxSettingsMenuItem.Text = "Settings..&.";
            this.uxSettingsMenuItem.Click += new System.EventHandler(this.uxSettingsMenuItem_Click);
            // 
            // hideToolStripMenuItem
            // 
            this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
            this.hideToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.hideToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.hideToolStripMenuItem.Text = "&Hide";
            this.hideToolStripMenuItem.Click += new System.EventHandler(this.hideToolStripMenuItem_Click);
            // 
            // uxQuit
            // 
            this.uxQuit.Image = global::clipmon32.Properties.Resources.dialog_cancel;
            this.uxQuit.Name = "uxQuit";
            this.uxQuit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.uxQuit.Size = new System.Drawing.Size(137, 22);
            this.uxQuit.Text = "E&xit";
            this.uxQuit.Click += new System.EventHandler(this.uxQuit_Click);
            // 
            // clipboardToolStripMenuItem
            // 
            this.clipboardToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uxClearClipboard});
            this.clipboardToolStripMenuItem.Name = "clipboardToolStripMenuItem";
            this.clipboardToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.clipboardToolStripMenuItem.Text = "Cli&pboard";
            // 
            // uxClearClipboard
            // 
            this.uxClearClipboard.Image = global::clipmon32.Properties.Resources.window_new;
            this.uxClearClipboard.Name = "uxClearClipboard";
            this.uxClearClipboard.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.uxClearClipboard.Size = new System.Drawing.Size(189, 22);
            this.uxClearClipboard.Text = "Clear Clipboar&d";
            this.uxClearClipboard.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uxAboutMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // uxAboutMenuItem
            // 
            this.uxAboutMenuItem.Name = "uxAboutMenuItem";
            this.uxAboutMenuItem.Size = new System.Drawing.Size(117, 22);
            this.uxAboutMenuItem.Text = "&About...";
            this.uxAboutMenuItem.Click += new System.EventHandler(this.uxAboutMenuItem_Click);
            // 
            // uxHotKeyComponent
            // 
            this.uxHotKeyComponent.Altkey = false;
            this.uxHotKeyComponent.ControlKey = true;
            this.uxHotKeyComponent.HotKey = global::clipmon32.Properties.Settings.Default.ShortcutKey;
            this.uxHotKeyComponent.ShiftKey = false;
            this.uxHotKeyComponent.WinKey = false;
            this.uxHotKeyComponent.HotkeyPressed += new System.EventHandler(this.uxHotKeyComponent_HotkeyPressed);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.uxHistoryCaption);
            this.splitContainer1.Panel1.Controls.Add(this.gradientSplitBar1);
            this.splitContainer1.Panel1.Controls.Add(this.output);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.uxPreviewCaption);
            this.splitContainer1.Panel2.Controls.Add(this.uxPreviewPane);
            this.splitContainer1.Size = new System.Drawing.Size(329, 570);
            this.splitContainer1.SplitterDistance = 397;
            this.splitContainer1.TabIndex = 3;
            // 
            // uxHistoryCaption
            // 
            this.uxHistoryCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uxHistoryCaption.AntiAlias = true;
            this.uxHistoryCaption.Location = new System.Drawing.Point(12, 0);
            this.uxHistoryCaption.Name = "uxHistoryCaption";
            this.uxHistoryCaption.Size = new System.Drawing.Size(305, 24);
            this.uxHistoryCaption.TabIndex = 4;
            this.uxHistoryCaption.Text = "History List";
            // 
            // gradientSplitBar1
            // 
            this.gradientSplitBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gradientSplitBar1.GradientHighColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.gradientSplitBar1.GradientLowColor = System.Drawing.SystemColors.ActiveCaption;
            this.gradientSplitBar1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gradientSplitBar1.Location = new System.Drawing.Point(0, 391);
            this.gradientSplitBar1.Name = "gradientSplitBar1";
            this.gradientSplitBar1.Size = new System.Drawing.Size(329, 6);
            this.gradientSplitBar1.TabIndex = 3;
            // 
            // uxPreviewCaption
            // 
            this.uxPreviewCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uxPreviewCaption.AntiAlias = true;
            this.uxPreviewCaption.Location = new System.Drawing.Point(12, -2);
            this.uxPreviewCaption.Name = "uxPreviewCaption";
            this.uxPreviewCaption.RenderMode = Ascend.Windows.Forms.RenderMode.Glass;
            this.uxPreviewCaption.Size = new System.Drawing.Size(305, 26);
            this.uxPreviewCaption.TabIndex = 1;
            this.uxPreviewCaption.Text = "Preview Pane";
            // 
            // uxPreviewPane
            // 
            this.uxPreviewPane.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uxPreviewPane.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.uxPreviewPane.Location = new System.Drawing.Point(12, 30);
            this.uxPreviewPane.Name = "uxPreviewPane";
            this.uxPreviewPane.RenderMode = Ascend.Windows.Forms.RenderMode.Glass;
            this.uxPreviewPane.Size = new System.Drawing.Size(305, 136);
            this.uxPreviewPane.TabIndex = 0;
            // 
            // uxWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 594);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimizeBox = false;
            this.Name = "uxWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Clipboard History";
            this.Activated += new System.EventHandler(this.uxWindow_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.uxWindow_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListBox output;
        private System.Windows.Forms.NotifyIcon uxIcon;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uxQuit;
        private System.Windows.Forms.ToolStripMenuItem clipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uxClearClipboard;
        private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uxSettingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uxAboutMenuItem;
        private MCLHotkey.SystemWideHotkeyComponent uxHotKeyComponent;
        private clipmon32.UserControls.PreviewPane uxPreviewPane;
        public System.Windows.Forms.SplitContainer splitContainer1;
        private Ascend.Windows.Forms.GradientSplitBar gradientSplitBar1;
        private Ascend.Windows.Forms.GradientCaption uxHistoryCaption;
        private Ascend.Windows.Forms.GradientCaption uxPreviewCaption;
    }
}

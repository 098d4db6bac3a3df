using System.Windows.Forms;
using Clipboard.NET.WinHandlers;
using clipmon32.SDK;
using clipmon32.SDK.PreviewPane;

namespace clipmon32.UserControls
{
    /// <summary>
    /// Shows the selected history entry through the preview-pane plug-in configured for its format.
    /// </summary>
    public class PreviewPane : Ascend.Windows.Forms.GradientPanel
    {
        private IMainWindow window;

        public PreviewPane()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PreviewPane
            // 
            this.Name = "PreviewPane";
            this.ResumeLayout(false);
        }

        public void SetParent(IMainWindow window)
        {
            this.window = window;
        }

        public void SetPreviewTarget(IClipboardItem item)
        {
            ClearControls();
            // The window loads its plug-ins in OnLoad, after SetParent, so they are read here.
            PreviewPanePluginProvider plugins = window.PreviewPanePlugins;
            IPreviewPanePlugin plugin = plugins[item.Format] ?? plugins[PreviewPanePluginsHandler.DefaultPaneKey];
            Control preview = plugin.BuildPreviewPane(item);
            preview.Dock = DockStyle.Fill;
            this.Controls.Add(preview);
        }

        public void ClearControls()
        {
            while (this.Controls.Count > 0)
            {
                this.Controls[0].Dispose();
            }
        }
    }
}

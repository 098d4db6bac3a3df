using System;
using System.Windows.Forms;
using Clipboard.NET.WinHandlers;
using clipmon32.SDK.Diagnostics;


namespace clipmon32.SDK.PreviewPane
{
    /// <summary>
    /// Base class for PreviewPane plugins.  If you want to provide a custom preview-pane for a certain kind of datatype, this is your plugin.
    /// </summary>
    public class PreviewPanePlugin : IPreviewPanePlugin
    {
        /// <summary>
        /// Must match the clipboard item's format name, because the provider looks a pane up by
        /// this string.
        /// </summary>
        private string dataFormat;

        /// <summary>
        /// Create a preview-pane plugin
        /// </summary>
        /// <param name="dataFormat">The data-format this plugin is for (as defined in System.Windows.Forms.DataFormats</param>
        public PreviewPanePlugin(string dataFormat) 
        {
            this.dataFormat = dataFormat;
        }


        #region IPreviewPanePlugin Members

        public string DataFormat
        {
            get { return dataFormat;}
        }

        /// <summary>
        /// Build the preview pane when a selection is made
        /// </summary>
        /// <returns>A Control which will be displayed in the preview-tab</returns>
        public virtual Control BuildPreviewPane(IClipboardItem clipboardItem)
        {
            // The base throws, so any configured pane type has to override BuildPreviewPane.
            throw new Exception("You MUST override method BuildPreviewPane");
        }
        #endregion
    }

    #region Stock PreviewPane Plugins
    public class PreviewAsHtml : PreviewPanePlugin
    {
        public PreviewAsHtml(string dataFormat) : base(dataFormat) { }

        /// <summary>
        /// The item is cast without a check, so this pane must be registered only for a format
        /// whose items are HtmlClipboardItem, or an InvalidCastException follows.
        /// </summary>
        public override Control BuildPreviewPane(IClipboardItem item)
        {
            PreviewAsHtmlControl preview = new PreviewAsHtmlControl();
            preview.SetContent(((HtmlClipboardItem)item).HtmlValue);
            return preview;
        }
    }

    public class PreviewAsBitmap : PreviewPanePlugin
    {
        public PreviewAsBitmap(string dataFormat) : base(dataFormat) { }

        /// <summary>
        /// The item must be a BitmapClipboardItem; any other item makes the cast throw.
        /// </summary>
        public override Control BuildPreviewPane(IClipboardItem item)
        {
            PreviewAsBitmapControl preview = new PreviewAsBitmapControl();
            preview.SetImage(((BitmapClipboardItem)item).ImageData);
            return preview;
        }
    }    
    #endregion
}

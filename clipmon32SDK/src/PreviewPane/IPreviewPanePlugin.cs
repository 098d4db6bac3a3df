/*
 * Declares a plugin that builds a preview control for items of one data format.
 */
using Clipboard.NET.WinHandlers;

namespace clipmon32.SDK.PreviewPane
{
    public interface IPreviewPanePlugin
    {
        string DataFormat { get; }
        System.Windows.Forms.Control BuildPreviewPane(IClipboardItem item);
    }
}

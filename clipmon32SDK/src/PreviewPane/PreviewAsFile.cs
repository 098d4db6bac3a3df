/*
 * Builds a preview control that lists the file names and paths of a file clipboard item.
 */
using Clipboard.NET.WinHandlers;

namespace clipmon32.SDK.PreviewPane
{
    public class PreviewAsFile : PreviewPanePlugin
    {
        public PreviewAsFile(string format) 
            : base(format) { }

        public override System.Windows.Forms.Control BuildPreviewPane(IClipboardItem clipboardItem)
        {
            // The item must be a FileClipboardItem: the as cast gives null for any other type, and
            // the next member access then fails.
            FileClipboardItem item = clipboardItem as FileClipboardItem; 
            PreviewAsFileControl control = new PreviewAsFileControl();

            control.SetContent(item.Filenames.AsArray, item.FilePaths.AsArray);

            return control;
        }
    }
}

/*
 * Carries one clipboard item and the main window to a paste-as plug-in handler, and takes back
 * whether the handler dealt with the item plus an optional replacement item in Result.
 */
using System.Windows.Forms;
using Clipboard.NET.WinHandlers;


namespace clipmon32.SDK.Plugins
{
    public class PasteAsPluginEventArgs : System.EventArgs {
        private IMainWindow mainWnd;
        private readonly IClipboardItem clipboardItem;
        private bool handled;
        private IClipboardItem result;

        public PasteAsPluginEventArgs(IMainWindow mainWnd, IClipboardItem clipboardItem) {
            this.mainWnd = mainWnd;
            this.clipboardItem = clipboardItem;
            // Result starts null and Handled starts false until a handler sets them.
            this.result = null;
        }

        public IClipboardItem Result {
            get { return this.result; }
            set { this.result = value; }
        }

        public bool Handled {
            get { return this.handled; }
            set { this.handled = value; }
        }

        public IClipboardItem ClipboardItem {
            get { return this.clipboardItem; }
        }

        public IMainWindow MainWindow {
            get {
                return this.mainWnd;
            }
        }
    }

}

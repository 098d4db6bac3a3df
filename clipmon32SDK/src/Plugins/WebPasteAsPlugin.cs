using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Clipboard.NET.WinHandlers;
using clipmon32.SDK.Plugins.Schema;


namespace clipmon32.SDK.Plugins {

    /// <summary>
    /// The menu item opens a browser on a URL template in which "$w" is replaced with the clipboard
    /// text or the URL found in it.
    /// </summary>
    internal class WebPasteAsPlugin : PasteAsPlugin {
        private string url;
        private int width;
        private int height;
        private string match;
        private bool onlyForUrls;


        /// <summary>
        /// Initializes a new instance of WebPasteAsPlugin
        /// </summary>
        /// <param name="name">The text of the menu item.</param>
        /// <param name="url">The url to open the web browser window to.</param>
        /// <param name="width">The width of the web browser window.</param>
        /// <param name="height">The height of the web browser window.</param>
        /// <param name="icon">The smallest size of Image is 16px by 16px.</param>
        /// <param name="onlyForUrls">True if this menu should only appear when the clipboard is a url, false 
        /// if it should appear all the time.</param>
        public WebPasteAsPlugin(string name, string url, int width, int height, Image icon, bool onlyForUrls)
            : base("webplugin", name, icon, new string[] { DataFormats.Text, DataFormats.UnicodeText, DataFormats.Html }) {
            this.url = url;
            this.width = width;
            this.height = height;
            this.onlyForUrls = onlyForUrls;

            ExecutePlugin += new PasteAsPluginEventHandler(this.WebPasteAsPlugin_ExecutePlugin);
        }

        private void WebPasteAsPlugin_ExecutePlugin(object sender, PasteAsPluginEventArgs e) {
            // A URL found in the text goes in as it is; the whole text is escaped as a value in the URL.
            Uri u = new Uri(url.Replace("$w", onlyForUrls ? match : Uri.EscapeDataString(match)));

            Size s = new Size(width, height);

            //Fire it up, baby!
            e.MainWindow.FireUpBrowser(u, s);

            // Marks the paste as handled so no other action runs for it.
            e.Handled = true;
        }


        public override bool IsPluginValidForItem(IClipboardItem item) {
            ITextualClipboardItem textualItem = item as ITextualClipboardItem;
            if (textualItem == null) {
                return false;
            }

            //Our test value 
            string testValue = textualItem.StringValue;

            //If we don't need only for urls, return true
            if (!onlyForUrls) {
                // With onlyForUrls off, the whole text is substituted, and the base format check
                // is skipped.
                match = textualItem.StringValue;
                return true;
            }

            //Find a URL inside the text. Include code marker ) for MSDN's default codebox color/highlight
            Match m = Regex.Match(testValue, @"http[s]?:\/\/[^\s>\""')(]+");
            // With onlyForUrls on, both the base format check and the URL match must succeed, and
            // only the first URL found is used.
            if (base.IsPluginValidForItem(item) && m.Success) {
                match = m.Value;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Converts a WebPlugin instance into  an IPasteAsPlugin
        /// </summary>
        /// <param name="plugin">The <see cref="WebPlugin"/> to convert to an <see cref="IPasteAsPlugin"/></param>
        /// <returns>An <see cref="IPasteAsPlugin"/> <see cref="Type"/></returns>
        public static IPasteAsPlugin FromWebPlugin(WebPlugin plugin) {
            //Get an instance of the image
            Image iconImage = Utility.GetImageFromUri(plugin.Icon);
            // The icon is resolved from its URI at load time, once per web plug-in entry.
            return new WebPasteAsPlugin(plugin.Name, plugin.Url, plugin.Width, plugin.Height, iconImage, plugin.OnlyForUrls);
        }
    }
}

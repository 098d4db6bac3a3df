/*
 * Defines two stock paste-as plugins, and each one hooks its own handler to ExecutePlugin in its
 * constructor. PasteAsHtml accepts text items, escapes the HTML special characters and wraps the
 * text in a pre block. PasteAsFilename accepts file-drop items and returns their display text as a
 * text item.
 */
using System;
using clipmon32.SDK.Plugins;
using System.Windows.Forms;
using Clipboard.NET.WinHandlers;
using System.Drawing;


namespace clipmon32.SDK.Plugins
{
    public class PasteAsHtml : PasteAsPlugin
    {
        public PasteAsHtml() : base("pasteashtml", "PasteAsHtml", DataFormats.Text, DataFormats.UnicodeText) 
        {
            Bitmap bmp = Utility.GetEmbeddedImage("clipmon32.SDK.EmbRes.html.bmp");
            // The colour of the top-left pixel is taken as the background and made transparent.
            bmp.MakeTransparent(bmp.GetPixel(0,0));
            SetIcon(bmp);
            ExecutePlugin += new PasteAsPluginEventHandler(PasteAsHtml_ExecutePlugin);
        }

        void PasteAsHtml_ExecutePlugin(object sender, PasteAsPluginEventArgs e)
        {
            // The cast to TextClipboardItem matches the two text formats this plugin declares.
            string text = ((TextClipboardItem)e.ClipboardItem).StringValue;

            // Encode special html chars
            text = text.Replace("&", "&amp;");
            // The ampersand must be escaped first; otherwise the ampersands in &lt; and &gt; would
            // be escaped a second time.
            text = text.Replace("<", "&lt;");
            text = text.Replace(">", "&gt;");

            // Build the <pre>1234</pre>
            text = "<pre>\n\t" + text + "\n</pre>";

            // For example, a<b becomes "<pre>", a newline, a tab, "a&lt;b", a newline and
            // "</pre>".
            e.Result = new TextClipboardItem(text);
        }
    }

    public class PasteAsFilename : PasteAsPlugin
    {
        public PasteAsFilename() : base("pasteasfilename", "Paste as Filename", DataFormats.FileDrop)
        {
            ExecutePlugin += new PasteAsPluginEventHandler(PasteAsFilename_ExecutePlugin);
        }

        void PasteAsFilename_ExecutePlugin(object sender, PasteAsPluginEventArgs e)
        {
            e.Result = new TextClipboardItem(e.ClipboardItem.GetDisplayText());
        }
    }
}

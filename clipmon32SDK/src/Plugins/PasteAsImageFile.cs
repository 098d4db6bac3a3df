/*
 * Offers a "Save As File..." entry for bitmap clipboard items that asks the user for a path and
 * writes the image there as a BMP file. The constructor loads the embedded icon, with black made
 * transparent, and hooks the handler that does the saving.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Clipboard.NET.WinHandlers;
using clipmon32.SDK;


namespace clipmon32.SDK.Plugins
{
	/// <summary>
	/// Plug-in that saves a copy of an image to disk.
	/// </summary>
	public class PasteAsImageFile : PasteAsPlugin
	{
        public PasteAsImageFile()
            : base("pasteasimagefile", "Save As File...", new string[] { DataFormats.Bitmap })
        {
            Bitmap image = Utility.GetEmbeddedImage("clipmon32.SDK.EmbRes.save.bmp");
            image.MakeTransparent(Color.Black);
            SetIcon(image);

            ExecutePlugin += new PasteAsPluginEventHandler(PasteAsImageFile_ExecutePlugin);
        }

        private void PasteAsImageFile_ExecutePlugin(object sender, PasteAsPluginEventArgs e)
        {
            // The item counts as handled even when it is not a bitmap or the user cancels the
            // dialog.
            e.Handled = true;

            if (e.ClipboardItem.Format != DataFormats.Bitmap) { return; }

            string filename = null;
            using (SaveFileDialog saveDialog = new SaveFileDialog()) {
                saveDialog.DefaultExt = ".bmp";
                saveDialog.Filter = "Bitmap Image (bmp)|*.bmp";
                saveDialog.Title = "Save Image as...";

                if (saveDialog.ShowDialog() == DialogResult.OK) {
                    filename = saveDialog.FileName;
                }
            }

            // The filename stays null when the dialog is cancelled, so nothing is written; the
            // cast relies on bitmap-format items being BitmapClipboardItem instances.
            if (filename != null) {
                BitmapClipboardItem bitmapItemData = (BitmapClipboardItem)e.ClipboardItem;
                bitmapItemData.ImageData.Save(filename, ImageFormat.Bmp);
            }
        }
	}
}

using Clipboard.NET.WinHandlers;

namespace clipmon32.SDK.PreviewPane
{
	/// <summary>
	/// Contains the code for the PreviewPane control.
	/// </summary>
	public class PreviewAsText : PreviewPanePlugin
	{
        public PreviewAsText(string dataFormat)
            : base(dataFormat)
        {
        }

        /// <summary>
		/// Handle the builder process to create the Preview Pane.
		/// </summary>
        public override System.Windows.Forms.Control BuildPreviewPane(IClipboardItem item)
		{
			PreviewAsTextControl textBox = new PreviewAsTextControl();

			// Non-textual items still get a control, showing a placeholder instead of their data.
			if (item is ITextualClipboardItem) {
				textBox.SetText(((ITextualClipboardItem)item).StringValue);
			} else {
				textBox.SetText("(unsupported format)");
			}

			return textBox;
		}

	}
}

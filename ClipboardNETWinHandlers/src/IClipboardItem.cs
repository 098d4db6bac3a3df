/*
 * Members shared by clipboard item kinds: raw data, format name and display text.
 */
namespace Clipboard.NET.WinHandlers
{
    public interface IClipboardItem
    {
        object RawData { get; set; }
        string Format { get; set; }
        string GetDisplayText();
    }
}

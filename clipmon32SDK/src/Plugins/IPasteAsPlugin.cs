/*
 * Declares the contract for paste-as plugins, which expose a display name, compatible formats and
 * an icon, and decide whether they apply to a given clipboard item.
 */
using Clipboard.NET.WinHandlers;
using System.Drawing;

namespace clipmon32.SDK.Plugins
{
    public interface IPasteAsPlugin
    {
        string DisplayName { get; }
        string UnixName { get; }
        string[] CompatibleFormats { get; }
        bool IsPluginValidForItem(IClipboardItem item);
        event PasteAsPluginEventHandler ExecutePlugin;
        /// <summary>
        /// Returns an item, and reports through the out flag whether an event already handled the
        /// paste.
        /// </summary>
        IClipboardItem Execute(IMainWindow mainWindow, IClipboardItem clipboardItem, out bool pasteHandledByEvent);
        Image Icon { get; }
    }

    public delegate void PasteAsPluginEventHandler(object sender, PasteAsPluginEventArgs e);
}

/*
 * Base class for paste-as plugins. A subclass passes its names, an optional icon and the clipboard
 * formats it accepts, then subscribes a handler to ExecutePlugin. Execute wraps the window and
 * item in event args and raises the event. It returns the Result and Handled values the handlers
 * left on those args.
 */
using System.Drawing;
using Clipboard.NET.WinHandlers;

namespace clipmon32.SDK.Plugins
{
    public abstract class PasteAsPlugin : IPasteAsPlugin
    {
        private string displayName;
        private string unixName;
        private string[] compatibleFormats;
        private Image icon;

        /// <summary>
        /// The icon starts as null here; subclasses such as PasteAsHtml supply it later through
        /// SetIcon.
        /// </summary>
        public PasteAsPlugin(string unixName, string displayName, params string[] compatibleFormats) : this(unixName, displayName, null, compatibleFormats) { }
        public PasteAsPlugin(string unixName, string displayName, Image icon, params string[] compatibleFormats)
        {
            this.unixName = unixName;
            this.displayName = displayName;
            this.compatibleFormats = compatibleFormats;
            this.icon = icon;
        }
        protected void OnExecutePlugin(PasteAsPluginEventArgs e)
        {
            if (ExecutePlugin != null)
                ExecutePlugin(this, e);
        }

        public event PasteAsPluginEventHandler ExecutePlugin;

        #region IPasteAsPlugin Members

        public Image Icon
        {
            get { return icon; }
        }

        public string DisplayName
        {
            get { return displayName; }
        }

        public string UnixName
        {
            get { return unixName; }
        }

        public string[] CompatibleFormats
        {
            get { return compatibleFormats; }
        }

        /// <summary>
        /// With no handler subscribed, Result and Handled keep whatever values
        /// PasteAsPluginEventArgs gives them when it is created.
        /// </summary>
        public IClipboardItem Execute(IMainWindow mainWindow, IClipboardItem clipboardItem, out bool pasteHandledByEvent)
        {
            PasteAsPluginEventArgs e = new PasteAsPluginEventArgs(mainWindow, clipboardItem);
            OnExecutePlugin(e);
            pasteHandledByEvent = e.Handled;
            return e.Result;
        }
        /// <summary>
        /// Formats are matched by exact string equality. A plugin built with no formats gets an
        /// empty params array, so this returns false for every item.
        /// </summary>
        public virtual bool IsPluginValidForItem(IClipboardItem item)
        {
            foreach (string format in compatibleFormats)
                if (format == item.Format)
                    return true;
            
            return false;
        }
        #endregion

        protected void SetIcon(Image icon)
        {
            this.icon = icon;
        }
    }
}

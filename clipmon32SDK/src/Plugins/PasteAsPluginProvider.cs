/*
 * Keeps the list of paste-as plugins read from configuration, finds one by display name and builds
 * a context menu from them. Load fills the list; on a configuration error it shows a message, asks
 * the application to exit and returns null.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;

namespace clipmon32.SDK.Plugins
{
    public class PasteAsPluginProvider : List<IPasteAsPlugin>
    {
        public PasteAsPluginProvider() 
            : base() { }

        /// <summary>
        /// Clear does nothing on the freshly built list, so the result holds exactly the given
        /// plugins, in order.
        /// </summary>
        public PasteAsPluginProvider(List<IPasteAsPlugin> list)
            : this()
        {
            this.Clear();
            this.AddRange(list);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static PasteAsPluginProvider Load()
        {
            try
            {
                return PasteAsPluginConfigurationHandler.GetPasteAsPlugins();
            }
            catch (ConfigurationErrorsException ex)
            {
                MessageBox.Show("An error occurred when reading your pasteasplugins list, see below: \n"
                                + ex.Message,
                                "Error in PasteAsPlugins Config",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                // Application.Exit only starts shutdown, so execution continues and callers
                // receive null.
                Application.Exit();
                return null;
            }
        }

        /// <summary>
        /// Searches linearly for an exact, case-sensitive DisplayName match, returning the first
        /// one, or null if none matches.
        /// </summary>
        public IPasteAsPlugin this[string name]
        {
            get
            {
                foreach (IPasteAsPlugin plugin in this)
                    if (plugin.DisplayName == name)
                        return plugin;
                return null;
            }
        }

        public ContextMenuStrip GenerateContextMenu(EventHandler methodToHandleClick)
        {
            ContextMenuStrip pasteAsPluginsMenu = new ContextMenuStrip();
            // All items share one click handler, which can tell plugins apart only by the clicked
            // item's text, its DisplayName.
            foreach (IPasteAsPlugin plugin in this)
                pasteAsPluginsMenu.Items.Add(plugin.DisplayName, plugin.Icon, methodToHandleClick);
            return pasteAsPluginsMenu;
        }
    }
}

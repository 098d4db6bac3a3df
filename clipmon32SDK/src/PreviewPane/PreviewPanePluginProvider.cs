using System.Collections.Generic;
using Clipboard.NET.WinHandlers;

namespace clipmon32.SDK.PreviewPane {
    /// <summary>
    /// Enumerable provider of Preview Pane Plugins. Used to ensure only one preview pane plugin for 
    /// a given data format is enabled.
    /// </summary>
    public class PreviewPanePluginProvider : List<IPreviewPanePlugin> {
        /// <summary>
        /// Use Load to get the configured plugins; this constructor creates an empty list.
        /// </summary>
        public PreviewPanePluginProvider() {
        }

        /// <summary>
        /// Returns an enumerable provider of all the configured preview pane plugins
        /// </summary>
        /// <returns></returns>
        public static PreviewPanePluginProvider Load() {
            return PreviewPanePluginsHandler.GetPreviewPanePlugins();
        }

        /// <summary>
        /// Indexer to get a IPreviewPanePlugin given a data format.
        /// </summary>
        /// <param name="dataFormat"></param>
        /// <returns></returns>
        public IPreviewPanePlugin this[string dataFormat] {
            // Returns the first plugin whose format matches exactly and is case-sensitive, or null
            // when none matches.
            get {

                foreach (IPreviewPanePlugin previewPanePlugin in this) {
                    if (previewPanePlugin.DataFormat == dataFormat) {
                        return previewPanePlugin;
                    }
                }
                return null;
            }
        }
    }
}

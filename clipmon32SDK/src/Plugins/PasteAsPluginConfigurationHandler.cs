using clipmon32.SDK.Plugins.Schema;
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;


namespace clipmon32.SDK.Plugins
{
    /// <summary>
    /// Custom section handler to handle the loading of pasteasplugins
    /// </summary>
    public class PasteAsPluginConfigurationHandler : IConfigurationSectionHandler
    {

        /// <summary>
        /// Returns configured pasteas plugins, or null if none have been configured.
        /// </summary>
        /// <returns></returns>
        public static PasteAsPluginProvider GetPasteAsPlugins()
        {
            // The cast returns null when the "pasteasplugins" section is absent, because
            // GetSection returns null for an undeclared section.
            return (PasteAsPluginProvider)ConfigurationManager.GetSection("pasteasplugins");
        }

        /// <summary>
        /// This method loads the node and deserializes the XML in it.
        /// </summary>
        /// <param name="parent">Parent object.</param>
        /// <param name="configContext">Configuration context object.</param>
        /// <param name="section">Child node. This should not include the names of the individual pasteasplugins
        /// because it is so difficult to serialize the Key collection in the PasteAsPlugins class.</param>
        /// <returns>A populated PasteAsPlugins instance if it is enabled. Otherwise, an empty PasteAsPlugins class.</returns>
        public object Create(object parent, object configContext, XmlNode section)
        {
            //Schema enforcement
            Utility.ValidateSchemaViaInternalXsd(section.OuterXml, "PasteAsPlugins");

            // Validation runs before this point, so malformed XML fails with a schema error rather
            // than a serializer error.
            PasteAsPlugins plugins = null;

            //Deserialize the plugins section.
            using (StringReader sr = new StringReader(section.OuterXml))
            using (XmlReader reader = XmlReader.Create(sr)) {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(PasteAsPlugins));
                plugins = (PasteAsPlugins)xmlSerializer.Deserialize(reader);
                // Explicit close is redundant with the using block but harmless.
                reader.Close();
            }

            //Errors
            int errorCount = 0;

            //Build the list...
            PasteAsPluginProvider provider = new PasteAsPluginProvider();

            //Only if the master switch is set to enabled
            if (plugins.Enabled) {
                // Web plug-ins are built without a try block, so a bad icon or entry throws out of
                // Create.
                foreach (WebPlugin wp in plugins.WebPlugins) {
                    provider.Add(WebPasteAsPlugin.FromWebPlugin(wp));
                }

                IPasteAsPlugin plugin;
                foreach (Plugin entry in plugins.Plugins) {
                    try {
                        // Any failure while creating an instance, such as a missing type or
                        // assembly, is counted and the other plug-ins still load.
                        plugin = Utility.CreateInstanceOfType<IPasteAsPlugin>(entry, new object[] { });
                        provider.Add(plugin);
                    } catch (Exception ex) {
                        Utility.Log("Problem loading pasteasplugin: {0}: \n{1}", entry.Type, ex.Message);
                        errorCount++;
                    }
                }
            }

            // All failures are reported in one dialog after the loop, e.g. two bad types give "2
            // PasteAs plug-ins failed to load".
            if (errorCount > 0) {
                MessageBox.Show(errorCount + " PasteAs plug-ins failed to load. Please check your configuration file.", "PasteAs Plugins", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            //Return the list
            return provider;
        }
    }
}

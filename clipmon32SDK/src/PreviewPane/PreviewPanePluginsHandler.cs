using System;
using System.IO;
using System.Configuration;
using System.Xml;
using System.Xml.Serialization;
using clipmon32.SDK.PreviewPane.Schema;
using System.Windows.Forms;

namespace clipmon32.SDK.PreviewPane
{
    /// <summary>
    /// This class handles getting preview-pane plugins and doing initial setup for these plugins.
    /// </summary>
    public class PreviewPanePluginsHandler : IConfigurationSectionHandler
    {
        /// <summary>
        /// If you don't have a PreviewPanePlugin for the appropriate data, we give up and try this one.
        /// </summary>
        public const string DefaultPaneKey = "Default";

        

        /// <summary>
        /// Utility function, to get the configuration information from the configuration file.
        /// </summary>
        /// <returns>A populated PreviewPanePluginProvider if PreviewPanePlugins were specified in the configuration file.</returns>
        public static PreviewPanePluginProvider GetPreviewPanePlugins()
        {
            return (PreviewPanePluginProvider)ConfigurationManager.GetSection("previewpaneplugins");
        }

        #region IConfigurationSectionHandler Members
        /// <summary>
        /// Validation runs before deserializing, so a section that breaks the schema throws
        /// ConfigurationErrorsException and no plugins are loaded.
        /// </summary>
        public object Create(object parent, object configContext, System.Xml.XmlNode section)
        {
            Utility.ValidateSchemaViaInternalXsd(section.OuterXml, "PreviewPanePlugins");

            PreviewPanePluginsSchema manifest = null;
            using (StringReader sr = new StringReader(section.OuterXml))
            {
                using (XmlReader reader = XmlReader.Create(sr))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(PreviewPanePluginsSchema));
                    manifest = (PreviewPanePluginsSchema)ser.Deserialize(reader);
                    
                    // Finished with the XmlReader
                    reader.Close();
                }
                // Finished with the StringReader
                sr.Close();
            }

            int problemCounter = 0;
            PreviewPanePluginProvider provider = new PreviewPanePluginProvider();
            // One bad entry does not stop the others from loading.
            foreach (PreviewPanePluginSchema plugin in manifest.Plugins)
            {
                try
                {
                    // The for-type value is passed as the only constructor argument, so each
                    // plugin type needs a constructor that takes one string.
                    IPreviewPanePlugin prv = Utility.CreateInstanceOfType<IPreviewPanePlugin>(plugin, plugin.DataFormat);
                    provider.Add(prv);
                }
                catch (Exception e)
                {
                    Utility.Log("Problem loading Preview-Pane plugin: {0}: \n{1}", plugin.Type, e.Message);
                    problemCounter++;
                }
            }

            // A single dialog reports the total count, with details only in the log.
            if(problemCounter > 0)
                MessageBox.Show(problemCounter + " Preview-Pane plug-ins failed to load. Please check your configuration file.", "Preview Pane Plugins", MessageBoxButtons.OK, MessageBoxIcon.Error);

            return provider;
        }
        #endregion
    }
}

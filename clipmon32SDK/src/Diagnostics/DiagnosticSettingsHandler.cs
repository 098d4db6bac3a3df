using clipmon32.SDK.Diagnostics.Schema;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace clipmon32.SDK.Diagnostics {
    /// <summary>
    /// Custom section handler to handle the loading of DiagnosticSettings
    /// </summary>
    internal class DiagnosticSettingsHandler : IConfigurationSectionHandler {

        /// <summary>
        /// Returns configured diagnostic settings that drives the diagnostic system.
        /// </summary>
        /// <returns>The configured <see cref="DiagnosticSettings"/>. If the configuration section
        /// is not available, no settings instance will be returned.</returns>
        public static DiagnosticSettings GetSettings() {
            // Returns null when the section is missing from the configuration file.
            return (DiagnosticSettings)ConfigurationManager.GetSection("diagnosticsettings");
        }

        /// <summary>
        /// This method loads the node and deserializes the XML in it.
        /// </summary>
        /// <param name="parent">Parent object.</param>
        /// <param name="configContext">Configuration context object.</param>
        /// <param name="section">Child node. This should not include the names of the individual diagnosticsettings
        /// because it is so difficult to serialize the Key collection in the DiagnosticSettings class.</param>
        /// <returns>A populated DiagnosticSettings instance</returns>
        public object Create(object parent, object configContext, XmlNode section) {
            //schema enforcement
            string xmlContent = section.OuterXml;
            // Schema validation comes first so invalid content never reaches the serializer.
            Utility.ValidateSchemaViaInternalXsd(xmlContent, "DiagnosticSettings");
            DiagnosticSettings diagnosticSettings = null;

            using (StringReader sr = new StringReader(xmlContent))
            using (XmlReader reader = XmlReader.Create(sr)) {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(DiagnosticSettings));
                diagnosticSettings = (DiagnosticSettings)xmlSerializer.Deserialize(reader);
                reader.Close();
            }
            // A null return here would come from a deserializer returning nothing; a valid section
            // always produces an instance.
            return diagnosticSettings;
        }
    }
}

/*
 * Describes one preview-pane plugin, read from its for-type, type and assembly attributes.
 * PreviewPanePluginsHandler passes it to Utility.CreateInstanceOfType. That method loads Type from
 * Assembly, or from the executing assembly when Assembly is empty, and passes DataFormat to the
 * plugin's constructor.
 */
using System;
using clipmon32.SDK.Diagnostics.Schema;
using System.Xml.Serialization;

namespace clipmon32.SDK.PreviewPane.Schema
{
    [Serializable]
    public class PreviewPanePluginSchema : IFlatType
    {
        private string assembly;
        private string type;
        private string dataFormatStr;

        public PreviewPanePluginSchema() { }

        [XmlAttribute(AttributeName="for-type")]
        public string DataFormat
        {
            get { return dataFormatStr; }
            set { dataFormatStr = value; }
        }

        [XmlAttribute(AttributeName="type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        
        [XmlAttribute(AttributeName="assembly")]
        public string Assembly
        {
            get { return assembly; }
            set { assembly = value; }
        }
    }
}

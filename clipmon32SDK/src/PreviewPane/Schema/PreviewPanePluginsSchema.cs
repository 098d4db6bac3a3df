/*
 * Maps the root previewpaneplugins XML element, in its namespace, to an object whose Plugins array
 * holds one entry for each plugin element under plugins.
 */
using System.Xml.Serialization;

namespace clipmon32.SDK.PreviewPane.Schema
{
    [XmlRootAttribute(ElementName = "previewpaneplugins", Namespace = "http://clipmon32.sourceforge.net/schema/1/previewpaneplugins/", IsNullable = false)]
    public class PreviewPanePluginsSchema
    {
        private PreviewPanePluginSchema[] plugins;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object.
        /// </summary>
        public PreviewPanePluginsSchema()
        {
        }

        [XmlArray(ElementName = "plugins")]
        [XmlArrayItem("plugin", typeof(PreviewPanePluginSchema))]
        public PreviewPanePluginSchema[] Plugins
        {
            get { return plugins; }
            set { plugins = value; }
        }
    }
}

using System.Xml.Serialization;

namespace clipmon32.SDK.Plugins.Schema {
    /// <summary>
    /// The root of the PasteAs Plugins
    /// </summary>
    [XmlRoot("pasteasplugins", Namespace = "http://clipmon32.sourceforge.net/schema/1/pasteasplugins/", IsNullable = false)]
    public class PasteAsPlugins {
        /// <summary>
        /// Contains an array of web plugins
        /// </summary>
        private WebPlugin[] webPlugins;

        /// <summary>
        /// Contains an array of Plugins
        /// </summary>
        private Plugin[] plugins;

        /// <summary>
        /// Determines if plug-ins are enabled.
        /// </summary>
        private bool enabled;

        /// <summary>
        /// Default constructor for the <see cref="PasteAsPlugins"/>
        /// </summary>
        public PasteAsPlugins() {
        }

        /// <summary>
        /// Flags the paste as plugins to enabled/disabled.
        /// </summary>
        [XmlAttribute(AttributeName = "enabled")]
        public bool Enabled {
            get {
                return this.enabled;
            }
            set {
                this.enabled = value;
            }
        }

        /// <summary>
        /// Contains the array of individual plug-in item entries.
        /// </summary>
        [XmlArrayItem("plugin", typeof(Plugin))]
        [XmlArray(ElementName = "plugins")]
        public Plugin[] Plugins {
            get {
                return this.plugins;
            }
            set {
                this.plugins = value;
            }
        }

        /// <summary>
        /// Web plug-in entries; when the element is absent this stays null, and iterating over it
        /// would throw.
        /// </summary>
        [XmlArrayItem("webplugin", typeof(WebPlugin))]
        [XmlArray(ElementName = "webplugins")]
        public WebPlugin[] WebPlugins {
            get {
                return this.webPlugins;
            }
            set {
                this.webPlugins = value;
            }
        }
    }

}

using System.Xml.Serialization;

namespace clipmon32.SDK.Plugins.Schema {
    /// <summary>
    /// Represents an element of the pasteasplugins:pasteasplugins:webplugins:webplugin element. A Web plugin that is specified by Url, Width, Height,
    /// and Name.
    /// </summary>
    [System.Serializable]
    public class WebPlugin {
        /// <summary>
        /// The defined name of the plugin.
        /// </summary>
        private string name;

        /// <summary>
        /// The url string of the hyperlink.
        /// </summary>
        private string url;

        /// <summary>
        /// The defined width of the plugin.
        /// </summary>
        private int width;

        /// <summary>
        /// The defined height of the plugin.
        /// </summary>
        private int height;

        /// <summary>
        /// The file path for the icon to use, if any.
        /// </summary>
        private string icon;

        /// <summary>
        /// Flags whether the plug-in should only appear if the clipboard item is a url.
        /// </summary>
        private bool onlyForUrls;

        /// <summary>
        /// Every attribute below maps to the matching field; when an attribute is absent, the field
        /// keeps its default value: null for strings, 0 for numbers, false for flags.
        /// </summary>
        [XmlAttribute("onlyforurls")]
        public bool OnlyForUrls {
            get {
                return this.onlyForUrls;
            }
            set {
                this.onlyForUrls = value;
            }
        }


        /// <summary>
        /// Passed to Utility.GetImageFromUri when the plugin is built.
        /// </summary>
        [XmlAttribute("icon")]
        public string Icon {
            get {
                return this.icon;
            }
            set {
                this.icon = value;
            }
        }

        /// <summary>
        /// Used as the browser window height together with width.
        /// </summary>
        [XmlAttribute("height")]
        public int Height {
            get {
                return this.height;
            }
            set {
                this.height = value;
            }
        }

        [XmlAttribute("width")]
        public int Width {
            get {
                return this.width;
            }
            set {
                this.width = value;
            }
        }

        /// <summary>
        /// May contain "$w", which is replaced with the matched text when the plugin runs.
        /// </summary>
        [XmlAttribute("url")]
        public string Url {
            get {
                return this.url;
            }
            set {
                this.url = value;
            }
        }

        [XmlAttribute("name")]
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
    }

}

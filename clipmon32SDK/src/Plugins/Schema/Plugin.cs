using System;
using System.Xml.Serialization;
using clipmon32.SDK.Diagnostics;
using clipmon32.SDK.Plugins.Schema;

namespace clipmon32.SDK.Plugins.Schema
{
    /// <summary>
    /// Represents a single plugin and its information.
    /// </summary>
    [Serializable]
    public class Plugin : IFlatType
    {
        /// <summary>
        /// Backing fields for the two XML attributes; both stay null when the attribute is absent
        /// from the document.
        /// </summary>
        private string assembly;
        private string type;

        /// <summary>
        /// Gets or sets the name of the type that implements the plugin.
        /// </summary>
        [XmlAttribute("type")]
        public string Type
        {
            // Returns the type name exactly as read from the "type" attribute, without checking
            // that it resolves.
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets the name of the DLL which contains the type.
        /// </summary>
        [XmlAttribute("assembly")]
        public string Assembly
        {
            get { return assembly; }
            set { assembly = value; }
        }
    }
}

using System;
using System.Configuration;
using System.Reflection;
using System.Xml;
using clipmon32.SDK;
using clipmon32.SDK.Preferences;

namespace clipmon32.SDK.Preferences
{
    /// <summary>
    /// Used to support programmatic configuration of Preferences. This
    /// Treats the configuration file as a nexus of preferences.
    /// </summary>
    public class PreferenceHandler : IConfigurationSectionHandler
    {

        /// <summary>
        /// Returns configured preferences, or null if none have been configured.
        /// </summary>
        /// <returns></returns>
        public static PreferenceProvider GetPreferences()
        {
            return (PreferenceProvider)ConfigurationManager.GetSection("preferences");
        }

        /// <summary>
        /// Creates a populated instance of the Provider
        /// </summary>
        /// <param name="parent">Parent object.</param>
        /// <param name="configContext">Configuration context object.</param>
        /// <param name="section">The populated XmlNode, that contains reference to all
        /// preferences</param>
        /// <returns>A populated PreferenceProvider instance if it is enabled. Otherwise, an empty PreferenceProvider.</returns>
        public object Create(object parent, object configContext, XmlNode section)
        {
            //Create a new PreferenceProvider instance
            PreferenceProvider retVal = new PreferenceProvider();

            // The enabled attribute is required; a missing attribute throws
            // NullReferenceException. The comparison ignores case, so "true" and "TRUE" both
            // enable it.
            if (string.Compare(section.Attributes["enabled"].InnerText,true.ToString(),true) == 0) {
                // Every child element is treated as a preference element, and each needs a type
                // attribute; comments and other nodes are skipped.
                foreach (XmlNode xmlNode in section.SelectNodes("*")) {
                    //Load the Assembly that the Preference type is occurring in. Load defaults with the 
                    //currently exec assembly, when no Attribute called assembly exists in the xml-element
                    Assembly prefTypeAssembly = xmlNode.Attributes["assembly"] == null ? Assembly.GetExecutingAssembly() :
                        (Assembly.Load(xmlNode.Attributes["assembly"].InnerText));
                    //Find the type from the Assembly just loaded, based upon the type Attribute
                    Type prefType = prefTypeAssembly.GetType(xmlNode.Attributes["type"].InnerText);
                    //Create an instance of the Preference
                    IPreference preference = (IPreference)Activator.CreateInstance(prefType);
                    //Add it to the Provider
                    retVal.Add(preference);
                }
            }

            // When disabled, an empty provider is returned instead of null.
            return retVal;
        }
    }
}

using System;
using System.Xml.Serialization;
using System.Reflection;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Drawing;
using System.Net;
using clipmon32.SDK.Schemas;
using System.Xml;
using System.Xml.Schema;
using System.Configuration;
using clipmon32.SDK.Diagnostics;
using clipmon32.SDK.Diagnostics.Schema;

namespace clipmon32.SDK
{
    public static class Utility
    {
        /// <summary>
        /// A Utility function for logging (it shortens the amount of code we must write).  This uses trace level TraceLevel.Debug.  
        /// </summary>
        /// <param name="text">Data to log.</param>
        /// <param name="args">Objects to be formatted in the string.</param>
        /// <returns>Whether the text was sent to the log</returns>
        /// <remarks>
        /// If the DEBUG symbol is set, this also writes to the output window via Debug.Write().<p/>
        /// This uses TraceLevel.Debug by default - if you wish to use a different trace level, use the
        /// overloaded method which takes the TraceLevel as parameter 1.
        /// </remarks>
        public static bool Log(string text, params object[] args)
        {
            return Log(TraceLevel.Debug, text, args);
        }

        /// <summary>
        /// A Utility function for logging which takes a specific TraceLevel as first parameter.  
        /// </summary>
        /// <param name="level">The TraceLevel under which to log</param>
        /// <param name="text">Data to log.</param>
        /// <param name="args">Objects to be formatted in the string.</param>
        /// <returns>Indicates whether the log was able to be written, depending on the setting of "diagnostics.xml" and the given TraceLevel.</returns>
        public static bool Log(TraceLevel level, string text, params object[] args)
        {
            if (args.Length > 0)
                text = string.Format(text, args);

            if (level == TraceLevel.Off)
                Log(TraceLevel.Errors, "You cannot log something under the TraceLevel `Off`");

            TraceLevel setting = DiagnosticSettings.Load().TraceLevel.AsTraceLevel;
            string verbose = Enum.GetName(typeof(TraceLevel), level);
            if (setting >= level)
            {
                #if DEBUG
                    System.Diagnostics.Debug.Write(verbose + ": " + text + "\r\n");
                #endif
                return true;
            }
            return false;
        }

        /// <summary>
        /// This will return the UserProfile\Application Data\ directory from the current environment
        /// </summary>
        public static string AppDataPath
        {
            get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData); }
        }

        /// <summary>
        /// Used to handle managed instances of all kinds.
        /// </summary>
        /// <typeparam name="T">The type to cast our object to.  The running assembly must have at least one type which is subclass of this type</typeparam>
        public static T CreateInstanceOfType<T>(IFlatType item, params object[] args)
        {
            Assembly asm;
            if (string.IsNullOrEmpty(item.Assembly))
                asm = Assembly.GetExecutingAssembly();
            else
                asm = Assembly.Load(item.Assembly);

            Type t = asm.GetType(item.Type);
            if (t == null)
                throw new TypeLoadException(string.Format("Could not load/find type {0} in assembly {1}", item.Type, item.Assembly));

            object o = Activator.CreateInstance(t, args);
            if (!(o is T))
                throw new ArgumentException(string.Format("Cannot cast `{0}` as a `{1}`", t.Name, typeof(T)), "Generics Type");

            return (T)o;
        }
        /// <summary>
        /// This method will validate the passed xml (fragment) against one of our included XSD manifest schemas.  The
        /// manifest name should not have the namespace in it.
        /// </summary>
        public static void ValidateSchemaViaInternalXsd(string xmlFragment, string schemaManifestName)
        {
            using (StringReader sr = new StringReader(xmlFragment))
            {
                using (XmlReader reader = XmlReader.Create(sr))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.ValidationType = System.Xml.ValidationType.Schema;
                    settings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(
                        delegate(object sender, ValidationEventArgs e)
                        {
                            throw new ConfigurationErrorsException("XmlValidation failed: " + e.Message);
                        });
                    
                    #region Use XSD schema in this local assembly
                    
                    string xsdName = string.Format("{0}.{1}.xsd", SchemaFlag.Namespace, schemaManifestName);

                    // get the actual application.exe or w/handle
                    using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(xsdName))
                    {
                        XmlSchema schema = XmlSchema.Read(
                                stream,
                                new System.Xml.Schema.ValidationEventHandler(
                                delegate(object sender, ValidationEventArgs e)
                                {
                                    throw new ConfigurationErrorsException("XmlValidation failed: " + e.Message);
                                })
                            );
                        settings.Schemas.Add(schema);
                    }
                    #endregion

                    XmlReader validator = System.Xml.XmlReader.Create(reader, settings);
                    // Read all the XML
                    while (validator.Read()) ;

                    // Finished wit the validating reader
                    reader.Close();
                }
                // Finished with the StringReader
                sr.Close();
            }
        }

        #region GetImageFromUri()
        public static Image GetImageFromUri(string url)
        {
            if (string.IsNullOrEmpty(url))
                return null;

            // Determine what the filename would be as an "internet url".
            string fileSavePath = url.Replace(" ", "").Replace("://","_")
                                     .Replace("/", "_sl_").Replace("%", "_bse_")
                                     .Replace("+", "_pls_").Replace("&", "_ap_")
                                     .Replace("?", "_qst_").Replace("$", "_dlr_");

            string path = System.IO.Path.Combine(AppDataPath, fileSavePath);
            if (File.Exists(path)) return Image.FromFile(path);

             Image image = null;
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                image = System.Drawing.Image.FromStream(req.GetResponse().GetResponseStream());
                image.Save(path);
            }
            catch (WebException)
            {
                Utility.Log(TraceLevel.Warnings, "Timout getting image: {0}", url);
            }
            return image;
        }
        #endregion

        #region GetManifestStream() & GetEmbeddedImage()
        /// <summary>
        /// Returns a Stream for a manifest resource from the passed in assembly.
        /// </summary>
        /// <param name="assembly">The assembly in which to find the embedded resource</param>
        /// <param name="fullResourceName">The fully qualified name of the manifest resource.
        /// By default, VS2005 sets this as "&lt;namespace&gt;.&lt;path&gt;.&lt;filename&gt;"</param>
        /// <returns>A Stream for your resource from the appropriate assembly [or null]</returns>
        public static Stream GetManifestStream(Assembly assembly, string fullResourceName)
        {
            return assembly.GetManifestResourceStream(fullResourceName);
        }
        /// <summary>
        /// Returns a Stream for a manifest resource from this assembly.
        /// </summary>
        /// <param name="fullResourceName">The fully qualified name of the manifest resource.
        /// By default, VS2005 sets this as "&lt;namespace&gt;.&lt;path&gt;.&lt;filename&gt;"</param>
        /// <returns>A Stream for your resource from the appropriate assembly [or null]</returns>
        public static Stream GetManifestStream(string fullResourceName)
        {
            return GetManifestStream(Assembly.GetExecutingAssembly(), fullResourceName);
        }

        /// <summary>
        /// Returns a Bitmap for a manifest resource from this assembly.
        /// </summary>
        /// <param name="fullResourceName">The fully qualified name of the manifest resource.
        /// By default, VS2005 sets this as "&lt;namespace&gt;.&lt;path&gt;.&lt;filename&gt;"</param>
        /// <returns>A Bitmap for your resource from the appropriate assembly [or null]</returns>
        public static Bitmap GetEmbeddedImage(string fullResourceName)
        {
            return GetEmbeddedImage(Assembly.GetExecutingAssembly(), fullResourceName);
        }
        
        /// <summary>
        /// Returns a Bitmap for a manifest resource from the passed in assembly.
        /// </summary>
        /// <param name="assembly">The assembly in which to find the embedded resource</param>
        /// <param name="fullResourceName">The fully qualified name of the manifest resource.
        /// By default, VS2005 sets this as "&lt;namespace&gt;.&lt;path&gt;.&lt;filename&gt;"</param>
        /// <returns>A Bitmap for your resource from the appropriate assembly [or null]</returns>
        public static Bitmap GetEmbeddedImage(Assembly assembly, string fullResourceName)
        {
            using (Stream stream = GetManifestStream(assembly, fullResourceName))
            using (Image img = Image.FromStream(stream))
                return new Bitmap(img);
        }
        #endregion
    }
    
}

/*
 * Maps the XML root element diagnosticsettings, in the namespace given, whose tracelevel child is
 * read into a TraceLevelSchema. Utility.Log calls Load on every log call and compares the trace
 * level it reads against the message's level.
 */
using System.Xml.Serialization;
using clipmon32.SDK.Diagnostics;

namespace clipmon32.SDK.Diagnostics.Schema
{
    [XmlRoot("diagnosticsettings", Namespace = "http://clipmon32.example/schema/1/diagnosticsettings/", IsNullable = false)]
    public class DiagnosticSettings
    {
        private TraceLevelSchema traceLevel;

        public DiagnosticSettings() { }

        [XmlElement(ElementName="tracelevel")]
        public TraceLevelSchema TraceLevel
        {
            get { return traceLevel; }
            set { traceLevel = value; }
        }
        public static DiagnosticSettings Load()
        {
            return DiagnosticSettingsHandler.GetSettings();
        }
    }

    
}

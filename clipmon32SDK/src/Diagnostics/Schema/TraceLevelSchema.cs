/*
 * Stores the trace level as the integer value attribute of its XML element. AsTraceLevel casts
 * that integer to TraceLevel without a range check, and the attribute ignores it.
 */
using System.Xml.Serialization;


namespace clipmon32.SDK.Diagnostics.Schema
{
    public class TraceLevelSchema
    {
        private int traceLevel;

        public TraceLevelSchema() { }

        [XmlAttribute(AttributeName="value")]
        public int AsInt32
        {
            get { return traceLevel; }
            set { traceLevel = value; }
        }

        [XmlIgnore]
        public TraceLevel AsTraceLevel
        {
            get { return (TraceLevel)traceLevel; }
        }
    }
}

namespace clipmon32.SDK.Schemas
{
    /// <summary>
    /// Helper class to obtain the namespace of what assembly the
    ///  xml schemas live.
    /// </summary>
    public sealed class SchemaFlag
    {
        public static string Namespace
        {
            get
            {
                // Reads the namespace from a throwaway instance; it follows the class if it is
                // moved to another namespace.
                return (new SchemaFlag()).GetType().Namespace;
            }
        }
    }	
}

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
                // It follows the class if it is moved to another namespace.
                return typeof(SchemaFlag).Namespace;
            }
        }
    }	
}

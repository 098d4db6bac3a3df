using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using clipmon32.SDK.Diagnostics;

namespace clipmon32.SDK {
    /// <summary>
    /// FileProvider uses binary serialization to persist a Dictionary of string types to the disk.
    /// </summary>
    internal class FileProvider {
        protected readonly string filename;

        /// <summary>
        /// The filename is relative; FilePath joins it onto Utility.AppDataPath on every access.
        /// </summary>
        public FileProvider(string filename) {
            this.filename = filename;
        }

        internal Dictionary<string, string> Load() {
            Dictionary<string, string> values = new Dictionary<string, string>();

            // A missing file yields an empty dictionary rather than an error.
            if (File.Exists(FilePath)) {
                using (FileStream fs = new FileStream(FilePath, FileMode.Open)) {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // The binder limits deserialization to the listed string-dictionary types; any
                    // other type in the file throws SerializationException.
                    formatter.Binder = new StringDictionaryBinder();
                    values = (Dictionary<string, string>) formatter.Deserialize(fs);
                    fs.Close();
                }
            }

            Utility.Log(TraceLevel.Debug, "Loading from PList");
            return values;
        }

        /// <summary>
        /// Saves the provider to disk.
        /// </summary>
        internal void Commit(Dictionary<string, string> hash) {
            // FileMode.Create truncates an existing file, so a failure mid-write leaves it
            // partial.
            using (FileStream fs = new FileStream(FilePath, FileMode.Create)) {
                new BinaryFormatter().Serialize(fs, hash);

                fs.Flush();
                fs.Close();
            }

            Utility.Log(TraceLevel.Debug, "Saving to PList");
        }

        /// <summary>
        /// Readonly property to determine if the property file is available.
        /// </summary>
        internal bool IsPropertyFileAvailable {
            get {
                return File.Exists(FilePath);
            }
        }

        /// <summary>
        /// Readonly property to determine the path of the property file.
        /// </summary>
        internal string FilePath {
            get {
                return System.IO.Path.Combine(Utility.AppDataPath, filename);
            }
        }

        /// <summary>
        /// Deletes the stored file.
        /// </summary>
        public void DeleteFile() {
            File.Delete(FilePath);
        }

        /// <summary>
        /// Restricts deserialization to the types that make up a string dictionary.
        /// </summary>
        private sealed class StringDictionaryBinder : SerializationBinder {
            /// <summary>
            /// The comparer type is listed because the serialized dictionary stores its comparer
            /// along with the entries.
            /// </summary>
            private static readonly Type[] allowedTypes = new Type[] {
                typeof(Dictionary<string, string>),
                typeof(KeyValuePair<string, string>),
                typeof(KeyValuePair<string, string>[]),
                typeof(string),
                EqualityComparer<string>.Default.GetType()
            };

            public override Type BindToType(string assemblyName, string typeName) {
                foreach (Type allowedType in allowedTypes) {
                    // Matches on the full type name only; the assembly name is ignored.
                    if (allowedType.FullName == typeName) {
                        return allowedType;
                    }
                }
                throw new SerializationException("Unexpected type in property file: " + typeName);
            }
        }
    }
}

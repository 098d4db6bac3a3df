using System.Collections.Generic;

namespace clipmon32.SDK.Preferences
{
    public class PreferenceProvider: List<IPreference>
    {
        protected const string filename = "Clipboard.NET.plist";
        FileProvider fileProvider;

        public PreferenceProvider()
        {
            fileProvider = new FileProvider(filename);
        }

        public static PreferenceProvider Load()
        {
            // The defaults come from configuration first; values stored in the file then override
            // them.
            // With no preferences section configured, the provider starts empty.
            PreferenceProvider prefProvider = PreferenceHandler.GetPreferences() ?? new PreferenceProvider();

            // Now overwrite some values based on persistance
            
            Dictionary<string, string> dict = new FileProvider(filename).Load();
            // Keys in the file that match no preference are skipped, so a stale entry does no
            // harm.
            foreach (KeyValuePair<string, string> kvp in dict)
                if(prefProvider[kvp.Key] != null) // do only applicable
                    prefProvider[kvp.Key].SetValue(kvp.Value);

            return prefProvider;
        }

        /// <summary>
        /// This method will return the IPreference for your given key.  null is returned otherwise.
        /// </summary>
        public IPreference this[string key]
        {
            // A linear scan that returns the last match if keys repeat.
            get
            {
                IPreference returnVal = null;
                ForEach(delegate(IPreference pref)
                {
                    if (pref.Key == key) returnVal = pref;
                });
                return returnVal;
            }
        }

        /// <summary>
        /// Gives you the keys with the string representation of their values.
        /// </summary>
        public Dictionary<string, string> KeysAndValues
        {
            get 
            {
                Dictionary<string, string> returnVal = new Dictionary<string, string>();
                ForEach(delegate(IPreference pref)
                {
                    // A duplicate key makes Dictionary.Add throw, so keys must be unique among the
                    // preferences.
                    returnVal.Add(pref.Key, pref.StringValue);
                });
                return returnVal;
            }
        }

        /// <summary>
        /// Writes every preference, not only the changed ones.
        /// </summary>
        public void CommitChanges()
        {
            fileProvider.Commit(KeysAndValues);
        }

        public void ApplyAllPreferences(IMainWindow window)
        {
            ForEach(delegate(IPreference pref)
            {
                pref.ApplyPreference(ref window);
            });
        }

        public void DeletePreferenceFile()
        {
            fileProvider.DeleteFile();
        }
    }
}

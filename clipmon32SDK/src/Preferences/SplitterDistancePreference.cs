namespace clipmon32.SDK.Preferences {
    /// <summary>
    /// A <see cref="Preference{T}">Preference</see> for configuring the splitter of the forms main window.
    /// </summary>
    public class SplitterDistancePreference : Preference<int> {
        /// <summary>
        /// Creates a new <see cref="SplitterDistancePreference"/>
        /// </summary>
        public SplitterDistancePreference()
            : base("SplitterDistance", PreferenceCategory.Appearance, 374) {
        }


        /// <summary>
        /// Value is applied unchecked; the default is 374, and SplitContainer throws if the
        /// distance falls outside its allowed range.
        /// </summary>
        public override void ApplyPreference(ref IMainWindow window) {
            window.SplitContainer.SplitterDistance = Value;
        }
    }
}

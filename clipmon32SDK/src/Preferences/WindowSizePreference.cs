using System;
using System.Windows.Forms;
using System.Drawing;


namespace clipmon32.SDK.Preferences {
    /// <summary>
    /// A <see cref="Preference&lt;Size&gt;">Preference</see> for setting and retrieving the mainform last occupied size on startup.
	/// </summary>
	/// <remarks>A coma-separated string of the size representation "<see cref="Size.Width">Width</see>,
    /// <see cref="Size.Height">Height</see>"</remarks>
    internal class WindowSizePreference :
                Preference<Size> {
        public WindowSizePreference()
            : base("MainWinLastSize", PreferenceCategory.Appearance, new Size(359, 597)) { }

        /// <summary>
        /// Sets the value of the preference as it is represented in Xml file.
        /// </summary>
        /// <param name="value">The <see cref="Size"/> represented as a coma-separated string like 60,200</param>
        public override void SetValue(string value) {
            // Same "w,h" form as the location preference; a malformed value throws rather than
            // keeping the default 359,597.
            string[] size = value.Split(',');
            Value = new Size(int.Parse(size[0].Trim()), int.Parse(size[1].Trim()));
        }

        /// <summary>
        /// Applies its <see cref="Preference{T}.Value"/> to the <see cref="IMainWindow"/> instance and
        /// changes the <see cref="Preference{T}.Value"/> if the window is resized to match.
        /// </summary>
        /// <param name="window">The <see cref="IMainWindow">Main window instance</see> to apply the preference</param>
        public override void ApplyPreference(ref IMainWindow window) {
            ((Form)window).Size = this.Value;
            ((Form)window).ResizeEnd += (sender, e) => {
                                                  // ResizeEnd fires once at the end of a user drag,
                                                  // not on programmatic size changes.
                                                  this.Value = ((Form)sender).Size;
                                              };
        }

        /// <summary>
        /// Returns the String representation of the windows size in a coma coma-separated string.
        /// e.g. "250,380"
        /// </summary>
        public override string StringValue {
            get {
                return value.Width + "," + value.Height;
            }
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;


namespace clipmon32.SDK.Preferences {
    /// <summary>
    /// A <see cref="Preference&lt;Point&gt;">Preference</see> for configure the location of the mainWindow,
    /// and is automatically updated anytime the window is relocated.
    /// </summary>
    public class WindowLocationPreference : Preference<Point> {
        /// <summary>
        /// Create a new instance of <see cref="WindowLocationPreference"/>
        /// </summary>
        public WindowLocationPreference()
            : base("MainWinLastPos", PreferenceCategory.Appearance, new Point(0, 0)) { }

        /// <summary>
        /// Sets the value of the preference as it is represented in Xml file.
        /// </summary>
        /// <param name="value">The point represented as a coma-separated string like 60,200</param>
        public override void SetValue(string value) {
            // Expects exactly "x,y", e.g. "60,200"; fewer parts throw IndexOutOfRangeException and
            // non-numbers throw FormatException.
            string[] point = value.Split(',');
            Value = new Point(int.Parse(point[0].Trim()), int.Parse(point[1].Trim()));
        }

        /// <summary>
        /// Applies its <see cref="Preference{T}.Value"/> to the <see cref="IMainWindow"/> instance and
        /// changes the <see cref="Preference{T}.Value"/> if the window is relocated to match.
        /// </summary>
        /// <param name="window">The <see cref="IMainWindow">Main window instance</see> to apply the preference</param>
        public override void ApplyPreference(ref IMainWindow window) {
            ((Form)window).Location = this.Value;
            ((Form)window).LocationChanged += (sender, e) => {
                                                  // Each call to ApplyPreference adds another handler,
                                                  // so applying twice updates Value twice per move.
                                                  this.Value = ((Form)sender).Location;
                                              };
        }

        /// <summary>
        /// Returns the String representation of the windows location, as a coma separated string
        /// e.g. "60,380"
        /// </summary>
        public override string StringValue {
            get {
                // Writes the same "x,y" form SetValue parses, so the value round-trips, e.g.
                // Point(60,380) becomes "60,380".
                return value.X + "," + value.Y;
            }
        }
    }
}

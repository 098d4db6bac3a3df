/*
 * Controls whether the program starts when the user logs on to Windows; the setting defaults to
 * false and is shown in the settings window. ApplyPreference writes or removes a Clipboard.NET
 * value under the current user's Run registry key. SettingsWindowControls builds a check box that
 * reports each change as the text True or False.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace clipmon32.SDK.Preferences
{
    /// <summary>
    /// This preference indicates whether the clipboard monitor is going to start with windows or not.
    /// </summary>
    public class StartWithWindowsPreference : Preference<bool>
    {
        public StartWithWindowsPreference()
            : base("StartWithWindows", PreferenceCategory.Behaviour, false, true) { }
            
        public override void ApplyPreference(ref IMainWindow window)
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true))
            {
                // When true, the value is set to this executable's path, overwriting any earlier
                // entry. When false, it is deleted only if present, because DeleteValue throws
                // when the name is missing.
                if (this.Value == true)
                    rk.SetValue("Clipboard.NET", Application.ExecutablePath);
                else if (rk.GetValue("Clipboard.NET") != null)
                    rk.DeleteValue("Clipboard.NET");
            }
        }

        public override System.Windows.Forms.Control[] SettingsWindowControls(ref System.Drawing.Point startingPoint)
        {
            System.Windows.Forms.CheckBox uxStartWithWindows = new System.Windows.Forms.CheckBox();
            uxStartWithWindows.AutoSize = true;
            uxStartWithWindows.Location = startingPoint;
            uxStartWithWindows.Name = "uxStartWithWindows";
            uxStartWithWindows.Size = new System.Drawing.Size(152, 17);
            uxStartWithWindows.Text = "Start when Windows starts";
            uxStartWithWindows.UseVisualStyleBackColor = true;
            // For bool, the base Value getter never substitutes the default, so the stored value
            // is shown as it is.
            uxStartWithWindows.Checked = Value;
            uxStartWithWindows.CheckedChanged += delegate(object sender, EventArgs e)
            {
                // The base SetValue converts True or False back to bool through
                // Convert.ChangeType.
                OnPreferenceChangedByUser((sender as System.Windows.Forms.CheckBox).Checked.ToString());
            };

            // Adds only the check box height, with no extra gap before the next preference.
            startingPoint.Y = startingPoint.Y + uxStartWithWindows.Size.Height;
            return new System.Windows.Forms.Control[] { uxStartWithWindows };
        }
    }
}

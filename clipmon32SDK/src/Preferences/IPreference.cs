/*
 * Declares the preference contract: each preference has a key and a category, holds a string value
 * that can be set, may supply settings-window controls, and raises an event when the user changes
 * it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace clipmon32.SDK.Preferences
{
    public enum PreferenceCategory
    {
        Appearance,
        Behaviour,
        Advanced
    }

    public interface IPreference
    {
        string Key { get; }
        void ApplyPreference(ref IMainWindow window);
        bool IsShownInSettingsWindow { get; }
        PreferenceCategory Category { get; }
        /// <summary>
        /// startPosition is passed by reference, so an implementation can move it on for the next
        /// controls.
        /// </summary>
        Control[] SettingsWindowControls(ref Point startPosition);
        string StringValue { get; }
        void SetValue(string value);

        event PreferenceChangedEventHandler PreferenceChangedByUser;
    }

    /// <summary>
    /// Does not extend IPreference; it only adds typed default and current values.
    /// </summary>
    public interface IPreference<T>
    {
        T DefaultValue { get; }
        Type GenericType { get; }
        T Value { get; }
    }

    public delegate void PreferenceChangedEventHandler(IPreference sender, string newValue);
}

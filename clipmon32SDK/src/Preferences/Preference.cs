using System;
using System.Windows.Forms;
using System.Drawing;

namespace clipmon32.SDK.Preferences
{
    /// <summary>
    /// Base class for the preference.  All preferences need to inherit from this.
    /// </summary>
    /// <typeparam name="T">The type of item this preference represents.</typeparam>
    /// <remarks>
    /// When creating a new preference, inherit from this base one and then override the necessary methods and constructor.
    /// <example>
    /// To create a new preference for a CheckBox:
    /// <code>
    /// public class NewPreference : Preference&lt;bool>
    ///     {
    ///         public NewPreference() : base("NewPreference", PreferenceCategory.Behaviour, false, true) { }
    /// 
    ///         public override void ApplyPreference(ref IMainWindow window)
    ///         {
    ///             MessageBox.Show("Applying preference now");
    ///         }
    /// 
    ///        public override System.Windows.Forms.Control[] SettingsWindowControls(ref System.Drawing.Point startingPoint)
    ///        {
    ///            CheckBox chk = new CheckBox();
    ///            startingPoint.Y = startingPoint.Y + chk.Size.Height;  // let the next preferences know they need to be drawn here.
    ///            return new System.Windows.Forms.Control[] { chk };    // show our checkbox
    ///        }
    ///}
    /// </code>
    /// </example>
    /// </remarks>
    public abstract class Preference<T> : IPreference<T>, IPreference
    {
        /// <summary>
        /// Each field is set once by the constructor; only value changes later, through Value or
        /// SetValue.
        /// </summary>
        private readonly PreferenceCategory category;
        private readonly Type type;
        private string key;
        private T defaultValue;
        protected T value;
        private bool showInSettingsWnd;

        public event PreferenceChangedEventHandler PreferenceChangedByUser;

        public Preference(string key, PreferenceCategory category, T defaultValue) : this(key, category, defaultValue, false) { }
        public Preference(string key, PreferenceCategory category, T defaultValue, bool showInSettingsWnd)
        {
            // The type is captured once so Value and SetValue can build or convert to T without
            // calling typeof each time.
            type = typeof(T);
            this.key = key;
            this.category = category;
            this.defaultValue = defaultValue;
            this.showInSettingsWnd = showInSettingsWnd;
        }

        #region IPreference<T> Members
        public T DefaultValue
        {
            get { return defaultValue; }
        }

        #region IPreference Members

        /// <summary>
        /// If this is true, an instance of this Preference will have its SettingsWindowControls() called from SettingsWindow.
        /// Otherwise, it will not appear in the settings window's list.
        /// </summary>
        public bool IsShownInSettingsWindow
        {
            get { return showInSettingsWnd; }
        }
        /// <summary>
        /// Returns the Control objects which should be displayed in the Settings Dialog.
        /// </summary>
        /// <returns>An array of Control objects to be added to the settings window somewhere.</returns>
        public virtual Control[] SettingsWindowControls(ref Point startingPoint)
        {
            return null;
        }

        /// <summary>
        /// Gets the type of value this preference holds
        /// </summary>
        public System.Type GenericType
        {
            get { return type; }
        }

        public string Key
        {
            get { return key; }
        }

        /// <summary>
        /// If this was just a normal value property, it would not work properly when comparing default values in the options dialog.
        /// The user could potentially check/uncheck a checkbox back to its original value and trick us into writing to the disk.
        /// </summary>
        public T Value
        {
            // For a non-bool T, an unset value equal to new T() reads back as the constructor's
            // default. For an int preference with default 5, a stored 0 returns 5. Bool is left
            // out so that false stays a real user choice.
            get 
            {
                // Is it our default value, and assigned to our default type?
                object possibleDefaultValue = Activator.CreateInstance(type);
                // Activator.CreateInstance needs a parameterless constructor, so a T without one,
                // such as string, throws here.
                if (possibleDefaultValue.Equals(this.value) && type != typeof(bool))
                    return defaultValue;
                else // otherwise, no need to jack with it.
                    return this.value;
            }
            set { this.value = value; }
        }

        public virtual string StringValue
        {
            get { return Value.ToString(); }
        }


        /// <summary>
        /// When the preference is changed by the user, this is invoked.  Pass the new value as a string.
        /// </summary>
        protected void OnPreferenceChangedByUser(string newValue)
        {
            // Raised only from a subclass's control handlers, with the new value already turned
            // into a string.
            if (PreferenceChangedByUser != null)
                PreferenceChangedByUser(this, newValue);
        }

        /// <summary>
        /// The string must convert to T by Convert.ChangeType, so "True" works for bool; enum types
        /// override this method.
        /// </summary>
        public virtual void SetValue(string value)
        {
            Value = (T)Convert.ChangeType(value, type);
        }

        public PreferenceCategory Category
        {
            get { return category; }
        }
        #endregion

        /// <summary>
        /// Every preference in a provider gets this call from ApplyAllPreferences, so a subclass
        /// that leaves it alone throws there.
        /// </summary>
        public virtual void ApplyPreference(ref IMainWindow window)
        {
            throw new NotImplementedException("You must override ApplyPreference for the preference to work!");
        }
        #endregion
    }


}

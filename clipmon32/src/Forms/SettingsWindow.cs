/*
 * Builds a settings dialog from a PreferenceProvider. For each PreferenceCategory that has
 * preferences marked for the window, it adds a bold heading and lets each preference place its own
 * controls in a scrolling panel. Edits are only collected through PreferenceChangedByUser into
 * changes. OK writes each change with SetValue, applies it to the owning main window and exposes
 * the provider as Result. Reset deletes the preference file and quits the application.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using clipmon32.SDK;
using clipmon32.SDK.Preferences;
namespace clipmon32.Forms {
    public class SettingsWindow : Form {
        private IContainer components = null;
        private Panel uxPreferences;
        private Button uxOk;
        private Button uxCancel;
        private Button uxReset;
        private readonly PreferenceProvider preferences;
        /// <summary>
        /// The new value each preference reported, applied only on OK.
        /// </summary>
        private readonly Dictionary<IPreference, string> changes = new Dictionary<IPreference, string>();
        /// <summary>
        /// Stays null unless OK is pressed, so a caller can tell a cancelled dialog by a null
        /// Result.
        /// </summary>
        private PreferenceProvider result;
        public SettingsWindow(PreferenceProvider preferences) {
            this.InitializeComponent();
            this.preferences = preferences;
            Point point = new Point(12, 12);
            // Categories appear in enum declaration order; a category with nothing shown gets
            // neither a heading nor vertical space.
            foreach (PreferenceCategory category in Enum.GetValues(typeof(PreferenceCategory))) {
                List<IPreference> shown = preferences.FindAll(pref => pref.IsShownInSettingsWindow && pref.Category == category);
                if (shown.Count == 0) {
                    continue;
                }
                Label heading = new Label();
                heading.AutoSize = true;
                heading.Font = new Font(this.Font, FontStyle.Bold);
                heading.Location = point;
                heading.Text = category.ToString();
                this.uxPreferences.Controls.Add(heading);
                // Each preference moves the point down for the next one.
                point = new Point(24, point.Y + 24);
                foreach (IPreference pref in shown) {
                    this.uxPreferences.Controls.AddRange(pref.SettingsWindowControls(ref point));
                    pref.PreferenceChangedByUser += this.Preference_ChangedByUser;
                }
                // Spacing example: a heading at Y=12 puts the first preference at (24, 36); when
                // the group ends at Y, the next heading goes to (12, Y+12).
                point = new Point(12, point.Y + 12);
            }
        }
        public PreferenceProvider Result {
            get { return result; }
        }
        private void Preference_ChangedByUser(IPreference sender, string newValue) {
            // A later edit of the same preference overwrites the earlier one, so only the last
            // value reaches SetValue.
            changes[sender] = newValue;
        }
        private void uxOk_Click(object sender, EventArgs e) {
            // An owner that is not an IMainWindow throws InvalidCastException here.
            IMainWindow window = (IMainWindow)this.Owner;
            foreach (KeyValuePair<IPreference, string> change in changes) {
                change.Key.SetValue(change.Value);
                // window is passed by ref, so a preference may replace it for the preferences
                // applied after it.
                change.Key.ApplyPreference(ref window);
            }
            this.result = preferences;
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Deletes the preference file and exits without saving, so the next start has the defaults.
        /// </summary>
        private void uxReset_Click(object sender, EventArgs e) {
            preferences.DeletePreferenceFile();
            ((IMainWindow)this.Owner).ProcessState = ProcessState.RESETTING_PREFERENCES;
            // Exit called inside this dialog's modal loop ends only that loop under Mono, so the
            // dialog closes first and the exit runs from the main window's own loop.
            this.DialogResult = DialogResult.Cancel;
            this.Owner.BeginInvoke(new MethodInvoker(Application.Exit));
        }
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Runs over every preference, shown or not; removing a handler that was never
                // added has no effect. Afterwards the caller's preferences hold no reference to
                // this dialog.
                preferences.ForEach(pref => pref.PreferenceChangedByUser -= this.Preference_ChangedByUser);
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.uxPreferences = new Panel();
            this.uxOk = new Button();
            this.uxCancel = new Button();
            this.uxReset = new Button();
            this.SuspendLayout();
            // 
            // uxPreferences
            // 
            this.uxPreferences.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.uxPreferences.AutoScroll = true;
            this.uxPreferences.Location = new Point(0, 0);
            this.uxPreferences.Name = "uxPreferences";
            this.uxPreferences.Size = new Size(324, 178);
            this.uxPreferences.TabIndex = 0;
            // 
            // uxOk
            // 
            this.uxOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.uxOk.Location = new Point(156, 184);
            this.uxOk.Name = "uxOk";
            this.uxOk.Size = new Size(75, 23);
            this.uxOk.TabIndex = 1;
            this.uxOk.Text = "OK";
            this.uxOk.UseVisualStyleBackColor = true;
            this.uxOk.Click += new EventHandler(this.uxOk_Click);
            // 
            // uxCancel
            // 
            this.uxCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.uxCancel.DialogResult = DialogResult.Cancel;
            this.uxCancel.Location = new Point(237, 184);
            this.uxCancel.Name = "uxCancel";
            this.uxCancel.Size = new Size(75, 23);
            this.uxCancel.TabIndex = 2;
            this.uxCancel.Text = "Cancel";
            this.uxCancel.UseVisualStyleBackColor = true;
            // 
            // uxReset
            // 
            this.uxReset.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.uxReset.Location = new Point(12, 184);
            this.uxReset.Name = "uxReset";
            this.uxReset.Size = new Size(75, 23);
            this.uxReset.TabIndex = 3;
            this.uxReset.Text = "Reset";
            this.uxReset.UseVisualStyleBackColor = true;
            this.uxReset.Click += new EventHandler(this.uxReset_Click);
            // 
            // SettingsWindow
            // 
            this.AcceptButton = this.uxOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.uxCancel;
            this.ClientSize = new Size(324, 219);
            this.Controls.Add(this.uxPreferences);
            this.Controls.Add(this.uxOk);
            this.Controls.Add(this.uxCancel);
            this.Controls.Add(this.uxReset);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.ResumeLayout(false);
        }
    }
}

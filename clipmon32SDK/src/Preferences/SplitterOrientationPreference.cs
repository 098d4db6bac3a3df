/*
 * Holds the split container's orientation, which defaults to Horizontal and is shown in the
 * settings window. SetValue parses the stored text back by enum name, and ApplyPreference copies
 * the value onto the main window's SplitContainer. SettingsWindowControls builds a label and a
 * drop-down, and reports the user's choice as the item text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace clipmon32.SDK.Preferences
{
    public class SplitterOrientationPreference : Preference<Orientation>
    {
        public SplitterOrientationPreference()
            : base("SplitterOrientation", PreferenceCategory.Appearance, Orientation.Horizontal, true) { }

        /// <summary>
        /// Enum.Parse is needed because the base class's Convert.ChangeType cannot turn a string
        /// into an enum. The item texts Horizontal and Vertical are exactly the enum names.
        /// </summary>
        public override void SetValue(string value)
        {
            Value = (Orientation)Enum.Parse(typeof(Orientation), value);
        }
        public override void ApplyPreference(ref IMainWindow window)
        {
            window.SplitContainer.Orientation = Value;
        }
        public override System.Windows.Forms.Control[] SettingsWindowControls(ref System.Drawing.Point startingPoint)
        {
            Label lbl = new Label();
            ComboBox orientation = new ComboBox();
            // 
            // label1
            // 
            lbl.AutoSize = true;
            lbl.Location = startingPoint;
            lbl.Name = "label1";
            lbl.Size = new System.Drawing.Size(96, 13);
            lbl.TabIndex = 0;
            lbl.Text = "Splitter Orientation:";

            // 
            // uxOrientation
            // 
            orientation.DropDownStyle = ComboBoxStyle.DropDownList;
            orientation.FormattingEnabled = true;
            orientation.Items.AddRange(new object[] {
            "Horizontal",
            "Vertical"});
            // The combo sits 102 pixels right of the label and 5 pixels higher, so a start of (10,
            // 20) places it at (112, 15).
            orientation.Location = new System.Drawing.Point(startingPoint.X + 102, startingPoint.Y - 5);
            orientation.Name = "uxOrientation";
            orientation.Size = new System.Drawing.Size(153, 21);

            // Any value other than Horizontal selects index 1, Vertical.
            orientation.SelectedIndex = Value == Orientation.Horizontal ? 0 : 1;
            // The handler is subscribed after the initial selection, so showing the current value
            // does not report a change.
            orientation.SelectedIndexChanged += delegate(object sender, EventArgs e)
            {
                OnPreferenceChangedByUser((sender as ComboBox).SelectedItem.ToString());
            };

            // Moves the shared starting point down by the combo's height plus 12, so the 21-pixel
            // combo moves it 33 pixels.
            startingPoint.Y = startingPoint.Y + orientation.Size.Height + 12;

            return new Control[] { lbl, orientation };
        }
    }
}

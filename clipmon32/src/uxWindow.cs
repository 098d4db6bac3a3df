/*
 * Keeps a newest-first history of clipboard contents and pastes a chosen entry back into the
 * window that had focus. Clipboard changes from the monitor flow through AddNewItemToClipboard
 * into two parallel lists, the items field and the output list box, so that index i in one always
 * matches index i in the other. Selecting an entry fills the preview pane and builds a context
 * menu from the paste-as plugins, and Return, double-click or a plugin menu item leads to
 * SendPasteToActiveWindow. The shared state field tells capture, paste and close handling apart.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Clipboard.NET.WinHandlers;
using clipmon32.Forms;
using clipmon32.SDK;
using MCLHotkey;

namespace clipmon32
{
    public partial class uxWindow : Form, IMainWindow
    {
        #region members
        private SDK.Plugins.PluginEventPublisher eventPublisher;
        private SDK.Preferences.PreferenceProvider preferences;
        private SDK.Plugins.PasteAsPluginProvider pasteAsPlugins;
        private SDK.PreviewPane.PreviewPanePluginProvider previewPanePlugins;

        /// <summary>
        /// Only NORMAL lets new clipboard changes into the history; other values mark a paste in
        /// progress, a hide request or a preferences reset.
        /// </summary>
        private ProcessState state = ProcessState.NORMAL;
        private ClipboardMonitor clipboardMonitor;
        /// <summary>
        /// Newest item sits at index 0, kept in step with output.Items by inserting and clearing
        /// both together.
        /// </summary>
        private List<IClipboardItem> items = new List<IClipboardItem>();
        /// <summary>
        /// Starts one day in the past, so the first capture can never count as a duplicate under
        /// IsADuplicateEvent.
        /// </summary>
        private DateTime lastItemAddedToClipboardTime = DateTime.Now.AddDays(-1);
        #endregion

        public uxWindow()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because uxPreviewPane does not exist before it.
            this.uxPreviewPane.SetParent(this);
        }

        #region events
        protected override void OnLoad(EventArgs e)
        {
            Utility.Log(SDK.Diagnostics.TraceLevel.Debug, "This is a debug notice");
            Utility.Log(SDK.Diagnostics.TraceLevel.Warnings, "This is a warn notice");
            Utility.Log(SDK.Diagnostics.TraceLevel.Errors, "This is a error notice");
            Utility.Log(SDK.Diagnostics.TraceLevel.Off, "This is a off notice");

            // The monitor is subscribed before the initial capture below, so changes after load
            // reach AddNewItemToClipboard through clipboardMonitor_ClipboardChanged.
            clipboardMonitor = new ClipboardMonitor();
            clipboardMonitor.ClipboardChanged += clipboardMonitor_ClipboardChanged;

            eventPublisher = new SDK.Plugins.PluginEventPublisher(this);
            
            previewPanePlugins = SDK.PreviewPane.PreviewPanePluginProvider.Load();
            
            // A null argument makes AddNewItemToClipboard read the current clipboard, so whatever
            // was copied before start-up becomes the first history entry.
            this.AddNewItemToClipboard(null);
            this.preferences = SDK.Preferences.PreferenceProvider.Load();
            this.preferences.ApplyAllPreferences(this);

            this.pasteAsPlugins = SDK.Plugins.PasteAsPluginProvider.Load();
            // output_SelectedIndexChanged and clearToolStripMenuItem_Click both use this menu
            // without a null check, so it must exist before the user can select or clear anything.
            this.output.ContextMenuStrip = new ContextMenuStrip();

            base.OnLoad(e);
            // Raised after base.OnLoad, so plugins see the window only once the Load event
            // handlers have run.
            eventPublisher.RaiseWindowLoadedEvent();
        }

        /// <summary>
        /// Helper function that uses the sendkeys static method to inject CRTL + V into the current external window.
        /// The sleep method is crucial at this point and the state is used to ensure no one else uses this mechanism.
        /// </summary>
        public void SendPasteToActiveWindow(IClipboardItem pastee)
        {
            // A second call while a paste is running returns at once and is lost, not queued.
            if (this.state == SDK.ProcessState.HANDLING_PASTE_JOB) 
                return;
            this.state = SDK.ProcessState.HANDLING_PASTE_JOB;
            try
            {
                this.eventPublisher.RaiseBeforeClipboardPasteItemSet(pastee);
                // Because state is HANDLING_PASTE_JOB here, AddNewItemToClipboard ignores any
                // change reported while this runs, so the item does not come back as a new history
                // entry.
                System.Windows.Forms.Clipboard.SetData(pastee.Format, pastee.RawData);
                Thread.Sleep(180);
                Utility.Log(SDK.Diagnostics.TraceLevel.Debug, "Pasting: {0}", System.Windows.Forms.Clipboard.GetText());
                this.eventPublisher.RaiseBeforePasteEvent();
                SendKeys.Send("^v");
            }
            finally
            {
                // The state is restored before AfterPaste is raised, so a handler can start another
                // paste, and also when the paste fails, so later pastes and captures still run.
                this.state = SDK.ProcessState.NORMAL;
            }
            this.eventPublisher.RaiseAfterPasteEvent();
        }

        private void uxHotKeyComponent_HotkeyPressed(object sender, EventArgs e)
        {
            // The hotkey only shows the window when it is not topmost.
            if (this.TopMost == false)
            {
                ShowMainWindow();
            }
        }

        private void uxIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowMainWindow();
        }

        void clipboardMonitor_ClipboardChanged(object sender, ClipboardEventArgs e)
        {
            AddNewItemToClipboard(e);
        }

        public void AddNewItemToClipboard(ClipboardEventArgs e)
        {
            // Clipboard changes reported while the state is anything other than NORMAL,
            // such as during a paste, are dropped rather than added to the history.
            if (this.state != SDK.ProcessState.NORMAL) 
                return;
            // This check runs only after the state check, so changes dropped during a paste do not
            // update the duplicate timer.
            if (IsADuplicateEvent()) 
                return;

            if (e == null)
            {
                e = new ClipboardEventArgs(System.Windows.Forms.Clipboard.GetDataObject());
            }
            // A null result means the data could not be turned into an item, and nothing is
            // recorded.
            IClipboardItem item = ClipboardItem.FromDataObject(e.ClipboardData);
            if (item == null)
                return;
            // Only the newest entry is compared, so a repeat of an older item is still added again
            // at the top.
            if (this.items.Count > 0 && item.Equals(this.items[0]))
            {
                Utility.Log("Ignoring copy as target item is the same as the last copied item");
                return;
            }
            items.Insert(0, item);
            output.Items.Insert(0, item.GetDisplayText());
            output.Refresh();
            Utility.Log(SDK.Diagnostics.TraceLevel.Debug, "Item Added: {0}", item.GetDisplayText());
        }
        
        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            items.Clear();
            this.output.Items.Clear();
            this.uxPreviewPane.ClearControls();
            this.output.ContextMenuStrip.Items.Clear();
            // The system clipboard is cleared last, and the history is already empty by then.
            System.Windows.Forms.Clipboard.Clear();
        }

        private void uxWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            switch (this.state)
            {
                //if the form is closing due to user interaction, hide the app.
                case SDK.ProcessState.PREPARING_TO_INTERCEPT_CLOSE:
                    this.HideWindow();
                    e.Cancel = true;
                    this.state = SDK.ProcessState.NORMAL;
                    return;
                // Closing in the RESETTING_PREFERENCES state skips saving preferences.
                case SDK.ProcessState.RESETTING_PREFERENCES:
                    break;
                default:
                    // Closes that do not come from Hide, such as uxQuit's Application.Exit, save
                    // preferences here before the closed event is raised.
                    this.preferences.CommitChanges();
                    break;
            }
            this.eventPublisher.RaiseWindowClosedEvent();
        }

        private void hideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This value tells uxWindow_FormClosing to cancel the close, hide the window and set
            // the state back to NORMAL.
            this.state = SDK.ProcessState.PREPARING_TO_INTERCEPT_CLOSE;
            Close();
        }

        private void uxQuit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void uxSettingsMenuItem_Click(object sender, EventArgs e)
        {
            using (var window = new SettingsWindow(preferences))
            {
                if (window.ShowDialog(this) == DialogResult.OK)
                {
                    // Preferences are replaced only on OK; cancelling keeps the old provider.
                    preferences = window.Result;
                }
            }
        }
        
        private void output_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so Shift+Return or Ctrl+Return does not paste.
            if (e.KeyData == Keys.Return)
            {
                this.PasteSelectedItem();
            }
        }

        private void output_DoubleClick(object sender, EventArgs e)
        {
            this.PasteSelectedItem();
        }

        private void uxWindow_Activated(object sender, EventArgs e)
        {
            output.Select();
        }

        private void uxAboutMenuItem_Click(object sender, EventArgs e)
        {
            using (var window = new AboutWindow())
            {
                window.ShowDialog(this);
            }
        }

        private void output_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.output.SelectedIndex;
            // A negative index means nothing is selected, so the preview and the menu are cleared.
            if(selectedIndex < 0)
            {
                uxPreviewPane.ClearControls();
                this.output.ContextMenuStrip.Items.Clear();
                return;
            }

            // Reads the items list at the list box index, which relies on the two lists being kept
            // in step.
            IClipboardItem item = this.items[selectedIndex];

            this.uxPreviewPane.SetPreviewTarget(item);

            Utility.Log("Building context menu for newly selected item of type {0}", item.Format);
            this.output.ContextMenuStrip.Items.Clear();
            foreach (SDK.Plugins.IPasteAsPlugin pasteAsPlugin in this.pasteAsPlugins)
            {
                if (pasteAsPlugin.IsPluginValidForItem(item))
                {
                    // The menu is rebuilt on each selection, with one entry for each plugin that
                    // accepts this item.
                    this.output.ContextMenuStrip.Items.Add(pasteAsPlugin.DisplayName, pasteAsPlugin.Icon, (o, a) =>
                                                                                          {
                                                                                              string selectedMenuText = ((ToolStripMenuItem) o).Text;
                                                                                              // The plugin is found again by the clicked entry's
                                                                                              // text, so two plugins with the same display name
                                                                                              // resolve to the same one.
                                                                                              SDK.Plugins.IPasteAsPlugin plugin = this.pasteAsPlugins[selectedMenuText];
                                                                                              IClipboardItem pastee = this.items[output.SelectedIndex];
                                                                                              bool autoPasted = false;

                                                                                              // The plugin may return a changed item; when it
                                                                                              // reports that it did not paste by itself, the
                                                                                              // returned item is pasted through the normal path.
                                                                                              pastee = plugin.Execute(this, pastee, out autoPasted);
                                                                                              if (!autoPasted)
                                                                                              {
                                                                                                  this.PasteSelectedItem(pastee);
                                                                                              }
                                                                                          });
                }
            }
        }
        #endregion

        #region public members
        public SDK.Plugins.PluginEventPublisher EventPublisher
        {
            get { return eventPublisher; }
        }

        public SDK.Preferences.PreferenceProvider Preferences
        {
            get { return preferences; }
        }

        public ProcessState ProcessState
        {
            get { return state; }
            set { state = value; }
        }

        public ClipboardMonitor ClipboardMonitor
        {
            get { return clipboardMonitor; }
        }

        public List<IClipboardItem> HistoryItems
        {
            get { return items; }
        }

        public SplitContainer SplitContainer
        {
            get { return splitContainer1; }
        }

        public SDK.Plugins.PasteAsPluginProvider PasteAsPlugins
        {
            get { return pasteAsPlugins; }
        }

        public void FireUpBrowser(Uri url, Size windowSize)
        {
            using (BrowserWindow browser = new BrowserWindow(windowSize, url))
            {
                browser.ShowDialog(this);
            }
        }

        public SDK.PreviewPane.PreviewPanePluginProvider PreviewPanePlugins
        {
            get { return previewPanePlugins; }
        }
        #endregion

        #region private method

        private bool IsADuplicateEvent()
        {
            // One tick is 100 ns, so 3,500,000 ticks is 0.35 seconds.
            const int ticksBetweenWindowOpenClosingAndNextClipboardEvent = 3500000;
            
            //a duplicate occurs when a copy is pushed and the window is subsequently made to show, which intern creates another copy event.
            bool isADuplicateEvent = ((DateTime.Now.Ticks - lastItemAddedToClipboardTime.Ticks) < ticksBetweenWindowOpenClosingAndNextClipboardEvent);
            // The timestamp is set even for a duplicate, so a burst of changes each under 0.35 s
            // apart is all dropped after the first.
            lastItemAddedToClipboardTime = DateTime.Now;
            if(isADuplicateEvent)
                Utility.Log(SDK.Diagnostics.TraceLevel.Warnings, "Duplicate copy captured; event fired less than {0} (under a second) ticks ago", ticksBetweenWindowOpenClosingAndNextClipboardEvent);
            return isADuplicateEvent;
        }

        public void ShowMainWindow()
        {
            Show();
            // Activate follows Show so that the window takes focus, and uxWindow_Activated then
            // moves focus to the list.
            this.Activate();
        }
        public void HideWindow()
        {
            this.Hide();
        }

        public void PasteSelectedItem()
        {
            // With nothing selected, Return or double-click does nothing.
            if (this.output.SelectedIndex < 0)
                return;
            this.PasteSelectedItem(this.items[this.output.SelectedIndex]);
        }
        public void PasteSelectedItem(IClipboardItem pastee)
        {
            // The overload checks the list selection even when handed an item by a plugin, so
            // nothing is pasted without a selection.
            if (this.output.SelectedIndex >= 0)
            {
                // The window is hidden before the paste so that Ctrl+V goes to the window that had
                // focus before it.
                Hide();
                SendPasteToActiveWindow(pastee);
                // After a paste the selection moves back to index 0, the newest entry.
                this.output.SelectedIndex = 0;
            }
        }
        #endregion

    }
}

/*
 * Drives the real main window through a message loop, as a user would. Each test starts a fresh
 * window with Ui.Start. Clipboard changes come either from another process through xsel or
 * straight into the window's ClipboardMonitor. Private fields are read and private handlers are
 * called by reflection to check the history, preview pane, paste-as menu, settings and about
 * dialog. Modal dialogs are handled through Ui.WhileModal, whose timer acts once the dialog's own
 * loop is running. Timing matters: Copy waits past the 0.35 s duplicate window before every
 * change, and waits use PumpUntil so the loop keeps running.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Clipboard.NET.WinHandlers;
using clipmon32.SDK.PreviewPane;
using Microsoft.Win32;
using Xunit;

namespace clipmon32.Tests
{
    /// <summary>
    /// Mono's WebBrowser keeps no address, so this window records the one a plug-in opens.
    /// </summary>
    public class BrowserRecordingWindow : uxWindow, SDK.IMainWindow
    {
        /// <summary>
        /// Address from the last FireUpBrowser call; stays null until a plug-in opens one.
        /// </summary>
        public Uri Opened;

        /// <summary>
        /// The class lists SDK.IMainWindow again, so the interface maps FireUpBrowser to this
        /// hiding method. A plug-in calling through the interface only records the address and
        /// opens no window.
        /// </summary>
        public new void FireUpBrowser(Uri url, Size windowSize)
        {
            Opened = url;
        }
    }

    /// <summary>
    /// The jobs of the main window, each driven as the user drives it.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Per-user Run key; the settings dialog writes or removes the "Clipboard.NET" value under
        /// it.
        /// </summary>
        private const string RunKey = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";

        /// <summary>
        /// Hands the window a clipboard change, as the monitor does, past the 0.35 s duplicate window.
        /// </summary>
        private static void Copy(uxWindow window, string format, object data)
        {
            // 400 ms is longer than the 0.35 s duplicate window, so the change below is judged on
            // its content, not skipped for arriving too soon.
            Ui.Pump(400);
            // The DataObject goes straight to the monitor's handler, not the system clipboard, so
            // the test sets the exact format the window sees.
            window.ClipboardMonitor.OnClipboardChange(new ClipboardEventArgs(new DataObject(format, data)));
        }

        private static Control Select(uxWindow window, int index)
        {
            // Mono keeps the selected index when an entry is inserted above it, and raises no change.
            Ui.Get<ListBox>(window, "output").SelectedIndex = -1;
            // Together with the reset to -1 above, a change event fires even when the index equals
            // the old one.
            Ui.Get<ListBox>(window, "output").SelectedIndex = index;
            // Returns the one control the preview pane now holds, or null when it is empty;
            // SingleOrDefault throws if it holds more than one.
            return Ui.Get<UserControls.PreviewPane>(window, "uxPreviewPane").Controls.Cast<Control>().SingleOrDefault();
        }

        private static void ClickPasteAs(uxWindow window, string name)
        {
            // Single throws if the context menu has no item with this text, or more than one.
            Ui.Get<ListBox>(window, "output").ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == name).PerformClick();
        }

        [Fact]
        public void StartShowsTheWindowWithItsPluginsAndSeedsTheHistoryFromTheClipboard()
        {
            // The text is on the clipboard before the window exists, so history entry 0 shows it
            // was read at start, not from a change event.
            Ui.CopyElsewhere("copied before the start");
            using (uxWindow window = Ui.Start())
            {
                Assert.Equal("Clipboard History", window.Text);
                // These counts come from the program's configured plug-ins and preferences.
                Assert.Equal(6, window.PreviewPanePlugins.Count);
                Assert.Equal(4, window.PasteAsPlugins.Count);
                Assert.Equal(5, window.Preferences.Count);
                Assert.Equal("copied before the start", window.HistoryItems[0].GetDisplayText());
            }
        }

        [Fact]
        public void EachCopyInAnotherProgramGoesOnTopOfTheHistory()
        {
            using (uxWindow window = Ui.Start())
            {
                // Lets the copy below land outside the duplicate window that follows the start-up
                // seeding.
                Ui.Pump(400);
                Ui.CopyElsewhere("hello");
                // xsel's change reaches the window asynchronously, so the loop is pumped until it
                // shows; the Count check keeps index 0 from throwing on an empty history.
                Assert.True(Ui.PumpUntil(() => window.HistoryItems.Count > 0 && window.HistoryItems[0].GetDisplayText() == "hello"));
                Ui.Pump(400);
                Ui.CopyElsewhere("world");
                Assert.True(Ui.PumpUntil(() => window.HistoryItems[0].GetDisplayText() == "world"));
                Assert.Equal("hello", window.HistoryItems[1].GetDisplayText());
            }
        }

        [Fact]
        public void ARepeatOfTheNewestEntryAndASecondEventWithinTheDuplicateWindowAreSkipped()
        {
            using (uxWindow window = Ui.Start())
            {
                // Taken after start, since the history may already hold the seeded clipboard
                // entry.
                int count = window.HistoryItems.Count;
                Copy(window, DataFormats.UnicodeText, "one");
                // Sent with no wait, inside 0.35 s of "one", so it is dropped. The next "one"
                // arrives after the wait but repeats the newest entry, so it is dropped as well,
                // leaving one added entry.
                window.ClipboardMonitor.OnClipboardChange(new ClipboardEventArgs(new DataObject(DataFormats.UnicodeText, "too soon")));
                Copy(window, DataFormats.UnicodeText, "one");
                Assert.Equal(count + 1, window.HistoryItems.Count);
                Copy(window, DataFormats.UnicodeText, "two");
                // Only the newest entry is compared, so "one" after "two" is kept and the history
                // reads one, two, one.
                Copy(window, DataFormats.UnicodeText, "one");
                Assert.Equal(new[] { "one", "two", "one" }, window.HistoryItems.Take(3).Select(item => item.GetDisplayText()));
            }
        }

        [Fact]
        public void SelectingATextEntryPreviewsItsText()
        {
            using (uxWindow window = Ui.Start())
            {
                Copy(window, DataFormats.UnicodeText, "line one" + Environment.NewLine + "line two");
                Control preview = Select(window, 0);
                Assert.IsType<PreviewAsTextControl>(preview);
                Assert.Equal("line one" + Environment.NewLine + "line two", Ui.Find<TextBox>(preview, "uxText").Text);
            }
        }

        [Fact]
        public void FilesBitmapsHtmlAndOtherFormatsArePreviewedThroughTheirPlugins()
        {
            using (uxWindow window = Ui.Start())
            {
                // Each file row shows the file name, then the full path.
                Copy(window, DataFormats.FileDrop, new[] { "/tmp/a.txt", "/tmp/docs/b.txt" });
                ListView files = Ui.Find<ListView>(Select(window, 0), "uxFiles");
                Assert.Equal(new[] { "a.txt", "/tmp/a.txt", "b.txt", "/tmp/docs/b.txt" },
                    files.Items.Cast<ListViewItem>().SelectMany(row => new[] { row.SubItems[0].Text, row.SubItems[1].Text }));

                Copy(window, DataFormats.Bitmap, new Bitmap(600, 400));
                ComboBox choice = Ui.Find<ComboBox>(Select(window, 0), "uxPreviewType");
                // The bitmap preview offers a fitted view (index 0) and an explore view (index 1).
                Assert.Equal(new object[] { "Resize Image to fit Box", "Explore Image!" }, choice.Items.Cast<object>());

                Copy(window, DataFormats.Html, "<html><body><!--StartFragment--><b>bold</b><!--EndFragment--></body></html>");
                Assert.IsType<PreviewAsHtmlControl>(Select(window, 0));

                // The entry is inserted directly into both the history and the list box at index
                // 0, so selecting row 0 reaches it without passing the monitor.
                window.HistoryItems.Insert(0, new BitmapClipboardItem(new Bitmap(2, 2)) { Format = DataFormats.Dib });
                Ui.Get<ListBox>(window, "output").Items.Insert(0, "device-independent bitmap");
                // A format with no preview plug-in falls back to a text preview with this
                // placeholder.
                Assert.Equal("(unsupported format)", Ui.Find<TextBox>(Select(window, 0), "uxText").Text);
            }
        }

        [Fact]
        public void ExploringABitmapPansItHalfAsFarAsTheMouseWithinItsEdges()
        {
            using (uxWindow window = Ui.Start())
            {
                Copy(window, DataFormats.Bitmap, new Bitmap(600, 400));
                PreviewAsBitmapControl preview = (PreviewAsBitmapControl)Select(window, 0);
                // Index 1 switches to the explore view that the mouse pans.
                Ui.Find<ComboBox>(preview, "uxPreviewType").SelectedIndex = 1;
                PictureBox image = Ui.Find<PictureBox>(preview, "uxImage");
                Image shown = image.Image;
                Ui.Invoke(preview, "uxImage_MouseDown", image, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
                Ui.Invoke(preview, "uxImage_MouseUp", image, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
                // A press and release with no movement leaves the shown image object unchanged.
                Assert.Same(shown, image.Image);

                Ui.Invoke(preview, "uxImage_MouseDown", image, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
                Ui.Invoke(preview, "uxImage_MouseMove", image, new MouseEventArgs(MouseButtons.Left, 0, 60, 80, 0));
                // Pressed at (100,100), moved to (60,80): the mouse moved (-40,-20), and half of
                // that gives (-20,-10).
                Assert.Equal(new Point(-20, -10), Ui.Get<Point>(preview, "offset"));
                Image panned = image.Image;
                Ui.Invoke(preview, "uxImage_MouseMove", image, new MouseEventArgs(MouseButtons.Left, 0, 40, 80, 0));
                // The offset is measured from the press point, not the last move: (40,80) is
                // (-60,-20) from (100,100), giving (-30,-10).
                Assert.Equal(new Point(-30, -10), Ui.Get<Point>(preview, "offset"));
                // The image shown after the earlier move has been disposed, which shows as Width
                // throwing ArgumentException.
                Assert.Throws<ArgumentException>(() => panned.Width);
                Ui.Invoke(preview, "uxImage_MouseMove", image, new MouseEventArgs(MouseButtons.Left, 0, 100, 160, 0));
                // (100,160) is (0,+60) from the press, half being (0,+30); the offset stops at
                // (0,0) because it cannot pass the image's edge.
                Assert.Equal(new Point(0, 0), Ui.Get<Point>(preview, "offset"));
            }
        }

        [Fact]
        public void EnterPastesTheSelectedEntryAndRaisesThePasteEvents()
        {
            using (uxWindow window = Ui.Start())
            {
                Copy(window, DataFormats.UnicodeText, "older");
                Copy(window, DataFormats.UnicodeText, "newer");
                // Index 1 is "older", the entry below the newest.
                Select(window, 1);
                List<string> raised = new List<string>();
                // The handler returns null, and its record is expected first in the order checked
                // below.
                window.EventPublisher.BeforeClipboardPasteItemSet += (sender, e) => { raised.Add("set " + e.ClipboardItem.GetDisplayText()); return null; };
                // Reading the clipboard here shows it already holds the selected entry's text when
                // BeforePaste fires.
                window.EventPublisher.BeforePaste += (sender, e) => raised.Add("before " + System.Windows.Forms.Clipboard.GetText());
                window.EventPublisher.AfterPaste += (sender, e) => raised.Add("after");
                int count = window.HistoryItems.Count;
                Ui.Invoke(window, "output_KeyDown", null, new KeyEventArgs(Keys.Return));
                // The window hides as soon as Enter is handled.
                Assert.False(window.Visible);
                Ui.Pump(500);
                // After the pump the clipboard change from pasting has been processed, yet no
                // entry is added.
                Assert.Equal(count, window.HistoryItems.Count);
                Assert.Equal(new[] { "set older", "before older", "after" }, raised);
                Assert.Equal(SDK.ProcessState.NORMAL, window.ProcessState);

                // Added to the handlers above, so the next paste throws from inside BeforePaste.
                window.EventPublisher.BeforePaste += delegate { throw new InvalidOperationException("plug-in failed"); };
                Select(window, 0);
                // Reflection wraps the plug-in's exception, so it comes out of the key handler as
                // TargetInvocationException.
                Assert.Throws<System.Reflection.TargetInvocationException>(() => Ui.Invoke(window, "output_KeyDown", null, new KeyEventArgs(Keys.Return)));
                // The state is back to NORMAL even though the paste threw.
                Assert.Equal(SDK.ProcessState.NORMAL, window.ProcessState);
            }
        }

        [Fact]
        public void PasteAsOffersThePluginsValidForTheEntryAndPastesWhatTheyMake()
        {
            using (uxWindow window = Ui.Start())
            {
                Copy(window, DataFormats.UnicodeText, "a<b> & c");
                Select(window, 0);
                // For a text entry, the menu is rebuilt to list only the plug-ins valid for it;
                // here that is PasteAsHtml alone.
                Assert.Equal(new[] { "PasteAsHtml" }, Ui.Get<ListBox>(window, "output").ContextMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text));
                ClickPasteAs(window, "PasteAsHtml");
                // The text is HTML-escaped and wrapped in a pre block, on its own line with a
                // leading tab.
                Assert.Equal("<pre>\n\ta&lt;b&gt; &amp; c\n</pre>", System.Windows.Forms.Clipboard.GetText());

                Copy(window, DataFormats.FileDrop, new[] { "/tmp/a.txt", "/tmp/docs/b.txt" });
                Select(window, 0);
                ClickPasteAs(window, "Paste as Filename");
                // Only file names are kept, each in quotes, separated by single spaces.
                Assert.Equal("\"a.txt\" \"b.txt\"", System.Windows.Forms.Clipboard.GetText());
            }
        }

        [Fact]
        public void TheWebPluginOpensTheBrowserOnTheUrlInTheEntry()
        {
            using (uxWindow window = Ui.Start())
            {
                Copy(window, DataFormats.UnicodeText, "see http://localhost/page?q=1 for more");
                Select(window, 0);
                Form browser = null;
                // The click opens a modal browser window; it is captured and closed so the click
                // returns.
                Ui.WhileModal(() => ClickPasteAs(window, "Open URL in Browser"), dialog => { browser = dialog; dialog.Close(); });
                Assert.IsType<Forms.BrowserWindow>(browser);
                Assert.Equal(new Size(800, 600), browser.Size);
                // The plug-in's private match field holds the URL taken from the surrounding text.
                Assert.Equal("http://localhost/page?q=1", Ui.Get<string>(window.PasteAsPlugins["Open URL in Browser"], "match"));

                System.Xml.XmlDocument config = new System.Xml.XmlDocument();
                // "$w" in the url attribute marks where the entry's text goes; "&amp;" is XML for
                // the "&" before n=1.
                config.LoadXml("<pasteasplugins enabled='true' xmlns='http://clipmon32.sourceforge.net/schema/1/pasteasplugins/'><plugins /><webplugins>"
                    + "<webplugin name='Search' url='http://localhost/find?q=$w&amp;n=1' onlyforurls='false' /></webplugins></pasteasplugins>");
                SDK.Plugins.IPasteAsPlugin search = ((SDK.Plugins.PasteAsPluginProvider)new SDK.Plugins.PasteAsPluginConfigurationHandler().Create(null, null, config.DocumentElement))["Search"];
                TextClipboardItem text = new TextClipboardItem("fish & chips?#1");
                Assert.True(search.IsPluginValidForItem(text));
                using (BrowserRecordingWindow recorder = new BrowserRecordingWindow())
                {
                    bool handled;
                    search.Execute(recorder, text, out handled);
                    // The text is percent-escaped, so its "&", "?" and "#" cannot break the query;
                    // the template's own "&n=1" stays a separator.
                    Assert.Equal("?q=fish%20%26%20chips%3F%231&n=1", recorder.Opened.Query);
                }
            }
        }

        [Fact]
        public void SaveAsFileWritesTheBitmapEntryToABmp()
        {
            string path = Path.Combine(Path.GetTempPath(), "clipmon32-saved.bmp");
            // Deleted first so a file left from an earlier run cannot satisfy the size check.
            File.Delete(path);
            using (uxWindow window = Ui.Start())
            {
                Copy(window, DataFormats.Bitmap, new Bitmap(30, 20));
                Select(window, 0);
                Ui.WhileModal(() => ClickPasteAs(window, "Save As File..."), dialog =>
                {
                    // The save dialog's editable combo box is its file-name field, found by its
                    // DropDown style rather than by name.
                    Ui.All(dialog).OfType<ComboBox>().Single(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                // Loading the file back proves a readable image was written at the bitmap's 30 by
                // 20 size.
                using (Image saved = Image.FromFile(path))
                    Assert.Equal(new Size(30, 20), saved.Size);
            }
        }

        [Fact]
        public void ClearClipboardEmptiesTheHistoryThePreviewAndTheClipboard()
        {
            using (uxWindow window = Ui.Start())
            {
                Copy(window, DataFormats.UnicodeText, "to be cleared");
                Select(window, 0);
                // Clearing must empty all four places checked below, including the live clipboard.
                Ui.Click(window, "uxClearClipboard");
                Assert.Empty(window.HistoryItems);
                Assert.Empty(Ui.Get<ListBox>(window, "output").Items);
                Assert.Empty(Ui.Get<UserControls.PreviewPane>(window, "uxPreviewPane").Controls);
                Assert.Empty(Ui.Get<ListBox>(window, "output").ContextMenuStrip.Items);
                Assert.False(System.Windows.Forms.Clipboard.ContainsText());
            }
        }

        [Fact]
        public void TheClipboardListArrowKeysMoveTheSelectionWithinItsItems()
        {
            // The list is tested alone, with no window or loop.
            UserControls.ClipboardList list = new UserControls.ClipboardList();
            list.Items.AddRange(new[] { new TextClipboardItem("one"), new TextClipboardItem("two") });
            int changes = 0;
            list.SelectedIndexChanged += delegate { changes++; };
            // OnKeyUp is protected, so it is reached by reflection.
            Ui.Invoke(list, "OnKeyUp", new KeyEventArgs(Keys.Up));
            Assert.Equal(0, list.SelectedIndex);
            Ui.Invoke(list, "OnKeyUp", new KeyEventArgs(Keys.Down));
            Ui.Invoke(list, "OnKeyUp", new KeyEventArgs(Keys.Down));
            Assert.Equal(1, list.SelectedIndex);
            // The three keys raise only one change event between them; the second Down at the last
            // item moves nothing.
            Assert.Equal(1, changes);
        }

        [Fact]
        public void HideAndTheHotkeyOrTrayIconShowsTheWindowAgainUnlessItIsTopMost()
        {
            using (uxWindow window = Ui.Start())
            {
                Ui.Click(window, "hideToolStripMenuItem");
                Ui.Pump(200);
                Assert.False(window.Visible);
                Assert.Equal(SDK.ProcessState.NORMAL, window.ProcessState);
                // xdotool sends a real key event to the X server, so the global hotkey path is
                // exercised.
                Ui.Key("ctrl+comma");
                Assert.True(Ui.PumpUntil(() => window.Visible));
                window.Hide();
                // A double-click on the tray icon shows the window without pumping.
                Ui.Invoke(window, "uxIcon_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.True(window.Visible);

                window.Hide();
                window.TopMost = true;
                Ui.Key("ctrl+comma");
                Ui.Pump(500);
                // While TopMost is set, the hotkey leaves the hidden window hidden.
                Assert.False(window.Visible);
            }
        }
    
        [Fact]
        public void SettingsOkAppliesTheChosenPreferencesAndWritesTheRunKey()
        {
            using (uxWindow window = Ui.Start())
            {
                Ui.WhileModal(() => Ui.Click(window, "uxSettingsMenuItem"), dialog =>
                {
                    Ui.Find<ComboBox>(dialog, "uxOrientation").SelectedItem = "Vertical";
                    Ui.Find<CheckBox>(dialog, "uxStartWithWindows").Checked = true;
                    Ui.Find<Button>(dialog, "uxOk").PerformClick();
                });
                Assert.Equal(Orientation.Vertical, window.SplitContainer.Orientation);
                // The Run value holds the executable's path, so the program starts at log-on.
                Assert.Equal(Application.ExecutablePath, Registry.CurrentUser.OpenSubKey(RunKey).GetValue("Clipboard.NET"));

                Ui.WhileModal(() => Ui.Click(window, "uxSettingsMenuItem"), dialog =>
                {
                    Ui.Find<CheckBox>(dialog, "uxStartWithWindows").Checked = false;
                    Ui.Find<Button>(dialog, "uxOk").PerformClick();
                });
                // Unchecking removes the value, and the preference keeps its text "False".
                Assert.Null(Registry.CurrentUser.OpenSubKey(RunKey).GetValue("Clipboard.NET"));
                Assert.Equal("False", window.Preferences["StartWithWindows"].StringValue);
            }
        }

        [Fact]
        public void SettingsCancelChangesNothing()
        {
            using (uxWindow window = Ui.Start())
            {
                Ui.WhileModal(() => Ui.Click(window, "uxSettingsMenuItem"), dialog =>
                {
                    Ui.Find<ComboBox>(dialog, "uxOrientation").SelectedItem = "Vertical";
                    Ui.Find<Button>(dialog, "uxCancel").PerformClick();
                });
                Assert.Equal(Orientation.Horizontal, window.SplitContainer.Orientation);
                // Cancel leaves both the window and the stored preference at the horizontal
                // default.
                Assert.Equal("Horizontal", window.Preferences["SplitterOrientation"].StringValue);
            }
        }

        [Fact]
        public void PreferencesAreSavedOnExitAndReadAtTheNextStart()
        {
            bool closed = false;
            using (uxWindow window = Ui.Start())
            {
                // Changed directly on the window and preference, so Quit must write them out.
                window.Location = new Point(40, 50);
                window.Preferences["SplitterOrientation"].SetValue("Vertical");
                window.EventPublisher.WindowClosed += delegate { closed = true; };
                Ui.Click(window, "uxQuit");
                Ui.Pump(200);
            }
            Assert.True(closed);
            Assert.True(File.Exists(Ui.Plist));
            // kept: true stops Start from deleting the file written at quit, so the new window
            // reads it.
            using (uxWindow window = Ui.Start(kept: true))
            {
                Assert.Equal(new Point(40, 50), window.Location);
                Assert.Equal(Orientation.Vertical, window.SplitContainer.Orientation);
            }
        }

        [Fact]
        public void SettingsResetDeletesThePreferencesAndEndsTheProgramWithoutSaving()
        {
            // The preferences are committed again once the window is shown below, so the file's
            // absence afterwards is caused by the reset.
            File.Delete(Ui.Plist);
            // Only the timer's tick clears this, so it stays true when the reset itself ends the
            // loop.
            bool ended = true;
            using (uxWindow window = new uxWindow())
            using (System.Windows.Forms.Timer limit = new System.Windows.Forms.Timer { Interval = 10000 })
            {
                // The program's loop runs as Program.Main runs it; one that the reset leaves running is
                // ended here and fails the test.
                ApplicationContext program = new ApplicationContext(window);
                // After 10 s the loop is ended here; MainForm is cleared first so the context does
                // not act on the form while the thread exits.
                limit.Tick += delegate { ended = false; limit.Stop(); program.MainForm = null; Application.ExitThread(); };
                limit.Start();
                window.Shown += delegate
                {
                    window.Preferences.CommitChanges();
                    // A real mouse click is used so the reset reaches the running loop, as
                    // Ui.MouseClick explains.
                    Ui.WhileModal(() => Ui.Click(window, "uxSettingsMenuItem"), dialog => Ui.MouseClick(Ui.Find<Button>(dialog, "uxReset")));
                };
                // Returns only when the program's loop ends, by the reset or by the timer.
                Application.Run(program);
                Assert.True(ended);
                Assert.Equal(SDK.ProcessState.RESETTING_PREFERENCES, window.ProcessState);
                Assert.False(File.Exists(Ui.Plist));
            }
        }

        /// <summary>
        /// The test host has no entry assembly, so Mono's settings provider reads no applicationSettings
        /// from the config; the tests set the same address on this machine that the config gives.
        /// </summary>
        private static string AboutLatestVersion(uxWindow window)
        {
            // The settings singleton is looked up by name on the program's assembly and read
            // through its static Default property.
            System.Configuration.SettingsBase settings = (System.Configuration.SettingsBase)typeof(uxWindow).Assembly
                .GetType("clipmon32.Properties.Settings").GetProperty("Default").GetValue(null);
            // Changing the setting here makes the About dialog read from the local server used
            // below.
            settings["LatestVersionUrl"] = "http://localhost:8531/clipmon32/version";
            string latest = null;
            Ui.WhileModal(() => Ui.Click(window, "uxAboutMenuItem"), dialog =>
            {
                // The label is read while the dialog is up, then the dialog is closed so the click
                // returns.
                latest = Ui.Find<Label>(dialog, "uxLatestVersion").Text;
                dialog.Close();
            });
            return latest;
        }

        [Fact]
        public void AboutShowsTheLatestVersionReadFromTheConfiguredPage()
        {
            using (HttpListener server = new HttpListener())
            using (uxWindow window = Ui.Start())
            {
                server.Prefixes.Add("http://localhost:8531/clipmon32/");
                server.Start();
                // Answers only the first request, with a page containing the version text.
                server.BeginGetContext(result =>
                {
                    HttpListenerResponse response = server.EndGetContext(result).Response;
                    byte[] page = System.Text.Encoding.UTF8.GetBytes("<p>The latest version number is: 2.1.0</p>");
                    response.OutputStream.Write(page, 0, page.Length);
                    response.Close();
                }, null);
                // The version number is taken from the page and shown with a "Latest version:"
                // prefix.
                Assert.Equal("Latest version: 2.1.0", AboutLatestVersion(window));
            }
        }

        [Fact]
        public void AboutSaysSoWhenTheLatestVersionCannotBeRead()
        {
            // Nothing listens on the port here, so the read fails and the dialog shows its failure
            // text.
            using (uxWindow window = Ui.Start())
                Assert.Equal("The latest version could not be read.", AboutLatestVersion(window));
        }
    }
}

/*
 * Checks the SDK's configuration handlers, preferences and logging, mostly without a window. The
 * handlers are given inline XML sections. Plug-in and preference types defined here are named in
 * those sections and loaded from the test assembly, which shows that types from other assemblies
 * are picked up. When a handler meets a type that does not load, it shows a message box; Reported
 * catches each box through Ui.WhileModal, so a test can count the boxes a section produces.
 * Preference values are checked by parsing and re-serialising them, and the preference file loader
 * by giving it foreign content.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;
using Clipboard.NET.WinHandlers;
using clipmon32.SDK;
using clipmon32.SDK.Diagnostics;
using clipmon32.SDK.Plugins;
using clipmon32.SDK.Preferences;
using clipmon32.SDK.PreviewPane;
using Xunit;

namespace clipmon32.Tests
{
    /// <summary>
    /// Paste-as plug-in for text that returns an upper-cased copy, so a plug-in loaded from this
    /// assembly can be seen running.
    /// </summary>
    public class ShoutPlugin : PasteAsPlugin
    {
        public ShoutPlugin() : base("shout", "Shout", DataFormats.Text)
        {
            ExecutePlugin += (sender, e) => e.Result = new TextClipboardItem(e.ClipboardItem.GetDisplayText().ToUpper());
        }
    }

    /// <summary>
    /// Preview plug-in that shows the entry's text length; "hello" gives "5".
    /// </summary>
    public class PreviewAsLength : PreviewPanePlugin
    {
        public PreviewAsLength(string format) : base(format) { }

        public override Control BuildPreviewPane(IClipboardItem item)
        {
            return new Label { Text = item.GetDisplayText().Length.ToString() };
        }
    }

    /// <summary>
    /// Boolean preference defaulting to false; applying it sets the window's TopMost.
    /// </summary>
    public class TopMostPreference : Preference<bool>
    {
        public TopMostPreference() : base("TopMost", PreferenceCategory.Behaviour, false) { }

        public override void ApplyPreference(ref IMainWindow window)
        {
            ((Form)window).TopMost = Value;
        }
    }

    /// <summary>
    /// The SDK's configuration handlers, preferences and diagnostics.
    /// </summary>
    public class SdkTests
    {
        /// <summary>
        /// Returns the root element, which is the node a configuration handler receives.
        /// </summary>
        private static XmlNode Section(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return document.DocumentElement;
        }

        /// <summary>
        /// Creates a section with its handler and returns the caption of each message box it shows.
        /// </summary>
        private static List<string> Reported(Action create)
        {
            List<string> captions = new List<string>();
            // Each modal box is recorded by caption and closed, so the handler's Create can go on.
            Ui.WhileModal(create, dialog => { captions.Add(dialog.Text); dialog.Close(); });
            return captions;
        }

        [Fact]
        public void LogTellsWhetherAMessagePassesTheConfiguredTraceLevel()
        {
            // Log returns whether the message passes the configured level; warnings do.
            Assert.True(Utility.Log(TraceLevel.Warnings, "passes at level {0}", 2));
            // The overload with no level is expected to fall below the configured level, and so
            // returns false.
            Assert.False(Utility.Log("debug messages do not"));
        }

        [Fact]
        public void PasteAsPluginsComeFromOtherAssembliesAndTypesThatDoNotLoadAreReportedOnce()
        {
            PasteAsPluginProvider plugins = null;
            List<string> reported = Reported(() => plugins = (PasteAsPluginProvider)new PasteAsPluginConfigurationHandler().Create(null, null, Section(
                "<pasteasplugins enabled='true' xmlns='http://clipmon32.sourceforge.net/schema/1/pasteasplugins/'><plugins>"
                + "<plugin type='clipmon32.Tests.ShoutPlugin' assembly='clipmon32.Tests' />"
                + "<plugin type='clipmon32.Tests.Missing' assembly='clipmon32.Tests' />"
                + "<plugin type='clipmon32.Tests.ShoutPlugin' assembly='clipmon32.Missing' />"
                + "<plugin type='clipmon32.SDK.Plugins.Missing' /></plugins><webplugins /></pasteasplugins>")));
            // Three entries fail, each differently: a missing type in a real assembly, a real type
            // in a missing assembly, and a missing type with no assembly named. Only one box,
            // captioned for the section, is shown.
            Assert.Equal(new[] { "PasteAs Plugins" }, reported);
            bool pasted;
            Assert.Equal("LOUD", plugins["Shout"].Execute(null, new TextClipboardItem("loud"), out pasted).GetDisplayText());
            // Execute returns the plug-in's item, and the out flag stays false for this plug-in.
            Assert.False(pasted);
        }

        [Fact]
        public void DisabledPasteAsPluginsGiveAnEmptyList()
        {
            // enabled='false' yields an empty provider even though it lists a valid plug-in.
            Assert.Empty((PasteAsPluginProvider)new PasteAsPluginConfigurationHandler().Create(null, null, Section(
                "<pasteasplugins enabled='false' xmlns='http://clipmon32.sourceforge.net/schema/1/pasteasplugins/'><plugins>"
                + "<plugin type='clipmon32.SDK.Plugins.PasteAsHtml' /></plugins><webplugins /></pasteasplugins>")));
        }

        [Fact]
        public void PreviewPanesComeFromOtherAssembliesAndTypesThatDoNotLoadAreReportedOnce()
        {
            PreviewPanePluginProvider plugins = null;
            List<string> reported = Reported(() => plugins = (PreviewPanePluginProvider)new PreviewPanePluginsHandler().Create(null, null, Section(
                "<previewpaneplugins xmlns='http://clipmon32.sourceforge.net/schema/1/previewpaneplugins/'><plugins>"
                + "<plugin for-type='Text' type='clipmon32.Tests.PreviewAsLength' assembly='clipmon32.Tests' />"
                + "<plugin for-type='Html' type='clipmon32.Tests.PreviewAsLength' assembly='clipmon32.Missing' />"
                + "<plugin for-type='FileDrop' type='clipmon32.Tests.TopMostPreference' assembly='clipmon32.Tests' />"
                + "<plugin for-type='Bitmap' type='clipmon32.Tests.Missing' assembly='clipmon32.Tests' /></plugins></previewpaneplugins>")));
            // The other three entries name a missing assembly, a preference type rather than a
            // preview plug-in, and a missing type. One box covers the whole section.
            Assert.Equal(new[] { "Preview Pane Plugins" }, reported);
            Assert.Equal("5", plugins["Text"].BuildPreviewPane(new TextClipboardItem("hello")).Text);
            // A format whose plug-in did not load returns null rather than throwing.
            Assert.Null(plugins["Bitmap"]);
        }

        [Fact]
        public void PreferencesComeFromOtherAssembliesAndAreAppliedToTheWindow()
        {
            // The XML comment inside the section is passed over.
            PreferenceProvider preferences = (PreferenceProvider)new PreferenceHandler().Create(null, null, Section(
                "<preferences enabled='true'><!-- kept by the user --><preference type='clipmon32.Tests.TopMostPreference' assembly='clipmon32.Tests' />"
                + "<preference type='clipmon32.SDK.Preferences.SplitterOrientationPreference' /></preferences>"));
            // The text "True" is parsed into the boolean value.
            preferences["TopMost"].SetValue("True");
            using (uxWindow window = Ui.Start())
            {
                preferences.ApplyAllPreferences(window);
                Assert.True(window.TopMost);
            }
        }

        [Theory]
        [InlineData("clipmon32.SDK.Diagnostics.DiagnosticSettingsHandler", "<diagnosticsettings xmlns='http://clipmon32.example/schema/1/diagnosticsettings/'><tracelevel /></diagnosticsettings>")]
        [InlineData("clipmon32.SDK.Plugins.PasteAsPluginConfigurationHandler", "<pasteasplugins xmlns='http://clipmon32.sourceforge.net/schema/1/pasteasplugins/'><plugins /></pasteasplugins>")]
        [InlineData("clipmon32.SDK.PreviewPane.PreviewPanePluginsHandler", "<previewpaneplugins xmlns='http://clipmon32.sourceforge.net/schema/1/previewpaneplugins/'><plugins><plugin type='x' /></plugins></previewpaneplugins>")]
        public void ASectionThatBreaksItsSchemaIsRefused(string handler, string xml)
        {
            // nonPublic is true, so a handler with a non-public constructor can still be created
            // by name.
            IConfigurationSectionHandler create = (IConfigurationSectionHandler)Activator.CreateInstance(typeof(Utility).Assembly.GetType(handler), true);
            // Against the valid sections used above, these lack required pieces, such as the
            // enabled attribute and webplugins element, or the for-type attribute.
            Assert.Throws<ConfigurationErrorsException>(() => create.Create(null, null, Section(xml)));
        }

        [Fact]
        public void PreferenceValuesRoundTripAndAnUnsetValueReadsAsTheDefault()
        {
            SplitterDistancePreference distance = new SplitterDistancePreference();
            Assert.Equal(374, distance.Value);
            distance.SetValue("0");
            // Zero is taken as unset, so the value reads as the 374 default.
            Assert.Equal(374, distance.Value);
            distance.SetValue("120");
            Assert.Equal("120", distance.StringValue);

            WindowLocationPreference location = new WindowLocationPreference();
            location.SetValue("60, 200");
            Assert.Equal(new Point(60, 200), location.Value);
            // "60, 200" parses despite the space, but is written back as "60,200".
            Assert.Equal("60,200", location.StringValue);
            Assert.Throws<FormatException>(() => location.SetValue("60,x"));
        }

        [Fact]
        public void APreferenceFileHoldingOtherTypesIsRefused()
        {
            // The file holds a serialised List<int>, a type the preference loader does not expect.
            using (FileStream file = File.Create(Ui.Plist))
                new BinaryFormatter().Serialize(file, new List<int> { 1 });
            try
            {
                Assert.Throws<SerializationException>(() => PreferenceProvider.Load());
            }
            finally
            {
                // Deleted in finally, so later Ui.Start calls do not meet this file even if the
                // assertion fails.
                File.Delete(Ui.Plist);
            }
        }
    }
}

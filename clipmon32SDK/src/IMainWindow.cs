using System;
using System.Collections.Generic;
using System.Windows.Forms;
using clipmon32.SDK.Plugins;
using Clipboard.NET.WinHandlers;
using clipmon32.SDK.Preferences;
using clipmon32.SDK.PreviewPane;
using System.Drawing;

namespace clipmon32.SDK
{
    /// <summary>
    /// Lets the main window and plugins check which operation is in progress.
    /// </summary>
    public enum ProcessState
    {
        NORMAL,
        HANDLING_PASTE_JOB, 
        PREPARING_TO_INTERCEPT_CLOSE,
        RESETTING_PREFERENCES
    }

    /// <summary>
    /// Members of the main window that are available to plugins.
    /// </summary>
    public interface IMainWindow
    {
        #region Events

        PluginEventPublisher EventPublisher { get; }

        #endregion

        #region Properties

        PreferenceProvider Preferences { get; }
        PreviewPanePluginProvider PreviewPanePlugins { get; }
        PasteAsPluginProvider PasteAsPlugins { get; }
        /// <summary>
        /// Settable so plugins can mark their own work, such as a paste job.
        /// </summary>
        ProcessState ProcessState { get; set; }
        ClipboardMonitor ClipboardMonitor { get; }
        List<IClipboardItem> HistoryItems { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Sends a clipboard item to the active window.
        /// </summary>
        /// <param name="pastee">The information to send.</param>
        void SendPasteToActiveWindow(IClipboardItem pastee);
        /// <summary>
        /// Adds the item carried by the clipboard event to the history.
        /// </summary>
        void AddNewItemToClipboard(ClipboardEventArgs e);
        void PasteSelectedItem();
        /// <summary>
        /// Overload that pastes the given item instead of the current selection.
        /// </summary>
        void PasteSelectedItem(IClipboardItem pastee);
        void HideWindow();
        void ShowMainWindow();

        /// <summary>
        /// Exposes the window layout so preview panes can be placed in it.
        /// </summary>
        SplitContainer SplitContainer { get; }


        /// <summary>
        /// Opens the specified web address with the specified window size.
        /// </summary>
        void FireUpBrowser(Uri url, Size windowSize);

        #endregion
    }
}

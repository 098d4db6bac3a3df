using System;
using clipmon32.SDK.Plugins;
using Clipboard.NET.WinHandlers;

namespace clipmon32.SDK.Plugins
{
    /// <summary>
    /// Used to decouple the MainWindow from the event-related business
    /// of the <see cref="IPlugin">plug-ins</see>. 
    /// </summary>
    /// <remarks>
    /// Since the MainWindow is no longer mentioned as base class of the plug-ins, 
    /// the event publishing logic that accompanies the window sequence of events
    /// is no longer part of the visible API and migrated to this class.
    /// Otherwise there will be a steep increase of events that will be misleading
    /// to the plug-in writer.
    /// </remarks>
    public class PluginEventPublisher {

        /// <summary>
        /// Passed as the sender of every event raised here, so handlers see the main window rather
        /// than this publisher.
        /// </summary>
        private readonly IMainWindow owner;

        /// <summary>
        /// Create a new instance of the <see cref="PluginEventPublisher"/>.
        /// </summary>
        /// <param name="owner">Is the <see cref="IMainWindow">main window</see> 
        /// that produces the events.</param>
        public PluginEventPublisher(IMainWindow owner)
        {
            this.owner = owner;
        }

        /// <summary>
		/// Raised before the clipboard is modified by the user. The event actually
		/// gives you time to cancel the paste action.
		/// </summary>
		/// <remarks>
		/// Plug-ins can subscribe to this event and use it as a point of contact with the
        /// actual window. 
        /// <para>Since this event is publish from within a <see cref="IMainWindow"/> implementation,
        /// it does not contain a reference to which window this actually comes.</para>
        /// </remarks>
		public event ClipboardItemEventHanlder BeforeClipboardPasteItemSet;

		/// <summary>
		/// Raises the <see cref="BeforeClipboardPasteItemSet"/> event.
		/// </summary>
		/// <param name="e">Holds the <see cref="IClipboardItem"/> being set to the clipboard.</param>
		protected void OnBeforeClipboardPasteItemSet(ClipboardItemEventArgs e) {
			// The null check skips raising when no plug-in has subscribed; invoking a null
			// delegate would throw.
			if (BeforeClipboardPasteItemSet != null) {
                BeforeClipboardPasteItemSet(owner, e);
			}
		}

        /// <summary>
        /// Public entry point for the main window; the protected On method stays the override point
        /// for subclasses.
        /// </summary>
        public void RaiseBeforeClipboardPasteItemSet(IClipboardItem item) {
            OnBeforeClipboardPasteItemSet(new ClipboardItemEventArgs(item));
        }

		/// <summary>
		/// Raised before the clipboard is modified by the user. The event actually gives you time to cancel the paste action. Two arguments
		/// are given: The first is the mainwindow, the second an EventArgs object.
		/// </summary>
        public event EventHandler BeforePaste;

		/// <summary>
		/// Raises the <see cref="BeforePaste"/> event.
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> to pass to the event.</param>
		protected void OnBeforePaste(EventArgs e) {
			if (BeforePaste != null) {
                BeforePaste(owner, e);
			}
		}

        /// <summary>
        /// Always passes EventArgs.Empty, so handlers get no cancel flag or data through this
        /// event.
        /// </summary>
        public void RaiseBeforePasteEvent() {
            OnBeforePaste(EventArgs.Empty);
        }

		/// <summary>
		/// Raised after the clipboard has been modified by the user.
		/// The contents of the clipboard are not empty.
		/// </summary>
        public event EventHandler AfterPaste;

		/// <summary>
		/// Raises the <see cref="AfterPaste"/> event.
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> to pass to the event.</param>
		protected void OnAfterPaste(EventArgs e) {
			if (AfterPaste != null) {
                AfterPaste(owner, e);
			}
		}

        /// <summary>
        /// Called by the main window after a paste; sender is the owner window, never this
        /// publisher.
        /// </summary>
        public void RaiseAfterPasteEvent() {
            OnAfterPaste(EventArgs.Empty);
        }

		/// <summary>
		/// Raised after the main window is loaded and all preferences are loaded.
		/// </summary>
        public event EventHandler WindowLoaded;

		/// <summary>
		/// Raises the <see cref="WindowLoaded"/> event.
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> to pass to the event.</param>
		protected void OnWindowLoaded(EventArgs e) {
			if (WindowLoaded != null) {
                WindowLoaded(owner, e);
			}
		}

        /// <summary>
        /// Raised with the owner as sender so plug-ins can reach the window once preferences are
        /// applied.
        /// </summary>
        public void RaiseWindowLoadedEvent() {
            OnWindowLoaded(EventArgs.Empty);
        }

		/// <summary>
		/// Raised shortly before the window closes down. Used to perform last-minute
		/// graceful shutdowns.
		/// </summary>
        public event EventHandler WindowClosed;

		/// <summary>
		/// Raises the <see cref="WindowClosed"/> event.
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> to pass to the event.</param>
		protected void OnWindowClosed(EventArgs e) {
			if (WindowClosed != null) {
                WindowClosed(owner, e);
			}
		}

        /// <summary>
        /// Handlers run synchronously on the caller's thread, so a slow handler delays the window
        /// close.
        /// </summary>
        public void RaiseWindowClosedEvent() {
            OnWindowClosed(EventArgs.Empty);
        }
    }

}

/*
 * Form used for its window handle: it joins the Win32 clipboard viewer chain and turns each
 * clipboard-change message into a ClipboardChanged event. The constructor registers the window and
 * keeps the next viewer's handle so that messages can be passed along the chain. Dispose removes
 * the window from the chain before the base form is disposed.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Clipboard.NET.WinHandlers
{
    class DummyForm:Form
    {
        
        IntPtr nextClipboardViewer;

        const int WM_DRAWCLIPBOARD = 0x308;
        const int WM_CHANGECBCHAIN = 0x30D;

        [DllImport("User32.dll")]
        protected static extern int
           SetClipboardViewer(int hWndNewViewer);

        [DllImport("User32.dll",CharSet=CharSet.Auto)]
        public static extern bool 
            ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);

        [DllImport("User32.dll",CharSet=CharSet.Auto)]
        public static extern int SendMessage(IntPtr hwnd, 
            int wMsg, IntPtr wParam, IntPtr lParam);
        public event ClipboardChangedEventHanlder ClipboardChanged;
        public DummyForm()
        {
            // Reading Handle creates the window; SetClipboardViewer returns the previous first
            // viewer, which becomes this window's successor.
            nextClipboardViewer = (IntPtr)SetClipboardViewer((int)this.Handle);
        }
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case WM_DRAWCLIPBOARD:
                    // Raises the event before forwarding the message, so the next viewer is still
                    // notified; m.HWnd becomes TargetWindow.
                    DisplayClipboardData(m.HWnd);
                    SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    break;
                // If the removed window is the successor, its own successor in LParam takes its
                // place; otherwise the notice moves down the chain.
                case WM_CHANGECBCHAIN:
                    if (m.WParam == nextClipboardViewer)
                        nextClipboardViewer = m.LParam;
                    else
                        SendMessage(nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        public void OnClipboardChange(ClipboardEventArgs e)
        {
            if (ClipboardChanged != null) {
                ClipboardChanged(this, e); 
            }
        }
        void DisplayClipboardData(IntPtr hWnd)
        {
            ClipboardEventArgs e = new ClipboardEventArgs(System.Windows.Forms.Clipboard.GetDataObject(), hWnd);
            OnClipboardChange(e);
        }
        protected override void Dispose(bool disposing)
        {
            try
            {
                // An ObjectDisposedException while unlinking is ignored, so that base disposal
                // still runs.
                ChangeClipboardChain(this.Handle, nextClipboardViewer);
            }
            catch (ObjectDisposedException)
            {
            }
            base.Dispose(disposing);
        }
	}
}

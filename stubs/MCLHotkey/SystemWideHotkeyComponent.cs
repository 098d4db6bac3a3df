// Stand-in for the MCLHotkey library's SystemWideHotkeyComponent: registers one key combination
// system-wide through User32's RegisterHotKey and raises HotkeyPressed on WM_HOTKEY. Not that library.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MCLHotkey
{
    public class SystemWideHotkeyComponent : Component
    {
        private const int WM_HOTKEY = 0x312;
        private const int MOD_ALT = 0x1, MOD_CONTROL = 0x2, MOD_SHIFT = 0x4, MOD_WIN = 0x8;
        private const int hotkeyId = 1;

        [DllImport("User32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

        [DllImport("User32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        private readonly HotkeyWindow window;
        private bool registered;
        private bool altKey, controlKey, shiftKey, winKey;
        private Keys hotKey = Keys.None;

        public event EventHandler HotkeyPressed;

        public SystemWideHotkeyComponent(IContainer container)
        {
            container.Add(this);
            window = new HotkeyWindow(this);
        }

        public bool Altkey { get { return altKey; } set { altKey = value; Register(); } }
        public bool ControlKey { get { return controlKey; } set { controlKey = value; Register(); } }
        public bool ShiftKey { get { return shiftKey; } set { shiftKey = value; Register(); } }
        public bool WinKey { get { return winKey; } set { winKey = value; Register(); } }
        public Keys HotKey { get { return hotKey; } set { hotKey = value; Register(); } }

        private void Register()
        {
            Unregister();
            if (hotKey == Keys.None)
                return;
            int modifiers = (altKey ? MOD_ALT : 0) | (controlKey ? MOD_CONTROL : 0)
                | (shiftKey ? MOD_SHIFT : 0) | (winKey ? MOD_WIN : 0);
            registered = RegisterHotKey(window.Handle, hotkeyId, modifiers, (int)hotKey);
        }

        private void Unregister()
        {
            if (registered)
                UnregisterHotKey(window.Handle, hotkeyId);
            registered = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Unregister();
                window.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A hidden control rather than a bare NativeWindow, whose handle Mono cannot destroy.
        /// </summary>
        private class HotkeyWindow : Control
        {
            private readonly SystemWideHotkeyComponent owner;

            public HotkeyWindow(SystemWideHotkeyComponent owner)
            {
                this.owner = owner;
                CreateHandle();
            }

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WM_HOTKEY && owner.HotkeyPressed != null)
                    owner.HotkeyPressed(owner, EventArgs.Empty);
                base.WndProc(ref m);
            }
        }
    }
}

/*
 * Carries one clipboard change to event handlers: the data object read from the clipboard and a
 * window handle, both of which can be replaced after construction.
 */
using System;
using System.Windows.Forms;
namespace Clipboard.NET.WinHandlers
{  
    public class ClipboardEventArgs
    {
		private IDataObject clipboardData;
        /// <summary>
        /// Stays IntPtr.Zero unless the three-argument constructor sets it or TargetWindow is
        /// assigned.
        /// </summary>
        private IntPtr hWnd = IntPtr.Zero;
		public ClipboardEventArgs(){}
		
		public ClipboardEventArgs(IDataObject clipboardData):this()
		{
			this.clipboardData = clipboardData;
		}

        public ClipboardEventArgs(IDataObject clipboardData, IntPtr hWnd):this(clipboardData)
        {
            this.hWnd = hWnd;
        }
		public IDataObject ClipboardData
		{
			get { return clipboardData; }
			set { clipboardData = value; }
		}
        public IntPtr TargetWindow
        {
            get { return hWnd; }
            set { hWnd = value; }
        }
    } 
} 

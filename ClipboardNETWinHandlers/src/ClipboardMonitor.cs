/*
 * Reports clipboard changes through a plain object. The constructor creates a DummyForm, which
 * joins the clipboard viewer chain, and each change that form reports is raised again as
 * ClipboardChanged with the same event data.
 */
using System.Windows.Forms;
namespace Clipboard.NET.WinHandlers
{
    public class ClipboardMonitor
    {
        private DummyForm form;
        public event ClipboardChangedEventHanlder ClipboardChanged;
        
        public ClipboardMonitor()
        {
            form = new DummyForm();
            form.ClipboardChanged += new ClipboardChangedEventHanlder(form_ClipboardChanged);
        }
        public void OnClipboardChange(ClipboardEventArgs e)
        {
            if (ClipboardChanged != null) {
                ClipboardChanged(this, e); 
            }
        }
        void form_ClipboardChanged(object sender, ClipboardEventArgs e)
        {
            OnClipboardChange(e);
        }
    }
} 

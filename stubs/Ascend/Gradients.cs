// Stand-in for the Ascend.Windows.Forms controls that the main window's designer places: a
// caption, a split bar and a panel, each painting a two-colour gradient. Not the Ascend library.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ascend.Windows.Forms
{
    public enum RenderMode
    {
        Normal,
        Glass
    }

    public class GradientPanel : Panel
    {
        private LinearGradientMode gradientMode = LinearGradientMode.Vertical;
        private RenderMode renderMode = RenderMode.Normal;
        private Color gradientHighColor = SystemColors.GradientActiveCaption;
        private Color gradientLowColor = SystemColors.ActiveCaption;

        public GradientPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public LinearGradientMode GradientMode
        {
            get { return gradientMode; }
            set { gradientMode = value; Invalidate(); }
        }

        public RenderMode RenderMode
        {
            get { return renderMode; }
            set { renderMode = value; Invalidate(); }
        }

        public Color GradientHighColor
        {
            get { return gradientHighColor; }
            set { gradientHighColor = value; Invalidate(); }
        }

        public Color GradientLowColor
        {
            get { return gradientLowColor; }
            set { gradientLowColor = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle bounds = ClientRectangle;
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush(bounds, gradientHighColor, gradientLowColor, gradientMode))
                e.Graphics.FillRectangle(brush, bounds);
            // Glass lays a pale sheen over the upper half.
            if (renderMode == RenderMode.Glass)
                using (SolidBrush sheen = new SolidBrush(Color.FromArgb(70, Color.White)))
                    e.Graphics.FillRectangle(sheen, bounds.X, bounds.Y, bounds.Width, bounds.Height / 2);
        }
    }

    public class GradientSplitBar : GradientPanel
    {
    }

    public class GradientCaption : GradientPanel
    {
        private bool antiAlias;

        public GradientCaption()
        {
            ForeColor = SystemColors.ActiveCaptionText;
            Font = new Font(SystemFonts.CaptionFont, FontStyle.Bold);
        }

        public bool AntiAlias
        {
            get { return antiAlias; }
            set { antiAlias = value; Invalidate(); }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = antiAlias ? System.Drawing.Text.TextRenderingHint.AntiAlias : System.Drawing.Text.TextRenderingHint.SystemDefault;
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            base.OnPaint(e);
        }
    }
}

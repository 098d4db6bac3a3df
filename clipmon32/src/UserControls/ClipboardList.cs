using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Clipboard.NET.WinHandlers;
using System.Drawing.Drawing2D;

namespace clipmon32.UserControls
{
    /// <summary>
    /// Backs our clipboard list
    /// </summary>
    public class ClipboardList : UserControl
    {
        #region Fields
        

        /// <summary>
        /// Represents the space between our rows
        /// </summary>
        private const int ySpacer = 2;

        /// <summary>
        /// Represents the x space between our columns
        /// </summary>
        private const int xSpacer = 4;

        /// <summary>
        /// Represents the height of one item
        /// </summary>
        private const int itemHeight = 45;

        /// <summary>
        /// Represents the internal padding
        /// </summary>
        private const int itemPadding = 5;

        /// <summary>
        /// Represents the highlight height
        /// </summary>
        private const int itemHighlightHeight = 18;

        /// <summary>
        /// Represents our image dimension
        /// </summary>
        private const int imageDimension = itemHeight - (itemPadding * 2);

        /// <summary>
        /// Represents our second line y offset
        /// </summary>
        private const int secondLineTextYOffset = 19;

        /// <summary>
        /// Represents our second line text height
        /// </summary>
        private const int secondLineTextHeight = 14;

        /// <summary>
        /// The rows painted by OnPaint, in order; Items hands out this same list, and adding to it
        /// does not repaint the control.
        /// </summary>
        private List<IClipboardItem> items;

        /// <summary>
        /// Starts at 0, so the first row is drawn selected; no range check is done, and a value
        /// outside the list highlights no row.
        /// </summary>
        private int selectedIndex;
        #endregion Fields
        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="ClipboardList"/> class.
        /// </summary>
        public ClipboardList()
        {
            // With AllPaintingInWmPaint and UserPaint, OnPaint draws everything and the background
            // is not erased separately; DoubleBuffer draws off-screen so the white fill does not
            // flicker.
            SetStyle(ControlStyles.DoubleBuffer, true);
            // Row widths come from Width, so every resize repaints the whole control.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            this.items = new List<IClipboardItem>();
        }
        #endregion Constructors
        #region SelectedIndexChanged


        public event EventHandler SelectedIndexChanged;


        public int SelectedIndex
        {
            get => this.selectedIndex;
            // The value is neither clamped nor compared with the old one; setting the same index
            // still repaints and raises SelectedIndexChanged.
            set
            {
                this.selectedIndex = value;
                this.Invalidate();
                OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        public List<IClipboardItem> Items
        {
            get
            {
                return items;
            }
        }

        public void OnSelectedIndexChanged(EventArgs e)
        {
            var handler = this.SelectedIndexChanged;
            if (handler != null) handler(this, e);
        }
        #endregion SelectedIndexChanged
        #region Event Handlers
        #region OnPaint


        /// <summary>
        /// Occurs during the paint process
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            /* 
             * paint white over everything first..
             */
            e.Graphics.FillRectangle(Brushes.White, 0, 0, this.Width, this.Height);

            // Each row takes itemHeight + ySpacer = 47 px, so row n starts at y = 2 + 47n.
            int curY = ySpacer;
            int curIndex = 0;

            foreach (var item in this.Items)
            using (var textBrush = new SolidBrush(ColorTranslator.FromHtml("#1f1479")))
            {
                // calculate our rectangles
                int curItemY = curY;
                int curItemX = xSpacer;
                // Leaves xSpacer on both sides, 4 px left and 4 px right.
                int curItemWidth = this.Width - 8;

                var highlightRect     = new Rectangle(curItemX, curItemY, curItemWidth, itemHighlightHeight);                
                var backgroundRect     = new Rectangle(curItemX, curItemY, curItemWidth, itemHeight);
                Rectangle textRect;
                // Rectangle is a struct, so inflating textRect later leaves outlineRect at the
                // full row size.
                var outlineRect        =
                textRect = new Rectangle(curItemX, curItemY, curItemWidth, itemHeight);

                textRect.Inflate(-itemPadding, -itemPadding);
                // Shrinking by 2 px on each side keeps the gray outline visible around the
                // gradient; a 45 px row fills 41 px.
                backgroundRect.Inflate(-2, -2);

                // paint the background/outline if we are currently selected
                if (curIndex == selectedIndex)
                {
                    using (var backgroundBrush = new LinearGradientBrush(
                            outlineRect,
                            ColorTranslator.FromHtml("#fdea95"),
                            ColorTranslator.FromHtml("#efa340"),
                            LinearGradientMode.Vertical))
                    using (var highlightBrush = new LinearGradientBrush(
                            highlightRect,
                            ColorTranslator.FromHtml("#fefee4"),
                            ColorTranslator.FromHtml("#ffdc78"),
                            LinearGradientMode.Vertical))
                    {
                        e.Graphics.FillRectangle(backgroundBrush, backgroundRect);
                        // The 18 px highlight is painted after the background so it sits over the
                        // top band of the row.
                        e.Graphics.FillRectangle(highlightBrush, highlightRect);
                    }
                    // Drawn last so neither fill covers the outline.
                    e.Graphics.DrawRectangle(Pens.Gray, outlineRect);
                }

                curItemY += itemPadding;
                // Text starts after a square image column: imageDimension = 45 - 2*5 = 35, so x =
                // 4 + 35 + 4 = 43.
                curItemX += imageDimension + xSpacer;

                // draw our text
                using (var titleFont = new Font("Tahoma", 9, FontStyle.Bold))
                    e.Graphics.DrawString(item.Format + " Clipboard Item",
                        titleFont, textBrush, curItemX, curItemY);

                // The second line starts 5 + 19 = 24 px below the row top and, at 14 px high, ends
                // at 38, inside the 45 px row.
                curItemY += secondLineTextYOffset;

                // Width runs from the text column to the row's right edge; with Width 300 that is
                // 292 - 43 = 249 px.
                var secondLineRect = new Rectangle(curItemX, curItemY, curItemWidth - curItemX, secondLineTextHeight);

                using (var format = new StringFormat())
                using (var textFont = new Font("Tahoma", 9))
                {
                    // Long display text is cut with an ellipsis inside the one-line rectangle.
                    format.Trimming = StringTrimming.EllipsisCharacter;

                    e.Graphics.DrawString(item.GetDisplayText(),
                        textFont, textBrush, secondLineRect, format);
                }

                curY += itemHeight + ySpacer;
                ++curIndex;
            }
        }

       
        #endregion OnPaint
        #region OnKeyUp


        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Moving on key release means a held key moves the selection one row; the bounds keep
            // it within 0..Count-1, and an empty list never moves.
            if (e.KeyCode == Keys.Up && selectedIndex > 0)
            {
                // Goes through the property so the control repaints and raises
                // SelectedIndexChanged.
                SelectedIndex--;
            }
            else if (e.KeyCode == Keys.Down && selectedIndex < items.Count - 1)
            {
                SelectedIndex++;
            }

            base.OnKeyUp(e);
        }
        #endregion OnKeyUp
        #endregion Event Handlers
    }
}

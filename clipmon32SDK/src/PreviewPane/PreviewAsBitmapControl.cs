/*
 * Previews a bitmap either zoomed to fit the box or at full size, where the user pans it by
 * dragging. SetImage stores the original, and the combo box handler picks the mode, sets
 * dontStretch and shows a fresh clone as the canvas. In explore mode, mouse down records the drag
 * start and offset. Each move redraws the original onto a new canvas at a clamped offset and
 * disposes the previous one. Mouse up shows the latest canvas.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace clipmon32.SDK.PreviewPane
{
    public class PreviewAsBitmapControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox uxImage;
        private System.Windows.Forms.ComboBox uxPreviewType;
        private bool isDragging;
        private Point startPos;
        private Point offset;
        private Point startOffset;
        private Image canvas;
        Image original;
        bool dontStretch;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uxImage = new System.Windows.Forms.PictureBox();
            this.uxPreviewType = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.uxImage)).BeginInit();
            this.SuspendLayout();
            // 
            // uxImage
            // 
            this.uxImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uxImage.Location = new System.Drawing.Point(0, 20);
            this.uxImage.Name = "uxImage";
            this.uxImage.Size = new System.Drawing.Size(296, 189);
            this.uxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.uxImage.TabIndex = 0;
            this.uxImage.TabStop = false;
            this.uxImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.uxImage_MouseDown);
            this.uxImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.uxImage_MouseMove);
            this.uxImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.uxImage_MouseUp);
            // 
            // uxPreviewType
            // 
            this.uxPreviewType.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxPreviewType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxPreviewType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxPreviewType.FormattingEnabled = true;
            this.uxPreviewType.Items.AddRange(new object[] {
            "Resize Image to fit Box",
            "Explore Image!"});
            this.uxPreviewType.Location = new System.Drawing.Point(0, 0);
            this.uxPreviewType.Name = "uxPreviewType";
            this.uxPreviewType.Size = new System.Drawing.Size(296, 21);
            this.uxPreviewType.TabIndex = 1;
            this.uxPreviewType.SelectedIndexChanged += new System.EventHandler(this.uxPreviewType_SelectedIndexChanged);
            // 
            // PreviewAsBitmapControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxPreviewType);
            this.Controls.Add(this.uxImage);
            this.Name = "PreviewAsBitmapControl";
            this.Size = new System.Drawing.Size(296, 209);
            ((System.ComponentModel.ISupportInitialize)(this.uxImage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public PreviewAsBitmapControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            offset = new Point();
        }


        /// <summary>
        /// Selecting index 0 puts the control in fit mode whenever a new image arrives.
        /// </summary>
        public void SetImage(Bitmap image)
        {
            original = image;
            uxImage.Image = image;
            uxPreviewType.SelectedIndex = 0;
        }

        private void uxImage_MouseDown(object sender, MouseEventArgs e)
        {
            // Dragging is only tracked in explore mode; in fit mode clicks do nothing.
            if (dontStretch)
            {
                startPos = new Point(e.X, e.Y);
                startOffset = offset;
                isDragging = true;
                Cursor.Current = Cursors.SizeAll;
            }
        }

        private void uxImage_MouseUp(object sender, MouseEventArgs e)
        {
            if (dontStretch)
            {
                isDragging = false;
                uxImage.Image = canvas;
                this.Refresh();
                Cursor.Current = Cursors.Default;
            }
        }

        private void uxImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging && dontStretch)
            {
                // The whole move is measured from the offset at the start of the drag.
                Point mouse = new Point(e.X, e.Y);
                Point deltaoffset = new Point(startPos.X - mouse.X, startPos.Y - mouse.Y);
                // The image moves half the mouse distance: dragging from (100,50) to (40,20) gives
                // deltaoffset (60,30), so sum is startOffset minus (30,15); integer division
                // truncates.
                Point sum = new Point(startOffset.X - deltaoffset.X / 2, startOffset.Y - deltaoffset.Y / 2);

                // A positive offset would pull the image's top or left edge inside the box, so it
                // is capped at zero.
                if (sum.X > 0) { sum.X = 0; }
                if (sum.Y > 0) { sum.Y = 0; }

                // With an original 500 high and a box 189 high, minY is -311, so the image's
                // bottom edge cannot rise above the box's bottom.
                int minY = -(original.Height - uxImage.Height);
                if (sum.Y < minY) { sum.Y = minY; }

                int minX = -(original.Width - uxImage.Width);
                if (sum.X < minX) { sum.X = minX; }

                Image shown = canvas;
                canvas = (Image)original.Clone();
                using (Graphics g = Graphics.FromImage(canvas))
                {
                    g.DrawImageUnscaled(original, sum);
                    g.Save();
                }

                uxImage.Image = canvas;
                // The old canvas is disposed only after the PictureBox holds the new one, so it
                // never shows a disposed image.
                shown.Dispose();
                this.Refresh();
                // Stored so the next drag starts from where this one left the image.
                offset = sum;
            }
        }

        private void uxPreviewType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (uxPreviewType.SelectedIndex == 0)
            {
                uxImage.SizeMode = PictureBoxSizeMode.Zoom;
                dontStretch = false;
            }
            else
            {
                uxImage.SizeMode = PictureBoxSizeMode.Normal;
                dontStretch = true;
                // Entering explore mode starts panning from the top-left corner.
                offset = new Point();
            }

            // The shown copy is the canvas, so a click with no drag keeps showing it.
            Image shown = canvas;
            uxImage.Image = canvas = (Image)original.Clone();
            if (shown != null)
                shown.Dispose();
            uxImage.Refresh();
        }


    }
}

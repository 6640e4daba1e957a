using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelteTix
{
    /// <summary>
    /// Control drawn from three images: the left one at its own width, the middle one stretched
    /// across the rest and the right one at the right edge, then the text on top. Any image may be
    /// null and is then left out.
    /// </summary>
    public class ImageCombine : System.Windows.Forms.Control
    {
        private Image _image_left;
        private Image _image_middle;
        private Image _image_right;
        private ContentAlignment _text_align = ContentAlignment.MiddleCenter;

        public ImageCombine()
        {
            // Transparent back colour lets the parent's surface show around rounded images.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
        }

        /// <summary>
        /// Drawn at its own width from the left edge; setting it repaints.
        /// </summary>
        public Image ImageLeft
        {
            get { return _image_left; }
            set
            {
                _image_left = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Stretched between the left and right images; setting it repaints.
        /// </summary>
        public Image ImageMiddle
        {
            get { return _image_middle; }
            set
            {
                _image_middle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Drawn at its own width against the right edge; setting it repaints.
        /// </summary>
        public Image ImageRight
        {
            get { return _image_right; }
            set
            {
                _image_right = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Placement of Text inside the control.
        /// </summary>
        public ContentAlignment TextAlign
        {
            get { return _text_align; }
            set
            {
                _text_align = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = this.ClientRectangle;
            int left_width = (_image_left != null) ? _image_left.Width : 0;
            int right_width = (_image_right != null) ? _image_right.Width : 0;
            // Nearest-neighbour stretching keeps the narrow middle image from fading out at its
            // ends and bleeding over the left image.
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;

            if (_image_left != null)
                e.Graphics.DrawImage(_image_left, 0, 0, left_width, rect.Height);
            if (_image_middle != null)
                e.Graphics.DrawImage(_image_middle, left_width, 0, rect.Width - left_width - right_width, rect.Height);
            if (_image_right != null)
                e.Graphics.DrawImage(_image_right, rect.Width - right_width, 0, right_width, rect.Height);

            // ContentAlignment has one value per cell, so each column and row is tested as a set
            // of three.
            using (StringFormat format = new StringFormat())
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            {
                if ((_text_align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                    format.Alignment = StringAlignment.Center;
                else if ((_text_align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                    format.Alignment = StringAlignment.Far;
                if ((_text_align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
                    format.LineAlignment = StringAlignment.Center;
                else if ((_text_align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                    format.LineAlignment = StringAlignment.Far;

                e.Graphics.DrawString(this.Text, this.Font, brush, rect, format);
            }
            base.OnPaint(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelteTix
{
    /// <summary>
    /// Status lamp: a filled circle in StatusColor with a thin darker outline.
    /// </summary>
    public class Led : System.Windows.Forms.Control
    {
        private Color _status_color = Color.Gray;

        public Led()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            UpdateStyles();
        }

        /// <summary>
        /// Fill colour of the lamp; setting it repaints.
        /// </summary>
        public Color StatusColor
        {
            get { return _status_color; }
            set
            {
                _status_color = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The circle takes the shorter side, less one pixel so the outline stays inside.
            int size = Math.Min(this.ClientSize.Width, this.ClientSize.Height) - 1;
            Rectangle rect = new Rectangle(0, 0, size, size);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(_status_color))
            using (Pen pen = new Pen(ControlPaint.Dark(_status_color), 1))
            {
                e.Graphics.FillEllipse(brush, rect);
                e.Graphics.DrawEllipse(pen, rect);
            }
            base.OnPaint(e);
        }
    }
}

/*
 * Shows a borderless form that paints a light grey grid with a one-pixel border when it has no
 * background image, then overlays hatched rectangles on child controls picked by name. AddMarker,
 * RemoveMarker and MarkerClear change a name-keyed table under a lock and then invalidate; OnPaint
 * reads the same table under that lock. A width,height string set through OriginalSize is applied
 * to the client size on the next paint and then cleared.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SelteTix
{
    public class Map : System.Windows.Forms.Form
    {
        private const int DEFAULT_MARKER_OFFSET = 10;
        private int _grid_size;
        private System.ComponentModel.IContainer components = null;
        private string m_OriginalSize = "";
        /// <summary>
        /// Filled by SetComponents; marker drawing does not read it.
        /// </summary>
        public List<Object> _components;
        /// <summary>
        /// Maps a control name to its MarkerRectangle; it is also the lock object for every access.
        /// </summary>
        private Hashtable _marker_rect_table;

        
        public Map()
        {
            _grid_size = 32;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            
            InitializeComponent();

            _components = new List<object>();
            _marker_rect_table = new Hashtable();
        }

        public int GridSize
        {
            get
            {
                return _grid_size;
            }
            set
            {
                _grid_size = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Set the components for matching with device elements name
        /// </summary>
        /// <param name="components"></param>
        public void SetComponents(Hashtable components)
        {
            // Appends only the values, in the hashtable's enumeration order, and never clears
            // earlier entries, so repeated calls accumulate.
            foreach (DictionaryEntry data in components)
            {
                _components.Add(data.Value);
            }
        }

        /// <summary>
        /// Find the UI compoennt by name
        /// </summary>
        /// <param name="component_name"></param>
        /// <returns></returns>
        private Control FindComponent(string component_name)
        {
            Control result_ctrl = null;
            // Searches only direct children with a case-sensitive match and returns the first hit,
            // or null.
            foreach (Control ctrl in this.Controls )
            {
                if (ctrl.Name == component_name)
                {
                    result_ctrl = ctrl;
                    break;
                }
            }
            return result_ctrl;
        }

        private RectangleF OffsetRectangle(Rectangle rect)
        {
            RectangleF result = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);
            return result;
        }
     
        public void AddMarker(string component_name, Color color, int offset)
        {
            Control ctrl = FindComponent(component_name);
            // An unknown name does nothing, not even a repaint.
            if (ctrl != null)
            {
                Rectangle ctrl_rect = ctrl.Bounds;
                // Example: Bounds (100, 50, 40, 20) with offset 10 inflate to (90, 40, 60, 40),
                // then the width grows by 10 more to 70, so the marker extends further on the
                // right.
                ctrl_rect.Inflate(offset, offset);
                ctrl_rect.Width += offset;
                RectangleF rect = this.OffsetRectangle(ctrl_rect);
                lock (_marker_rect_table)
                {
                    // A repeated name replaces the old marker rather than adding a second one.
                    if (_marker_rect_table.ContainsKey(component_name))
                        _marker_rect_table.Remove(component_name);
                    _marker_rect_table.Add(component_name, new MarkerRectangle(rect, color));
                }

                Invalidate();
            }
        }

        public void AddMarker(string component_name, Color color)
        {
            this.AddMarker(component_name, color, DEFAULT_MARKER_OFFSET);
        }

        public void RemoveMarker(string component_name)
        {
            lock (_marker_rect_table)
            {
                if (_marker_rect_table.ContainsKey(component_name))
                {
                    _marker_rect_table.Remove(component_name);
                }
            }

            Invalidate();
        }

        public void MarkerClear()
        { 
            lock (_marker_rect_table)
            {
                _marker_rect_table.Clear();
            }

            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public string OriginalSize
        {
            get { return m_OriginalSize;}
            set { m_OriginalSize = value;}
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Expects "width,height", such as "470,440": the comma at index 3 gives width 470 and
            // height 440. Without a comma or with non-numbers, Substring or Int32.Parse throws
            // here.
            if(m_OriginalSize.Length > 0)
            {
                Int32 xIndex=m_OriginalSize.IndexOf(',');
                string strwidth=m_OriginalSize.Substring(0,xIndex);
                string strheight=m_OriginalSize.Substring(xIndex+1);
                Int32 width=Int32.Parse(strwidth);
                Int32 height=Int32.Parse(strheight);
                Size szF=new Size(width,height);
                if(ClientSize!=szF)
                    ClientSize=szF;
                // Clearing makes the resize happen once; the repaint that the resize triggers
                // skips this block.
                m_OriginalSize="";
            }
            if (this.BackgroundImage == null)
            {
                Pen pen = new Pen(Color.FromArgb(224, 224, 224), 1);
                
                Rectangle rect = this.ClientRectangle;
                // Shrinking by one keeps the right and bottom border lines inside the client area.
                rect.Width -= 1;
                rect.Height -= 1;

                e.Graphics.Clear(Color.FromArgb(255,255,255));
                e.Graphics.DrawRectangle(pen, rect);
                
                // Lines start at one GridSize and stop before the border: client width 470 gives
                // 469, so GridSize 32 draws lines at 32 through 448. GridSize must be positive for
                // these loops to end.
                for (int x = GridSize; x < rect.Width; x += GridSize)
                {
                    e.Graphics.DrawLine(pen, x, 0, x, rect.Height);
                }
                for (int y = GridSize; y < rect.Height; y += GridSize)
                {
                    e.Graphics.DrawLine(pen, 0, y, rect.Width, y);
                }
                pen.Dispose();
                
            }

            // mark all components which are matched with specified device elements
            lock (_marker_rect_table)
            {
                foreach (Object data in _marker_rect_table.Values)
                {
                    MarkerRectangle marker_rect = (MarkerRectangle)data;
                    // The transparent hatch background leaves what lies beneath visible between
                    // the crossing lines.
                    HatchBrush diagonalBrush = new HatchBrush(HatchStyle.DiagonalCross, marker_rect.color,
                        Color.Transparent);

                    e.Graphics.FillRectangle(diagonalBrush, marker_rect.rect);
                    diagonalBrush.Dispose();
                }
            }
            // Markers are drawn before the base call, so Paint event handlers draw over them.
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // Repaints everything so the border and grid match the new size.
            Invalidate();
            base.OnResize(e);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(470, 440);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Map";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// One marker entry: the area to hatch, in form client coordinates, and its hatch colour.
    /// </summary>
    internal class MarkerRectangle
    {
        public RectangleF rect;
        public Color color;
        public MarkerRectangle(RectangleF rect, Color color)
        {
            this.rect = rect;
            this.color = color;
        }
    }
}

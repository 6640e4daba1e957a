// Stand-in for the Glacial List View control (GlacialComponents): only the members PELMENIX uses,
// painted plainly, with check-box columns and one embedded control per cell of an embedded column.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GlacialComponents.Controls.GLVCommon;
using GlacialComponents.Controls.GlacialListView;

namespace GlacialComponents.Controls.GLVCommon
{
    public enum SortTypes
    {
        None
    }

    public enum GEmbeddedControlTypes
    {
        None,
        ComboBox
    }

    public enum GEmbeddedDisplayConditions
    {
        LeftClick
    }

    /// <summary>
    /// Horizontal placement of a cell's text, in the order of StringAlignment.
    /// </summary>
    public enum GContentAlignment
    {
        MiddleLeft,
        MiddleCenter,
        MiddleRight
    }
}

namespace GlacialComponents.Controls.GlacialListView
{
    public delegate void GLVBeforeEditEventHandlerDelegate(object source, GLVBeforeEditEventArgs args);

    public delegate void GLVItemCheckEventHandlerDelegate(object source, GLVItemCheckEventArgs args);

    public delegate void GLVEmbeddedControlEventHandlerDelegate(object source, GLVEmbeddedControlEventArgs args);

    /// <summary>
    /// Raised once for each embedded control, when its sub-item is added.
    /// </summary>
    public class GLVBeforeEditEventArgs : EventArgs
    {
        public GLVBeforeEditEventArgs(GLVItem item, int column, Control control)
        {
            Item = item;
            Column = column;
            Control = control;
        }

        public GLVItem Item { get; private set; }

        public int Column { get; private set; }

        public Control Control { get; private set; }
    }

    /// <summary>
    /// Raised after a user's click has changed a check box cell.
    /// </summary>
    public class GLVItemCheckEventArgs : EventArgs
    {
        public GLVItemCheckEventArgs(GLVItem item, int columnIndex, CheckState newCheckValue)
        {
            Item = item;
            ColumnIndex = columnIndex;
            NewCheckValue = newCheckValue;
        }

        public GLVItem Item { get; private set; }

        public int ColumnIndex { get; private set; }

        public CheckState NewCheckValue { get; private set; }
    }

    /// <summary>
    /// Raised after a change in an embedded control is committed and copied to its sub-item.
    /// </summary>
    public class GLVEmbeddedControlEventArgs : EventArgs
    {
        public GLVEmbeddedControlEventArgs(GLVItem item, int column)
        {
            Item = item;
            Column = column;
        }

        public GLVItem Item { get; private set; }

        public int Column { get; private set; }
    }

    public class GLVColumn
    {
        public GLVColumn(string text, int width)
        {
            Text = text;
            Width = width;
        }

        public string Text { get; set; }

        public int Width { get; set; }

        public SortTypes SortType { get; set; }

        public GEmbeddedControlTypes EmbeddedControlType { get; set; }

        public GEmbeddedDisplayConditions EmbeddedDisplayConditions { get; set; }

        /// <summary>
        /// Control class created for each cell of the column when EmbeddedControlType is set.
        /// </summary>
        public Type EmbeddedControlTemplateType { get; set; }

        public ContentAlignment TextAlignment { get; set; }

        public bool CheckBoxes { get; set; }

        public HorizontalAlignment CheckBoxAlign { get; set; }
    }

    public class GLVColumnCollection : List<GLVColumn>
    {
        public GLVColumn Add(string text)
        {
            return Add(text, 100);
        }

        public GLVColumn Add(string text, int width)
        {
            GLVColumn column = new GLVColumn(text, width);
            Add(column);
            return column;
        }
    }

    public class GLVSubItem
    {
        private bool disableEmbeddedControl;

        public string Text { get; set; }

        public object Tag { get; set; }

        public bool Checked { get; set; }

        public GContentAlignment TextAlignment { get; set; }

        public bool DisableCheckbox { get; set; }

        /// <summary>
        /// The cell's embedded control, or null.
        /// </summary>
        public Control Control { get; set; }

        /// <summary>
        /// Hides the cell's embedded control.
        /// </summary>
        public bool DisableEmbeddedControl
        {
            get { return disableEmbeddedControl; }
            set
            {
                disableEmbeddedControl = value;
                if (Control != null)
                {
                    Control.Visible = !value;
                }
            }
        }
    }

    /// <summary>
    /// Sub-items of a row; sub-item 0 holds the row's text.
    /// </summary>
    public class GLVSubItemCollection : IEnumerable
    {
        private List<GLVSubItem> subItems = new List<GLVSubItem>();
        private GLVItem item;

        internal GLVSubItemCollection(GLVItem item)
        {
            this.item = item;
        }

        public GLVSubItem this[int index]
        {
            get { return subItems[index]; }
        }

        public int Count
        {
            get { return subItems.Count; }
        }

        /// <summary>
        /// Adds a cell; in a column with an embedded control type the cell gets its own control.
        /// </summary>
        public GLVSubItem Add(string text)
        {
            GLVSubItem subItem = new GLVSubItem();
            subItem.Text = text;
            subItems.Add(subItem);
            if (item.ListView != null)
            {
                item.ListView.AddEmbeddedControl(item, subItems.Count - 1);
            }
            return subItem;
        }

        public IEnumerator GetEnumerator()
        {
            return subItems.GetEnumerator();
        }
    }

    public class GLVItem
    {
        internal GlacialListView ListView;

        internal GLVItem(string text)
        {
            SubItems = new GLVSubItemCollection(this);
            SubItems.Add(text);
        }

        public GLVSubItemCollection SubItems { get; private set; }

        public string Text
        {
            get { return SubItems[0].Text; }
            set { SubItems[0].Text = value; }
        }

        public object Tag { get; set; }
    }

    public class GLVItemCollection : IEnumerable
    {
        private List<GLVItem> items = new List<GLVItem>();
        private GlacialListView listView;

        internal GLVItemCollection(GlacialListView listView)
        {
            this.listView = listView;
        }

        public GLVItem this[int index]
        {
            get { return items[index]; }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public GLVItem Add(string text)
        {
            GLVItem item = new GLVItem(text);
            items.Add(item);
            item.ListView = listView;
            listView.UpdateScrollSize();
            return item;
        }

        /// <summary>
        /// Removes every row together with its embedded controls.
        /// </summary>
        public void Clear()
        {
            foreach (GLVItem item in items)
            {
                foreach (GLVSubItem subItem in item.SubItems)
                {
                    if (subItem.Control != null)
                    {
                        subItem.Control.Dispose();
                    }
                }
            }
            items.Clear();
            listView.UpdateScrollSize();
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>
    /// List of rows under a header of columns, with grid lines, check-box cells and embedded
    /// controls placed over their cells.
    /// </summary>
    public class GlacialListView : Panel
    {
        private const int rowHeight = 22;

        public event GLVBeforeEditEventHandlerDelegate EmbeddedControlShow;

        public event GLVItemCheckEventHandlerDelegate CellCheckChanged;

        public event GLVEmbeddedControlEventHandlerDelegate AfterEmbeddedEdit;

        public GlacialListView()
        {
            Columns = new GLVColumnCollection();
            Items = new GLVItemCollection(this);
            AutoScroll = true;
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = SystemColors.Window;
        }

        public GLVColumnCollection Columns { get; private set; }

        public GLVItemCollection Items { get; private set; }

        internal void UpdateScrollSize()
        {
            int width = 0;
            foreach (GLVColumn column in Columns)
            {
                width += column.Width;
            }
            AutoScrollMinSize = new Size(width, (Items.Count + 1) * rowHeight);
            Invalidate();
        }

        private Rectangle CellBounds(int row, int column)
        {
            int x = 0;
            for (int i = 0; i < column; i++)
            {
                x += Columns[i].Width;
            }
            return new Rectangle(x, (row + 1) * rowHeight, Columns[column].Width, rowHeight);
        }

        /// <summary>
        /// Creates the control of a new cell in an embedded column, places it over the cell and
        /// raises EmbeddedControlShow for it.
        /// </summary>
        internal void AddEmbeddedControl(GLVItem item, int column)
        {
            if (column >= Columns.Count || Columns[column].EmbeddedControlType == GEmbeddedControlTypes.None)
            {
                return;
            }
            GLVSubItem subItem = item.SubItems[column];
            Control control = (Control)Activator.CreateInstance(Columns[column].EmbeddedControlTemplateType);
            // Sub-items are added to the newest row.
            Rectangle bounds = CellBounds(Items.Count - 1, column);
            bounds.Offset(AutoScrollPosition);
            bounds.Inflate(-1, -1);
            control.Bounds = bounds;
            subItem.Control = control;
            Controls.Add(control);
            if (EmbeddedControlShow != null)
            {
                EmbeddedControlShow(this, new GLVBeforeEditEventArgs(item, column, control));
            }
            // Added after the handlers that EmbeddedControlShow attached, so they run first. The
            // cell text follows the combo's selection, whether made by the user or by code.
            ComboBox combo = control as ComboBox;
            if (combo != null)
            {
                combo.SelectedIndexChanged += delegate { subItem.Text = combo.Text; };
                combo.SelectionChangeCommitted += delegate
                {
                    subItem.Text = combo.Text;
                    if (AfterEmbeddedEdit != null)
                    {
                        AfterEmbeddedEdit(this, new GLVEmbeddedControlEventArgs(item, column));
                    }
                };
            }
        }

        /// <summary>
        /// A click on an enabled check-box cell toggles it, then raises CellCheckChanged.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int row = (e.Y - AutoScrollPosition.Y) / rowHeight - 1;
            int x = e.X - AutoScrollPosition.X;
            for (int column = 0; column < Columns.Count && row >= 0 && row < Items.Count; x -= Columns[column].Width, column++)
            {
                if (x < Columns[column].Width)
                {
                    GLVItem item = Items[row];
                    if (Columns[column].CheckBoxes && column < item.SubItems.Count && !item.SubItems[column].DisableCheckbox)
                    {
                        item.SubItems[column].Checked = !item.SubItems[column].Checked;
                        Invalidate();
                        if (CellCheckChanged != null)
                        {
                            CellCheckChanged(this, new GLVItemCheckEventArgs(item, column, item.SubItems[column].Checked ? CheckState.Checked : CheckState.Unchecked));
                        }
                    }
                    return;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.FormatFlags = StringFormatFlags.NoWrap;
            for (int column = 0; column < Columns.Count; column++)
            {
                Rectangle header = CellBounds(-1, column);
                g.FillRectangle(SystemBrushes.Control, header);
                ControlPaint.DrawBorder3D(g, header, Border3DStyle.RaisedInner);
                format.Alignment = Columns[column].TextAlignment == ContentAlignment.MiddleCenter ? StringAlignment.Center : StringAlignment.Near;
                g.DrawString(Columns[column].Text, Font, SystemBrushes.ControlText, header, format);
            }
            for (int row = 0; row < Items.Count; row++)
            {
                GLVItem item = Items[row];
                for (int column = 0; column < Columns.Count && column < item.SubItems.Count; column++)
                {
                    GLVSubItem subItem = item.SubItems[column];
                    Rectangle cell = CellBounds(row, column);
                    g.DrawRectangle(SystemPens.ControlLight, cell);
                    if (Columns[column].CheckBoxes)
                    {
                        Rectangle box = new Rectangle(cell.X + (cell.Width - 13) / 2, cell.Y + (cell.Height - 13) / 2, 13, 13);
                        ControlPaint.DrawCheckBox(g, box, ButtonState.Flat | (subItem.Checked ? ButtonState.Checked : 0) | (subItem.DisableCheckbox ? ButtonState.Inactive : 0));
                    }
                    else if (subItem.Control == null)
                    {
                        format.Alignment = (StringAlignment)subItem.TextAlignment;
                        g.DrawString(subItem.Text, Font, SystemBrushes.WindowText, cell, format);
                    }
                }
            }
        }
    }
}

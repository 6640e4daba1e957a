// Stand-in for IPAddressControlLib's IPv4 address box: only the members PELMENIX uses.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class FieldChangedEventArgs : EventArgs
    {
        public int FieldIndex { get; set; }

        public string Text { get; set; }
    }

    /// <summary>
    /// Four number fields separated by dots. Text is "a.b.c.d".
    /// </summary>
    public class IPAddressControl : UserControl
    {
        private TextBox[] fields = new TextBox[4];

        public event EventHandler<FieldChangedEventArgs> FieldChangedEvent;

        public IPAddressControl()
        {
            BackColor = SystemColors.Window;
            BorderStyle = BorderStyle.Fixed3D;
            for (int i = 0; i < fields.Length; i++)
            {
                int index = i;
                fields[i] = new TextBox();
                fields[i].BorderStyle = BorderStyle.None;
                // Each field here is a plain text box that takes any three characters, and nothing
                // keeps a field between 0 and 255, whereas the library's control accepts only
                // numbers in its field range, which is 0 to 255 by default.
                fields[i].MaxLength = 3;
                fields[i].TextAlign = HorizontalAlignment.Center;
                fields[i].TextChanged += delegate
                {
                    if (FieldChangedEvent != null)
                    {
                        FieldChangedEventArgs args = new FieldChangedEventArgs();
                        args.FieldIndex = index;
                        args.Text = fields[index].Text;
                        FieldChangedEvent(this, args);
                    }
                };
            }
            Controls.AddRange(fields);
            Size = new Size(120, 20);
        }

        public override string Text
        {
            get { return string.Join(".", Array.ConvertAll(fields, delegate(TextBox f) { return f.Text; })); }
            set
            {
                string[] parts = (value ?? "").Split('.');
                for (int i = 0; i < fields.Length; i++)
                {
                    fields[i].Text = i < parts.Length ? parts[i] : "";
                }
            }
        }

        /// <summary>
        /// Spreads the fields evenly, leaving a gap for each dot.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int width = ClientSize.Width / fields.Length;
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i].SetBounds(i * width + 2, (ClientSize.Height - fields[i].Height) / 2, width - 8, fields[i].Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int width = ClientSize.Width / fields.Length;
            for (int i = 1; i < fields.Length; i++)
            {
                TextRenderer.DrawText(e.Graphics, ".", Font, new Rectangle(i * width - 7, 0, 8, ClientSize.Height), ForeColor);
            }
        }
    }
}

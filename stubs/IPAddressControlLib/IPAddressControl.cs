// Stand-in for the outside IPAddressControlLib library, which no package registry serves: a small
// IP address box of four numeric fields (0 to 255) with dots between them, with just the members
// that FindIP's NewIPForm uses.
using System.Drawing;
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : UserControl
    {
        private readonly TextBox[] fields = new TextBox[4];
        private const int DotWidth = 4;
        private bool autoHeight;

        public IPAddressControl()
        {
            for (int i = 0; i < fields.Length; i++)
            {
                int index = i;
                fields[i] = new TextBox { BorderStyle = BorderStyle.None, MaxLength = 3, TextAlign = HorizontalAlignment.Center };
                fields[i].KeyPress += (s, e) => FieldKeyPress(index, e);
                fields[i].TextChanged += (s, e) => FieldTextChanged(index);
                Controls.Add(fields[i]);
            }
            LayOut();
        }

        /// <summary>
        /// Whether Tab moves between the four fields rather than on to the next control.
        /// </summary>
        public bool AllowInternalTab
        {
            get { return fields[1].TabStop; }
            set
            {
                for (int i = 1; i < fields.Length; i++)
                    fields[i].TabStop = value;
            }
        }

        /// <summary>
        /// Whether the control's height follows its font.
        /// </summary>
        public bool AutoHeight
        {
            get { return autoHeight; }
            set { autoHeight = value; LayOut(); }
        }

        public bool ReadOnly
        {
            get { return fields[0].ReadOnly; }
            set
            {
                foreach (TextBox field in fields)
                    field.ReadOnly = value;
            }
        }

        /// <summary>
        /// The address as "a.b.c.d"; set from a dotted address, one part a field.
        /// </summary>
        public override string Text
        {
            get { return string.Join(".", fields[0].Text, fields[1].Text, fields[2].Text, fields[3].Text); }
            set
            {
                string[] parts = (value ?? "").Split('.');
                for (int i = 0; i < fields.Length; i++)
                    fields[i].Text = i < parts.Length ? parts[i].Trim() : "";
            }
        }

        private void FieldKeyPress(int index, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                if (fields[index].Text != "")
                    MoveFocus(index, Direction.Forward, Selection.All, Action.None);
                e.Handled = true;
            }
            else if (e.KeyChar == '\b')
            {
                if (fields[index].Text == "")
                {
                    MoveFocus(index, Direction.Reverse, Selection.None, Action.End);
                    e.Handled = true;
                }
            }
            else if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void FieldTextChanged(int index)
        {
            int value;
            if (int.TryParse(fields[index].Text, out value) && value > 255)
                fields[index].Text = "255";
        }

        private void MoveFocus(int index, Direction direction, Selection selection, Action action)
        {
            int next = direction == Direction.Forward ? index + 1 : index - 1;
            if (next < 0 || next >= fields.Length)
                return;
            TextBox field = fields[next];
            field.Focus();
            if (selection == Selection.All)
                field.SelectAll();
            if (action == Action.End)
                field.Select(field.TextLength, 0);
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            LayOut();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayOut();
        }

        private void LayOut()
        {
            if (fields[3] == null)
                return;
            int fieldHeight = fields[0].PreferredHeight;
            if (autoHeight && ClientSize.Height != fieldHeight + 2)
                Height += fieldHeight + 2 - ClientSize.Height;
            int fieldWidth = (ClientSize.Width - DotWidth * (fields.Length - 1)) / fields.Length;
            int top = (ClientSize.Height - fieldHeight) / 2;
            for (int i = 0; i < fields.Length; i++)
                fields[i].SetBounds(i * (fieldWidth + DotWidth), top, fieldWidth, fieldHeight);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < fields.Length - 1; i++)
                TextRenderer.DrawText(e.Graphics, ".", Font, new Rectangle(fields[i].Right, fields[i].Top, DotWidth, fields[i].Height),
                    ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPadding);
        }
    }
}

// Stand-in for the commercial control suite's UltraLabel: a label that paints its text over the
// back colour or gradient of its Appearance.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraLabel : Control
    {
        private Appearance _appearance = new Appearance();

        public UltraLabel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public Appearance Appearance
        {
            get { return _appearance; }
            set
            {
                _appearance = value ?? new Appearance();
                Invalidate();
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // OnPaint covers the whole client area.
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Paint handlers run first, so colours they set on the Appearance show in this paint.
            base.OnPaint(e);

            _appearance.FillBackground(e.Graphics, ClientRectangle, BackColor);
            Color fore = _appearance.ForeColor.IsEmpty ? ForeColor : _appearance.ForeColor;
            Rectangle textRect = Rectangle.Inflate(ClientRectangle, -3, 0);
            TextRenderer.DrawText(e.Graphics, Text, Font, textRect, fore,
                                  TextFormatFlags.Left | TextFormatFlags.VerticalCenter |
                                  TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
        }
    }
}

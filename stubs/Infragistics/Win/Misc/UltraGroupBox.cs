// Stand-in for the commercial control suite's UltraGroupBox: a group box whose header text is
// drawn in the colour of its HeaderAppearance, in the Office 2003 (rule under the header) or
// Office 2007 (framed) style.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxViewStyle
    {
        Office2003,
        Office2007
    }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        private Appearance _headerAppearance = new Appearance();
        private GroupBoxViewStyle _viewStyle = GroupBoxViewStyle.Office2003;

        public UltraGroupBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public Appearance HeaderAppearance
        {
            get { return _headerAppearance; }
            set
            {
                _headerAppearance = value ?? new Appearance();
                Invalidate();
            }
        }

        public GroupBoxViewStyle ViewStyle
        {
            get { return _viewStyle; }
            set
            {
                _viewStyle = value;
                Invalidate();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (BackColor.A == 255)
            {
                g.Clear(BackColor);
            }

            // Only HeaderAppearance.ForeColor is read here. The real control also applies the
            // appearance's image, font and back colour to the header.
            Color headerColor = _headerAppearance.ForeColor.IsEmpty ? ForeColor : _headerAppearance.ForeColor;
            Size textSize = TextRenderer.MeasureText(g, Text, Font);
            int lineY = textSize.Height / 2;
            using (Pen pen = new Pen(headerColor))
            {
                if (_viewStyle == GroupBoxViewStyle.Office2007)
                {
                    g.DrawRectangle(pen, 0, lineY, Width - 1, Height - lineY - 1);
                }
                else
                {
                    g.DrawLine(pen, textSize.Width + 4, lineY, Width - 1, lineY);
                }
            }

            Rectangle textRect = new Rectangle(2, 0, textSize.Width, textSize.Height);
            if (_viewStyle == GroupBoxViewStyle.Office2007 && BackColor.A == 255)
            {
                using (SolidBrush back = new SolidBrush(BackColor))
                {
                    g.FillRectangle(back, textRect);
                }
            }
            TextRenderer.DrawText(g, Text, Font, textRect, headerColor, TextFormatFlags.Left | TextFormatFlags.Top);
        }
    }
}

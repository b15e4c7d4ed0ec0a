// Stand-in for the commercial control suite's Appearance object and the shared enums of its
// Infragistics.Win namespace: a plain holder of colours, gradient and image that the stand-in
// controls read when they paint.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{
    /// <summary>A true/false setting that can also be left at the control's default.</summary>
    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }

    public enum GradientStyle
    {
        None,
        VerticalBump
    }

    public enum VAlign
    {
        Default,
        Middle,
        Bottom
    }

    public enum UIElementButtonStyle
    {
        Default,
        ButtonSoft,
        WindowsXPCommandButton
    }

    public enum ShowInkButton
    {
        Default,
        Never
    }

    /// <summary>
    /// Colours, gradient and image of a control element. Empty colours and a null image mean
    /// "use the control's own".
    /// </summary>
    public class Appearance
    {
        public Color BackColor { get; set; }

        public Color BackColor2 { get; set; }

        public GradientStyle BackGradientStyle { get; set; }

        public Color ForeColor { get; set; }

        public Color BorderColor { get; set; }

        /// <summary>An Image, or the key or index of an image in the control's ImageList.</summary>
        public object Image { get; set; }

        public VAlign ImageVAlign { get; set; }

        /// <summary>Fills <paramref name="rect"/> with the back colour, or with the gradient to
        /// BackColor2 when a gradient style is set.</summary>
        internal void FillBackground(Graphics g, Rectangle rect, Color fallback)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            Color back = BackColor.IsEmpty ? fallback : BackColor;
            if (BackGradientStyle == GradientStyle.VerticalBump && !BackColor2.IsEmpty)
            {
                // A bump: the first colour at the top and bottom edges, the second in the middle.
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, back, BackColor2, LinearGradientMode.Vertical))
                {
                    brush.SetBlendTriangularShape(0.5f);
                    g.FillRectangle(brush, rect);
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(back))
                {
                    g.FillRectangle(brush, rect);
                }
            }
        }

        /// <summary>The image itself, taken from <paramref name="images"/> when Image holds a key
        /// or an index.</summary>
        internal Image ResolveImage(System.Windows.Forms.ImageList images)
        {
            if (Image is System.Drawing.Image image)
            {
                return image;
            }
            if (images != null && Image is string key && images.Images.ContainsKey(key))
            {
                return images.Images[key];
            }
            if (images != null && Image is int index && index >= 0 && index < images.Images.Count)
            {
                return images.Images[index];
            }
            return null;
        }
    }
}

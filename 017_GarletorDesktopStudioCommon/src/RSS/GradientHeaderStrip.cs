/*
 * ToolStrip with a hidden grip whose background is painted by its own GradientToolStripRenderer.
 * The renderer fills the strip with Lines horizontal bands, each a left-to-right gradient from
 * StartColor to EndColor. A one-pixel gap is left above each band, and a grey line is drawn along
 * the bottom edge when DrawEndLine is set.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Common.RSS
{
    public class GradientHeaderStrip : ToolStrip
    {
        private GradientToolStripRenderer _renderer;
        
        public GradientHeaderStrip()
            : base()
        {
            this.GripStyle = ToolStripGripStyle.Hidden;
            // Each strip gets its own renderer instance; the strip does not expose the renderer's
            // colour or band properties.
            _renderer = new GradientToolStripRenderer();
            this.Renderer = _renderer;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Renderes a gradiented background
    /// </summary>
    class GradientToolStripRenderer : ToolStripProfessionalRenderer
    {
        private Color _startColor = Color.White;
        private Color _endColor = SystemColors.GradientActiveCaption;
        /// <summary>
        /// Number of bands; it is the divisor when computing band height, so it must be positive.
        /// </summary>
        private int _lines = 6;
        private bool _drawEndLine = true;

        public GradientToolStripRenderer()
            : base()
        {
            this.RoundedEdges = false;
        }

        public Color EndColor
        {
            get { return _endColor; }
            set { _endColor = value; }
        }

        public Color StartColor
        {
            get { return _startColor; }
            set { _startColor = value; }
        }

        public int Lines
        {
            get { return _lines; }
            set { _lines = value; }
        }

        public bool DrawEndLine
        {
            get { return _drawEndLine; }
            set { _drawEndLine = value; }
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            Color startColor = _startColor;
            Color endColor = _endColor;
            ToolStrip toolStrip = e.ToolStrip;
            Graphics g = e.Graphics;

            int stripHeight = e.AffectedBounds.Height;
            // Ceiling division, so the bands cover the full height. For example, height 25 with 6
            // lines gives h = 30 / 6 = 5, so bands start at y = 1, 6, 11, 16, 21 and 26, each 4
            // pixels high.
            int h = ((stripHeight + _lines - 1) / _lines);
            int w = e.AffectedBounds.Width;

            // The brush spans the full width, so every band shows the same horizontal colour run
            // from x = 0 to x = w.
            Brush brush = new LinearGradientBrush(
                new Rectangle(0, 0, w, h - 1), startColor, endColor, LinearGradientMode.Horizontal);
            try
            {
                for (int i = 0; i < _lines; i++)
                {
                    // Each band starts one pixel below its slot and is h - 1 high, leaving rows 0,
                    // h, 2h and so on unfilled by the gradient.
                    Rectangle rect = new Rectangle(0, h * i + 1, w, h - 1);
                    g.FillRectangle(brush, rect);
                }
            }
            finally
            {
                if(brush != null) brush.Dispose();
            }

            if (DrawEndLine)
            {
                // Drawn after the bands, so it covers the last pixel row (y = stripHeight - 1).
                Brush endLineBrush = new SolidBrush(Color.FromArgb(177, 177, 177));
                try
                {
                    g.FillRectangle(endLineBrush, new Rectangle(0, stripHeight - 1, w, 1));
                }
                finally
                {
                    if (endLineBrush != null) endLineBrush.Dispose();
                }
            }
        }
    }
}

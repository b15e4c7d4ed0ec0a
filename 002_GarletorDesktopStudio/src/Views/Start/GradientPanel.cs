/*
 * Paints a user control as a linear gradient from BackColor to GradientColor at the Rotation
 * angle, optionally inside a one-pixel frame filled from the Office 2003 colour table. Every
 * property setter calls Invalidate, so a change repaints at once. Background erasing is suppressed
 * and OnPaint covers every pixel itself, using double-buffered user painting.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;

namespace Garletor.Desktop.Studio.Views.Start
{
	public class GradientPanel : UserControl
	{
		private System.ComponentModel.IContainer components;

		public GradientPanel()
		{
			InitializeComponent();

			// Together these three styles route all drawing through OnPaint into an offscreen
			// buffer, which prevents flicker while resizing.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
        }
		#endregion

        private Color _borderColor = Color.Black;

        public Color BorderColor
        {
            get { return _borderColor; }
            set 
            { 
                _borderColor = value;
                Invalidate();
            }
        }

        private Color _gradientColor = Color.FromKnownColor(KnownColor.Control);

        public Color GradientColor
        {
            get { return _gradientColor; }
            set 
            { 
                _gradientColor = value;
                Invalidate();
            }
        }

        private float _rotation = 0.0f;

        public float Rotation
        {
            get { return _rotation; }
            set
            {
                _rotation = value;
                Invalidate();
            }
        }

        private bool _bordered = false;

        public bool Bordered
        {
            get { return _bordered; }
            set
            {
                _bordered = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Left empty on purpose, because OnPaint fills the whole client area; erasing here as well
        /// would cause a visible flash.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // fully repainting bg in OnPaint
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (Bordered)
            {
                // erase the background, which will be the border
                // if we just have one band of color, it will look bad because OnPaintBackground doesn't clear the edges
                using (SolidBrush borderBrush = new SolidBrush(((MicrosoftColorTable)Office2003ColorTable.Colors).OutlookNavPaneCurrentGroupHeaderGradientDark))
                {
                    // The whole client area is filled with the frame colour first. The inset
                    // gradient then paints over the middle, leaving a one-pixel ring.
                    e.Graphics.FillRectangle(borderBrush, ClientRectangle);
                }
            }

            // fill in the rest of the panel
            int border = Bordered ? 1 : 0;
            // The rectangle is inset by the border width on each side. For example, a bordered
            // 100x40 panel gives a rectangle at (1,1) sized 98x38.
            Rectangle rect = new Rectangle(ClientRectangle.X + border, ClientRectangle.Y + border,
                                           ClientRectangle.Width - 2 * border, ClientRectangle.Height - 2 * border);

            // A panel collapsed to nothing is skipped, because a gradient brush cannot be built
            // over an empty rectangle. For example, a bordered panel 2 pixels wide leaves an inner
            // width of 0.
            if (rect.Width > 0 && rect.Height > 0)
            {
                // The angle is in degrees: 0 blends left to right, and 90 blends top to bottom.
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, BackColor, GradientColor, Rotation))
                {
                    e.Graphics.FillRectangle(brush, rect);
                }
            }
        }
    }
}

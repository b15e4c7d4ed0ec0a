/*
 * Label that paints its own background as a stack of horizontal gradient bands, running from
 * StartColor on the left to EndColor on the right. It then draws an optional grey bottom line, a
 * border and the vertically centred text. Every appearance property calls Invalidate, so a change
 * repaints the control at once.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Garletor.Desktop.Studio.Common.RSS
{
	public class GradientLabel : Label
	{

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private Color _startColor = Color.White;
		private Color _endColor = SystemColors.GradientActiveCaption;
		private Color _borderColor = SystemColors.ActiveCaption;

		private int _lines = 6;

		private bool _drawEndLine = true;
		
		public GradientLabel()
		{
			// With double buffering, all painting in WM_PAINT and user painting, OnPaint alone
			// draws the control, without a separate background erase.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
		}

		public Color EndColor
		{ 
			get {return _endColor;}
			set 
			{
				_endColor=value;
				Invalidate();
			}
		}

		public Color StartColor
		{ 
			get {return _startColor;}
			set 
			{
				_startColor=value;
				Invalidate();
			}
		}

		public Color BorderColor
		{ 
			get {return _borderColor;}
			set 
			{
				_borderColor=value;
				Invalidate();
			}
		}

		public int Lines
		{ 
			get {return _lines;}
			set 
			{
				_lines=value;
				Invalidate();
			}
		}

		public bool DrawEndLine
		{ 
			get {return _drawEndLine;}
			set 
			{
				_drawEndLine=value;
				Invalidate();
			}
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			Graphics g = e.Graphics;

			//Height of gradient brush
			int brushHeight = ClientRectangle.Height;
			
			// Ceiling division splits the height into Lines slots, so Lines must be positive or
			// this divides by zero. Example: a height of 30 with 6 lines gives slots of (30+5)/6 =
			// 5 pixels.
			int clientAreaRectangleHeight = (brushHeight+Lines-1)/Lines;

			//Width of gradient brush
			int brushWidth = ClientRectangle.Width;

			// Each band is one pixel shorter than its slot. With a slot of 5, band i starts at
			// 5*i+1, so the bands start at y 1, 6, 11 and so on, each 4 pixels tall.
			int rectangleHeight = clientAreaRectangleHeight-1;

			//Create gradient brush
			using(Brush brush = new LinearGradientBrush(new Rectangle(0,0,brushWidth,rectangleHeight),StartColor,EndColor,LinearGradientMode.Horizontal))
			{
				// One brush sized to a single band is used for every band, so each band shows the
				// same left-to-right gradient.
				for(int i=0;i<Lines;i++)
				{
					Rectangle fillRegionRectangle = new Rectangle(0, clientAreaRectangleHeight*i+1, brushWidth, rectangleHeight);
					g.FillRectangle(brush, fillRegionRectangle);
				}
			}

			//Draw end line
			if(DrawEndLine)
			{
				using(Brush endLineBrush = new SolidBrush(Color.FromArgb(177, 177, 177)))
				{
					g.FillRectangle(endLineBrush, new Rectangle(0, brushHeight-1, brushWidth, 1));
				}
			}

			//Draw border
			ControlPaint.DrawBorder(g, ClientRectangle, BorderColor, ButtonBorderStyle.Solid);

			//Draw text
			TextRenderer.DrawText(g, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.VerticalCenter);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// GradientLabel
			// 
			this.ResumeLayout(false);

		}
		#endregion
	}
}

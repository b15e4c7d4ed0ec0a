/*
 * Borderless, centered splash form that runs on its own thread and message loop. It draws a status
 * message over a fixed image and repaints when the message changes. It is closed by ending its
 * ApplicationContext.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.Application
{
	public class SplashScreen : System.Windows.Forms.Form, ISplashScreen
	{
		private string _message;
		private System.Windows.Forms.Panel _panel;
		private System.Windows.Forms.PictureBox _pictureBox;
	
		private System.ComponentModel.Container components;

		/// <summary>The splash's own message loop, which HideSplashScreen ends.</summary>
		public readonly ApplicationContext Context;

		public SplashScreen()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			// Created with this form as its main form, so the loop that runs it ends when the form
			// closes or ExitThread is called.
			Context = new ApplicationContext(this);

			Text = System.Windows.Forms.Application.ProductName;
			_pictureBox.Paint += new PaintEventHandler(this._pictureBox_Paint);
		}

		#region ISplashScreen Members

		public string Message
		{
			get 
			{ 
				return _message; 
			}
			// Callers may be on another thread, so the text is only stored and the repaint is
			// posted to the splash's thread. Before the handle exists, the text is stored and
			// shown on the first paint; failures of BeginInvoke are ignored.
			set
			{
				_message = value;

				try
				{
					if (IsHandleCreated)
						BeginInvoke(new ThreadStart(this.InvalidateAll));
				}
				catch
				{
				}
			}
		}

		#endregion

		#region Private Methods

		private void InvalidateAll()
		{
			Invalidate(true);
		}

		private void _pictureBox_Paint(object sender, PaintEventArgs e)
		{			
			using (Brush overlapsBrush = new SolidBrush(Color.FromArgb(0, 72, 53)))
				e.Graphics.DrawString(_message, Font, overlapsBrush, 56, 226);
		}

		#endregion

		/// <summary>
		/// Ends the splash's own message loop while the form still exists (Mono loses the loop's
		/// quit message when the form is closed first); ApplicationUtil.SplashScreenWorker then
		/// disposes the form.
		/// </summary>
		public void HideSplashScreen()
		{
			BeginInvoke(new ThreadStart(Context.ExitThread));
		}
		

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Garletor.Desktop.Studio.Application.SplashScreen));
            this._panel = new System.Windows.Forms.Panel();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _panel
            // 
            this._panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._panel.Controls.Add(this._pictureBox);
            this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel.Location = new System.Drawing.Point(0, 0);
            this._panel.Name = "_panel";
            this._panel.Size = new System.Drawing.Size(512, 378);
            this._panel.TabIndex = 0;
            // 
            // _pictureBox
            // 
            this._pictureBox.Image = ((System.Drawing.Image)(ImageResources.SPLASH));
            this._pictureBox.Location = new System.Drawing.Point(0, 0);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(512, 378);
            this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this._pictureBox.TabIndex = 0;
            this._pictureBox.TabStop = false;
            // 
            // SplashScreen
            // 
            this.ClientSize = new System.Drawing.Size(512, 378);
            this.Controls.Add(this._panel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SplashScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            this.Load += new System.EventHandler(this.SplashScreen_Load);
            this._panel.ResumeLayout(false);
            this._panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
		}
		#endregion

        private void SplashScreen_Load(object sender, EventArgs e)
        {

        }
    }
}

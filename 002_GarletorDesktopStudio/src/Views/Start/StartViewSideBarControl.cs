/*
 * Side bar for the start view, holding a projects calendar in a group box and an RSS feed view.
 * The feed address comes from ApplicationOptions. It is set on load and updated each time the
 * static OptionsChanged event fires. A feed link click opens in the shell only for absolute http
 * or https addresses. Dispose removes the subscription the constructor makes.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.View.Start.RSS;

namespace Garletor.Desktop.Studio.Views.Start
{
	public class StartViewSideBarControl : UserControl
	{		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox _projectScheduleGroupBox;
        private ProjectsCalendar _projectsCalendar;
        private Garletor.Desktop.Studio.View.Start.RSS.RSSView _rssView;

		/// <summary>
		/// Only explicit disposal detaches the static handler and disposes the designer container;
		/// a finalizer pass goes straight to the base call.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				ApplicationOptions.OptionsChanged -= new EventHandler(ApplicationOptions_OptionsChanged);
			if( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartViewSideBarControl));
            this._projectScheduleGroupBox = new System.Windows.Forms.GroupBox();
            this._projectsCalendar = new ProjectsCalendar();
            this._rssView = new Garletor.Desktop.Studio.View.Start.RSS.RSSView();
            this._projectScheduleGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _projectScheduleGroupBox
            // 
            resources.ApplyResources(this._projectScheduleGroupBox, "_projectScheduleGroupBox");
            this._projectScheduleGroupBox.Controls.Add(this._projectsCalendar);
            this._projectScheduleGroupBox.MaximumSize = new System.Drawing.Size(500, 350);
            this._projectScheduleGroupBox.Name = "_projectScheduleGroupBox";
            this._projectScheduleGroupBox.TabStop = false;
            // 
            // _projectsCalendar
            // 
            resources.ApplyResources(this._projectsCalendar, "_projectsCalendar");
            this._projectsCalendar.BackColor = System.Drawing.Color.Transparent;
            this._projectsCalendar.MinimumSize = new System.Drawing.Size(149, 187);
            this._projectsCalendar.Name = "_projectsCalendar";
            // 
            // _rssView
            // 
            resources.ApplyResources(this._rssView, "_rssView");
            this._rssView.BackColor = System.Drawing.Color.Transparent;
            this._rssView.HeaderText = "Title";
            this._rssView.Name = "_rssView";
            this._rssView.ShowImage = true;
            this._rssView.URL = "";
            // 
            // StartViewSideBarControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._rssView);
            this.Controls.Add(this._projectScheduleGroupBox);
            this.DoubleBuffered = true;
            this.Name = "StartViewSideBarControl";
            this._projectScheduleGroupBox.ResumeLayout(false);
            this._projectScheduleGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

		#endregion

		public StartViewSideBarControl()
		{
			InitializeComponent();
            // Subscribes to a static event, so the options keep a reference to this control until
            // it is disposed.
            ApplicationOptions.OptionsChanged += new EventHandler(ApplicationOptions_OptionsChanged);
		}

		public ProjectsCalendar ProjectsCalendar
		{
			get { return _projectsCalendar; }
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _rssView.HeaderText = "";
            _rssView.URL = ApplicationOptions.RssUrl;
            _rssView.LinkClicked += new Garletor.Desktop.Studio.View.Start.RSS.LinkClickedEventHandler(_rssView_LinkClicked);	
        }

        void _rssView_LinkClicked(object sender, Garletor.Desktop.Studio.View.Start.RSS.LinkClickedEventArgs e)
        {
            Uri linkUri;
            if (!Uri.TryCreate(e.URL, UriKind.Absolute, out linkUri)
                || (linkUri.Scheme != Uri.UriSchemeHttp && linkUri.Scheme != Uri.UriSchemeHttps))
            {
                return;
            }

            ProcessStartInfo startInfo = new ProcessStartInfo(e.URL);
            startInfo.UseShellExecute = true;
            Process.Start(startInfo);
        }

        private void ApplicationOptions_OptionsChanged(object sender, EventArgs e)
        {
            // Assigns only when the configured address differs, so option changes unrelated to the
            // feed leave its URL as it is.
            if (_rssView.URL != ApplicationOptions.RssUrl)
            {
                _rssView.URL = ApplicationOptions.RssUrl;
            }
        }
	}
}

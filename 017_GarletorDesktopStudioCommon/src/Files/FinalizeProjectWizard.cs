/*
 * Hosts the finalize wizard's two pages, an options page followed by the processing page. Both
 * pages point at this wizard and share one FinalizeProjectWizardData object. The Project property
 * reads and writes the project stored in that data, so callers set it before the pages use it.
 */
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common.Files
{
	public class FinalizeProjectWizard : Wizard
	{
		private FinalizeProjectWizardData _data;
		private FinalizeProjectOptionsPage _optionsPage;
		private FinalizeProjectProcessingPage _processingPage;
		private System.ComponentModel.IContainer components;

		public FinalizeProjectWizard()
		{
			InitializeComponent();
			Init();
		}

		private void Init()
		{
			_data = new FinalizeProjectWizardData();

			_optionsPage = new FinalizeProjectOptionsPage();
			_optionsPage.Wizard = this;

			_processingPage = new FinalizeProjectProcessingPage();
			_processingPage.Wizard = this;

			StartPage = _optionsPage;

			// The options page leads to the processing page when the user moves on.
			_optionsPage.NextPage = _processingPage;
		}

		public FinalizeProjectWizardData Data
		{
			get { return _data; }
		}

		public IProject Project
		{
			get { return _data.Project; }
			set { _data.Project = value; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinalizeProjectWizard));
			this.SuspendLayout();
			// 
			// FinalizeProjectWizard
			// 
			resources.ApplyResources( this , "$this" );
			this.Name = "FinalizeProjectWizard";
			this.ResumeLayout(false);

		}
	}
}

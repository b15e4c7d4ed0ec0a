using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Shows a language pair as flags: the source language, an arrow and the target languages.
	/// Setting Project shows the project's languages; SourceLanguage and TargetLanguage show one
	/// file's pair.
	/// </summary>
	public class ProjectLanguagesLabel : Control
	{
		private IProject _project;
		private Language _sourceLanguage;
		private Language[] _targetLanguages = new Language[0];

		public ProjectLanguagesLabel()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			Size = new Size(100, 17);
		}

		public IProject Project
		{
			get { return _project; }
			set
			{
				_project = value;
				_sourceLanguage = value != null ? value.SourceLanguage : null;
				_targetLanguages = value != null ? value.TargetLanguages : new Language[0];
				Invalidate();
			}
		}

		public Language SourceLanguage
		{
			get { return _sourceLanguage; }
			set
			{
				_sourceLanguage = value;
				Invalidate();
			}
		}

		/// <summary>A single target language; an invalid one (such as Language(0)) shows no target.</summary>
		public Language TargetLanguage
		{
			get { return _targetLanguages.Length > 0 ? _targetLanguages[0] : null; }
			set
			{
				_targetLanguages = value != null ? new Language[] { value } : new Language[0];
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_sourceLanguage != null)
				LanguageFlagUtil.DrawLanguages(e.Graphics, 0, (Height - 17) / 2, _sourceLanguage, _targetLanguages);
		}
	}
}

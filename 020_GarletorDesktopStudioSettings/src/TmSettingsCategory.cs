/*
 * Builds the tree of translation-memory settings pages and hands each page its part of one shared
 * settings object. A parent options group, which has no editor of its own, holds six child pages,
 * and four more pages sit at the top level, each tied to an editor control type. Assigning
 * TranslationMemorySettings passes the matching sub-object to every page. The project-and-filter
 * page is listed only in Project mode: it is dropped at construction in Global mode, removed when
 * the mode changes away from Project, and put back at index 3 when the mode changes to Project.
 */
using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
	public class TmSettingsCategory : SettingsCategory
	{
	   /// <summary>
	   /// Written only through the TranslationMemorySettings setter, which also passes its parts to
	   /// the page categories.
	   /// </summary>
	   private TranslationMemorySettings _translationMemorySettings;

		/// <summary>
		/// Grouping node with no control type; its six children are added below.
		/// </summary>
		private readonly SettingsCategory _translationMemoryOptionsCategory;
            private readonly SettingsCategory _generalCategory;
            private readonly SettingsCategory _penaltiesCategory;
			private readonly SettingsCategory _substitutionCategory;
			private readonly SettingsCategory _concordanceCategory;
			private readonly SettingsCategory _toolsCategory;
	        private readonly SettingsCategory _exportSegmentsCategory;
		private readonly SettingsCategory _termRecognitionOptionsCategory;
  		private readonly SettingsCategory _translatedTextColoursCategory;
		private readonly SettingsCategory _nonTranslatableParagraphsCategory;
		private readonly SettingsCategory _projectAndFilterSettingsCategory;

		/// <summary>
		/// Every display name is read from resources keyed on this type, so renaming a key here
		/// needs the matching resource entry.
		/// </summary>
		public TmSettingsCategory() : base(ResourceHelper.GetString(typeof(TmSettingsCategory), "TmSettingsCategory.Name"))
		{
			_translationMemoryOptionsCategory = new SettingsCategory(
					ResourceHelper.GetString(typeof(TmSettingsCategory), "TmSettingsCategory.SubCategory.TranslationMemoryOptions.Name"));
                _generalCategory = new SettingsCategory(ResourceHelper.GetString(typeof(TmSettingsCategory), "TmSettingsCategory.SubCategory.TranslationMemoryOptions.General.Name"),
                    typeof(TranslationMemoryOptionsGeneralControl));
                _penaltiesCategory = new SettingsCategory(ResourceHelper.GetString(typeof(TmSettingsCategory), "TmSettingsCategory.SubCategory.TranslationMemoryOptions.Penalties.Name"),
                    typeof(TranslationMemoryOptionsPenaltiesControl));
                _substitutionCategory = new SettingsCategory(ResourceHelper.GetString(typeof(TmSettingsCategory), "TmSettingsCategory.SubCategory.TranslationMemoryOptions.SubstLoc.Name"),
                    typeof(TranslationMemoryOptionsSubstitutionControl));
				_concordanceCategory = new SettingsCategory(ResourceHelper.GetString(typeof(TmSettingsCategory), "TmSettingsCategory.SubCategory.TranslationMemoryOptions.Concordance"),
                    typeof(TranslationMemoryOptionsConcordanceControl));
                _toolsCategory = new SettingsCategory(ResourceHelper.GetString(typeof(TmSettingsCategory), "TmSettingsCategory.SubCategory.TranslationMemoryOptions.Tools.Name"),
                    typeof(TranslationMemoryOptionsToolsControl));
                _exportSegmentsCategory = new SettingsCategory(ResourceHelper.GetString(typeof(TmSettingsCategory), "TmSettingsCategory.SubCategory.TranslationMemoryOptions.ExportSegments.Name"),
				    typeof(TranslationMemoryOptionsExportSegmentsControl));
				// The order in this array is the order the child pages take in SubCategories.
				_translationMemoryOptionsCategory.SubCategories.AddRange(new [] { _generalCategory, _penaltiesCategory, _substitutionCategory, _concordanceCategory, _toolsCategory, _exportSegmentsCategory });
			_termRecognitionOptionsCategory = new SettingsCategory(ResourceHelper.GetString(typeof(TmSettingsCategory), "TmSettingsCategory.Subcategory.TermRecognitionOptions.Name"),
				typeof(TermRecognitionOptionsControl));
			_translatedTextColoursCategory = new SettingsCategory(ResourceHelper.GetString(typeof(TmSettingsCategory), "TmSettingsCategory.Subcategory.TranslatedTextColours.Name"),
				typeof(TranslatedTextColoursControl));
			_nonTranslatableParagraphsCategory = new SettingsCategory(ResourceHelper.GetString(typeof(TmSettingsCategory), "TmSettingsCategory.SubCategory.NonTranslatableParagraphs.Name"),
				typeof(NonTranslatableParagraphsControl));
			_projectAndFilterSettingsCategory = new SettingsCategory(ResourceHelper.GetString(typeof(TmSettingsCategory), "TmSettingsCategory.Subcategory..ProjectAndFilterSettings.Name"),
				typeof(ProjectAndFilterSettingsControl));
			// Project-and-filter is placed at index 3 (options 0, term recognition 1, colours 2,
			// project-and-filter 3, non-translatable 4), the same index OnModeChanged inserts it
			// at, so it comes back to the same place.
			SubCategories.AddRange(new[] { _translationMemoryOptionsCategory, _termRecognitionOptionsCategory, _translatedTextColoursCategory, _projectAndFilterSettingsCategory, _nonTranslatableParagraphsCategory });
			// Mode is read from the base class while the object is still being built; in Global
			// mode the page is removed again right after being added.
			if(Mode == SettingsMode.Global)
			{
				SubCategories.Remove(_projectAndFilterSettingsCategory);
			}
		}

		/// <summary>
		/// The setter dereferences the new value and its TranslationMemoryOptions, so a null for
		/// either throws a NullReferenceException.
		/// </summary>
		public TranslationMemorySettings TranslationMemorySettings
		{
			get
			{
				return _translationMemorySettings;
			}
			set
			{
				_translationMemorySettings = value;

				// The general page gets the whole options object, while the pages below get nested
				// parts of it.
				_generalCategory.Settings = _translationMemorySettings.TranslationMemoryOptions;
				_penaltiesCategory.Settings = _translationMemorySettings.TranslationMemoryOptions.Penalties;
				_substitutionCategory.Settings = _translationMemorySettings.TranslationMemoryOptions.Substitution;
				_concordanceCategory.Settings = _translationMemorySettings.TranslationMemoryOptions.Concordance;
				_toolsCategory.Settings = _translationMemorySettings.TranslationMemoryOptions.Tools;
				_exportSegmentsCategory.Settings = _translationMemorySettings.TranslationMemoryOptions.ExportSegments;
				
				_termRecognitionOptionsCategory.Settings = _translationMemorySettings.TermRecognitionOptions;
				_translatedTextColoursCategory.Settings = _translationMemorySettings.TranslatedTextColours;
				_nonTranslatableParagraphsCategory.Settings = _translationMemorySettings.NonTranslatableParagraphs;
				// Assigned even while the page is out of SubCategories, so it already has its data
				// when OnModeChanged reinserts it.
				_projectAndFilterSettingsCategory.Settings = _translationMemorySettings;
			}
		}

		public override object Settings
		{
			get
			{
				return TranslationMemorySettings;
			}
			set
			{
				// A value of another type throws InvalidCastException here; null passes the cast
				// and then fails in the setter.
				TranslationMemorySettings = (TranslationMemorySettings)value;
			}
		}

		protected override void OnModeChanged()
		{
			if (Mode == SettingsMode.Project)
			{
				// Index 3 puts the page back between the colours and non-translatable pages, as
				// laid out in the constructor.
				SubCategories.Insert(3, _projectAndFilterSettingsCategory);
			}
			else
			{
				SubCategories.Remove(_projectAndFilterSettingsCategory);
			}
			// Called after the list is changed, so anything the base class does on a mode change
			// sees the updated page list.
			base.OnModeChanged();
		}
	}
}

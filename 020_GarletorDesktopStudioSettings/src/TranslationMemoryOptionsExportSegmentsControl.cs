/*
 * Edits the export-segments options of a translation memory. The Settings setter stores the
 * options object and binds the controls to it. The getter copies the two check-group states back
 * and returns that same object. Numeric and combo values flow through data bindings, while the
 * checkboxes are copied by hand in Init and the getter. Settings must be assigned before it is
 * read.
 */
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
    // UI for TranslationMemoryOptionsExportSegments

    public partial class TranslationMemoryOptionsExportSegmentsControl : SettingsEditorControl
    {
        TranslationMemorySettingsTranslationMemoryOptionsExportSegments _exportSegmentsOptions;
        public TranslationMemoryOptionsExportSegmentsControl()
        {
            InitializeComponent();
        }

        private void Init()
        {
            _exportFrequentSegmentsCheckGroupBox.Checked = _exportSegmentsOptions.DoExportFrequentSegments;
            _exportUnknownSegmentsCheckGroupBox.Checked = _exportSegmentsOptions.DoExportUnknownSegments;

            // Each Settings assignment re-runs Init, so old bindings are cleared first; WinForms
            // rejects a second binding to the same control property.
            GuiUtil.ClearDataBindings(this);
            _minOccurrencesUpDown.DataBindings.Add("Value", _exportSegmentsOptions, "ExportFrequentSegmentsMinOccurrences");
            // The combo is filled before SelectedValue is bound, so the bound value can match an
            // item.
            ResourceEnumComboboxItem.FillComboBox(_frequentSegmentsFormatComboBox, typeof(MemoryFormat),
                /*author's comment: used so combobox can be I18N'ed:*/ typeof(TranslationMemoryOptionsExportSegmentsControl));
            _frequentSegmentsFormatComboBox.DataBindings.Add("SelectedValue", _exportSegmentsOptions, "ExportFrequentSegmentsFormat");
            _maxMatchValueUpDown.DataBindings.Add("Value", _exportSegmentsOptions, "ExportUnknownSegmentsMaxMatchValue");
            ResourceEnumComboboxItem.FillComboBox(_unknownSegmentsFormatComboBox, typeof(MemoryFormat),
                /*author's comment: used so combobox can be I18N'ed:*/ typeof(TranslationMemoryOptionsExportSegmentsControl));
            _unknownSegmentsFormatComboBox.DataBindings.Add("SelectedValue", _exportSegmentsOptions, "ExportUnknownSegmentsFormat");
        }

		public override object Settings
		{
			get	
			{
				// The check-group states have no bindings, so they are copied on every read.
				_exportSegmentsOptions.DoExportFrequentSegments = _exportFrequentSegmentsCheckGroupBox.Checked;
				_exportSegmentsOptions.DoExportUnknownSegments = _exportUnknownSegmentsCheckGroupBox.Checked;

				return _exportSegmentsOptions; 
			}
			set	
			{
				_exportSegmentsOptions = (TranslationMemorySettingsTranslationMemoryOptionsExportSegments)value;
				Init();
			}
		}
    }
}

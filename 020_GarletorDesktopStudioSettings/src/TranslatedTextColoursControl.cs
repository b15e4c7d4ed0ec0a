/*
 * Lets the user view and edit the three colour settings of a translated-text-colours object, each
 * chosen in an owner-drawn combo box that lists the Colour enum values beside colour swatches. The
 * constructor calls InitializeComponent and then InitOnce, which fills each box and gives it the
 * same shared swatch list. Assigning Settings stores the object and binds each box's SelectedValue
 * to its Source, Target100Match or TargetFuzzyMatch property. Because the swatch list is built
 * once from the first box's items, every box must list the same items in the same order.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
    /// <summary>
    /// Translated text colours GUI
    /// </summary>
    /// <remarks>
    /// Used for viewing and editing a
    /// <see cref="TranslationMemorySettingsTranslatedTextColours"/>
    /// object.
    /// </remarks>
    public partial class TranslatedTextColoursControl : SettingsEditorControl
    {
        #region --- Member data ---

        /// <summary>
        /// Null until Settings is assigned. Combo box selections are pushed back into this object
        /// through the bindings made in Init.
        /// </summary>
        private TranslationMemorySettingsTranslatedTextColours _translatedTextColours;

        #endregion

        #region --- Private methods ---

        #region InitOnce

        private void InitOnce()
        {
            InitComboBox(_sourceComboBox);
            InitComboBox(_target100MatchComboBox);
            InitComboBox(_targetFuzzyMatchComboBox);
        }

        #endregion

        #region Init

        private void Init()
        {
            // Old bindings are removed first, so assigning Settings again rebinds to the new
            // object instead of adding a second binding for the same property.
            GuiUtil.ClearDataBindings(this);
            _sourceComboBox.DataBindings.Add(
                new Binding(
                    "SelectedValue",
                    _translatedTextColours,
                    "Source"));
            _target100MatchComboBox.DataBindings.Add(
                new Binding(
                    "SelectedValue",
                    _translatedTextColours,
                    "Target100Match"));
            _targetFuzzyMatchComboBox.DataBindings.Add(
                new Binding(
                    "SelectedValue",
                    _translatedTextColours,
                    "TargetFuzzyMatch"));
        }

        #endregion

        #region InitComboBox

        private void InitComboBox(ImageComboBox comboBox)
        {
            ResourceEnumComboboxItem.FillComboBox(
                comboBox,
                typeof(Colour),
                typeof(TranslatedTextColoursControl));
            // This must come after FillComboBox, because GetImageList reads the DataSource that
            // FillComboBox sets.
            comboBox.Images = GetImageList(comboBox);
        }

        #endregion

        #region GetImageList

        private ImageList GetImageList(ImageComboBox comboBox)
        {
            // Built only on the first call, from _sourceComboBox's items, and then reused for the
            // other boxes. Image index N is the swatch for item N.
            if (_imageList == null)
            {
                _imageList = new ImageList();
                _imageList.ImageSize = new Size(18, 10);
                foreach (ResourceEnumComboboxItem item in (ArrayList)comboBox.DataSource)
                {
                    var c = (Colour)item.Value;
                    _imageList.Images.Add(GetImage(c));
                }
            }
            return _imageList;
        }

        #endregion

        #region GetImage

        private Image GetImage(Colour colour)
        {
            Bitmap image = new Bitmap(18, 10);
            Graphics g = Graphics.FromImage(image);
            // Unchanged gets a swatch that is left unfilled.
            if (colour != Colour.Unchanged)
            {
                using (Brush brush = new SolidBrush(GetColor(colour)))
                {
                    g.FillRectangle(brush, 0, 0, 18, 10);
                }
            }

            g.Dispose();
            
            return image;
        }

        private Color GetColor(Colour colour)
        {
            // These three values get explicit RGB values. Every other value is looked up by its
            // enum name through Color.FromName.
            if (colour == Colour.DarkYellow)
            {
                return Color.FromArgb(128, 128, 0);
            }
            if (colour == Colour.DarkGrey)
            {
                return Color.FromArgb(128, 128, 128);
            }
            if (colour == Colour.LightGrey)
            {
                return Color.FromArgb(192, 192, 192);
            }
            return Color.FromName(colour.ToString());
        }

        #endregion

        #endregion

        #region --- Public properties ---

        #region Settings

        public override object Settings
        {
            get
            {
                return _translatedTextColours;
            }
            set
            {
                // Any other type throws InvalidCastException. Init then rebinds the three boxes to
                // the new object.
                _translatedTextColours = (TranslationMemorySettingsTranslatedTextColours)value;
                Init();
            }
        }

        #endregion

        #endregion

    }
}

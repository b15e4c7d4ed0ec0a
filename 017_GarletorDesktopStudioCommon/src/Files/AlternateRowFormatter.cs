using System.Drawing;

using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common.Files
{
    /// <summary>
    /// A formatter producing alternate row colors for datalists
    /// </summary>
    public class AlternateRowFormatter : DataList.DefaultRowFormatter
    {
        private bool _lastRowBold;
        private Color _lastRowColor = Color.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="AlternateRowFormatter" /> class.
        /// </summary>
        /// <param name="list">The list.</param>
        public AlternateRowFormatter(DataList list) : base(list)
        {
        }

        /// <summary>
        /// Gets or sets the color of the last row.
        /// </summary>
        /// <value>The color of the last row.</value>
        public Color LastRowColor
        {
            get { return _lastRowColor; }
            set { _lastRowColor = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the last row is bold.
        /// </summary>
        /// <value><c>true</c> if [last row bold]; otherwise, <c>false</c>.</value>
        public bool LastRowBold
        {
            get { return _lastRowBold; }
            set { _lastRowBold = value; }
        }

        /// <summary>
        /// Returns the  backcolor that should be used for a given row.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public override Color GetBackColor(DataListRow row)
        {
            // Attempt to make last row a different colour.

            if (row.ViewIndex == List.Rows.Count - 1 && _lastRowColor != Color.Empty)
            {
                // Checked before the alternation so the last row's color wins over the shading.
                // Color.Empty, the default, turns this off.
                return _lastRowColor;
            }

            // Even view indexes 0, 2, 4 get the fixed shade and odd ones the base color. With 5
            // rows and a last-row color set, index 4 takes the last-row color instead.
            if ((row.ViewIndex % 2) == 0)
            {
                return Color.FromArgb(216, 229, 246);
            }

            return base.GetBackColor(row);
        }

        /// <summary>
        /// Gets the font.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        public override Font GetFont(DataListRow row)
        {
            // Bold is derived from the base font, so the last row keeps its other font settings.
            if (row.ViewIndex == List.Rows.Count - 1 && LastRowBold)
            {
                return FontUtil.DeriveFont(base.GetFont(row), FontStyle.Bold);
            }
            return base.GetFont(row);
        }
    }
}

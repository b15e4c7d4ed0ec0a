/*
 * Pairs a text run with its font formatting and two first-item flags; TextUnitEx groups a start, a
 * length and a list of font entries.
 */
using System.Collections;

namespace Drarovex.Filters.PlugIns.Excel.Shared
{
	internal class TextUnit:Drarovex.Filters.PlugIns.OfficeCore.Shared.FormattingWrapper
	{
		// fields
		protected Filters.PlugIns.OfficeCore.Shared.FormattingWrapper mFormatFont = new Drarovex.Filters.PlugIns.OfficeCore.Shared.FormattingWrapper();
		/// <summary>
		/// Starts as an empty string rather than null, but the Text setter does not guard, so null
		/// can still be stored.
		/// </summary>
		protected string mText = "";
		protected bool mIsFisrtText = false;
		protected bool mIsFirstFont = false;
		// cstr
		internal TextUnit()
		{
		}

		// properties
		internal Drarovex.Filters.PlugIns.OfficeCore.Shared.FormattingWrapper Font
		{
			get
			{
				return mFormatFont;
			}
			// Copies each listed property into the existing mFormatFont instead of replacing it,
			// so later edits to the assigned object do not reach this unit; a null value throws.
			set
			{
				mFormatFont.Bold = value.Bold;
				mFormatFont.Colour = value.Colour;
				mFormatFont.Italic = value.Italic;
				mFormatFont.FontName = value.FontName;
				mFormatFont.Size = value.Size;
				mFormatFont.Strikethrough = value.Strikethrough;
				mFormatFont.Subscript = value.Subscript;
				mFormatFont.Superscript = value.Superscript;
				mFormatFont.UnderlineEx = value.UnderlineEx;
			}
		}
		internal string Text
		{
			get
			{
				return (mText);
			}
			set
			{
				mText = value;
			}
		}
		internal bool IsFisrtText
		{
			get
			{
				return mIsFisrtText;
			}
			set
			{
				mIsFisrtText = value;
			}
		}
		internal bool IsFirstFont
		{
			get
			{
				return mIsFirstFont;
			}
			set
			{
				mIsFirstFont = value;
			}
		}
	}

	internal class TextUnitEx
	{
		internal int mStart;
		internal int mLen;
		/// <summary>
		/// An untyped list created for each instance, so entries are not type-checked when added.
		/// </summary>
		internal ArrayList mArrayFont = new ArrayList();
	}
}

using System.Drawing;
using Garletor.Desktop.Common;
using Garletor.Core.Globalization;

namespace Garletor.Desktop.Studio.Common
{
	public static class LanguageFlagUtil
	{
		const int SPACING=2;

		/// <summary>
		/// Draws languages flags and language arrow.
		/// </summary>
		/// <param name="g">Graphics.</param>
		/// <param name="x">X-coordinat of left top point.</param>
		/// <param name="y">Y-coordinat of left top point.</param>
		/// <param name="sourceLanguage">Source language.</param>
		/// <param name="targetLanguages">Target languages.</param>
		/// <param name="firstFlag">First flag after arrow.</param>
		/// <returns>Width of drawn flags</returns>
		public static int DrawLanguages(Graphics g, int x, int y, Language sourceLanguage, Language[] targetLanguages, int firstFlag)
		{
			// Records the start so the drawn width can be returned at the end.
			int mx=x;
			
			DrawFlag(g, sourceLanguage.Lcid, ref x, ref y);
			// The arrow and the target flags are drawn only when the first target is valid.
			// Otherwise just the source flag is drawn.
			if (targetLanguages.Length > 0 && targetLanguages[0].IsValid)
			{
				//-- draw arrow

				Bitmap arrowBitmap=ImageResources.LanguageDirection;
				g.DrawImageUnscaled(arrowBitmap, x, y);
				x+=arrowBitmap.Width+SPACING;

				//-- draw flags
				int j=firstFlag;
				// Draws every target exactly once, starting at firstFlag and wrapping. With 3
				// targets and firstFlag 1, the order is 1, 2, 0. firstFlag must be between 0 and
				// Length-1.
				do
				{
					DrawFlag(g, targetLanguages[j].Lcid, ref x, ref y);
					j++;
					if (j >= targetLanguages.Length)
						j=0;
				} while(j!=firstFlag);
			}

			// Every flag and the arrow add a trailing SPACING, so the last one is taken off. A
			// single 16-pixel flag moves x by 18 and reports a width of 16.
			return x-mx-SPACING;
		}

		/// <summary>
		/// Draws languages flags and language arrow.
		/// </summary>
		/// <param name="g">Graphics.</param>
		/// <param name="x">X-coordinat of left top point.</param>
		/// <param name="y">Y-coordinat of left top point.</param>
		/// <param name="sourceLanguage">Source language.</param>
		/// <param name="targetLanguages">Target languages.</param>
		/// <returns>Width of drawn flags</returns>
		public static int DrawLanguages(Graphics g, int x, int y, Language sourceLanguage, Language[] targetLanguages)
		{
			return DrawLanguages(g, x, y, sourceLanguage, targetLanguages, 0);
		}

		/// <summary>
		/// Gets width of flags that will be drawn.
		/// </summary>
		/// <param name="sourceLanguage">Source language.</param>
		/// <param name="targetLanguages">Target languages.</param>
		/// <returns>Width of flags that will be drawn</returns>
		public static Size GetLanguagesSize(Language sourceLanguage, Language[] targetLanguages)
		{
			//-- 25 is width of flag+spacing
			return new Size(25 * (targetLanguages.Length + 1) + ImageResources.LanguageDirection.Width, 17);
		}

		private static void DrawFlag(Graphics g, int lcid, ref int x, ref int y)
		{
			Image flag = Languages.GetFlag(lcid);
			g.DrawImageUnscaled(flag, x, y);
			// Moves x past the flag plus the gap. y is passed by reference but never changed.
			x += flag.Width + SPACING;
		}
	}
}

/*
 * Plain holder for a range's sheet name, start column, start row and sizes.
 */
namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
	internal class PivTableRange
	{
		internal string mSheet = "";
		internal int mCol = 0;
		internal int mRow = 0;
		internal int mColCount = 0;
		internal int mRowCount = 0;
		internal PivTableRange()
		{
		}
	}
}

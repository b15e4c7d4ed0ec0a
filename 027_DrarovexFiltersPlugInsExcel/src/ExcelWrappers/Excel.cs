/*
 * Declares the internal enumerations shared by the Excel wrappers: element and shape kinds, sheet
 * kinds, application versions and window halves.
 */
using Drarovex.Interop.FilterFrameworkComApi;
using Microsoft.Win32;
using Drarovex.Filters.PlugIns.Excel.Shared;



namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
	/// <summary>
	/// Each value is set explicitly and they run contiguously from 0 to 33, so casting an int in
	/// that range yields a named member.
	/// </summary>
	internal enum ShapeType
	{
		empty=0,
		shape=1,
		table=2,
		group=3,
		wordart=4,
		chartshape=5,
		autoshape=6,
		comment=7,
		title=8,
		xaxis=9,
		yaxis=10,
		zaxis=11,
		xsecondaryaxis=12,
		ysecondaryaxis=13,
		zsecondaryaxis=14,
		diagram=15,
		textbox=16,
		serie=17,
		cell=18,
		formula=19,
		number=20,
		hyperlink=21,		
		button=22,
		checkbox=23,
		dropdown=24,
		editbox=25,
		groupbox=26,
		label=27,
		listbox=28,
		optionbutton=29,
		text=30,
		address=31,
		screentip=32,
		emailsubject=33
	}

	internal enum WorkSheetType
	{
		empty,
		worksheet,
		chartsheet
	}

	internal enum ExcelVersionType
	{
		/// <summary>
		/// The values are implicit and follow declaration order from 0, so unkown is 4.
		/// </summary>
		excel97,
		excel2k,
		excelxp,
		excel2003,
		unkown
	}

	internal enum WindowHalf
	{
		left=0,
		right=1,
		upper=2,
		lower=3
	}
}

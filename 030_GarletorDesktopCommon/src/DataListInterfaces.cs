using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public delegate void DataListEventHandler(DataList sender);
	public delegate void DataListRowEventHandler(DataList sender, DataListRow row);
	public delegate void DataListSaveDataEventHandler(IDataListCellEditor editor);

	/// <summary>Turns a cell value into the text shown.</summary>
	public interface ICellDataFormatter
	{
		string FormatData(object data);
	}

	/// <summary>Turns an edited text back into a cell value.</summary>
	public interface ICellDataParser
	{
		object ParseData(object data);
	}

	/// <summary>Gives the image (or icon) shown in a cell before its text.</summary>
	public interface ICellImageProvider
	{
		void GetImage(DataListRow row, object data, out Image image, out Icon icon);
	}

	public interface IDataListCellRenderer
	{
		void DrawCell(DataList list, DataListRow row, DataListColumn column, Graphics g, Rectangle r, object data);
		string GetToolTipText(DataListRow row, DataListColumn column);
		string GetText(DataListRow row, DataListColumn column);
		string GetGroupText(DataListGroup group, DataListColumn column, object data);
		Size GetPreferredCellSize(DataList list, DataListRow row, DataListColumn column, Graphics g, object data);
	}

	/// <summary>
	/// Edits a cell in place: GetCellEditorControl gives the control shown over the cell,
	/// FinishEditing returns false to keep editing, GetValue is then stored in the row. SaveData
	/// asks the list to store the value and end editing now.
	/// </summary>
	public interface IDataListCellEditor
	{
		event DataListSaveDataEventHandler SaveData;
		ICellDataFormatter DataFormatter { get; set; }
		ICellDataParser DataParser { get; set; }
		Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data);
		object GetValue();
		void SetValue(object data);
		bool FinishEditing();
		void CancelEditing();
	}

	public interface IDataListGroupRenderer
	{
		void DrawGroup(DataList list, DataListGroup group, Graphics g, Rectangle r, bool pressed);
		/// <summary>The expand/collapse button, relative to the group's rectangle.</summary>
		Rectangle ButtonBounds { get; }
	}

	public interface IDataListHeaderRenderer
	{
		void DrawHeader(DataList list, DataListColumn column, Graphics g, Rectangle r, bool pressed);
	}

	public interface IDataListTrailingColumnRenderer
	{
		void DrawTrailingColumn(DataList list, Graphics g, Rectangle r, bool header);
	}

	public interface IDataListRowFormatter
	{
		Font GetFont(DataListRow row);
		Color GetForeColor(DataListRow row);
		Color GetBackColor(DataListRow row);
	}

	/// <summary>Decides which rows are shown.</summary>
	public interface IDataListRowFilter
	{
		bool Check(DataListRow row);
	}

	/// <summary>Gives the child rows (an IList of objects) shown under a row.</summary>
	public interface IDataListChildRowDataProvider
	{
		object GetChildRowData(DataListRow row);
		bool ShouldCheckChildRowData(DataListRow row);
	}

	/// <summary>Sums the values of a column over rows.</summary>
	public interface IDataListSumCalculator
	{
		string CalculateSum(DataListColumn column, IList rows, bool partial);
	}
}

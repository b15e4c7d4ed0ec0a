/*
 * Property page that lists name/value pairs for the single selected file. It reads them from the
 * parent's file list rather than from the file object, so each value is the text shown in that
 * column of the list. It depends on FilePropertiesControl, assigned by Insert, and on that
 * control's FileListControl being set. A centred notice takes the list's place when zero or
 * several files are selected.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common.Files;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    public class GeneralFilePropertyPage : ParentAwareFilePropertyPage
    {
        /// <summary>
        /// Two columns, property name and value, set up in the constructor.
        /// </summary>
        ListView _list;
        Label _multipleFilesSelected;

        public GeneralFilePropertyPage()
        {
            PageName = StringResources.GeneralFilePropertyPage_Title;

            _list = new ListView();
            _list.HideSelection = false;
            _list.View = View.Details;
            _list.BackColor = Color.White;
            _list.Dock = DockStyle.Fill;
            _list.FullRowSelect = true;

            _multipleFilesSelected = new Label();
            _multipleFilesSelected.Text = StringResources.FilePropertiesControl_MultipleFilesSelected;
            _multipleFilesSelected.Dock = DockStyle.Fill;
            _multipleFilesSelected.TextAlign = ContentAlignment.MiddleCenter;
	        _multipleFilesSelected.Visible = false;

            ColumnHeader propertyNameColumn = new ColumnHeader();
            propertyNameColumn.Width = 100;
            propertyNameColumn.Text = StringResources.GeneralFilePropertyPage_PropertyColumn;

            ColumnHeader propertyValueColumn = new ColumnHeader();
            propertyValueColumn.Text = StringResources.GeneralFilePropertyPage_ValueColumn;
            propertyValueColumn.Width = 500;

            _list.Columns.AddRange(
                new ColumnHeader[] {
                                       propertyNameColumn,
                                       propertyValueColumn
				                });

			Controls.Add(_list);
			Controls.Add(_multipleFilesSelected);
		}

        public override void RefreshData()
        {
            // Cleared on every refresh, including the hidden cases, so no rows from an earlier
            // file survive.
            _list.Items.Clear ();

            if (Data != null)
            {
                // Data only decides whether anything is shown; the rows come from the file list's
                // current selection.
                FileListItem [] fileListItems = FilePropertiesControl.FileListControl.SelectedFileListItems;
                
                // Exactly one selected file fills the list. Non-null Data with zero or two or more
                // selected shows the notice instead.
                if (fileListItems.Length == 1)
                {
                    // Takes the first selected row, relying on the row selection matching
                    // SelectedFileListItems.
                    DataListRow row = FilePropertiesControl.FileListControl.List.SelectedRows [0];
                    
                    foreach(DataListColumn column in FilePropertiesControl.FileListControl.List.Columns)
                    {
                        // The schedule column is left out of the list; every other column of the
                        // file list becomes a row.
                        if(column == FilePropertiesControl.FileListControl.ScheduleColumn) continue;

                        string labelName = column.Name;
                        // Text comes from the column's own cell renderer, so formatting matches
                        // what the file list displays.
                        string value = column.CellRenderer.GetText (row, column);

                        AddItem (labelName, value);
                    }

                    _multipleFilesSelected.Visible = false;
					_list.Visible = true;
                }
                else
                {
                    _list.Visible = false;
                    _multipleFilesSelected.Visible = true;
                }
            }
			else
			{
				// With null Data both are hidden and the list stays empty.
				_list.Visible = false;
				_multipleFilesSelected.Visible = false;
			}
        }

        void AddItem (string labelName, string value)
        {
            _list.Items.Add (new ListViewItem(new string [] {labelName, value}));
        }
    }
}

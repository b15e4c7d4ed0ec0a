/*
 * Lets the user view, add, rename and remove the customers held by an IServer through a two-column
 * list. The constructor binds the list to srv.Customers. Each add or remove calls the server and
 * then reassigns that collection as the data source, so the list shows the server's current state.
 * Names are renamed in place by a nested cell editor that writes the edited text onto the customer
 * object. The OK button commits any edit still open before the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;
using Garletor.Core.Globalization;


namespace Garletor.Desktop.Studio.Common
{
	public class CustomersDialog : Form
	{
		private IContainer components;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomersDialog));
			Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer1 = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._buttonOK = new System.Windows.Forms.Button();
			this._buttonAdd = new System.Windows.Forms.Button();
			this._buttonRemove = new System.Windows.Forms.Button();
			this._labelCustomers = new System.Windows.Forms.Label();
			this._dataList = new Garletor.Desktop.Common.DataList();
			this._buttonHelp = new System.Windows.Forms.Button();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._buttonOK, 3, 2);
			this._tableLayoutPanel.Controls.Add(this._buttonAdd, 1, 2);
			this._tableLayoutPanel.Controls.Add(this._buttonRemove, 2, 2);
			this._tableLayoutPanel.Controls.Add(this._labelCustomers, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._dataList, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._buttonHelp, 4, 2);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _buttonOK
			// 
			resources.ApplyResources(this._buttonOK, "_buttonOK");
			this._buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._buttonOK.Name = "_buttonOK";
			this._buttonOK.UseVisualStyleBackColor = true;
			this._buttonOK.Click += new System.EventHandler(this._buttonOK_Click);
			// 
			// _buttonAdd
			// 
			resources.ApplyResources(this._buttonAdd, "_buttonAdd");
			this._buttonAdd.Name = "_buttonAdd";
			this._buttonAdd.UseVisualStyleBackColor = true;
			this._buttonAdd.Click += new System.EventHandler(this._buttonAdd_Click);
			// 
			// _buttonRemove
			// 
			resources.ApplyResources(this._buttonRemove, "_buttonRemove");
			this._buttonRemove.Name = "_buttonRemove";
			this._buttonRemove.UseVisualStyleBackColor = true;
			this._buttonRemove.Click += new System.EventHandler(this._buttonRemove_Click);
			// 
			// _labelCustomers
			// 
			resources.ApplyResources(this._labelCustomers, "_labelCustomers");
			this._tableLayoutPanel.SetColumnSpan(this._labelCustomers, 5);
			this._labelCustomers.Name = "_labelCustomers";
			// 
			// _dataList
			// 
			resources.ApplyResources(this._dataList, "_dataList");
			this._dataList.BackColor = System.Drawing.Color.White;
			this._dataList.CanManageViews = false;
			this._tableLayoutPanel.SetColumnSpan(this._dataList, 5);
			this._dataList.EditAction = Garletor.Desktop.Common.EditAction.None;
			this._dataList.GridLines = false;
			this._dataList.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
			this._dataList.HoldPopupUntilPermanentSelectionChange = false;
			this._dataList.Name = "_dataList";
			this._dataList.ShouldDrawFocusRectangle = true;
			this._dataList.ShowFilterControl = false;
			this._dataList.ShowHeader = true;
			this._dataList.StatusMessenger = null;
			defaultTrailingColumnRenderer1.Flat = false;
			this._dataList.TrailingColumnRenderer = defaultTrailingColumnRenderer1;
			this._dataList.UniqueName = "Customer_CustomersList";
			this._dataList.SelectedRowsChanged += new Garletor.Desktop.Common.DataListEventHandler(this._dataList_SelectedRowsChanged);
			// 
			// _buttonHelp
			// 
			resources.ApplyResources(this._buttonHelp, "_buttonHelp");
			this._buttonHelp.Name = "_buttonHelp";
			this._buttonHelp.UseVisualStyleBackColor = true;
			this._buttonHelp.Click += new System.EventHandler(this._buttonHelp_Click);
			// 
			// CustomersDialog
			// 
			this.AcceptButton = this._buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomersDialog";
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		
		private TableLayoutPanel _tableLayoutPanel;
		private Label _labelCustomers;
		private DataList _dataList;
		private Button _buttonOK;
		private Button _buttonAdd;
		private Button _buttonRemove;
		private Button _buttonHelp;

		/// <summary>
		/// Set once in the constructor; it supplies the customer collection and receives every add
		/// and remove.
		/// </summary>
		private IServer _srv;

		public CustomersDialog(IServer srv)
		{
			InitializeComponent();

			_srv = srv;

			// Only the name column gets the custom editor, so a committed name edit is written
			// back to the customer; the email column gets no custom editor.
			DataListColumn nameColumn = new DataListColumn(StringResources.CustomersDialog_CustomerListColumnTitle_Name,
				"Name", 100, 200, true);
			nameColumn.CellEditor = new CustomerNameCellEditor();

			_dataList.Columns.AddRange(new DataListColumn[]
                                   {
                                       nameColumn,
                                       new DataListColumn(
                                           StringResources.CustomersDialog_CustomerListColumnTitle_Email, "Email", 100,
                                           300, true)
                                   });
			_dataList.EditAction = EditAction.None;
			_dataList.DataSource = _srv.Customers;
		}

		private void _dataList_SelectedRowsChanged(DataList sender)
		{
			_buttonRemove.Enabled = _dataList.SelectedRows.Count > 0;
		}

		
		private void _buttonAdd_Click(object sender, EventArgs e)
		{
			using (CustomerAddDialog dlg = new CustomerAddDialog())
			{
				// An empty name shows an error and reopens the same dialog instance; cancelling at
				// any prompt returns without adding anything.
				do
				{
					DialogResult dr = dlg.ShowDialog(this);
					if (dr != DialogResult.OK)
						return;
					if (dlg.CustomerName.Length == 0)
					{
						MessageHelper.ShowError(this, StringResources.CustomersDialog_AddCustomer_NoName);
					}
				} while (dlg.CustomerName.Length == 0);

				// A server error is only reported, and the list is reloaded below whether or not
				// the add succeeded.
				try
				{
					_srv.AddCustomer(dlg.CustomerName, dlg.CustomerEmail);
				}
				catch (Exception ex)
				{
					MessageHelper.ShowError(this, ex.Message);
				}
				_dataList.DataSource = _srv.Customers;
			}
		}

		private class CustomerNameCellEditor : Desktop.Common.DataList.DefaultCellEditor
		{
			#region IDataListCellEditor Members

			/// <summary>
			/// The base editor must accept the edit first. Only then is the cell's value turned
			/// into text and assigned to the ICustomer behind the row. Any exception, such as a
			/// failed cast or one thrown by the Name setter, is reported against the list's form,
			/// and the edit reports failure.
			/// </summary>
			public override bool  FinishEditing()
			{
			    try
				{
					if (!base.FinishEditing())
					{
						return false;
					}

					string newName = GetValue().ToString();
					ICustomer cust = (ICustomer) Row.DataObject.Obj;
					cust.Name = newName;
					return true;
				}
				catch (Exception ex)
				{
					AppUtil.HandleException(List.FindForm(), ex);
					return false;
				}
			}

		    #endregion
		}

		private void _buttonRemove_Click(object sender, EventArgs e)
		{
			// Each selected customer is removed on its own, so a failure for one shows its message
			// and the loop goes on with the rest; rows whose data object is not an ICustomer are
			// skipped.
			foreach (DataListRow row in _dataList.SelectedRows)
			{
				ICustomer cust = row.DataObject.Obj as ICustomer;
				if (cust != null)
				{
					try
					{
						_srv.RemoveCustomer(cust);
					}
					catch (Exception ex)
					{
						MessageHelper.ShowError(this, ex.Message);
					}
				}
			}
			_dataList.DataSource = _srv.Customers;
		}

		private void _buttonHelp_Click(object sender, EventArgs e)
		{
			Desktop.Common.Help.ShowHelp(this, Help.HIDD_CUSTOMERS);
		}

		/// <summary>
		/// Help requests made from the keyboard open the same topic as the Help button.
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			base.OnHelpRequested(hevent);
			Desktop.Common.Help.ShowHelp(this, Help.HIDD_CUSTOMERS);
		}

		private void _buttonOK_Click(object sender, EventArgs e)
		{
			// The button's DialogResult closes the form, so this handler must commit an
			// in-progress cell edit, such as a name being typed, before that happens.
			_dataList.FinishEditing();
		}
	}
}

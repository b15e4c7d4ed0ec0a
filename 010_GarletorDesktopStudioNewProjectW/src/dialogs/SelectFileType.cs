/*
 * Lets the user set a file type, a role and, for translatable files, a filter type for one or more
 * project files at once. The constructor merges the files' current settings and keeps a value only
 * when every file agrees. init then pushes the merged values into the controls. The radio handler
 * decides whether the filter list, the tag-settings button and OK are enabled. The final choice is
 * read back through TypeName, Role and TypeInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Garletor.ProjectApi;

using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Common.TagSettings;

namespace Garletor.Desktop.Studio.NewProjectWizard.dialogs
{
	public class SelectFileType : Form
	{
		#region Construction
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.Label _labelType;
		private System.Windows.Forms.RadioButton _radioButtonReference;
		private System.Windows.Forms.RadioButton _radioButtonLocalizable;
		private System.Windows.Forms.RadioButton _radioButtonTranslatable;
		private System.Windows.Forms.Button _buttonOK;
		private System.Windows.Forms.Button _buttonCancel;
		private System.Windows.Forms.Button _buttonTagSettings;
		private System.Windows.Forms.RadioButton _radioButtonNone;
		private System.Windows.Forms.ComboBox _comboBoxType;
		private System.Windows.Forms.ListBox _listBoxFilter;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelButtons;
		private System.Windows.Forms.Button _buttonHelp;
		
		/// <summary>
		/// Project of the first file. Its known file types fill the filter list, and it is handed
		/// to the tag-settings helper.
		/// </summary>
		private Garletor.ProjectApi.IProject _prj;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectFileType));
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._labelType = new System.Windows.Forms.Label();
			this._comboBoxType = new System.Windows.Forms.ComboBox();
			this._radioButtonReference = new System.Windows.Forms.RadioButton();
			this._radioButtonLocalizable = new System.Windows.Forms.RadioButton();
			this._radioButtonTranslatable = new System.Windows.Forms.RadioButton();
			this._listBoxFilter = new System.Windows.Forms.ListBox();
			this._radioButtonNone = new System.Windows.Forms.RadioButton();
			this._buttonTagSettings = new System.Windows.Forms.Button();
			this._buttonOK = new System.Windows.Forms.Button();
			this._buttonCancel = new System.Windows.Forms.Button();
			this._tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
			this._buttonHelp = new System.Windows.Forms.Button();
			this._tableLayoutPanel.SuspendLayout();
			this._tableLayoutPanelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._labelType, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._comboBoxType, 1, 0);
			this._tableLayoutPanel.Controls.Add(this._radioButtonReference, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._radioButtonLocalizable, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._radioButtonTranslatable, 0, 3);
			this._tableLayoutPanel.Controls.Add(this._listBoxFilter, 1, 3);
			this._tableLayoutPanel.Controls.Add(this._radioButtonNone, 2, 1);
			this._tableLayoutPanel.Controls.Add(this._buttonTagSettings, 2, 3);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _labelType
			// 
			resources.ApplyResources(this._labelType, "_labelType");
			this._labelType.Name = "_labelType";
			// 
			// _comboBoxType
			// 
			resources.ApplyResources(this._comboBoxType, "_comboBoxType");
			this._tableLayoutPanel.SetColumnSpan(this._comboBoxType, 2);
			this._comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboBoxType.FormattingEnabled = true;
			this._comboBoxType.Name = "_comboBoxType";
			// 
			// _radioButtonReference
			// 
			resources.ApplyResources(this._radioButtonReference, "_radioButtonReference");
			this._radioButtonReference.Name = "_radioButtonReference";
			this._radioButtonReference.TabStop = true;
			this._radioButtonReference.UseVisualStyleBackColor = true;
			this._radioButtonReference.CheckedChanged += new System.EventHandler(this._radioButton_CheckedChanged);
			// 
			// _radioButtonLocalizable
			// 
			resources.ApplyResources(this._radioButtonLocalizable, "_radioButtonLocalizable");
			this._radioButtonLocalizable.Name = "_radioButtonLocalizable";
			this._radioButtonLocalizable.TabStop = true;
			this._radioButtonLocalizable.UseVisualStyleBackColor = true;
			this._radioButtonLocalizable.CheckedChanged += new System.EventHandler(this._radioButton_CheckedChanged);
			// 
			// _radioButtonTranslatable
			// 
			resources.ApplyResources(this._radioButtonTranslatable, "_radioButtonTranslatable");
			this._radioButtonTranslatable.Name = "_radioButtonTranslatable";
			this._radioButtonTranslatable.TabStop = true;
			this._radioButtonTranslatable.UseVisualStyleBackColor = true;
			this._radioButtonTranslatable.CheckedChanged += new System.EventHandler(this._radioButton_CheckedChanged);
			// 
			// _listBoxFilter
			// 
			resources.ApplyResources(this._listBoxFilter, "_listBoxFilter");
			this._listBoxFilter.FormattingEnabled = true;
			this._listBoxFilter.Name = "_listBoxFilter";
			// 
			// _radioButtonNone
			// 
			resources.ApplyResources(this._radioButtonNone, "_radioButtonNone");
			this._radioButtonNone.Name = "_radioButtonNone";
			this._radioButtonNone.TabStop = true;
			this._radioButtonNone.UseVisualStyleBackColor = true;
			this._radioButtonNone.CheckedChanged += new System.EventHandler(this._radioButton_CheckedChanged);
			// 
			// _buttonTagSettings
			// 
			resources.ApplyResources(this._buttonTagSettings, "_buttonTagSettings");
			this._buttonTagSettings.Name = "_buttonTagSettings";
			this._buttonTagSettings.UseVisualStyleBackColor = true;
			this._buttonTagSettings.Click += new System.EventHandler(this._buttonTagSettings_Click);
			// 
			// _buttonOK
			// 
			resources.ApplyResources(this._buttonOK, "_buttonOK");
			this._buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._buttonOK.Name = "_buttonOK";
			this._buttonOK.UseVisualStyleBackColor = true;
			// 
			// _buttonCancel
			// 
			resources.ApplyResources(this._buttonCancel, "_buttonCancel");
			this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._buttonCancel.Name = "_buttonCancel";
			this._buttonCancel.UseVisualStyleBackColor = true;
			// 
			// _tableLayoutPanelButtons
			// 
			resources.ApplyResources(this._tableLayoutPanelButtons, "_tableLayoutPanelButtons");
			this._tableLayoutPanelButtons.Controls.Add(this._buttonOK, 1, 0);
			this._tableLayoutPanelButtons.Controls.Add(this._buttonCancel, 2, 0);
			this._tableLayoutPanelButtons.Controls.Add(this._buttonHelp, 3, 0);
			this._tableLayoutPanelButtons.Name = "_tableLayoutPanelButtons";
			// 
			// _buttonHelp
			// 
			resources.ApplyResources(this._buttonHelp, "_buttonHelp");
			this._buttonHelp.Name = "_buttonHelp";
			this._buttonHelp.UseVisualStyleBackColor = true;
			this._buttonHelp.Click += new System.EventHandler(this._buttonHelp_Click);
			// 
			// SelectFileType
			// 
			this.AcceptButton = this._buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._buttonCancel;
			this.Controls.Add(this._tableLayoutPanelButtons);
			this.Controls.Add(this._tableLayoutPanel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectFileType";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SelectFileType_HelpRequested);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._tableLayoutPanelButtons.ResumeLayout(false);
			this._tableLayoutPanelButtons.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// The cast selects the IList overload, so this forwards to it instead of calling itself.
		/// </summary>
		public SelectFileType(List<IProjectFile> files)
			: this((IList<IProjectFile>)files)
		{
		}
		
		/// <summary>
		/// The cast selects the IList overload, so the array is handled by the same merge logic.
		/// </summary>
		public SelectFileType(IProjectFile[] files)
			: this((IList<IProjectFile>)files)
		{
		}
		
		public SelectFileType(IList<IProjectFile> files)
		{
			// A null or empty list is rejected before any control is built, because the first file
			// seeds every merged value.
			if (files == null || files.Count == 0)
				throw new ArgumentException();

			InitializeComponent();
			
			_prj = files[0].Project;
			
			string type = files[0].FileTypeName;
			FileRole role = files[0].FileRole;
			IFileTypeInformation info = files[0].FileTypeInformation;
			// guard against TypeInfo without a valid FilterName
			if (info != null && info.FilterName == null)
				info = null;
			
			// Starts at the second file and clears a value at the first disagreement. For example,
			// types A, A, B reduce type to null, so the combo ends with no selection.
			for (int i = 1; i < files.Count; i++)
			{
				// If the type is set use the set type unless another file has a different type
				if (type != null)
				{
					if (files[i].FileTypeName == null || files[i].FileTypeName != type)
						type = null;
				}

				// again: if the role is set, use the set role unless another file has a 
				// different role
				if (role != FileRole.None)
					if (files[i].FileRole != role)
						role = FileRole.None;
				
				// if the typeinformation is set, use the set info unless the other files
				// differ at their filter name
				if (info != null)
					if (
						files[i].FileTypeInformation == null 
						|| files[i].FileTypeInformation.FilterName == null
						|| files[i].FileTypeInformation.FilterName != info.FilterName
						)
						info = null;
			}
			
			init(type, role, info);
		}

		private void init(string typename, FileRole role, IFileTypeInformation info)
		{
			FileUtil.FillFileTypesComboBox(_comboBoxType);

			// Index -1 leaves the combo blank, and TypeName then reports null.
			if (typename != null)
				_comboBoxType.SelectedValue = typename;
			else
				_comboBoxType.SelectedIndex = -1;
			
			// Setting Checked raises _radioButton_CheckedChanged when the value changes, so the
			// merged role decides how OK, the filter list and the tag-settings button start out.
			switch (role)
			{
				case FileRole.Reference:
					_radioButtonReference.Checked = true;
					break;
				case FileRole.Localizable:
					_radioButtonLocalizable.Checked = true;
					break;
				case FileRole.Translatable:
					_radioButtonTranslatable.Checked = true;
					break;
				default:
					_radioButtonNone.Checked = true;
					break;
			}

			FillListBox(info);
		}

		private void FillListBox(IFileTypeInformation selected)
		{
			IFileTypeInformation[] tis = _prj.KnownFileTypes;
			// Rebinding resets the list, and clearing the selection explicitly means nothing stays
			// selected when no Guid matches.
			_listBoxFilter.DataSource = tis;
			_listBoxFilter.DisplayMember = "FileTypeName";
			_listBoxFilter.SelectedIndex = -1;
			
			if (selected != null)
			{
				for (int i = 0; i < tis.Length; i++)
				{
					// Matches by Guid rather than by reference, so the selection is found again
					// after the known types are re-read.
					if (tis[i].Guid.Equals(selected.Guid))
					{
						_listBoxFilter.SetSelected(i, true);
						break;
					}
				}
			}
		}
		#endregion

		#region Help
		private void ShowHelp()
		{
			Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_SELECTING_FILE_TYPE);
		}
		#endregion

		#region Properties
		public string TypeName
		{
			get
			{
				// An index of -1 means the merged files disagreed or no type was chosen.
				if (_comboBoxType.SelectedIndex >= 0)
					return _comboBoxType.SelectedValue as string;
				else
					return null;
			}
		}
		
		public FileRole Role
		{
			get
			{
				if (_radioButtonReference.Checked)
					return FileRole.Reference;
				else if (_radioButtonLocalizable.Checked)
					return FileRole.Localizable;
				else if (_radioButtonTranslatable.Checked)
					return FileRole.Translatable;
				else
					return FileRole.None;
			}
		}
		
		public IFileTypeInformation TypeInfo
		{
			get
			{
				// A filter type is reported only for translatable files; for any other role a list
				// selection is ignored.
				if (this.Role == FileRole.Translatable)
					return _listBoxFilter.SelectedItem as IFileTypeInformation;
				else
					return null;
			}
		}
		#endregion
		
		#region Event handlers
		private void _radioButton_CheckedChanged(object sender, EventArgs e)
		{
			_listBoxFilter.Enabled = _radioButtonTranslatable.Checked;
			_buttonTagSettings.Enabled = _radioButtonTranslatable.Checked;
			// OK stays disabled while None is the chosen role.
			_buttonOK.Enabled = !_radioButtonNone.Checked;
		}
		
		private void _buttonTagSettings_Click(object sender, EventArgs e)
		{
			TagSettingsHelper helper = new TagSettingsHelper(_prj);
			helper.ManageTagSettingsFiles(this);
			
			// Prefers the tag settings picked in the helper dialog, else keeps the current list
			// selection. The list is then refilled from the project's known types.
			IFileTypeInformation selected = 
				helper.SelectedTagSettings != null ? 
				helper.SelectedTagSettings :
				_listBoxFilter.SelectedItem as IFileTypeInformation;

			FillListBox(selected);
		}
		
		private void SelectFileType_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			ShowHelp();
			// Marks the help request as handled so the form does not process it further.
			hlpevent.Handled = true;
		}

		private void _buttonHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}
		#endregion
	}
}

/*
 * Lets the user enable, disable and configure verification plugins, either for the open project or
 * for the global settings. Each load builds a new PluginInfoList for the chosen scope inside an
 * AsyncWorker and binds it to the DataList when it finishes. Changing scope saves the current list
 * before loading the next one. OK saves and disposes the list, and Cancel disposes it without
 * saving. _syncObject serialises every replacement and disposal of _pluginInfoList.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Plugins.TagEditorPlugins;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
    public class VerificationPluginOptionsDialog : Form
    {
        /// <summary>
        /// Used with Invoke and BeginInvoke to show error messages on the form's thread.
        /// </summary>
        private delegate void ErrorLoadingPluginDelegate(string name, Exception ex);
        private delegate void ErrorUpdatingPluginsDelegate(Exception ex);

        private PluginInfoList _pluginInfoList;
        /// <summary>
        /// Lock held while _pluginInfoList is replaced, saved or disposed.
        /// </summary>
        private object _syncObject = new object();

        private IContainer components;
        private ButtonPanel _buttonPanel;
        private TableLayoutPanel _tableLayoutPanel;
        private Label _scopeLabel;
        private DataList _dataList;
        private ComboBox _scopeComboBox;
        private Button _buttonProperties;

        /// <summary>
        /// One Name column whose check box is bound to each plugin's Enabled member. The header is
        /// hidden here, overriding the designer setting.
        /// </summary>
        public VerificationPluginOptionsDialog()
        {
            InitializeComponent();

            _dataList.ShowHeader = false;
            _dataList.Columns.Add(new DataListColumn(StringResources.VerificationPluginOptionsDialog_ColumnHeader_Name, "Name", 100, 100, false));
            _dataList.CheckBoxColumn = _dataList.Columns[0];
            _dataList.CheckBoxDataMember = "Enabled";
            _dataList.StretchLastColumn = true;
            _dataList.SelectedRowsChanged += new DataListEventHandler(_dataList_SelectedRowsChanged);
        }

        /// <summary>
        /// The project entry exists only when a project is open and then sits at index 0. Without a
        /// project, only the global entry is listed and the combo box is disabled. The handler is
        /// attached after the initial selection so setup does not trigger a save and reload.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (ServerManager.CurrentProject != null)
            {
                _scopeComboBox.Items.Add(ServerManager.CurrentProject.Name);
            }
            _scopeComboBox.Items.Add(StringResources.VerificationPluginOptionsDialog_GlobalSettings);
            _scopeComboBox.SelectedIndex = 0;
            _scopeComboBox.Enabled = (ServerManager.CurrentProject != null);
            _scopeComboBox.SelectedIndexChanged += new EventHandler(_scopeComboBox_SelectedIndexChanged);
            UpdateEnabled();
            StartUpdatingPlugins();
        }

        /// <summary>
        /// The list is unbound first so no stale plugins show while loading. This also makes
        /// SavePluginSettings skip saving until the new list is bound.
        /// </summary>
        private void StartUpdatingPlugins()
        {
            _dataList.DataSource = null;
            UpdateEnabled();
            _dataList.StartLoading();
            AsyncWorker worker = new AsyncWorker(this, new AsyncWorkerStart(UpdatePluginsWorker), new AsyncWorkerStart(AfterUpdatePluginsWorker), true);
            worker.Start();
        }

        private void UpdatePluginsWorker()
        {
            try
            {
                lock (_syncObject)
                {
                    // Detaches from the old list so its errors stop reaching this dialog.
                    if (_pluginInfoList != null)
                    {
                        _pluginInfoList.ErrorLoadingPlugin -= new PluginErrorEventHandler(PluginInfoList_ErrorLoadingPlugin);
                    }
                    // Index 0 means project scope only when a project exists; otherwise the local
                    // server's global settings are loaded.
                    if (ServerManager.CurrentProject != null && _scopeComboBox.SelectedIndex == 0)
                    {
                        _pluginInfoList = new PluginInfoList(ServerManager.CurrentProject);
                    }
                    else
                    {
                        _pluginInfoList = new PluginInfoList(ServerManager.LocalServer);
                    }
                    _pluginInfoList.ErrorLoadingPlugin += new PluginErrorEventHandler(PluginInfoList_ErrorLoadingPlugin);
                    _pluginInfoList.Load();
                }
            }
            catch (Exception ex)
            {
                // Invoke waits until the error has been shown; nothing is reported if the dialog
                // is no longer visible.
                if (this.Visible)
                {
                    Invoke(new ErrorUpdatingPluginsDelegate(this.OnErrorUpdatingPlugins), new object[] {ex});
                }
            }
        }

        private void OnErrorUpdatingPlugins(Exception ex)
        {
            MessageHelper.ShowError(this, string.Format(StringResources.VerificationPluginOptionsDialog_ErrorLoadingPlugins, ex.Message));
        }

        private void PluginInfoList_ErrorLoadingPlugin(string name, Exception ex)
        {
            // BeginInvoke posts the message without waiting, so loading of the remaining plugins
            // goes on.
            BeginInvoke(new ErrorLoadingPluginDelegate(this.OnErrorLoadingPlugin), new object[] {name, ex});
        }

        private void OnErrorLoadingPlugin(string name, Exception ex)
        {
            MessageHelper.ShowError(this, string.Format(StringResources.VerificationPluginOptionsDialog_ErrorLoadingPlugin, name, ex.Message));
        }

        private void AfterUpdatePluginsWorker()
        {
            // Binds only while the dialog is still shown, since it may have closed during loading.
            if (this.Visible)
            {
                _dataList.DataSource = _pluginInfoList;
                UpdateEnabled();
            }
        }

        private void _scopeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            lock (_syncObject)
            {
                // Saves the list of the scope being left, because _pluginInfoList still holds it
                // at this point.
                SavePluginSettings();
                StartUpdatingPlugins();
            }
        }

        private void _dataList_SelectedRowsChanged(DataList sender)
        {
            UpdateEnabled();
        }

        /// <summary>
        /// Null unless exactly one row is selected.
        /// </summary>
        private PluginInfo SelectedPlugin
        {
            get
            {
                if (_dataList.SelectedRows.Count != 1)
                {
                    return null;
                }
                return _dataList.SelectedRows[0].DataObject.Obj as PluginInfo;
            }
        }

        private void SavePluginSettings()
        {
            // Skipped while the list is unbound, such as during loading. Save errors are reported
            // through AppUtil and not rethrown.
            if (_dataList.DataSource != null && _pluginInfoList != null)
            {
                try
                {
                    _pluginInfoList.Save();
                }
                catch (Exception ex)
                {
                    AppUtil.HandleException(this, ex);
                }
            }
        }

        private void UpdateEnabled()
        {
            // Properties is enabled only for a single selected plugin that is configurable and has
            // a configuration UI.
            _buttonProperties.Enabled = (this.SelectedPlugin != null && SelectedPlugin.IsConfigurable && SelectedPlugin.HasConfigUi);
        }

        private void _buttonProperties_Click(object sender, EventArgs e)
        {
            if (_dataList.SelectedRows.Count <= 0)
            {
                return;
            }
            try
            {
                _pluginInfoList.ShowConfigUi(SelectedPlugin, this);
            }
            catch (Exception ex)
            {
                AppUtil.HandleException(this, ex);
            }
        }

        /// <summary>
        /// OK saves first, then both OK and Cancel dispose the list. Other buttons do nothing.
        /// </summary>
        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {
            lock (_syncObject)
            {
                if (buttonType == Buttons.OK)
                {
                    SavePluginSettings();
                }
                if (buttonType == Buttons.Cancel || buttonType == Buttons.OK)
                {
                    if (_pluginInfoList != null)
                    {
                        _pluginInfoList.Dispose();
                        _pluginInfoList = null;
                    }
                }
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            base.OnHelpRequested(hevent);
            Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_SETTING_VERIFICATION_PLUGINS_OPTIONS);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VerificationPluginOptionsDialog));
            DataList.DefaultTrailingColumnRenderer trailingColumnRenderer = new DataList.DefaultTrailingColumnRenderer();
            _buttonPanel = new ButtonPanel();
            _tableLayoutPanel = new TableLayoutPanel();
            _scopeLabel = new Label();
            _dataList = new DataList();
            _scopeComboBox = new ComboBox();
            _buttonProperties = new Button();
            _tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _buttonPanel
            // 
            _buttonPanel.ButtonHeight = 23;
            _buttonPanel.ButtonMargin = 8;
            _buttonPanel.ButtonRightMargin = 8;
            _buttonPanel.ButtonTopMargin = 8;
            _buttonPanel.ButtonWidth = 75;
            resources.ApplyResources(_buttonPanel, "_buttonPanel");
            _buttonPanel.Name = "_buttonPanel";
            _buttonPanel.ButtonClicked += new ButtonClickEventHandler(_buttonPanel_ButtonClicked);
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
            _tableLayoutPanel.Controls.Add(_scopeLabel, 0, 0);
            _tableLayoutPanel.Controls.Add(_dataList, 0, 1);
            _tableLayoutPanel.Controls.Add(_scopeComboBox, 1, 0);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _scopeLabel
            // 
            resources.ApplyResources(_scopeLabel, "_scopeLabel");
            _scopeLabel.Name = "_scopeLabel";
            // 
            // _dataList
            // 
            resources.ApplyResources(_dataList, "_dataList");
            _dataList.BackColor = Color.White;
            _dataList.CanManageViews = false;
            _tableLayoutPanel.SetColumnSpan(_dataList, 2);
            _dataList.EditAction = EditAction.DoubleClick;
            _dataList.GridLines = false;
            _dataList.GridLinesColor = Color.FromArgb(212, 208, 200);
            _dataList.HoldPopupUntilPermanentSelectionChange = false;
            _dataList.Name = "_dataList";
            _dataList.SelectionMode = SelectionMode.One;
            _dataList.ShouldDrawFocusRectangle = true;
            _dataList.ShowCheckBox = true;
            _dataList.ShowFilterControl = false;
            _dataList.ShowHeader = true;
            _dataList.StatusMessenger = null;
            _dataList.StretchLastColumn = true;
            trailingColumnRenderer.Flat = false;
            _dataList.TrailingColumnRenderer = trailingColumnRenderer;
            // 
            // _scopeComboBox
            // 
            _scopeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _scopeComboBox.FormattingEnabled = true;
            resources.ApplyResources(_scopeComboBox, "_scopeComboBox");
            _scopeComboBox.Name = "_scopeComboBox";
            // 
            // _buttonProperties
            // 
            resources.ApplyResources(_buttonProperties, "_buttonProperties");
            _buttonProperties.Name = "_buttonProperties";
            _buttonProperties.UseVisualStyleBackColor = true;
            _buttonProperties.Click += new EventHandler(_buttonProperties_Click);
            // 
            // VerificationPluginOptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(_buttonProperties);
            this.Controls.Add(_tableLayoutPanel);
            this.Controls.Add(_buttonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerificationPluginOptionsDialog";
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Builds a start page of clickable link items, arranged in group boxes, that open wizards and
 * dialogs, start external executables or drive COM automation objects. After the controls are
 * created and laid out, Init removes the groups for tools that are not installed. It then attaches
 * help texts, bitmap URIs and header colours, and subscribes to changes in the recent-project
 * list. Each activation or refresh reads the most recent project again, which shows or hides the
 * recent group and swaps the handler on the package item. Install folders are read from the
 * registry on every click, and some programs are driven by sending keystrokes to their main window
 * once it is idle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win;
using Microsoft.Win32;
using Garletor.Core.Globalization;
using ProjectApi = Garletor.ProjectApi;
using Studio = Garletor.Desktop.Studio;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Common.Packages;
using Garletor.Desktop.Studio.Main;
using Garletor.Desktop.Studio.NewProjectWizard;
using Garletor.Desktop.Studio.Views;
using Garletor.Desktop.Studio.Views.Files;
using Garletor.Desktop.Studio.Views.Start;

namespace Garletor.Desktop.Studio.Main
{
	public class StartLinksView : ViewBase
	{
		/// <summary>
		/// File names that the handlers join onto install folders read from the registry;
		/// MULTITERMEXTRACTEXE contains a subfolder, so Path.Combine yields a nested path below the
		/// install directory.
		/// </summary>
		const string MULTITERMEXE = "MultiTerm.exe";
		const string MULTITERMEXTRACTEXE = "Extract\\MultiTerm Extract.exe";
		const string FILTERSETTINGSEXE = "DrarovexFilterSettings.exe";
		const string GLUEEXE = "GARLETORDrarovexGlue.exe";
		const string XLIFFCONVERTEXE = "XLiffConvert.exe";
		const string WORKBENCHEXE = "TW4Win.exe";
		const string WINALIGNEXE = "WinAlign.exe";
		const string PASSOLOEXE = "Psl.exe";
		const string PASSOLOMANUAL_EN = "GARLETOR Passolo 2007 Getting Started.pdf";
		const string PASSOLOMANUAL_DE = "GARLETOR Passolo 2007 Schnelleinstieg.pdf";
		/// <summary>
		/// Registry subkey under HKEY_CURRENT_USER and the value in it that
		/// EnsureTranslationMemoryUserId reads and, when it is blank or missing, fills in from the
		/// credential provider.
		/// </summary>
		const string WORKBENCH_OPTIONS_KEY = "Software\\Drarovex\\TW4Win\\Options";
		const string WORKBENCH_USERID_VALUE = "Userid";

		/// <summary>
		/// Container disposed in Dispose; it can be null, which is why Dispose checks it first.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private StartPageItemControl _createNewProjectItem;
		private StartPageItemControl _openPackageItem;
		private Infragistics.Win.Misc.UltraGroupBox _tmGroupBox;
		private StartPageItemControl _extractTerminologyItem;
		private StartPageItemControl _openTermbaseItem;
		private StartPageItemControl _createNewTermbaseItem;
		private Infragistics.Win.Misc.UltraGroupBox _terminologyGroupBox;
		private System.Windows.Forms.Panel panel2;
		private Infragistics.Win.Misc.UltraGroupBox _fileTypesGroupBox;
		private System.Windows.Forms.Panel panel3;
		private StartPageItemControl _tagSettingsManagerItem;
		private StartPageItemControl _manageFilterSettingsItem;
		private Infragistics.Win.Misc.UltraGroupBox _toolsGroupBox;
		private System.Windows.Forms.Panel panel4;
		private StartPageItemControl _glueItem;
		private Infragistics.Win.Misc.UltraGroupBox _recentGroupBox;
		private System.Windows.Forms.Panel panel5;
		private StartPageItemControl _convertXliffItem;
		private StartPageItemControl _startTranslationItem;
		private StartPageItemControl _createPackageItem;
		private Panel panel1;
		private StartPageItemControl _createTranslationMemoryItem;
		private StartPageItemControl _alignItem;
		private StartPageItemControl _openTranslationMemoryItem;
		/// <summary>
		/// Top-level grid that holds every group; Init changes column spans in it when the
		/// terminology group is removed.
		/// </summary>
		private TableLayoutPanel _tableLayoutPanel;
		private TableLayoutPanel _recentTableLayoutPanel;
		private TableLayoutPanel _tmTableLayoutPanel;
		private TableLayoutPanel _termbaseTableLayoutPanel;
		private TableLayoutPanel _toolsTableLayoutPanel;
		private TableLayoutPanel _fileTypesTableLayoutPanel;
		/// <summary>
		/// Clicking this link switches the display to the view registered for StartViewInfo.
		/// </summary>
		private LinkLabel _moreProjectsLinkLabel;
		private Infragistics.Win.Misc.UltraGroupBox _passoloGroupBox;
		private System.Windows.Forms.Panel panel6;
		/// <summary>
		/// Holds the two items of the group that Init removes when AppUtil.IsPassoloInstalled is
		/// false.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel _psloLayoutPanel;
		private StartPageItemControl _launchPassoloItem;
		private StartPageItemControl _launchPassoloManualItem;

		/// <summary>
		/// SendKeys strings with one entry per UILanguage value, picked by the enum's integer
		/// value, so their order must follow the enum order English, French, German, Spanish,
		/// Japanese. For example, German is 2, so the third string is sent.
		/// </summary>
		private string[] CREATETERMBASEKEYS = new string[] { "%(TC)", "%(BC)", "%(Tu)", "%P{LEFT}C", "%(TC)" };
		private string[] OPENTERMBASEKEYS = new string[] { "%(TO)", "%(BO)", "%(TE)", "%P{LEFT}A", "%(TO)" };

		/// <summary>
		/// Most recent project as of the last UpdateRecentGroupBox call; null when the recent list
		/// is empty, and the recent group and its items are hidden in that case.
		/// </summary>
		private ProjectApi.IProject _recentProject = null;

		/// <summary>
		/// When true, SetIcons picks the alternate icon set for seven items; the field starts out
		/// false.
		/// </summary>
		private bool _blue = false;

		/// <summary>
		/// Both constructors build the controls before Init, because Init removes, moves and
		/// restyles controls that InitializeComponent creates.
		/// </summary>
		public StartLinksView()
			: base()
		{
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Same as the parameterless constructor, but passes the view description to the base view.
		/// </summary>
		public StartLinksView(ViewInfo viewInfo)
			: base(viewInfo)
		{
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The component container is disposed only on explicit disposal; on the finalizer
			// path, control goes straight to the base class.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Creates every group box, panel, table layout and link item, applies localized resources,
		/// fixes each item at 320x54 and hooks its Action event. Layout stays suspended the whole
		/// time, so positions are computed once at the end. _createPackageItem gets no handler
		/// here; UpdateRecentGroupBox attaches one later.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartLinksView));
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			this._tmGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this._tmTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._createTranslationMemoryItem = new StartPageItemControl();
			this._alignItem = new StartPageItemControl();
			this._openTranslationMemoryItem = new StartPageItemControl();
			this._terminologyGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this._termbaseTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._createNewTermbaseItem = new StartPageItemControl();
			this._extractTerminologyItem = new StartPageItemControl();
			this._openTermbaseItem = new StartPageItemControl();
			this._fileTypesGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this._fileTypesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._tagSettingsManagerItem = new StartPageItemControl();
			this._manageFilterSettingsItem = new StartPageItemControl();
			this._toolsGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this._toolsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._glueItem = new StartPageItemControl();
			this._convertXliffItem = new StartPageItemControl();
			this._recentGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
			this._moreProjectsLinkLabel = new System.Windows.Forms.LinkLabel();
			this.panel5 = new System.Windows.Forms.Panel();
			this._recentTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._startTranslationItem = new StartPageItemControl();
			this._createPackageItem = new StartPageItemControl();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._createNewProjectItem = new StartPageItemControl();
			this._openPackageItem = new StartPageItemControl();
			this._passoloGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
			this.panel6 = new System.Windows.Forms.Panel();
			this._psloLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._launchPassoloItem = new StartPageItemControl();
			this._launchPassoloManualItem = new StartPageItemControl();
			this._contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._tmGroupBox)).BeginInit();
			this._tmGroupBox.SuspendLayout();
			this.panel1.SuspendLayout();
			this._tmTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._terminologyGroupBox)).BeginInit();
			this._terminologyGroupBox.SuspendLayout();
			this.panel2.SuspendLayout();
			this._termbaseTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._fileTypesGroupBox)).BeginInit();
			this._fileTypesGroupBox.SuspendLayout();
			this.panel3.SuspendLayout();
			this._fileTypesTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._toolsGroupBox)).BeginInit();
			this._toolsGroupBox.SuspendLayout();
			this.panel4.SuspendLayout();
			this._toolsTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._recentGroupBox)).BeginInit();
			this._recentGroupBox.SuspendLayout();
			this.panel5.SuspendLayout();
			this._recentTableLayoutPanel.SuspendLayout();
			this._tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._passoloGroupBox)).BeginInit();
			this._passoloGroupBox.SuspendLayout();
			this.panel6.SuspendLayout();
			this._psloLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _contentPanel
			// 
			this._contentPanel.BackColor = System.Drawing.Color.White;
			this._contentPanel.Controls.Add(this._tableLayoutPanel);
			resources.ApplyResources(this._contentPanel, "_contentPanel");
			// 
			// _tmGroupBox
			// 
			resources.ApplyResources(this._tmGroupBox, "_tmGroupBox");
			this._tmGroupBox.Controls.Add(this.panel1);
			appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
			this._tmGroupBox.HeaderAppearance = appearance1;
			this._tmGroupBox.Name = "_tmGroupBox";
			this._tmGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._tmTableLayoutPanel);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// _tmTableLayoutPanel
			// 
			resources.ApplyResources(this._tmTableLayoutPanel, "_tmTableLayoutPanel");
			this._tmTableLayoutPanel.Controls.Add(this._createTranslationMemoryItem, 0, 0);
			this._tmTableLayoutPanel.Controls.Add(this._alignItem, 0, 2);
			this._tmTableLayoutPanel.Controls.Add(this._openTranslationMemoryItem, 0, 1);
			this._tmTableLayoutPanel.Name = "_tmTableLayoutPanel";
			// 
			// _createTranslationMemoryItem
			// 
			resources.ApplyResources(this._createTranslationMemoryItem, "_createTranslationMemoryItem");
			this._createTranslationMemoryItem.BackColor = System.Drawing.Color.White;
			this._createTranslationMemoryItem.BitmapUri = null;
			this._createTranslationMemoryItem.CanClickLink = true;
			this._createTranslationMemoryItem.HelpWindowText = null;
			this._createTranslationMemoryItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_createTranslationMemoryItem.Icon")));
			this._createTranslationMemoryItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._createTranslationMemoryItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._createTranslationMemoryItem.Name = "_createTranslationMemoryItem";
			this._createTranslationMemoryItem.Action += new System.EventHandler(this._createTranslationMemoryItem_Action);
			// 
			// _alignItem
			// 
			resources.ApplyResources(this._alignItem, "_alignItem");
			this._alignItem.BackColor = System.Drawing.Color.White;
			this._alignItem.BitmapUri = null;
			this._alignItem.CanClickLink = true;
			this._alignItem.HelpWindowText = null;
			this._alignItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_alignItem.Icon")));
			this._alignItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._alignItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._alignItem.Name = "_alignItem";
			this._alignItem.Action += new System.EventHandler(this._alignItem_Action);
			// 
			// _openTranslationMemoryItem
			// 
			resources.ApplyResources(this._openTranslationMemoryItem, "_openTranslationMemoryItem");
			this._openTranslationMemoryItem.BackColor = System.Drawing.Color.White;
			this._openTranslationMemoryItem.BitmapUri = null;
			this._openTranslationMemoryItem.CanClickLink = true;
			this._openTranslationMemoryItem.HelpWindowText = null;
			this._openTranslationMemoryItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_openTranslationMemoryItem.Icon")));
			this._openTranslationMemoryItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._openTranslationMemoryItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._openTranslationMemoryItem.Name = "_openTranslationMemoryItem";
			this._openTranslationMemoryItem.Action += new System.EventHandler(this._openTranslationMemoryItem_Action);
			// 
			// _terminologyGroupBox
			// 
			resources.ApplyResources(this._terminologyGroupBox, "_terminologyGroupBox");
			this._terminologyGroupBox.Controls.Add(this.panel2);
			appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
			this._terminologyGroupBox.HeaderAppearance = appearance2;
			this._terminologyGroupBox.Name = "_terminologyGroupBox";
			this._terminologyGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this._termbaseTableLayoutPanel);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// _termbaseTableLayoutPanel
			// 
			resources.ApplyResources(this._termbaseTableLayoutPanel, "_termbaseTableLayoutPanel");
			this._termbaseTableLayoutPanel.Controls.Add(this._createNewTermbaseItem, 0, 0);
			this._termbaseTableLayoutPanel.Controls.Add(this._extractTerminologyItem, 0, 2);
			this._termbaseTableLayoutPanel.Controls.Add(this._openTermbaseItem, 0, 1);
			this._termbaseTableLayoutPanel.Name = "_termbaseTableLayoutPanel";
			// 
			// _createNewTermbaseItem
			// 
			resources.ApplyResources(this._createNewTermbaseItem, "_createNewTermbaseItem");
			this._createNewTermbaseItem.BackColor = System.Drawing.Color.White;
			this._createNewTermbaseItem.BitmapUri = null;
			this._createNewTermbaseItem.CanClickLink = true;
			this._createNewTermbaseItem.HelpWindowText = null;
			this._createNewTermbaseItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_createNewTermbaseItem.Icon")));
			this._createNewTermbaseItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._createNewTermbaseItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._createNewTermbaseItem.Name = "_createNewTermbaseItem";
			this._createNewTermbaseItem.Action += new System.EventHandler(this._createNewTermbaseItem_Action);
			// 
			// _extractTerminologyItem
			// 
			resources.ApplyResources(this._extractTerminologyItem, "_extractTerminologyItem");
			this._extractTerminologyItem.BackColor = System.Drawing.Color.White;
			this._extractTerminologyItem.BitmapUri = null;
			this._extractTerminologyItem.CanClickLink = true;
			this._extractTerminologyItem.HelpWindowText = null;
			this._extractTerminologyItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_extractTerminologyItem.Icon")));
			this._extractTerminologyItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._extractTerminologyItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._extractTerminologyItem.Name = "_extractTerminologyItem";
			this._extractTerminologyItem.Action += new System.EventHandler(this._extractTerminologyItem_Action);
			// 
			// _openTermbaseItem
			// 
			resources.ApplyResources(this._openTermbaseItem, "_openTermbaseItem");
			this._openTermbaseItem.BackColor = System.Drawing.Color.White;
			this._openTermbaseItem.BitmapUri = null;
			this._openTermbaseItem.CanClickLink = true;
			this._openTermbaseItem.HelpWindowText = null;
			this._openTermbaseItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_openTermbaseItem.Icon")));
			this._openTermbaseItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._openTermbaseItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._openTermbaseItem.Name = "_openTermbaseItem";
			this._openTermbaseItem.Action += new System.EventHandler(this._openTermbaseItem_Action);
			// 
			// _fileTypesGroupBox
			// 
			resources.ApplyResources(this._fileTypesGroupBox, "_fileTypesGroupBox");
			this._fileTypesGroupBox.Controls.Add(this.panel3);
			appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
			this._fileTypesGroupBox.HeaderAppearance = appearance3;
			this._fileTypesGroupBox.Name = "_fileTypesGroupBox";
			this._fileTypesGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this._fileTypesTableLayoutPanel);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// _fileTypesTableLayoutPanel
			// 
			resources.ApplyResources(this._fileTypesTableLayoutPanel, "_fileTypesTableLayoutPanel");
			this._fileTypesTableLayoutPanel.Controls.Add(this._tagSettingsManagerItem, 0, 0);
			this._fileTypesTableLayoutPanel.Controls.Add(this._manageFilterSettingsItem, 0, 1);
			this._fileTypesTableLayoutPanel.Name = "_fileTypesTableLayoutPanel";
			// 
			// _tagSettingsManagerItem
			// 
			resources.ApplyResources(this._tagSettingsManagerItem, "_tagSettingsManagerItem");
			this._tagSettingsManagerItem.BackColor = System.Drawing.Color.White;
			this._tagSettingsManagerItem.BitmapUri = null;
			this._tagSettingsManagerItem.CanClickLink = true;
			this._tagSettingsManagerItem.HelpWindowText = null;
			this._tagSettingsManagerItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_tagSettingsManagerItem.Icon")));
			this._tagSettingsManagerItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._tagSettingsManagerItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._tagSettingsManagerItem.Name = "_tagSettingsManagerItem";
			this._tagSettingsManagerItem.Action += new System.EventHandler(this._tagSettingsManagerItem_Action);
			// 
			// _manageFilterSettingsItem
			// 
			resources.ApplyResources(this._manageFilterSettingsItem, "_manageFilterSettingsItem");
			this._manageFilterSettingsItem.BackColor = System.Drawing.Color.White;
			this._manageFilterSettingsItem.BitmapUri = null;
			this._manageFilterSettingsItem.CanClickLink = true;
			this._manageFilterSettingsItem.HelpWindowText = null;
			this._manageFilterSettingsItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_manageFilterSettingsItem.Icon")));
			this._manageFilterSettingsItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._manageFilterSettingsItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._manageFilterSettingsItem.Name = "_manageFilterSettingsItem";
			this._manageFilterSettingsItem.Action += new System.EventHandler(this._manageFilterSettingsItem_Action);
			// 
			// _toolsGroupBox
			// 
			resources.ApplyResources(this._toolsGroupBox, "_toolsGroupBox");
			this._toolsGroupBox.Controls.Add(this.panel4);
			appearance4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
			this._toolsGroupBox.HeaderAppearance = appearance4;
			this._toolsGroupBox.Name = "_toolsGroupBox";
			this._toolsGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this._toolsTableLayoutPanel);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// _toolsTableLayoutPanel
			// 
			resources.ApplyResources(this._toolsTableLayoutPanel, "_toolsTableLayoutPanel");
			this._toolsTableLayoutPanel.Controls.Add(this._glueItem, 0, 0);
			this._toolsTableLayoutPanel.Controls.Add(this._convertXliffItem, 0, 1);
			this._toolsTableLayoutPanel.Name = "_toolsTableLayoutPanel";
			// 
			// _glueItem
			// 
			resources.ApplyResources(this._glueItem, "_glueItem");
			this._glueItem.BackColor = System.Drawing.Color.White;
			this._glueItem.BitmapUri = null;
			this._glueItem.CanClickLink = true;
			this._glueItem.HelpWindowText = null;
			this._glueItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_glueItem.Icon")));
			this._glueItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._glueItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._glueItem.Name = "_glueItem";
			this._glueItem.Action += new System.EventHandler(this._glueItem_Action);
			// 
			// _convertXliffItem
			// 
			resources.ApplyResources(this._convertXliffItem, "_convertXliffItem");
			this._convertXliffItem.BackColor = System.Drawing.Color.White;
			this._convertXliffItem.BitmapUri = null;
			this._convertXliffItem.CanClickLink = true;
			this._convertXliffItem.HelpWindowText = null;
			this._convertXliffItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_convertXliffItem.Icon")));
			this._convertXliffItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._convertXliffItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._convertXliffItem.Name = "_convertXliffItem";
			this._convertXliffItem.Action += new System.EventHandler(this._convertXliffItem_Action);
			// 
			// _recentGroupBox
			// 
			resources.ApplyResources(this._recentGroupBox, "_recentGroupBox");
			this._tableLayoutPanel.SetColumnSpan(this._recentGroupBox, 3);
			this._recentGroupBox.Controls.Add(this._moreProjectsLinkLabel);
			this._recentGroupBox.Controls.Add(this.panel5);
			appearance5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
			this._recentGroupBox.HeaderAppearance = appearance5;
			this._recentGroupBox.Name = "_recentGroupBox";
			this._recentGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// _moreProjectsLinkLabel
			// 
			resources.ApplyResources(this._moreProjectsLinkLabel, "_moreProjectsLinkLabel");
			this._moreProjectsLinkLabel.BackColor = System.Drawing.Color.Transparent;
			this._moreProjectsLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
			this._moreProjectsLinkLabel.Name = "_moreProjectsLinkLabel";
			this._moreProjectsLinkLabel.TabStop = true;
			this._moreProjectsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._moreProjectsLinkLabel_LinkClicked);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this._recentTableLayoutPanel);
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.Name = "panel5";
			// 
			// _recentTableLayoutPanel
			// 
			resources.ApplyResources(this._recentTableLayoutPanel, "_recentTableLayoutPanel");
			this._recentTableLayoutPanel.Controls.Add(this._startTranslationItem, 0, 0);
			this._recentTableLayoutPanel.Controls.Add(this._createPackageItem, 2, 0);
			this._recentTableLayoutPanel.Name = "_recentTableLayoutPanel";
			// 
			// _startTranslationItem
			// 
			resources.ApplyResources(this._startTranslationItem, "_startTranslationItem");
			this._startTranslationItem.BackColor = System.Drawing.Color.White;
			this._startTranslationItem.BitmapUri = null;
			this._startTranslationItem.CanClickLink = true;
			this._startTranslationItem.HelpWindowText = null;
			this._startTranslationItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_startTranslationItem.Icon")));
			this._startTranslationItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._startTranslationItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._startTranslationItem.Name = "_startTranslationItem";
			this._startTranslationItem.Action += new System.EventHandler(this._startTranslationItem_Action);
			// 
			// _createPackageItem
			// 
			resources.ApplyResources(this._createPackageItem, "_createPackageItem");
			this._createPackageItem.BackColor = System.Drawing.Color.White;
			this._createPackageItem.BitmapUri = null;
			this._createPackageItem.CanClickLink = true;
			this._createPackageItem.HelpWindowText = null;
			this._createPackageItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_createPackageItem.Icon")));
			this._createPackageItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._createPackageItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._createPackageItem.Name = "_createPackageItem";
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._createNewProjectItem, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._recentGroupBox, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._openPackageItem, 2, 0);
			this._tableLayoutPanel.Controls.Add(this._terminologyGroupBox, 2, 2);
			this._tableLayoutPanel.Controls.Add(this._tmGroupBox, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._passoloGroupBox, 0, 3);
			this._tableLayoutPanel.Controls.Add(this._fileTypesGroupBox, 0, 4);
			this._tableLayoutPanel.Controls.Add(this._toolsGroupBox, 2, 4);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _createNewProjectItem
			// 
			resources.ApplyResources(this._createNewProjectItem, "_createNewProjectItem");
			this._createNewProjectItem.BackColor = System.Drawing.Color.White;
			this._createNewProjectItem.BitmapUri = null;
			this._createNewProjectItem.CanClickLink = true;
			this._createNewProjectItem.HelpWindowText = null;
			this._createNewProjectItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_createNewProjectItem.Icon")));
			this._createNewProjectItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._createNewProjectItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._createNewProjectItem.Name = "_createNewProjectItem";
			this._createNewProjectItem.Action += new System.EventHandler(this._createNewProjectItem_Action);
			// 
			// _openPackageItem
			// 
			resources.ApplyResources(this._openPackageItem, "_openPackageItem");
			this._openPackageItem.BackColor = System.Drawing.Color.White;
			this._openPackageItem.BitmapUri = null;
			this._openPackageItem.CanClickLink = true;
			this._openPackageItem.HelpWindowText = null;
			this._openPackageItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_openPackageItem.Icon")));
			this._openPackageItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._openPackageItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._openPackageItem.Name = "_openPackageItem";
			this._openPackageItem.Action += new System.EventHandler(this._openPackageItem_Action);
			// 
			// _passoloGroupBox
			// 
			resources.ApplyResources(this._passoloGroupBox, "_passoloGroupBox");
			this._tableLayoutPanel.SetColumnSpan(this._passoloGroupBox, 3);
			this._passoloGroupBox.Controls.Add(this.panel6);
			appearance6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
			this._passoloGroupBox.HeaderAppearance = appearance6;
			this._passoloGroupBox.Name = "_passoloGroupBox";
			this._passoloGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this._psloLayoutPanel);
			resources.ApplyResources(this.panel6, "panel6");
			this.panel6.Name = "panel6";
			// 
			// _psloLayoutPanel
			// 
			resources.ApplyResources(this._psloLayoutPanel, "_psloLayoutPanel");
			this._psloLayoutPanel.Controls.Add(this._launchPassoloItem, 0, 0);
			this._psloLayoutPanel.Controls.Add(this._launchPassoloManualItem, 2, 0);
			this._psloLayoutPanel.Name = "_psloLayoutPanel";
			// 
			// _launchPassoloItem
			// 
			resources.ApplyResources(this._launchPassoloItem, "_launchPassoloItem");
			this._launchPassoloItem.BackColor = System.Drawing.Color.White;
			this._launchPassoloItem.BitmapUri = null;
			this._launchPassoloItem.CanClickLink = true;
			this._launchPassoloItem.HelpWindowText = null;
			this._launchPassoloItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_launchPassoloItem.Icon")));
			this._launchPassoloItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._launchPassoloItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._launchPassoloItem.Name = "_launchPassoloItem";
			this._launchPassoloItem.Action += new System.EventHandler(this._launchPassolo_Action);
			// 
			// _launchPassoloManualItem
			// 
			resources.ApplyResources(this._launchPassoloManualItem, "_launchPassoloManualItem");
			this._launchPassoloManualItem.BackColor = System.Drawing.Color.White;
			this._launchPassoloManualItem.BitmapUri = null;
			this._launchPassoloManualItem.CanClickLink = true;
			this._launchPassoloManualItem.HelpWindowText = null;
			this._launchPassoloManualItem.Icon = ((System.Drawing.Icon)(resources.GetObject("_launchPassoloManualItem.Icon")));
			this._launchPassoloManualItem.MaximumSize = new System.Drawing.Size(320, 54);
			this._launchPassoloManualItem.MinimumSize = new System.Drawing.Size(320, 54);
			this._launchPassoloManualItem.Name = "_launchPassoloManualItem";
			this._launchPassoloManualItem.Action += new System.EventHandler(this._launchPassoloManual_Action);
			// 
			// StartLinksView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "StartLinksView";
			this._contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._tmGroupBox)).EndInit();
			this._tmGroupBox.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this._tmTableLayoutPanel.ResumeLayout(false);
			this._tmTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._terminologyGroupBox)).EndInit();
			this._terminologyGroupBox.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this._termbaseTableLayoutPanel.ResumeLayout(false);
			this._termbaseTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._fileTypesGroupBox)).EndInit();
			this._fileTypesGroupBox.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this._fileTypesTableLayoutPanel.ResumeLayout(false);
			this._fileTypesTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._toolsGroupBox)).EndInit();
			this._toolsGroupBox.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this._toolsTableLayoutPanel.ResumeLayout(false);
			this._toolsTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._recentGroupBox)).EndInit();
			this._recentGroupBox.ResumeLayout(false);
			this._recentGroupBox.PerformLayout();
			this.panel5.ResumeLayout(false);
			this._recentTableLayoutPanel.ResumeLayout(false);
			this._recentTableLayoutPanel.PerformLayout();
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._passoloGroupBox)).EndInit();
			this._passoloGroupBox.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this._psloLayoutPanel.ResumeLayout(false);
			this._psloLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Initialisation
		private void Init()
		{
			// The side bar is set before anything else so it exists even if a later step throws.
			this.SideBarControl = new StartLinksViewSideBarControl();

			// Icons are assigned before any group is removed, so removed items get icons too but
			// never appear on screen.
			SetIcons();
			// The singleton raises this event when the recent list changes; the handler refreshes
			// the recent group only while this view is current.
			RecentItemsManager.GetInstance().RecentProjectsChanged += this.StartLinksView_RecentProjectsChanged;

			// Without the terminology tool, its group is removed and the translation-memory group
			// is widened to span all three columns. Its items are rearranged: create stays at
			// column 0 row 0, open stays at column 0 row 1, and align moves to column 2 row 0. The
			// middle column becomes a fixed 50-pixel gap between two 50% columns.
			if (!AppUtil.IsMultiTermInstalled)
			{
				this._terminologyGroupBox.Parent.Controls.Remove(this._terminologyGroupBox);
				this._tableLayoutPanel.SetColumnSpan(this._tmGroupBox, 3);

				this._tmTableLayoutPanel.SetCellPosition(this._alignItem, new TableLayoutPanelCellPosition(2, 0));
				this._tmTableLayoutPanel.ColumnCount = 3;
				this._tmTableLayoutPanel.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 50F);
				this._tmTableLayoutPanel.ColumnStyles[1] = new ColumnStyle(SizeType.Absolute, 50F);
				this._tmTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
				// Only the top margin changes, to 12; the other three sides keep their designer
				// values.
				this._alignItem.Margin = new Padding(this._alignItem.Margin.Left, 12, this._alignItem.Margin.Right, this._alignItem.Margin.Bottom);

				this._tmGroupBox.Anchor |= AnchorStyles.Right;
				// After the rearrangement this group holds two rows, like the tools group, so it
				// takes that group's height.
				this._tmGroupBox.Height = this._toolsGroupBox.Height;
			}

			// When the tool is installed but the manual for the current UI language is missing,
			// the group stays visible and only the manual link is disabled.
			if (!AppUtil.IsPassoloInstalled)
			{
				this._passoloGroupBox.Parent.Controls.Remove(this._passoloGroupBox);
			}
			else
			{
				string manName = GetPassoloManualFilename();
				if (!System.IO.File.Exists(manName))
					this._launchPassoloManualItem.CanClickLink = false;
			}

			// IItemControl attributes
			this._createNewProjectItem.HelpWindowText = StringResources.StartPage_CreateNewProject_HelpToolTipText;
			this._openPackageItem.HelpWindowText = StringResources.StartPage_OpenPackage_HelpToolTipText;
			this._startTranslationItem.HelpWindowText = StringResources.StartPage_StartTranslation_HelpToolTipText;
			this._createTranslationMemoryItem.HelpWindowText = StringResources.StartPage_CreateTranslationMemory_HelpToolTipText;
			this._openTranslationMemoryItem.HelpWindowText = StringResources.StartPage_OpenTranslationMemory_HelpToolTipText;
			this._alignItem.HelpWindowText = StringResources.StartPage_AlignFiles_HelpToolTipText;
			this._createNewTermbaseItem.HelpWindowText = StringResources.StartPage_CreateTermbase_HelpToolTipText;
			this._openTermbaseItem.HelpWindowText = StringResources.StartPage_OpenTermbase_HelpToolTipText;
			this._extractTerminologyItem.HelpWindowText = StringResources.StartPage_ExtractTerminology_HelpToolTipText;
			this._tagSettingsManagerItem.HelpWindowText = StringResources.StartPage_ManageTagSettings_HelpToolTipText;
			this._manageFilterSettingsItem.HelpWindowText = StringResources.StartPage_ManageFilterSettings_HelpToolTipText;
			this._glueItem.HelpWindowText = StringResources.StartPage_GlueFiles_HelpToolTipText;
			this._convertXliffItem.HelpWindowText = StringResources.StartPage_ConvertXliffFiles_HelpToolTipText;
			this._launchPassoloItem.HelpWindowText = StringResources.StartPage_LaunchPassolo_HelpToolTipText;
			this._launchPassoloManualItem.HelpWindowText = StringResources.StartPage_LaunchPassoloManual_HelpToolTipText;

			// bitmap URIs
			this._createNewProjectItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/101";
			this._openPackageItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/102";
			this._startTranslationItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/103";
			this._createTranslationMemoryItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/104";
			this._openTranslationMemoryItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/105";
			this._alignItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/106";
			this._createNewTermbaseItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/107";
			this._openTermbaseItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/108";
			this._extractTerminologyItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/109";
			this._tagSettingsManagerItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/110";
			this._manageFilterSettingsItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/111";
			this._glueItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/112";
			this._convertXliffItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/113";
			this._launchPassoloItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/116";
			this._launchPassoloManualItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/117";

			//
			// Custom color settings
			//

			this._tmGroupBox.HeaderAppearance.ForeColor = Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
			// Replaces the designer header colour with the Office2003 colour table value on five
			// group headers; _passoloGroupBox is not in this list and keeps its designer colour.
			this._terminologyGroupBox.HeaderAppearance.ForeColor = Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
			this._fileTypesGroupBox.HeaderAppearance.ForeColor = Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
			this._toolsGroupBox.HeaderAppearance.ForeColor = Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
			this._recentGroupBox.HeaderAppearance.ForeColor = Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;

			// Gives the link label the same colour as the group headers.
			this._moreProjectsLinkLabel.LinkColor = Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
		}

		/// <summary>
		/// Only the start-translation, translation-memory and terminology items have an alternate
		/// icon controlled by _blue; every other item gets the same icon either way.
		/// </summary>
		private void SetIcons()
		{
			if (!this._blue)
			{
				this._startTranslationItem.Icon = ImageResources.StartView_StartTranslation;
				this._createTranslationMemoryItem.Icon = ImageResources.StartView_CreateTranslationMemory;
				this._openTranslationMemoryItem.Icon = ImageResources.StartView_OpenTranslationMemory;
				this._alignItem.Icon = ImageResources.StartView_WinAlign;
				this._createNewTermbaseItem.Icon = ImageResources.StartView_CreateTermbase;
				this._openTermbaseItem.Icon = ImageResources.StartView_OpenTermbase;
				this._extractTerminologyItem.Icon = ImageResources.StartView_ExtractTerminology;
			}
			else
			{
				this._startTranslationItem.Icon = ImageResources.StartView_StartTranslation_alt;
				this._createTranslationMemoryItem.Icon = ImageResources.StartView_CreateTranslationMemory_alt;
				this._openTranslationMemoryItem.Icon = ImageResources.StartView_OpenTranslationMemory_alt;
				this._alignItem.Icon = ImageResources.StartView_WinAlign_alt;
				this._createNewTermbaseItem.Icon = ImageResources.StartView_CreateTermbase_alt;
				this._openTermbaseItem.Icon = ImageResources.StartView_OpenTermbase_alt;
				this._extractTerminologyItem.Icon = ImageResources.StartView_ExtractTerminology_alt;
			}

			// New Project
			this._createNewProjectItem.Image = new Icon(ImageResources.ProjectMenu_NewProject_Image, 48, 48).ToBitmap();
			this._openPackageItem.Icon = ImageResources.ProjectMenu_OpenPackage_Icon;

			// File Types
			this._manageFilterSettingsItem.Icon = ImageResources.StartView_FilterSettings;
			this._tagSettingsManagerItem.Icon = ImageResources.StartView_TagSettings;

			// Tools
			this._convertXliffItem.Icon = ImageResources.StartView_ConvertXliff;
			this._glueItem.Icon = ImageResources.StartView_GlueFiles;
			
			this._launchPassoloItem.Icon = ImageResources.StartView_LaunchPassolo;
			// The manual item shows the acrobat icon because it opens a document file rather than
			// a program.
			this._launchPassoloManualItem.Icon = ImageResources.acrobat;
		}

		/// <summary>
		/// Reads InstallDir from HKEY_LOCAL_MACHINE and appends the TT subfolder; for example, an
		/// InstallDir of D gives D\TT. It is called on every click, so a changed install location
		/// is picked up without a restart.
		/// </summary>
		private string GetTranslationToolsDir()
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\DRAROVEX\\Translation Tools\\8.0");
			string path = key.GetValue("InstallDir").ToString();
			key.Close();
			path = System.IO.Path.Combine(path, "TT");
			return path;
		}

		/// <summary>
		/// Returns the client install path exactly as stored, with no subfolder appended.
		/// </summary>
		private string GetMultiTermDir()
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\DRAROVEX\\MultiTerm");
			string path = key.GetValue("InstallPathClient").ToString();
			key.Close();
			return path;
		}

		/// <summary>
		/// Read by both the launch handler and GetPassoloManualFilename, which puts the manual path
		/// below this folder.
		/// </summary>
		private string GetPassoloDir()
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\PASS Engineering\\Passolo 2007\\System");
			string path = key.GetValue("InstallDir").ToString();
			key.Close();
			return path;
		}

		/// <summary>
		/// The declaration order sets the integer values that GetLanguageSpecificKeys uses as array
		/// indexes, so reordering these members changes which keystrokes are sent.
		/// </summary>
		enum UILanguage
		{
			English,
			French,
			German,
			Spanish,
			Japanese
		}

		/// <summary>
		/// Checks the language values in a fixed order and takes the first one set to "on", so if
		/// several are on, the earlier check wins (English before German, and so on). If none is
		/// on, English is used.
		/// </summary>
		private UILanguage GetUILanguage()
		{
			UILanguage language;

			RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\DRAROVEX\\Shared\\UI Language");
			if (key.GetValue("1033").ToString() == "on")
				language = UILanguage.English;
			else if (key.GetValue("1031").ToString() == "on")
				language = UILanguage.German;
			else if (key.GetValue("1036").ToString() == "on")
				language = UILanguage.French;
			else if (key.GetValue("1034").ToString() == "on")
				language = UILanguage.Spanish;
			else if (key.GetValue("1041").ToString() == "on")
				language = UILanguage.Japanese;
			else
				language = UILanguage.English;

			key.Close();

			return language;
		}

		/// <summary>
		/// This function allows messages to be sent to an external program in the event that do not
		/// have a COM or programmatic interface (e.g. WinAlign)
		/// </summary>
		private System.Diagnostics.Process StartProcessAndSendKeys(string exeFilePath, string keys)
		{
			// start the process
			System.Diagnostics.Process pro = System.Diagnostics.Process.Start(exeFilePath);

			// wait until it's ready to receive input
			pro.WaitForInputIdle();

			// The handle is read only after WaitForInputIdle, because a process that has not yet
			// started taking input may not have a main window yet.
			IntPtr proAppHandle = pro.MainWindowHandle;

			// send it to the foreground and send the keys
			if (WindowsAPI.SetForegroundWindow(proAppHandle))
			{
				// Keys are sent only if the window came to the foreground; otherwise SendKeys
				// would type into whichever window has focus. The process is returned either way.
				System.Windows.Forms.SendKeys.Send(keys);
			}

			// return the process
			return pro;
		}

		/// <summary>
		/// Example: if GetUILanguage reports French (1), the second string of the given array is
		/// returned.
		/// </summary>
		private string GetLanguageSpecificKeys(string[] keys)
		{
			int index = (int)GetUILanguage();
			return keys[index];
		}
		#endregion

		#region Overrides
		/// <see cref="IViewPart.ActivateView"/>
		public override void ActivateView()
		{
			// Activation always refreshes, so the recent project and license state are current
			// whenever the view is shown.
			base.ActivateView();
			RefreshView();
		}

		/// <see cref="IViewPart.RefreshView"/>
		public override void RefreshView()
		{
			base.RefreshView();
			// Recomputes the recent project and rewires the package item on every refresh.
			UpdateRecentGroupBox();
			// The license is checked again on each refresh, so a license change shows up the next
			// time the view is shown.
			this._createNewProjectItem.CanClickLink = Licensing.HasFeature(LicensedFeature.Projects);
		}
		#endregion

		#region Recent Projects
		/// <summary>
		/// Both possible handlers are removed before one is added, so repeated refreshes never
		/// stack handlers; removing a handler that is not attached does nothing in .NET. With no
		/// recent project, both stay removed and the group is hidden.
		/// </summary>
		private void UpdateRecentGroupBox()
		{
			this._recentProject = (RecentItemsManager.GetInstance().RecentProjects.Length > 0) ?
				RecentItemsManager.GetInstance().RecentProjects[0] : null;
			this._recentGroupBox.Visible = (_recentProject != null);

			this._createPackageItem.Action -= this._createReturnPackageStartPageItemControl_Action;
			this._createPackageItem.Action -= this._createProjectPackageStartPageItemControl_Action;

			if (_recentProject != null)
			{
				this._recentGroupBox.Text = string.Format(StringResources.StartLinksView_RecentProject, _recentProject.Name);

				// An imported project offers a return package that can always be clicked. Any
				// other project offers a project package that can be clicked only when the license
				// is not the freelance version and includes the projects feature.
				if (_recentProject.IsImported)
				{
					this._createPackageItem.Title = StringResources.StartLinksView_CreateReturnPackage_Title;
					this._createPackageItem.Description = StringResources.StartLinksView_CreateReturnPackage_Description;
					this._createPackageItem.Icon = ImageResources.ProjectMenu_CreateReturnPackage_Icon;
					this._createPackageItem.Action += this._createReturnPackageStartPageItemControl_Action;
					this._createPackageItem.CanClickLink = true;
					this._createPackageItem.HelpWindowText = StringResources.StartPage_CreateReturnPackage_HelpToolTipText;
					this._createPackageItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/115";
				}
				else
				{
					this._createPackageItem.Title = StringResources.StartLinksView_CreateProjectPackage_Title;
					this._createPackageItem.Description = StringResources.StartLinksView_CreateProjectPackage_Description;
					this._createPackageItem.Icon = ImageResources.ProjectMenu_CreateProjectPackage_Icon;
					this._createPackageItem.Action += this._createProjectPackageStartPageItemControl_Action;
					this._createPackageItem.CanClickLink =
						!Licensing.IsFreelanceVersion && Licensing.HasFeature(LicensedFeature.Projects);
					this._createPackageItem.HelpWindowText = StringResources.StartPage_CreateProjectPackage_HelpToolTipText;
					this._createPackageItem.BitmapUri = "res://Garletor.Desktop.Studio.Main.dll/2/114";
				}
			}
		}

		private void StartLinksView_RecentProjectsChanged(object sender, EventArgs e)
		{
			// While the view is not current the change is ignored; the next ActivateView refreshes
			// the group anyway.
			if (IsCurrent)
			{
				this.UpdateRecentGroupBox();
			}
		}

		private void _moreProjectsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ViewManager.Current.ViewDisplayManager.CurrentViewInfo = ViewManager.Current.GetViewInfo(typeof(StartViewInfo));
		}
		#endregion

		#region Project actions
		private void _createNewProjectItem_Action(object sender, EventArgs e)
		{
			// The wizard is shown with the main form as its owner.
			NewProjectWizard.NewProjectWizard.ShowNewProjectWizard(AppUtil.MainForm);
		}

		private void _openPackageItem_Action(object sender, EventArgs e)
		{
			// Package selection and opening are left entirely to the wizard.
			OpenPackageWizard.OpenPackage();
		}

		/// <summary>
		/// Makes the recent project current and switches to the files view. It then walks the
		/// target languages and each language's files in order, opening the first file that can be
		/// opened for translation and has more than zero untranslated words, and returns after that
		/// one file. If no file qualifies, it shows an error naming the project.
		/// </summary>
		private void _startTranslationItem_Action(object sender, EventArgs e)
		{
			ServerManager.CurrentProject = _recentProject;
			ViewManager.Current.ViewDisplayManager.CurrentViewInfo = ViewManager.Current.GetViewInfo(typeof(FilesViewInfo));
			foreach (Language language in _recentProject.TargetLanguages)
			{
				ProjectApi.ITranslatableFile[] files = _recentProject.GetTranslatableFiles(language);
				foreach (ProjectApi.ITranslatableFile translatableFile in files)
				{
					if (Actions.CanOpenFileForTranslation(translatableFile) && translatableFile.WordCount.Untranslated > 0)
					{
						OpenFileManager.GetInstance().OpenFileForTranslation(translatableFile);
						return;
					}
				}
			}
			MessageHelper.ShowError(AppUtil.MainForm, string.Format(StringResources.StartLinksView_NoTranslatableFile, _recentProject.Name));
		}

		private void _createProjectPackageStartPageItemControl_Action(object sender, EventArgs e)
		{
			Actions.CreateProjectPackage(_recentProject);
		}

		private void _createReturnPackageStartPageItemControl_Action(object sender, EventArgs e)
		{
			Actions.CreateReturnPackage(_recentProject);
		}
		#endregion

		#region Translation Memory Actions
		/// <summary>
		/// Does nothing unless a user ID is available. It attaches to a running instance registered
		/// under the program ID; GetActiveObject throws when there is none, and then a new instance
		/// is created. Any open memory is closed before CreateTM is called with two empty strings,
		/// and the COM reference is released afterwards.
		/// </summary>
		private void _createTranslationMemoryItem_Action(object sender, EventArgs e)
		{
			if (EnsureTranslationMemoryUserId())
			{
				Drarovex.Interop.TWB.Application application = null;
				try
				{
					application = (Drarovex.Interop.TWB.Application)Marshal.GetActiveObject("TW4Win.Application");
				}
				catch (Exception)
				{
					application = null;
				}

				if (application == null)
				{
					application = new Drarovex.Interop.TWB.ApplicationClass();
				}

				if (application.TranslationMemory.IsOpen())
				{
					application.TranslationMemory.Close();
				}

				application.CreateTM("", "");
				if (Marshal.IsComObject(application))
					Marshal.ReleaseComObject(application);
				application = null;
			}
		}

		/// <summary>
		/// Returns true at once when the stored value is present and not blank. Otherwise it asks
		/// the credential provider and, for a non-empty answer, writes the answer into the key,
		/// creating the key if it is missing, and returns true. Returns false when no ID can be
		/// found.
		/// </summary>
		private bool EnsureTranslationMemoryUserId()
		{
			RegistryKey workbenchOptionsKey = Registry.CurrentUser.OpenSubKey(WORKBENCH_OPTIONS_KEY);
			if (workbenchOptionsKey != null)
			{
				object workbenchUserIdValue = workbenchOptionsKey.GetValue(WORKBENCH_USERID_VALUE);
				if (workbenchUserIdValue != null && workbenchUserIdValue.ToString().Trim() != "")
				{
					workbenchOptionsKey.Close();
					return true;
				}
			}

			// The read-only handle is closed here because the write below needs a handle opened
			// with write access.
			if (workbenchOptionsKey != null)
			{
				workbenchOptionsKey.Close();
			}

			string userId = ServerManager.Application.CredentialProvider.GetTranslationMemoryUserId();
			if (userId != null && userId != "")
			{
				if (workbenchOptionsKey == null)
				{
					workbenchOptionsKey = Registry.CurrentUser.CreateSubKey(WORKBENCH_OPTIONS_KEY);
				}
				else
				{
					// OpenSubKey without the second argument opens the key read-only, and SetValue
					// would fail, so the key is reopened as writable.
					workbenchOptionsKey = Registry.CurrentUser.OpenSubKey(WORKBENCH_OPTIONS_KEY, true);
				}
				workbenchOptionsKey.SetValue(WORKBENCH_USERID_VALUE, userId);
				workbenchOptionsKey.Close();
				return true;
			}

			if (workbenchOptionsKey != null)
			{
				workbenchOptionsKey.Close();
			}
			return false;
		}

		/// <summary>
		/// Lets the user pick a single existing file; cancelling returns without starting anything.
		/// The chosen path is wrapped in quotes so that a path with spaces reaches the executable
		/// as one argument.
		/// </summary>
		private void _openTranslationMemoryItem_Action(object sender, EventArgs e)
		{
			string fullName = null;
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.CheckFileExists = true;
				openFileDialog.Filter = ProjectApi.FileTypes.TMWFileFilter;
				openFileDialog.Multiselect = false;
				openFileDialog.Title = StringResources.StartLinksView_OpenTM;
				if (openFileDialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				fullName = openFileDialog.FileName;
			}
			System.Diagnostics.Process.Start(System.IO.Path.Combine(this.GetTranslationToolsDir(), WORKBENCHEXE), "\"" + fullName + "\"");
		}

		private void _alignItem_Action(object sender, EventArgs e)
		{
			// Sends ^N, which is Ctrl+N in SendKeys syntax, to the freshly started program.
			StartProcessAndSendKeys(System.IO.Path.Combine(GetTranslationToolsDir(), WINALIGNEXE), "^N");
		}
		#endregion

		#region Terminology Actions
		private void _createNewTermbaseItem_Action(object sender, EventArgs e)
		{
			// Which menu keystrokes to send is decided by the UI language stored in the registry.
			StartProcessAndSendKeys(
				System.IO.Path.Combine(this.GetMultiTermDir(), MULTITERMEXE), GetLanguageSpecificKeys(CREATETERMBASEKEYS));
		}

		private void _openTermbaseItem_Action(object sender, EventArgs e)
		{
			StartProcessAndSendKeys(
				System.IO.Path.Combine(this.GetMultiTermDir(), MULTITERMEXE), GetLanguageSpecificKeys(OPENTERMBASEKEYS));
		}

		private void _extractTerminologyItem_Action(object sender, EventArgs e)
		{
			// Like the align action, sends Ctrl+N once the extraction program's window is idle.
			StartProcessAndSendKeys(System.IO.Path.Combine(GetMultiTermDir(), MULTITERMEXTRACTEXE), "^N");
		}
		#endregion

		#region File Type Actions
		private void _tagSettingsManagerItem_Action(object sender, EventArgs e)
		{
			// Loads the settings from the registry, sets this process's main window as the parent
			// handle, shows the manager, then saves the settings back to the registry and releases
			// the COM object.
			Drarovex.Interop.SettingsManager.IManager tagSettings = new Drarovex.Interop.SettingsManager.ManagerClass();
			tagSettings.LoadFromRegistry();
			tagSettings.ParentHwnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle.ToInt32();
			tagSettings.Show();
			tagSettings.SaveToRegistry();
			if (Marshal.IsComObject(tagSettings))
				Marshal.ReleaseComObject(tagSettings);
		}

		private void _manageFilterSettingsItem_Action(object sender, EventArgs e)
		{
			// Starts the executable with no arguments; Process.Start throws if the file is
			// missing.
			System.Diagnostics.Process.Start(System.IO.Path.Combine(GetTranslationToolsDir(), FILTERSETTINGSEXE));
		}
		#endregion

		#region Tools Actions
		private void _glueItem_Action(object sender, EventArgs e)
		{
			// Starts the executable from the tools folder with no arguments, the same way as the
			// filter-settings action.
			System.Diagnostics.Process.Start(System.IO.Path.Combine(GetTranslationToolsDir(), GLUEEXE));
		}

		private void _convertXliffItem_Action(object sender, EventArgs e)
		{
			// Also started with no arguments; the user picks files in the started program itself.
			System.Diagnostics.Process.Start(System.IO.Path.Combine(GetTranslationToolsDir(), XLIFFCONVERTEXE));
		}
		#endregion

		#region Passolo Actions
		private void _launchPassolo_Action(object sender, EventArgs e)
		{
			// Reads the install folder at click time and starts the executable there with no
			// arguments.
			System.Diagnostics.Process.Start(System.IO.Path.Combine(GetPassoloDir(), PASSOLOEXE));
		}

		private void _launchPassoloManual_Action(object sender, EventArgs e)
		{
			// Init disables this item when the file is missing at startup; this check covers the
			// case where the file has disappeared since then, and throws instead of opening it.
			string manName = GetPassoloManualFilename();
			if (!System.IO.File.Exists(manName))
				throw new System.IO.FileNotFoundException();
			FileUtil.OpenFile(manName);
		}

		private string GetPassoloManualFilename()
		{
			// Uses the application's resource UI language, not the registry setting read by
			// GetUILanguage.
			string lanName = ResourceHelper.UILanguage.TwoLetterISOLanguageName;
			// Only "de" selects the German manual; any other code, such as "fr", falls back to the
			// English one. The name is placed in the Manuals subfolder of the install directory.
			string manName = System.IO.Path.Combine("Manuals",
				lanName == "de" ? PASSOLOMANUAL_DE : PASSOLOMANUAL_EN);
			manName = System.IO.Path.Combine(GetPassoloDir(), manName);
			return manName;
		}
		#endregion
	}
}

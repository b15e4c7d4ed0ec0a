/*
 * Editor for transfer settings: two check boxes bound to the options object and a colour combo box
 * filled with one entry per Colour member, each with a swatch. The combo box is filled once in the
 * constructor. Each assignment of Settings calls Init, which rebinds the check boxes and selects
 * the entry whose colour matches the stored Win32 colour value. Colour.Custom01 stands for
 * "disabled". A user change of selection writes Enable and the Win32 colour back through
 * SetXUnitColour.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
	public class XTranslateSettingsControl : SettingsEditorControl
	{
		/// <summary>
		/// Kept in a field so the same delegate instance can be removed and added again in Init.
		/// </summary>
		private EventHandler _xUnitComboBoxEventHandler;
		private ImageList _imageList;
		private XTranslateSettings _xTranslateSettings;
		private Color _xUnitColor = Color.Silver;

		internal System.ComponentModel.IContainer __avoidBuildWarning()
		{
			components = null;
			return components;
		}

		private SingleLineGroupBox _transferGroupBox;
		private ColorDialog _colorDialog;
		private ImageComboBox _xUnitComboBox;
		private Label _xUnitLabel;
		private System.Windows.Forms.CheckBox _restoreSourceForNotTransferredUnitsCheckBox;
		private System.Windows.Forms.CheckBox _ignoreDisplayFormattingCheckBox;
		private TableLayoutPanel _tableLayoutPanel;
		private System.ComponentModel.IContainer components;

		public XTranslateSettingsControl()
		{
			InitializeComponent();
			// Runs after InitializeComponent, because it fills the combo box created there.
			InitOnce();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XTranslateSettingsControl));
			this._transferGroupBox = new Garletor.Desktop.Common.SingleLineGroupBox();
			this._xUnitComboBox = new Garletor.Desktop.Common.ImageComboBox();
			this._xUnitLabel = new System.Windows.Forms.Label();
			this._ignoreDisplayFormattingCheckBox = new System.Windows.Forms.CheckBox();
			this._restoreSourceForNotTransferredUnitsCheckBox = new System.Windows.Forms.CheckBox();
			this._colorDialog = new System.Windows.Forms.ColorDialog();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._transferGroupBox.SuspendLayout();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _transferGroupBox
			// 
			this._transferGroupBox.Controls.Add(this._tableLayoutPanel);
			resources.ApplyResources(this._transferGroupBox, "_transferGroupBox");
			this._transferGroupBox.Name = "_transferGroupBox";
			this._transferGroupBox.TabStop = false;
			// 
			// _xUnitComboBox
			// 
			this._xUnitComboBox.BitmapNames = null;
			this._xUnitComboBox.Bitmaps = null;
			this._xUnitComboBox.DisplayMember = "Text";
			this._xUnitComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this._xUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._xUnitComboBox.Images = null;
			this._xUnitComboBox.IndentDataMember = null;
			resources.ApplyResources(this._xUnitComboBox, "_xUnitComboBox");
			this._xUnitComboBox.Name = "_xUnitComboBox";
			this._xUnitComboBox.ShowRectangle = true;
			this._xUnitComboBox.ValueMember = "Value";
			// 
			// _xUnitLabel
			// 
			resources.ApplyResources(this._xUnitLabel, "_xUnitLabel");
			this._xUnitLabel.Name = "_xUnitLabel";
			// 
			// _ignoreDisplayFormattingCheckBox
			// 
			resources.ApplyResources(this._ignoreDisplayFormattingCheckBox, "_ignoreDisplayFormattingCheckBox");
			this._tableLayoutPanel.SetColumnSpan(this._ignoreDisplayFormattingCheckBox, 3);
			this._ignoreDisplayFormattingCheckBox.Name = "_ignoreDisplayFormattingCheckBox";
			// 
			// _restoreSourceForNotTransferredUnitsCheckBox
			// 
			resources.ApplyResources(this._restoreSourceForNotTransferredUnitsCheckBox, "_restoreSourceForNotTransferredUnitsCheckBox");
			this._tableLayoutPanel.SetColumnSpan(this._restoreSourceForNotTransferredUnitsCheckBox, 3);
			this._restoreSourceForNotTransferredUnitsCheckBox.Name = "_restoreSourceForNotTransferredUnitsCheckBox";
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._xUnitLabel, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._ignoreDisplayFormattingCheckBox, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._xUnitComboBox, 1, 0);
			this._tableLayoutPanel.Controls.Add(this._restoreSourceForNotTransferredUnitsCheckBox, 0, 1);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// XTranslateSettingsControl
			// 
			this.Controls.Add(this._transferGroupBox);
			this.Name = "XTranslateSettingsControl";
			resources.ApplyResources(this, "$this");
			this._transferGroupBox.ResumeLayout(false);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		private void InitOnce()
		{
			InitComboBox(_xUnitComboBox);
		}

		/// <summary>
		/// The handler is detached while the selection is set from settings, so SetXUnitComboBox
		/// does not write the value straight back, then reattached once.
		/// </summary>
		private void Init()
		{
			if (_xUnitComboBoxEventHandler != null)
			{
				_xUnitComboBox.SelectedIndexChanged -= _xUnitComboBoxEventHandler;
			}
			GuiUtil.ClearDataBindings(this);
			// Both bindings target Options, so it must be non-null when Settings is assigned.
			_restoreSourceForNotTransferredUnitsCheckBox.DataBindings.Add(new Binding("Checked", _xTranslateSettings.Options, "RestoreSourceForNotTransferredUnits"));
			_ignoreDisplayFormattingCheckBox.DataBindings.Add(new Binding("Checked", _xTranslateSettings.Options, "IgnoreDisplayFormatting"));
			SetXUnitComboBox();
			// Created on the first Init only and reused after that, so the earlier -= removes the
			// same delegate.
			if (_xUnitComboBoxEventHandler == null)
			{
				_xUnitComboBoxEventHandler = new EventHandler(_xUnitComboBox_SelectedIndexChanged);
			}
			_xUnitComboBox.SelectedIndexChanged += _xUnitComboBoxEventHandler;
		}

		private void SetXUnitComboBox()
		{
			// Stays Custom01 when colouring is disabled or when no Colour member matches the
			// stored value.
			Colour colour = Colour.Custom01; // Disable
			if (_xTranslateSettings.XUnitColour.Enable)
			{
				foreach (Colour c in Enum.GetValues(typeof(Colour)))
				{
					// Compared as Win32 integers in 0x00BBGGRR form, e.g. Gray (0x80,0x80,0x80)
					// gives 0x808080; the first member in enum order that matches is chosen.
					if (_xTranslateSettings.XUnitColour.Colour == ColorTranslator.ToWin32(GetColor(c)))
					{
						colour = c;
						break;
					}
				}
			}
			_xUnitComboBox.SelectedValue = colour;
		}

		private void SetXUnitColour()
		{
			// The cast works because ValueMember is "Value" and each item holds a Colour.
			Colour colour = (Colour)_xUnitComboBox.SelectedValue;
			if (colour == Colour.Custom01) // Disable
			{
				_xTranslateSettings.XUnitColour.Enable = false;
				return;
			}
			_xTranslateSettings.XUnitColour.Enable = true;
			// Stored in the same Win32 form that SetXUnitComboBox compares against.
			_xTranslateSettings.XUnitColour.Colour = ColorTranslator.ToWin32(GetColor(colour));
		}

		private void InitComboBox(ImageComboBox comboBox)
		{
			// Display texts come from the resources of TranslatedTextColoursControl, keyed as
			// "Colour.<member>".
			ResourceEnumComboboxItem.FillComboBox(
				comboBox,
				typeof(Colour),
				typeof(TranslatedTextColoursControl));
			// Must follow FillComboBox, because GetImageList reads the DataSource it sets.
			comboBox.Images = GetImageList(comboBox);
		}

		private ImageList GetImageList(ImageComboBox comboBox)
		{
			// Built once and cached; image i is made from item i of the DataSource, so the
			// swatches follow the item order.
			if (_imageList == null)
			{
				_imageList = new ImageList();
				_imageList.ImageSize = new Size(18, 10);
				// The cast depends on FillComboBox assigning an ArrayList as DataSource.
				foreach (ResourceEnumComboboxItem item in (ArrayList)comboBox.DataSource)
				{
					Colour colour = (Colour)item.Value;
					_imageList.Images.Add(GetImage(colour));
				}
			}
			return _imageList;
		}

		private Image GetImage(Colour colour)
		{
			// Same 18×10 size as the ImageList; for Custom01 the bitmap is left unfilled.
			Bitmap bitmap = new Bitmap(18, 10);
			Graphics g = Graphics.FromImage(bitmap);
			// Custom01 is 'Disable'
			if (colour != Colour.Custom01)
			{
				using (Brush brush = new SolidBrush(GetColor(colour)))
				{
					g.FillRectangle(brush, 0, 0, 18, 10);
				}
			}
			g.Dispose();
			return bitmap;
		}

		private Color GetColor(Colour colour)
		{
			// Olive, Gray and Silver get explicit RGB values; every other member is looked up as a
			// known colour by its enum name.
			if (colour == Colour.Olive)
			{
                return Color.FromArgb(0x80, 0x80, 0x00);
			}
			if (colour == Colour.Gray)
			{
                return Color.FromArgb(0x80, 0x80, 0x80);
			}
			if (colour == Colour.Silver)
			{
                return Color.FromArgb(0xC0, 0xC0, 0xC0);
			}
			return Color.FromName(colour.ToString());
		}

		private void _xUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Each selection change the user makes is written to the settings at once.
			SetXUnitColour();
		}

		public override object Settings
		{
			get
			{
				return _xTranslateSettings;
			}
			set
			{
				// Init dereferences the new value, so null fails there with a
				// NullReferenceException.
				_xTranslateSettings = (XTranslateSettings)value;
				Init();
			}
		}
	}
}

/*
 * Modal dialog for editing a Synergy server connection profile, hosted in an embedded control that
 * also shows the name field. OK accepts only if the control can write its fields into the profile.
 * Otherwise the dialog stays open. Help opens the topic for editing a Synergy server profile.
 */
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Common
{
public class SynergyServerConnectionProfileDialog : Form
{
	private System.ComponentModel.IContainer components;
	private Garletor.Desktop.Common.ButtonPanel _buttonPanel;
	private Garletor.Desktop.Studio.Common.Connection.SynergyServerConnectionProfileControl _synergyServerConnectionProfileControl;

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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Garletor.Desktop.Studio.Common.SynergyServerConnectionProfileDialog));
		this._buttonPanel = new Garletor.Desktop.Common.ButtonPanel();
		this._synergyServerConnectionProfileControl = new Garletor.Desktop.Studio.Common.Connection.SynergyServerConnectionProfileControl();
		this.SuspendLayout();
		//
		// _buttonPanel
		//
		this._buttonPanel.ButtonHeight = 23;
		this._buttonPanel.ButtonMargin = 8;
		this._buttonPanel.ButtonRightMargin = 8;
		this._buttonPanel.ButtonTopMargin = 8;
		this._buttonPanel.ButtonWidth = 75;
		resources.ApplyResources(this._buttonPanel, "_buttonPanel");
		this._buttonPanel.Name = "_buttonPanel";
		this._buttonPanel.ButtonClicked += new Garletor.Desktop.Common.ButtonClickEventHandler(_buttonPanel_ButtonClicked);
		//
		// _synergyServerConnectionProfileControl
		//
		resources.ApplyResources(this._synergyServerConnectionProfileControl, "_synergyServerConnectionProfileControl");
		this._synergyServerConnectionProfileControl.Name = "_synergyServerConnectionProfileControl";
		this._synergyServerConnectionProfileControl.ShowName = true;
		//
		// SynergyServerConnectionProfileDialog
		//
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this._synergyServerConnectionProfileControl);
		this.Controls.Add(this._buttonPanel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SynergyServerConnectionProfileDialog";
		this.ShowInTaskbar = true;
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	public SynergyServerConnectionProfileDialog()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Passes straight through to the embedded control; read it after an OK result to get the
	/// edited profile.
	/// </summary>
	public ServerConnectionProfile ServerConnectionProfile
	{
		get	{ return _synergyServerConnectionProfileControl.ServerConnectionProfile; }
		set	{ _synergyServerConnectionProfileControl.ServerConnectionProfile = value; }
	}

	private DialogResult UpdateServerConnectionProfile()
	{
		// The true argument is forwarded to the control unchanged; a false result maps to None,
		// which keeps the modal dialog open.
		if (!_synergyServerConnectionProfileControl.UpdateServerConnectionProfile(true))
		{
			return DialogResult.None;
		}
		return DialogResult.OK;
	}

	private void _buttonPanel_ButtonClicked(Button sender, Garletor.Desktop.Common.Buttons buttonType)
	{
		if (buttonType == Garletor.Desktop.Common.Buttons.OK)
		{
			DialogResult = UpdateServerConnectionProfile();
		}
	}

	protected override void OnHelpRequested(HelpEventArgs hevent)
	{
		base.OnHelpRequested(hevent);
		Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_EDITING_A_SYNERGY_SERVER_PROFILE);
	}

}

}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// The row of standard dialog buttons, laid out from the right in the order OK, Yes, Yes to
	/// all, No, No to all, Cancel, Help. OK, Yes, Yes to all, No, No to all and Cancel close a modal
	/// form with their DialogResult unless a ButtonClicked handler sets the form's DialogResult back
	/// to None; OK is the form's accept button and Cancel its cancel button. Other controls added to
	/// the panel are left where they are.
	/// </summary>
	public class ButtonPanel : Panel
	{
		private static readonly Buttons[] Order = { Buttons.OK, Buttons.Yes, Buttons.YesToAll, Buttons.No, Buttons.NoToAll, Buttons.Cancel, Buttons.Help };
		private readonly Dictionary<Buttons, Button> _buttons = new Dictionary<Buttons, Button>();
		private Buttons _shown = Buttons.None;
		private int _buttonWidth = 75;
		private int _buttonHeight = 23;
		private int _buttonMargin = 8;
		private int _buttonRightMargin = 8;
		private int _buttonTopMargin = 8;

		public event ButtonClickEventHandler ButtonClicked;

		public ButtonPanel()
		{
			Dock = DockStyle.Bottom;
			Height = 39;
			Buttons = Buttons.OK | Buttons.Cancel;
		}

		[DefaultValue(Buttons.OK | Buttons.Cancel)]
		public Buttons Buttons
		{
			get { return _shown; }
			set
			{
				_shown = value;
				foreach (Buttons b in Order)
				{
					Button button;
					bool want = (value & b) != 0;
					if (want && !_buttons.TryGetValue(b, out button))
					{
						button = new Button();
						button.Name = "_" + b.ToString().ToLowerInvariant() + "Button";
						button.Text = GetText(b);
						// OK closes the form through Button_Click, so that a handler can still refuse.
						button.DialogResult = b == Buttons.OK ? DialogResult.None : GetDialogResult(b);
						button.Tag = b;
						button.Click += new EventHandler(Button_Click);
						_buttons[b] = button;
						Controls.Add(button);
					}
					else if (!want && _buttons.TryGetValue(b, out button))
					{
						_buttons.Remove(b);
						Controls.Remove(button);
						button.Dispose();
					}
				}
				UpdateFormButtons();
				LayoutButtons();
			}
		}

		[DefaultValue(75)]
		public int ButtonWidth { get { return _buttonWidth; } set { _buttonWidth = value; LayoutButtons(); } }
		[DefaultValue(23)]
		public int ButtonHeight { get { return _buttonHeight; } set { _buttonHeight = value; LayoutButtons(); } }
		[DefaultValue(8)]
		public int ButtonMargin { get { return _buttonMargin; } set { _buttonMargin = value; LayoutButtons(); } }
		[DefaultValue(8)]
		public int ButtonRightMargin { get { return _buttonRightMargin; } set { _buttonRightMargin = value; LayoutButtons(); } }
		[DefaultValue(8)]
		public int ButtonTopMargin { get { return _buttonTopMargin; } set { _buttonTopMargin = value; LayoutButtons(); } }

		/// <summary>The button shown for the given kind, or null when it is not shown.</summary>
		public Button GetButton(Buttons button)
		{
			Button b;
			return _buttons.TryGetValue(button, out b) ? b : null;
		}

		/// <summary>Clicks the button as the user would.</summary>
		public void PerformClick(Buttons button)
		{
			Button b = GetButton(button);
			if (b != null)
				b.PerformClick();
		}

		private static string GetText(Buttons b)
		{
			switch (b)
			{
				case Buttons.OK: return "OK";
				case Buttons.Cancel: return "Cancel";
				case Buttons.Yes: return "&Yes";
				case Buttons.YesToAll: return "Yes to &All";
				case Buttons.No: return "&No";
				case Buttons.NoToAll: return "N&o to All";
				default: return "&Help";
			}
		}

		private static DialogResult GetDialogResult(Buttons b)
		{
			switch (b)
			{
				case Buttons.OK: return DialogResult.OK;
				case Buttons.Cancel: return DialogResult.Cancel;
				case Buttons.Yes:
				case Buttons.YesToAll: return DialogResult.Yes;
				case Buttons.No:
				case Buttons.NoToAll: return DialogResult.No;
				default: return DialogResult.None;
			}
		}

		private void Button_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			Buttons kind = (Buttons)button.Tag;
			Form form = FindForm();
			if (kind == Buttons.Help)
			{
				if (form != null)
				{
					// The form's own help handling (OnHelpRequested) shows the help, as F1 would.
					Point p = button.PointToScreen(Point.Empty);
					typeof(Control).GetMethod("OnHelpRequested", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
						.Invoke(form, new object[] { new HelpEventArgs(p) });
				}
			}
			if (kind == Buttons.OK && form != null && form.Modal)
			{
				// Mono closes a modal form as soon as its DialogResult is set, before a handler could
				// set it back to None; so the handlers run from FormClosing, which None cancels.
				form.FormClosing += new FormClosingEventHandler(Form_FormClosing);
				form.DialogResult = DialogResult.OK;
				return;
			}
			if (ButtonClicked != null)
				ButtonClicked(button, kind);
		}

		private void Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			Form form = (Form)sender;
			form.FormClosing -= new FormClosingEventHandler(Form_FormClosing);
			try
			{
				if (ButtonClicked != null)
					ButtonClicked(GetButton(Buttons.OK), Buttons.OK);
			}
			catch (Exception ex)
			{
				// A handler that throws refuses as None does; its exception is reported as an unhandled one.
				form.DialogResult = DialogResult.None;
				Application.OnThreadException(ex);
			}
			if (form.DialogResult == DialogResult.None)
				e.Cancel = true;
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			UpdateFormButtons();
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			UpdateFormButtons();
		}

		private void UpdateFormButtons()
		{
			Form form = FindForm();
			if (form == null)
				return;
			Button b;
			if (_buttons.TryGetValue(Buttons.OK, out b) || _buttons.TryGetValue(Buttons.Yes, out b))
				form.AcceptButton = b;
			if (_buttons.TryGetValue(Buttons.Cancel, out b))
				form.CancelButton = b;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutButtons();
		}

		private void LayoutButtons()
		{
			int x = ClientSize.Width - _buttonRightMargin;
			for (int i = Order.Length - 1; i >= 0; i--)
			{
				Button b;
				if (!_buttons.TryGetValue(Order[i], out b))
					continue;
				x -= _buttonWidth;
				b.Bounds = new Rectangle(x, _buttonTopMargin, _buttonWidth, _buttonHeight);
				b.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				b.TabIndex = i;
				x -= _buttonMargin;
			}
		}
	}
}

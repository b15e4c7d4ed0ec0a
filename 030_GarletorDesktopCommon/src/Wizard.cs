using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public delegate void WizardPageEventHandler(WizardPage page);

	/// <summary>
	/// A wizard: pages chained through NextPage from StartPage, shown one at a time with Back,
	/// Next, Finish, Cancel and Help buttons.
	/// Next asks the page ValidateNext, raises the Next event, calls the page's Next, then shows
	/// NextPage (Init(false), OnShow). Back asks ValidateBack, calls the page's Back and shows the
	/// page it came from (Init(true), OnShow). Finish asks ValidateFinish and calls the page's
	/// Finish. Cancel calls the page's Cancel; a modal wizard then closes with DialogResult.Cancel.
	/// Back is enabled when there is a page to go back to and CanBack; Next when HasNextPage;
	/// Finish when CanFinish; Cancel when CanCancel.
	/// </summary>
	public class Wizard : Form
	{
		private readonly Panel _headerPanel = new Panel();
		private readonly Label _titleLabel = new Label();
		private readonly Label _subTitleLabel = new Label();
		private readonly PictureBox _imageBox = new PictureBox();
		private readonly Panel _pagePanel = new Panel();
		private readonly Panel _buttonsPanel = new Panel();
		private readonly Button _backButton = new Button();
		private readonly Button _nextButton = new Button();
		private readonly Button _finishButton = new Button();
		private readonly Button _cancelButton = new Button();
		private readonly Button _helpButton = new Button();
		private readonly Stack<WizardPage> _history = new Stack<WizardPage>();
		private WizardPage _startPage;
		private WizardPage _currentPage;

		/// <summary>Raised when Next leaves a page, before the next page is shown.</summary>
		public event WizardPageEventHandler Next;

		public Wizard()
		{
			SuspendLayout();
			Size = new Size(600, 460);
			MinimumSize = new Size(480, 360);
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;

			_headerPanel.Dock = DockStyle.Top;
			_headerPanel.Height = 64;
			_headerPanel.BackColor = Color.White;
			_imageBox.Dock = DockStyle.Right;
			_imageBox.Width = 64;
			_imageBox.SizeMode = PictureBoxSizeMode.CenterImage;
			_titleLabel.Font = new Font(Font, FontStyle.Bold);
			_titleLabel.Bounds = new Rectangle(12, 8, 480, 20);
			_titleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_subTitleLabel.Bounds = new Rectangle(24, 30, 468, 30);
			_subTitleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_headerPanel.Controls.Add(_titleLabel);
			_headerPanel.Controls.Add(_subTitleLabel);
			_headerPanel.Controls.Add(_imageBox);

			_pagePanel.Dock = DockStyle.Fill;

			_buttonsPanel.Dock = DockStyle.Bottom;
			_buttonsPanel.Height = 40;
			Button[] buttons = { _backButton, _nextButton, _finishButton, _cancelButton, _helpButton };
			string[] texts = { "< &Back", "&Next >", "&Finish", "Cancel", "&Help" };
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Text = texts[i];
				buttons[i].Size = new Size(75, 23);
				buttons[i].Anchor = AnchorStyles.Top | AnchorStyles.Right;
				buttons[i].Location = new Point(_buttonsPanel.Width - (buttons.Length - i) * 81, 9);
				_buttonsPanel.Controls.Add(buttons[i]);
			}
			_backButton.Click += delegate { GoBack(); };
			_nextButton.Click += delegate { GoNext(); };
			_finishButton.Click += delegate { DoFinish(); };
			_cancelButton.Click += delegate { DoCancel(); };
			_helpButton.Click += delegate { if (_currentPage != null) _currentPage.Help(); };
			_cancelButton.DialogResult = DialogResult.Cancel;
			CancelButton = _cancelButton;

			Controls.Add(_pagePanel);
			Controls.Add(new Label { Dock = DockStyle.Bottom, Height = 2, BorderStyle = BorderStyle.Fixed3D });
			Controls.Add(_buttonsPanel);
			Controls.Add(new Label { Dock = DockStyle.Top, Height = 2, BorderStyle = BorderStyle.Fixed3D });
			Controls.Add(_headerPanel);
			ResumeLayout(false);
		}

		/// <summary>The first page; setting it while the wizard is shown starts again from it.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WizardPage StartPage
		{
			get { return _startPage; }
			set
			{
				_startPage = value;
				if (value != null && value.Wizard == null)
					value.Wizard = this;
				if (Visible && value != null)
				{
					_history.Clear();
					ShowPage(value, false);
				}
			}
		}

		[Browsable(false)]
		public WizardPage CurrentPage
		{
			get { return _currentPage; }
		}

		/// <summary>The pages Back returns to, the most recent first.</summary>
		[Browsable(false)]
		public WizardPage[] History
		{
			get { return _history.ToArray(); }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (_currentPage == null && _startPage != null)
				ShowPage(_startPage, false);
		}

		private void ShowPage(WizardPage page, bool back)
		{
			if (page.Wizard == null)
				page.Wizard = this;
			if (_currentPage != null && _currentPage != page)
				_currentPage.Visible = false;
			_currentPage = page;
			page.Dock = DockStyle.Fill;
			if (page.Parent != _pagePanel)
				_pagePanel.Controls.Add(page);
			page.Init(back);
			page.Visible = true;
			page.OnShow();
			UpdateHeader();
			UpdateButtonState();
		}

		/// <summary>Shows the current page's title, subtitle and image in the header.</summary>
		public void UpdateHeader()
		{
			WizardInteriorPage interior = _currentPage as WizardInteriorPage;
			_headerPanel.Visible = interior != null;
			if (interior != null)
			{
				_titleLabel.Text = interior.Title;
				_subTitleLabel.Text = interior.SubTitle;
				_imageBox.Image = interior.Image;
			}
		}

		/// <summary>Enables the buttons as the current page allows.</summary>
		public void UpdateButtonState()
		{
			WizardPage page = _currentPage;
			_backButton.Enabled = page != null && _history.Count > 0 && page.CanBack();
			_nextButton.Enabled = page != null && page.HasNextPage;
			_finishButton.Enabled = page != null && page.CanFinish();
			_cancelButton.Enabled = page != null && page.CanCancel();
			AcceptButton = _nextButton.Enabled ? _nextButton : (_finishButton.Enabled ? _finishButton : null);
		}

		/// <summary>Goes to the next page as the Next button does; false when it stays.</summary>
		public bool GoNext()
		{
			WizardPage page = _currentPage;
			if (page == null || !page.HasNextPage || !page.ValidateNext())
				return false;
			if (Next != null)
				Next(page);
			page.Next();
			WizardPage next = page.NextPage;
			if (next == null)
				return false;
			_history.Push(page);
			ShowPage(next, false);
			return true;
		}

		/// <summary>Goes back as the Back button does; false when it stays.</summary>
		public bool GoBack()
		{
			WizardPage page = _currentPage;
			if (page == null || _history.Count == 0 || !page.CanBack() || !page.ValidateBack())
				return false;
			page.Back();
			ShowPage(_history.Pop(), true);
			return true;
		}

		/// <summary>Finishes as the Finish button does; false when the page refuses.</summary>
		public bool DoFinish()
		{
			WizardPage page = _currentPage;
			if (page == null || !page.CanFinish() || !page.ValidateFinish())
				return false;
			page.Finish();
			return true;
		}

		private void DoCancel()
		{
			if (_currentPage != null && _currentPage.CanCancel())
				_currentPage.Cancel();
			else
				DialogResult = DialogResult.None;
		}
	}

	/// <summary>A page of a Wizard; the virtual methods are the page's say in the navigation.</summary>
	public class WizardPage : UserControl
	{
		private Wizard _wizard;
		private WizardPage _nextPage;

		public WizardPage()
		{
		}

		public WizardPage(Wizard wizard)
		{
			_wizard = wizard;
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Wizard Wizard
		{
			get { return _wizard; }
			set { _wizard = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WizardPage NextPage
		{
			get { return _nextPage; }
			set { _nextPage = value; }
		}

		[Browsable(false)]
		public virtual bool HasNextPage
		{
			get { return _nextPage != null; }
		}

		/// <summary>Called each time the page is entered; back is true when coming back to it.</summary>
		public virtual void Init(bool back) {}

		/// <summary>Called after Init, once the page is visible.</summary>
		public virtual void OnShow() {}

		public virtual bool CanBack() { return true; }
		public virtual bool CanFinish() { return false; }
		public virtual bool CanCancel() { return true; }
		public virtual bool ValidateNext() { return true; }
		public virtual bool ValidateBack() { return true; }
		public virtual bool ValidateFinish() { return true; }

		/// <summary>Called when Next leaves the page.</summary>
		public virtual void Next() {}

		/// <summary>Called when Back leaves the page.</summary>
		public virtual void Back() {}

		/// <summary>Closes the wizard with DialogResult.OK.</summary>
		public virtual void Finish()
		{
			if (_wizard != null)
			{
				_wizard.DialogResult = DialogResult.OK;
				_wizard.Close();
			}
		}

		/// <summary>Closes the wizard with DialogResult.Cancel.</summary>
		public virtual void Cancel()
		{
			if (_wizard != null)
			{
				_wizard.DialogResult = DialogResult.Cancel;
				_wizard.Close();
			}
		}

		public virtual void Help() {}
	}

	/// <summary>A wizard page with a title, subtitle and image for the header, and a body panel.</summary>
	public class WizardInteriorPage : WizardPage
	{
		protected Panel _bodyPanel;
		private string _title;
		private string _subTitle;
		private Image _image;

		public WizardInteriorPage()
		{
			Init();
		}

		public WizardInteriorPage(Wizard wizard) : base(wizard)
		{
			Init();
		}

		private void Init()
		{
			// The size that pages laying out their controls in code use, so their anchored controls
			// keep their margins to the right and bottom edges (against the default 150x150 they
			// ran off).
			Size = new Size(465, 240);
			_bodyPanel = new Panel();
			_bodyPanel.Name = "_bodyPanel";
			_bodyPanel.Dock = DockStyle.Fill;
			Controls.Add(_bodyPanel);
		}

		[Localizable(true), DefaultValue(null)]
		public string Title
		{
			get { return _title; }
			set { _title = value; RefreshHeader(); }
		}

		[Localizable(true), DefaultValue(null)]
		public string SubTitle
		{
			get { return _subTitle; }
			set { _subTitle = value; RefreshHeader(); }
		}

		[DefaultValue(null)]
		public Image Image
		{
			get { return _image; }
			set { _image = value; RefreshHeader(); }
		}

		private void RefreshHeader()
		{
			if (Wizard != null && Wizard.CurrentPage == this)
				Wizard.UpdateHeader();
		}
	}
}

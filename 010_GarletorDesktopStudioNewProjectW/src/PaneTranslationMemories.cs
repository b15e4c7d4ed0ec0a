/*
 * Runs the translation-memory page of the new-project wizard, where each target language of the
 * project gets a master TM plus an ordered list of reference TMs. TMCollection presents a
 * project's master and reference TMs for one target language as a single live list, with the
 * master entries first. The pane keeps one such collection, and one recently-used list, per target
 * language. Selecting a language in the left list binds its collection to the TM grid. The add,
 * remove and move buttons change the project through that collection, and afterwards the grid, the
 * selection and the "Name (count)" language labels are refreshed.
 */
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Settings;
using Garletor.Desktop.Studio.NewProjectWizard.helpers;
using Garletor.ProjectApi;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Globalization;

namespace Garletor.Desktop.Studio.NewProjectWizard
{
	internal class PaneTranslationMemories : WizardInteriorPage, IWizardPane
	{
		// Subclass of DataListRowFormatter that highlights the master TM differently in the list
		private class TMRowFormatter : IDataListRowFormatter
		{
			#region private fields
			/// <summary>
			/// The list whose rows this formatter styles; its colours are passed through unchanged.
			/// </summary>
			private DataList _list;
			/// <summary>
			/// Both fonts are built once from the list's font at construction, so a later change to
			/// the list's font is not reflected here.
			/// </summary>
			private Font _fontMaster, _fontReference;
			#endregion

			#region .ctor
			/// <summary>
			/// Must be given the list it formats, because the bold and regular fonts are derived
			/// from that list's font.
			/// </summary>
			public TMRowFormatter(DataList list)
			{
				_list = list;
				_fontMaster = new Font(_list.Font, FontStyle.Bold);
				_fontReference = new Font(_list.Font, FontStyle.Regular);
			}
			#endregion

			#region IDataListRowFormatter Members
			public virtual Color GetForeColor(DataListRow row)
			{
				return List.ForeColor;
			}
			/// <summary>
			/// Row 0 in view order is the first master TM in TMCollection's ordering, so it is
			/// drawn bold and every other row regular.
			/// </summary>
			public virtual Font GetFont(DataListRow row)
			{
				return (row.ViewIndex == 0 ? _fontMaster : _fontReference);
			}
			public virtual Color GetBackColor(DataListRow row)
			{
				return List.BackColor;
			}
			#endregion

			#region private properties
			protected DataList List
			{
				get { return _list; }
			}
			#endregion
		}

		// TMCollection is an enumeration over all the IPhysicalTranslationMemory useed by the project for
		// a particular source language.  It will attempt to preserve the 'masterness' within the list, but
		// only if the first item added is a TM without a translation memory associated with it, the opening
		// of a new TM will put you first, but move the master TM to second place.
		private class TMCollection : IList<IPhysicalTranslationMemory>, IList
		{
			#region private fields
			private IProject _prj;
			private Language _lang;
			#endregion

			#region .ctor
			public TMCollection(IProject prj, Language l)
			{
				_prj = prj;
				_lang = l;
			}
			#endregion

			#region private properties
			/// <summary>
			/// Each access queries the project again, so every member below sees the current state
			/// and never a cached copy.
			/// </summary>
			private IPhysicalTranslationMemory[] MasterTMs
			{
				get { return _prj.MasterTranslationMemory.GetPhysicalTranslationMemories(_lang); }
			}
			private IPhysicalTranslationMemory[] RefTMs
			{
				get { return _prj.ReferenceTranslationMemory.GetPhysicalTranslationMemories(_lang); }
			}
			#endregion

			#region IEnumerable Members

			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<IPhysicalTranslationMemory>)this).GetEnumerator();
			}

			IEnumerator<IPhysicalTranslationMemory> IEnumerable<IPhysicalTranslationMemory>.GetEnumerator()
			{
				return new TMCollectionEnumerator(this);
			}

			#endregion

			#region IList members
			public bool IsFixedSize
			{
				get { return false; }
			}

			public bool IsReadOnly
			{
				get { return false; }
			}

			public object SyncRoot
			{
				get { return this.MasterTMs.SyncRoot; }
			}

			public bool IsSynchronized
			{
				get { return false; }
			}

			/// <summary>
			/// Masters come first, so combined index i is a master when i &lt; MasterTMs.Length;
			/// for example, 1 master and 2 references give a Count of 3, and index 2 maps to
			/// RefTMs[1].
			/// </summary>
			public int Count
			{
				get { return this.MasterTMs.Length + this.RefTMs.Length; }
			}

			public int Add(object tm)
			{
				Insert(Count, tm as IPhysicalTranslationMemory);
				return Count - 1;
			}

			public void Add(IPhysicalTranslationMemory tm)
			{
				Insert(Count, tm);
			}

			/// <summary>
			/// The removal repeats while the project still reports entries, re-reading index 0 each
			/// pass, until both lists are empty.
			/// </summary>
			public void Clear()
			{
				while (this.MasterTMs.Length > 0)
				{
					_prj.MasterTranslationMemory.RemovePhysicalTranslationMemory(this.MasterTMs[0]);
				}
				while (this.RefTMs.Length > 0)
				{
					_prj.ReferenceTranslationMemory.RemovePhysicalTranslationMemory(this.RefTMs[0]);
				}
			}

			public bool Contains(object tm)
			{
				return IndexOf(tm as IPhysicalTranslationMemory) >= 0;
			}

			public bool Contains(IPhysicalTranslationMemory tm)
			{
				return IndexOf(tm) >= 0;
			}

			public void CopyTo(System.Array arr, int idx)
			{
				foreach (IPhysicalTranslationMemory tm in this)
					arr.SetValue(tm, idx++);
			}

			public void CopyTo(IPhysicalTranslationMemory[] arr, int idx)
			{
				foreach (IPhysicalTranslationMemory tm in this)
					arr[idx++] = tm;
			}

			public void Remove(object o)
			{
				Remove(o as IPhysicalTranslationMemory);
			}

			public bool Remove(IPhysicalTranslationMemory tm)
			{
				int idx = IndexOf(tm);
				if (idx < 0)
					return false;
				RemoveAt(idx);
				return true;
			}
			#endregion

			#region IList<IPhysicalTranslationMemory> Members

			object IList.this[int idx]
			{
				get { return ((IList<IPhysicalTranslationMemory>)this)[idx]; }
				set { ((IList<IPhysicalTranslationMemory>)this)[idx] = (value as IPhysicalTranslationMemory); }
			}
			IPhysicalTranslationMemory IList<IPhysicalTranslationMemory>.this[int idx]
			{
				// Maps a combined index to its list; with 1 master, index 0 is MasterTMs[0] and
				// index 1 is RefTMs[0].
				get
				{
					if (idx < 0 || idx >= Count)
						throw new ArgumentOutOfRangeException();
					if (idx < this.MasterTMs.Length)
						return this.MasterTMs[idx];
					else
						return this.RefTMs[idx - this.MasterTMs.Length];
				}
				// Replaces an entry in place: the old TM is removed and the new one is added at
				// the same position within the same list, either master or reference.
				set
				{
					if (idx < 0 || idx >= Count)
						throw new ArgumentOutOfRangeException();
					if (value == null)
						throw new ArgumentNullException();
					if (idx < this.MasterTMs.Length)
					{
						_prj.MasterTranslationMemory.RemovePhysicalTranslationMemory(this.MasterTMs[idx]);
						_prj.MasterTranslationMemory.AddPhysicalTranslationMemory(value, idx);
					}
					else
					{
						idx -= this.MasterTMs.Length;
						_prj.ReferenceTranslationMemory.RemovePhysicalTranslationMemory(this.RefTMs[idx]);
						_prj.ReferenceTranslationMemory.AddPhysicalTranslationMemory(value, idx);
					}
				}
			}

			public int IndexOf(object tm)
			{
				return IndexOf(tm as IPhysicalTranslationMemory);
			}

			/// <summary>
			/// Uses reference equality and searches the masters before the references; a null
			/// argument throws rather than returning -1.
			/// </summary>
			public int IndexOf(IPhysicalTranslationMemory tm)
			{
				if (tm == null)
					throw new ArgumentNullException();
				for (int i = 0; i < this.MasterTMs.Length; ++i)
				{
					if (tm == this.MasterTMs[i])
						return i;
				}
				for (int i = 0; i < this.RefTMs.Length; ++i)
				{
					if (tm == this.RefTMs[i])
						return i + this.MasterTMs.Length;
				}
				return -1;
			}

			public void Insert(int index, object tm)
			{
				Insert(index, tm as IPhysicalTranslationMemory);
			}

			/// <summary>
			/// Changes the project only when tm has no TranslationMemory; otherwise the call does
			/// nothing and does not signal it.
			/// </summary>
			public void Insert(int index, IPhysicalTranslationMemory tm)
			{
				if (index < 0 || index > Count)
					throw new ArgumentOutOfRangeException();
				if (tm == null)
					throw new ArgumentNullException();
				// only insert if this tm is unassociated
				if (tm.TranslationMemory == null)
				{
					// The empty case puts the TM at the head of the master list.
					if (this.MasterTMs.Length == 0 && index == 0) // no existing items, insert ourselves in first place
						_prj.MasterTranslationMemory.AddPhysicalTranslationMemory(tm, 0);
					else
					{
						// An index inside the master range demotes the last master. For example,
						// with masters [M] and references [R1], Insert(0, T) moves M to the head
						// of the references and puts T at master 0, which gives [T, M, R1].
						if (index < this.MasterTMs.Length)
						{
							// make this the master TM
							// remove the currentMasterTM and add it to the head of the Reference TMs, then add us to the front of the masters
							IPhysicalTranslationMemory currentMasterTM = this.MasterTMs[this.MasterTMs.Length - 1];
							_prj.MasterTranslationMemory.RemovePhysicalTranslationMemory(currentMasterTM);
							_prj.ReferenceTranslationMemory.AddPhysicalTranslationMemory(currentMasterTM, 0);
							_prj.MasterTranslationMemory.AddPhysicalTranslationMemory(tm, index);
						}
						else
						{
							// Positions past the masters are converted to a reference index; with
							// 1 master, index 2 becomes reference position 1.
							_prj.ReferenceTranslationMemory.AddPhysicalTranslationMemory(tm, index - this.MasterTMs.Length);
						}
					}
				}
			}

			/// <summary>
			/// Removing a master promotes the first reference. For example, masters [M] and
			/// references [R1, R2] become masters [R1] and references [R2] after RemoveAt(0), so
			/// the grid's bold row stays filled while references remain.
			/// </summary>
			public void RemoveAt(int index)
			{
				if (index < 0 || index >= Count)
					throw new ArgumentOutOfRangeException();
				if (index < this.MasterTMs.Length)
				{
					_prj.MasterTranslationMemory.RemovePhysicalTranslationMemory(((IList<IPhysicalTranslationMemory>)this)[index]);
					// deleted the currentY master TM, set the first reference TM to be time master
					if (this.RefTMs.Length > 0)
					{
						// The promoted TM is appended after the remaining masters, at index
						// MasterTMs.Length as read after the removal.
						IPhysicalTranslationMemory currentMasterTM = this.RefTMs[0];
						_prj.ReferenceTranslationMemory.RemovePhysicalTranslationMemory(currentMasterTM);
						_prj.MasterTranslationMemory.AddPhysicalTranslationMemory(currentMasterTM, this.MasterTMs.Length);
					}
				}
				else
					_prj.ReferenceTranslationMemory.RemovePhysicalTranslationMemory(this.RefTMs[index - this.MasterTMs.Length]);
			}

			#endregion
		}

		// Enumerator for use by TMCollection
		private class TMCollectionEnumerator : IEnumerator<IPhysicalTranslationMemory>
		{
			/// <summary>
			/// Reads through the list's indexer, so each Current re-queries the project; changes
			/// made during enumeration are not detected.
			/// </summary>
			private IList<IPhysicalTranslationMemory> _coll;
			private int _index;

			/// <summary>
			/// Starts before the first item, so the first MoveNext moves to index 0.
			/// </summary>
			public TMCollectionEnumerator(IList<IPhysicalTranslationMemory> coll)
			{
				_coll = coll;
				_index = -1;
			}

			#region IEnumerator Members

			public void Dispose()
			{
			}

			object IEnumerator.Current
			{
				get { return ((IEnumerator<IPhysicalTranslationMemory>)this).Current; }
			}

			IPhysicalTranslationMemory IEnumerator<IPhysicalTranslationMemory>.Current
			{
				// Only valid after MoveNext has returned true; otherwise the indexer throws
				// ArgumentOutOfRangeException.
				get { return _coll[_index]; }
			}

			/// <summary>
			/// Compares against the live Count on every step.
			/// </summary>
			public bool MoveNext()
			{
				++_index;
				return _index < _coll.Count;
			}

			public void Reset()
			{
				_index = -1;
			}

			#endregion
		}

		#region private fields
		private TableLayoutPanel _tableLayoutPanel;
		private SplitContainer _splitContainer;
		private Button _buttonAdd;
		private Button _buttonRemove;
		private Button _buttonMoveUp;
		private Button _buttonMoveDown;
		private Label _labelTgtLang;
		private FlagsListBox _flagsListBoxTgtLang;
		private Label _labelTranslationMemories;
		private DataList _dataListTMs;

		private Label _labelSourceLanguage;
		private FlagLabel _flagLabelSourceLanguage;

		private IApplication _app;
		private IProject _prj;

		/// <summary>
		/// Keyed by target-language IsoCode; rebuilt in OnShow and read with the selected Lang, so
		/// a lookup before OnShow throws KeyNotFoundException.
		/// </summary>
		private Dictionary<string, TMCollection> _tms;
		/// <summary>
		/// Recent TM files per target language, using the same IsoCode keys as _tms.
		/// </summary>
		private Dictionary<string, RecentlyUsedList> _recent;

		// Components to support picking from translation memory list
		private IContainer components;
		private ToolStripMenuItem _fileBasedTMToolStripMenuItem;
		private ToolStripMenuItem _serverBasedToolStripMenuItem;
		private ContextMenuStrip _contextMenuStripAddTM;
		private ToolStripMenuItem _recentToolStripMenuItem;
		private OpenFileDialog _openFileDialog;
		#endregion

		#region .ctor
		/// <summary>
		/// The wizard must be a NewProjectWizard because OnShow and Cancel cast to it.
		/// </summary>
		public PaneTranslationMemories(Wizard w, IApplication app)
			: base(w)
		{
			if (!(w is NewProjectWizard))
				throw new ArgumentException();

			_app = app;
			_prj = null;
			_tms = new Dictionary<string, TMCollection>();
			_recent = new Dictionary<string, RecentlyUsedList>();

			InitializeComponent();

			Title = StringResources.PaneTMs_Title;
			SubTitle = StringResources.PaneTMs_Subtitle;
			_dataListTMs.RowFormatter = new TMRowFormatter(_dataListTMs);
			_dataListTMs.Columns.AddRange(new DataListColumn[]
			{
				new DataListColumn(StringResources.PaneTMs_ListHeader_Name, "DisplayName", 100, 150, false),
				new DataListColumn(StringResources.PaneTMs_ListHeader_Location, "DisplayLocation", 100, 300, false),
			});
		}
		#endregion

		#region IWizardPane Members
		/// <summary>
		/// Builds summary lines for the wizard. It reports one line when all or none of the target
		/// languages have TMs; otherwise it adds a heading, one tab-indented language name per line
		/// for the languages with TMs, then a second heading and the languages without TMs.
		/// </summary>
		public ICollection summaryItems
		{
			get
			{
				ArrayList alRet = new ArrayList();

				if (_prj == null)
					return alRet;

				// Read once because the property builds a new list on each access.
				ICollection<Language> langsWithoutTMs = LanguagesWithoutTMs;

				if (langsWithoutTMs.Count == 0)
				{
					alRet.Add(StringResources.PaneTMs_Summary_TMsForAll);
				}
				else if (langsWithoutTMs.Count == _prj.TargetLanguages.Length)
				{
					alRet.Add(StringResources.PaneTMs_Summary_TMsForNone);
				}
				else
				{
					alRet.Add(StringResources.PaneTMs_Summary_TMsForLangs);
					foreach (Language l in LanguagesWithTMs)
					{
						alRet.Add(String.Format("\t{0}", Languages.GetDisplayName(l.Lcid)));
					}
					alRet.Add(StringResources.PaneTMs_Summary_TMsNotForLangs);
					foreach (Language l in langsWithoutTMs)
					{
						alRet.Add(String.Format("\t{0}", Languages.GetDisplayName(l.Lcid)));
					}
				}
				return alRet;
			}
		}
		#endregion

		#region java-esque initialization
		/// <summary>
		/// Builds and lays out the controls and wires their events; the add button opens
		/// _contextMenuStripAddTM, whose items start file, server and recent additions.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaneTranslationMemories));
			DataList.DefaultTrailingColumnRenderer dataList1TrailingColumnRenderer = new DataList.DefaultTrailingColumnRenderer();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._buttonAdd = new System.Windows.Forms.Button();
			this._buttonRemove = new System.Windows.Forms.Button();
			this._buttonMoveUp = new System.Windows.Forms.Button();
			this._buttonMoveDown = new System.Windows.Forms.Button();
			this._labelSourceLanguage = new System.Windows.Forms.Label();
			this._splitContainer = new System.Windows.Forms.SplitContainer();
			this._labelTgtLang = new System.Windows.Forms.Label();
			this._flagsListBoxTgtLang = new Garletor.Desktop.Common.FlagsListBox();
			this._dataListTMs = new Garletor.Desktop.Common.DataList();
			this._labelTranslationMemories = new System.Windows.Forms.Label();
			this._flagLabelSourceLanguage = new Garletor.Desktop.Common.FlagLabel();
			this._contextMenuStripAddTM = new System.Windows.Forms.ContextMenuStrip(this.components);
			this._fileBasedTMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._serverBasedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._recentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this._bodyPanel.SuspendLayout();
			this._tableLayoutPanel.SuspendLayout();
			this._splitContainer.Panel1.SuspendLayout();
			this._splitContainer.Panel2.SuspendLayout();
			this._splitContainer.SuspendLayout();
			this._contextMenuStripAddTM.SuspendLayout();
			this.SuspendLayout();
			// 
			// _bodyPanel
			// 
			this._bodyPanel.Controls.Add(this._tableLayoutPanel);
			resources.ApplyResources(this._bodyPanel, "_bodyPanel");
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._buttonAdd, 2, 2);
			this._tableLayoutPanel.Controls.Add(this._buttonRemove, 3, 2);
			this._tableLayoutPanel.Controls.Add(this._buttonMoveUp, 4, 2);
			this._tableLayoutPanel.Controls.Add(this._buttonMoveDown, 5, 2);
			this._tableLayoutPanel.Controls.Add(this._labelSourceLanguage, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._splitContainer, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._flagLabelSourceLanguage, 1, 0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _buttonAdd
			// 
			resources.ApplyResources(this._buttonAdd, "_buttonAdd");
			this._buttonAdd.Image = Garletor.Desktop.Studio.NewProjectWizard.ImageResources.RightArrow;
			this._buttonAdd.Name = "_buttonAdd";
			this._buttonAdd.UseVisualStyleBackColor = true;
			this._buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// _buttonRemove
			// 
			resources.ApplyResources(this._buttonRemove, "_buttonRemove");
			this._buttonRemove.Name = "_buttonRemove";
			this._buttonRemove.UseVisualStyleBackColor = true;
			this._buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// _buttonMoveUp
			// 
			resources.ApplyResources(this._buttonMoveUp, "_buttonMoveUp");
			this._buttonMoveUp.Name = "_buttonMoveUp";
			this._buttonMoveUp.UseVisualStyleBackColor = true;
			this._buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
			// 
			// _buttonMoveDown
			// 
			resources.ApplyResources(this._buttonMoveDown, "_buttonMoveDown");
			this._buttonMoveDown.Name = "_buttonMoveDown";
			this._buttonMoveDown.UseVisualStyleBackColor = true;
			this._buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
			// 
			// _labelSourceLanguage
			// 
			resources.ApplyResources(this._labelSourceLanguage, "_labelSourceLanguage");
			this._labelSourceLanguage.Name = "_labelSourceLanguage";
			// 
			// _splitContainer
			// 
			resources.ApplyResources(this._splitContainer, "_splitContainer");
			this._tableLayoutPanel.SetColumnSpan(this._splitContainer, 6);
			this._splitContainer.Name = "_splitContainer";
			// 
			// _splitContainer.Panel1
			// 
			this._splitContainer.Panel1.Controls.Add(this._labelTgtLang);
			this._splitContainer.Panel1.Controls.Add(this._flagsListBoxTgtLang);
			// 
			// _splitContainer.Panel2
			// 
			this._splitContainer.Panel2.Controls.Add(this._dataListTMs);
			this._splitContainer.Panel2.Controls.Add(this._labelTranslationMemories);
			// 
			// _labelTgtLang
			// 
			resources.ApplyResources(this._labelTgtLang, "_labelTgtLang");
			this._labelTgtLang.Name = "_labelTgtLang";
			// 
			// _flagsListBoxTgtLang
			// 
			resources.ApplyResources(this._flagsListBoxTgtLang, "_flagsListBoxTgtLang");
			this._flagsListBoxTgtLang.DisplayMember = "lcid";
			this._flagsListBoxTgtLang.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this._flagsListBoxTgtLang.FormattingEnabled = true;
			this._flagsListBoxTgtLang.Name = "_flagsListBoxTgtLang";
			this._flagsListBoxTgtLang.SelectedLCIDs = new int[0];
			this._flagsListBoxTgtLang.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this._flagsListBoxTgtLang.ShowCheckBox = false;
			this._flagsListBoxTgtLang.Sorted = true;
			this._flagsListBoxTgtLang.ValueMember = "lcid";
			this._flagsListBoxTgtLang.SelectedIndexChanged += new System.EventHandler(this.flagsListBoxTgtLang_SelectedIndexChanged);
			// 
			// _dataListTMs
			// 
			resources.ApplyResources(this._dataListTMs, "_dataListTMs");
			this._dataListTMs.BackColor = System.Drawing.Color.White;
			this._dataListTMs.CanGroup = false;
			this._dataListTMs.CanManageViews = false;
			this._dataListTMs.CanSort = false;
			this._dataListTMs.EditAction = Garletor.Desktop.Common.EditAction.None;
			this._dataListTMs.GridLines = false;
			this._dataListTMs.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
			this._dataListTMs.HoldPopupUntilPermanentSelectionChange = false;
			this._dataListTMs.Name = "_dataListTMs";
			this._dataListTMs.ShouldDrawFocusRectangle = true;
			this._dataListTMs.ShowFilterControl = false;
			this._dataListTMs.ShowHeader = true;
			this._dataListTMs.StatusMessenger = null;
			dataList1TrailingColumnRenderer.Flat = false;
			this._dataListTMs.TrailingColumnRenderer = dataList1TrailingColumnRenderer;
			this._dataListTMs.SelectedRowsChanged += new Garletor.Desktop.Common.DataListEventHandler(this.listViewTranslationMemories_SelectedIndexChanged);
			// 
			// _labelTranslationMemories
			// 
			resources.ApplyResources(this._labelTranslationMemories, "_labelTranslationMemories");
			this._labelTranslationMemories.Name = "_labelTranslationMemories";
			// 
			// _flagLabelSourceLanguage
			// 
			resources.ApplyResources(this._flagLabelSourceLanguage, "_flagLabelSourceLanguage");
			this._flagLabelSourceLanguage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._tableLayoutPanel.SetColumnSpan(this._flagLabelSourceLanguage, 5);
			this._flagLabelSourceLanguage.Name = "_flagLabelSourceLanguage";
			this._flagLabelSourceLanguage.ShowText = true;
			// 
			// _contextMenuStripAddTM
			// 
			this._contextMenuStripAddTM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._fileBasedTMToolStripMenuItem,
            this._serverBasedToolStripMenuItem,
            this._recentToolStripMenuItem});
			this._contextMenuStripAddTM.Name = "contextMenuStrip1";
			resources.ApplyResources(this._contextMenuStripAddTM, "_contextMenuStripAddTM");
			// 
			// _fileBasedTMToolStripMenuItem
			// 
			this._fileBasedTMToolStripMenuItem.Name = "_fileBasedTMToolStripMenuItem";
			resources.ApplyResources(this._fileBasedTMToolStripMenuItem, "_fileBasedTMToolStripMenuItem");
			this._fileBasedTMToolStripMenuItem.Click += new System.EventHandler(this.fileBasedTMToolStripMenuItem_Click);
			// 
			// _serverBasedToolStripMenuItem
			// 
			this._serverBasedToolStripMenuItem.Name = "_serverBasedToolStripMenuItem";
			resources.ApplyResources(this._serverBasedToolStripMenuItem, "_serverBasedToolStripMenuItem");
			this._serverBasedToolStripMenuItem.Click += new System.EventHandler(this.serverBasedToolStripMenuItem_Click);
			// 
			// _recentToolStripMenuItem
			// 
			this._recentToolStripMenuItem.Name = "_recentToolStripMenuItem";
			resources.ApplyResources(this._recentToolStripMenuItem, "_recentToolStripMenuItem");
			// 
			// PaneTranslationMemories
			// 
			this.Image = Garletor.Desktop.Studio.NewProjectWizard.ImageResources.New_Project;
			this.Name = "PaneTranslationMemories";
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this._bodyPanel, 0);
			this._bodyPanel.ResumeLayout(false);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._splitContainer.Panel1.ResumeLayout(false);
			this._splitContainer.Panel1.PerformLayout();
			this._splitContainer.Panel2.ResumeLayout(false);
			this._splitContainer.Panel2.PerformLayout();
			this._splitContainer.ResumeLayout(false);
			this._contextMenuStripAddTM.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region private static helper methods
		/// <summary>
		/// Finds an item by LCID with a linear scan; an invalid language or no match gives -1.
		/// </summary>
		private static int idxFromFlbLang(FlagsListBox flb, Language l)
		{
			if (!l.IsValid)
				return -1;
			for (int i = 0; i < flb.Items.Count; ++i)
			{
				if (((flb.Items[i] as FlagsListBox.FlagsListBoxItem).LCID == l.Lcid))
					return i;
			}
			return -1;
		}
		#endregion

		#region private instance helper methods
		/// <summary>
		/// The target language selected in the left list, resolved through NewProjectWizard's
		/// helpers; it drives which collection the buttons act on.
		/// </summary>
		private Language Lang
		{
			get { return NewProjectWizard.langFromFlbi(NewProjectWizard.flbiSelected(_flagsListBoxTgtLang)); }
		}

		/// <summary>
		/// Throws KeyNotFoundException for a language that OnShow did not register.
		/// </summary>
		private int langTMCount(Language l)
		{
			return _tms[l.IsoCode].Count;
		}

		private RecentlyUsedList RecentList(Language l)
		{
			return _recent[l.IsoCode];
		}

		/// <summary>
		/// Labels the language as "display name (TM count)", for example "French (2)". It replaces
		/// an existing item so that its position is kept, or appends one for a new language.
		/// </summary>
		private void SetTgtLangItem(Language l)
		{
			FlagsListBox.FlagsListBoxItem flbiNew = new FlagsListBox.FlagsListBoxItem(l.Lcid, String.Format("{0} ({1})", Languages.GetDisplayName(l.Lcid), langTMCount(l)), Languages.GetFlag(l.Lcid));
			int idx = idxFromFlbLang(_flagsListBoxTgtLang, l);
			if (idx >= 0)
				_flagsListBoxTgtLang.Items[idx] = flbiNew;
			else
				_flagsListBoxTgtLang.Items.Add(flbiNew);
		}
		/// <summary>
		/// Only the first selected row counts; -1 means there is no selection. The setter clears
		/// the selection first, and a negative value leaves nothing selected.
		/// </summary>
		private int SelectedTranslationMemoryIndex
		{
			get
			{
				if (_dataListTMs.SelectedRows.Count == 0)
					return -1;
				return _dataListTMs.SelectedRows[0].ViewIndex;
			}
			set
			{
				_dataListTMs.SelectedRows.Clear();
				if (value >= 0)
				{
					_dataListTMs.Rows[value].Selected = true;
				}
			}
		}
		/// <summary>
		/// Target languages with at least one TM, in the project's order.
		/// </summary>
		private ICollection<Language> LanguagesWithTMs
		{
			get
			{
				List<Language> langs = new List<Language>();
				foreach (Language l in _prj.TargetLanguages)
				{
					if (langTMCount(l) > 0)
						langs.Add(l);
				}
				return langs;
			}
		}
		/// <summary>
		/// Complement of LanguagesWithTMs; summaryItems and ValidateNext compare its size with the
		/// target-language count.
		/// </summary>
		private ICollection<Language> LanguagesWithoutTMs
		{
			get
			{
				List<Language> langs = new List<Language>();
				foreach (Language l in _prj.TargetLanguages)
				{
					if (langTMCount(l) == 0)
						langs.Add(l);
				}
				return langs;
			}
		}
		private void AddFileBasedTranslationMemory(string tmFilePath)
		{
			// check to see if this TM is already added
			foreach (IPhysicalTranslationMemory tm in _tms[Lang.IsoCode])
			{
				// Duplicates are detected only among local TMs, by an exact, case-sensitive
				// comparison of paths.
				if (!tm.IsServerTranslationMemory && Object.Equals(tmFilePath, tm.LocalPath))
				{
					MessageHelper.ShowError(this, StringResources.PaneTMs_OpenTM_AlreadyUsed);
					return;
				}
			}

			// The first TM for the selected language becomes the master and later ones become
			// references.
			IPhysicalTranslationMemory ret;
			// add our TM
			try
			{
				// which one to add it to?
				if (_prj.MasterTranslationMemory.GetPhysicalTranslationMemories(Lang).Length == 0)
					ret = _prj.MasterTranslationMemory.AddPhysicalTranslationMemory(tmFilePath, Lang);
				else
					ret = _prj.ReferenceTranslationMemory.AddPhysicalTranslationMemory(tmFilePath, Lang);
			}
			catch (InvalidTranslationMemoryLanguageException e)
			{
				// The language exception carries IsSource, which chooses between the
				// source-language and target-language messages; the TM is not added in either
				// case.
				if (e.IsSource)
				{
					MessageHelper.ShowError(this, StringResources.PaneTMs_OpenTM_InvalidSourceLang);
				}
				else
				{
					MessageHelper.ShowError(this, StringResources.PaneTMs_OpenTM_InvalidTargetLang);
				}
				return;
			}
			catch (Exception e)
			{
				MessageHelper.ShowError(this, e, StringResources.PaneTMs_OpenTM_ErrorTitle);
				return;
			}
			// update our recentlyUsedList
			_tms[ret.TargetLanguage.IsoCode].Add(ret);
			// The grid is reloaded before the last row is selected, so that the row exists.
			_dataListTMs.Reload();
			SelectedTranslationMemoryIndex = _tms[ret.TargetLanguage.IsoCode].Count - 1;
			// Records the file under the TM's own target language and then rebuilds the recent
			// menu.
			RecentList(ret.TargetLanguage).Use(ret.LocalPath, ret.DisplayName);
			UpdateRecentList();

			// update our counter
			SetTgtLangItem(ret.TargetLanguage);
			_flagsListBoxTgtLang.Refresh();
		}
		private void AddServerBasedTranslationMemory(IPhysicalTranslationMemory tm)
		{
			try
			{
				// A language mismatch is raised inside the try, so it shares the same message path
				// as language errors raised by the add.
				if (Lang.IsoCode != tm.TargetLanguage.IsoCode)
					throw new InvalidTranslationMemoryLanguageException(StringResources.PaneTMs_OpenTM_InvalidTargetLang){ IsSource=false };
				// check to see if this TM is already added
				foreach (IPhysicalTranslationMemory existingTM in _tms[tm.TargetLanguage.IsoCode])
				{
					// Counts as a duplicate when both TMs have the same non-null local path, or
					// when both have a server with the same name and the same FullName.
					if ((existingTM.LocalPath != null && tm.LocalPath != null && (existingTM.LocalPath == tm.LocalPath)) || ((existingTM.TranslationMemoryServer != null && tm.TranslationMemoryServer != null && existingTM.TranslationMemoryServer.Name == tm.TranslationMemoryServer.Name && existingTM.FullName == tm.FullName)))
					{
						MessageHelper.ShowError(this, StringResources.PaneTMs_OpenTM_AlreadyUsed);
						return;
					}
				}

				// add our TM
				_tms[tm.TargetLanguage.IsoCode].Add(tm);
			}
			catch (InvalidTranslationMemoryLanguageException e)
			{
				if (e.IsSource)
				{
					MessageHelper.ShowError(this, StringResources.PaneTMs_OpenTM_InvalidSourceLang);
				}
				else
				{
					MessageHelper.ShowError(this, StringResources.PaneTMs_OpenTM_InvalidTargetLang);
				}
				return;
			}
			catch (Exception e)
			{
				// Unlike the file path, other failures are routed to AppUtil.HandleException; no
				// recent-list entry is made for server TMs.
				AppUtil.HandleException(this, e);
				return;
			}

			_dataListTMs.Reload();
			SelectedTranslationMemoryIndex = _tms[tm.TargetLanguage.IsoCode].Count - 1;

			// update our counter
			SetTgtLangItem(tm.TargetLanguage);
			_flagsListBoxTgtLang.Refresh();
		}
		/// <summary>
		/// Moves the TM at index a to index b, or removes it when b is negative. Indexes outside
		/// the list, and a == b, are ignored.
		/// </summary>
		private void moveTM(int a, int b, Language l)
		{
			if (a == b) 
				return;

			int count = langTMCount(l);
			// Count is taken before the removal, so b must be an index into the current list;
			// moving the last item down is rejected.
			if (a < 0 || a >= count || b >= count)
				return;

			// Captured before the mutation, because the reload below resets the grid rows.
			bool needToSetSelection = ((l.Lcid == Lang.Lcid) && SelectedTranslationMemoryIndex == a);
			IPhysicalTranslationMemory ret;
			try
			{
				// remove 'a'
				ret = ((IList<IPhysicalTranslationMemory>)_tms[l.IsoCode])[a];
				// Removing and then inserting lets TMCollection keep a master in place. For
				// example, moving R1 up in [M, R1] promotes R1 on removal, and Insert(0, R1) then
				// demotes M, which gives [R1, M].
				_tms[l.IsoCode].RemoveAt(a);

				// A negative b is the remove request from the remove button.
				if (b >= 0) // we are doing a 'move' not a 'remove'
					_tms[l.IsoCode].Insert(b, ret);
			}
			catch (Exception e)
			{
				AppUtil.HandleException(this, e);
				return;
			}

			_dataListTMs.Reload();

			if (l.Lcid == Lang.Lcid)
			{
				if (needToSetSelection)
					SelectedTranslationMemoryIndex = b;
			}

			// Only a removal changes the count, so only then is the language label rebuilt.
			if (b < 0) // we are deleting, not just moving the entry around
			{
				SetTgtLangItem(ret.TargetLanguage);
				_flagsListBoxTgtLang.Refresh();
			}
		}

		/// <summary>
		/// Rebuilds the recent menu with one submenu per target language; each entry keeps its
		/// RecentlyUsedList.Item in Tag, and a language with no entries is disabled.
		/// </summary>
		private void UpdateRecentList()
		{
			_recentToolStripMenuItem.DropDownItems.Clear();

			ToolStripMenuItem tsmiTop;
			ToolStripItem tsmiNext;
			foreach (Language l in _prj.TargetLanguages)
			{
				tsmiTop = new ToolStripMenuItem(Languages.GetDisplayName(l.Lcid));
				_recentToolStripMenuItem.DropDownItems.Add(tsmiTop);
				foreach (RecentlyUsedList.Item ruil in RecentList(l).Items)
				{
					tsmiNext = tsmiTop.DropDownItems.Add(ruil.Description);
					tsmiNext.Tag = ruil;
					tsmiNext.Click += new EventHandler(recentTM_Click);
				}
				tsmiTop.Enabled = tsmiTop.DropDownItems.Count > 0;
			}
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Rebinds the grid to the newly selected language's collection and refreshes the recent
		/// menu.
		/// </summary>
		private void flagsListBoxTgtLang_SelectedIndexChanged(object sender, EventArgs e)
		{
			_dataListTMs.DataSource = _tms[Lang.IsoCode];
			UpdateRecentList();
		}

		/// <summary>
		/// The list argument is not used, which lets OnShow call this handler with null just to
		/// reset the button states.
		/// </summary>
		private void listViewTranslationMemories_SelectedIndexChanged(DataList list)
		{
			// ignore selection indexes that lets shift-selection or ctrl-selection occur
			int selIdx = SelectedTranslationMemoryIndex;
			_buttonRemove.Enabled = selIdx >= 0;
			_buttonMoveUp.Enabled = (selIdx > 0);
			// Move down is allowed only above the last row, which keeps moveTM's target inside the
			// list.
			_buttonMoveDown.Enabled = (selIdx >= 0 && selIdx < _tms[Lang.IsoCode].Count - 1);
		}

		/// <summary>
		/// Opens the add menu at the button's right edge.
		/// </summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			_contextMenuStripAddTM.Show(_buttonAdd, _buttonAdd.Width, 0);
		}

		private void fileBasedTMToolStripMenuItem_Click(object sender, EventArgs e)
		{
			_openFileDialog.Title = StringResources.PaneTMs_OpenTM_Title;
			_openFileDialog.Filter = string.Join("|", new string[] { FileTypes.TMWFileFilter, FileTypes.AllFilesFilter });
			// The folder is restored and then saved under the same setting key, so the dialog
			// reopens where the last file was picked.
			_openFileDialog.InitialDirectory = NewProjectWizard.GetLastFolder(NewProjectWizard.SETTING_LASTFOLDER_FILEBASEDTM);
			if (_openFileDialog.ShowDialog(AppUtil.DefaultOwnerForm) != DialogResult.OK)
				return;
			NewProjectWizard.SetLastFolder(NewProjectWizard.SETTING_LASTFOLDER_FILEBASEDTM, _openFileDialog.FileName);

			AddFileBasedTranslationMemory(_openFileDialog.FileName);
		}

		/// <summary>
		/// The dialog is disposed when the using block ends, whether or not a TM was picked.
		/// </summary>
		private void serverBasedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (SelectTranslationMemoryDialog dlg = new SelectTranslationMemoryDialog())
			{
				if (dlg.ShowDialog(AppUtil.DefaultOwnerForm) != DialogResult.OK)
					return;
				AddServerBasedTranslationMemory(dlg.SelectedTranslationMemory);
			}
		}
		void recentTM_Click(object sender, EventArgs e)
		{
			ToolStripItem tsiSrc = sender as ToolStripItem;
			RecentlyUsedList.Item ruiSrc = tsiSrc.Tag as RecentlyUsedList.Item;

			// The item's Name is passed as a file path and added to the language selected in the
			// left list.
			AddFileBasedTranslationMemory(ruiSrc.Name);
		}

		/// <summary>
		/// With no selection, a is -1 and moveTM ignores the request.
		/// </summary>
		private void buttonRemove_Click(object sender, EventArgs e)
		{
			int a = SelectedTranslationMemoryIndex;
			moveTM(a, -1, Lang);
		}

		/// <summary>
		/// The button is enabled only when the selection is above 0; with a of 0, a - 1 would take
		/// moveTM's remove path.
		/// </summary>
		private void buttonMoveUp_Click(object sender, EventArgs e)
		{
			int a = SelectedTranslationMemoryIndex;
			moveTM(a, a - 1, Lang);
		}

		private void buttonMoveDown_Click(object sender, EventArgs e)
		{
			int a = SelectedTranslationMemoryIndex;
			moveTM(a, a + 1, Lang);
		}
		#endregion

		#region WizardPage overrides
		/// <summary>
		/// Rebuilds all per-language state from the wizard's current project each time the page is
		/// shown, because earlier pages may have changed the languages.
		/// </summary>
		public override void OnShow()
		{
			base.OnShow();

			// on show, we gather our list again
			_prj = (this.Wizard as NewProjectWizard).Project;

			// set our flag up there
			if (_prj != null)
			{
				_flagLabelSourceLanguage.Lcid = _prj.SourceLanguage.Lcid;
				// Clearing before rebuilding avoids duplicate-key errors from Dictionary.Add when
				// the page is shown again.
				_tms.Clear();
				_recent.Clear();
				_flagsListBoxTgtLang.Items.Clear();
				foreach (Language l in _prj.TargetLanguages)
				{
					_tms.Add(l.IsoCode, new TMCollection(_prj, l));
					// Each recent list is stored under a setting key combined from the source and
					// target IsoCodes, so that each language pair keeps its own history.
					_recent.Add(l.IsoCode, new RecentlyUsedListTUS(NewProjectWizard.MultiCombine(new string[] { NewProjectWizard.SETTING_RECENTLIST_TMS, _prj.SourceLanguage.IsoCode, l.IsoCode })));
					SetTgtLangItem(l);
				}
				// Selecting the first language raises SelectedIndexChanged, which binds that
				// language's TMs to the grid.
				_flagsListBoxTgtLang.SelectedIndex = 0;
			}
			else
			{
				_flagLabelSourceLanguage.Lcid = 0;
				_flagsListBoxTgtLang.Items.Clear();
				_tms.Clear();
				_recent.Clear();
			}
			// Resets the button enabled states for the new grid contents.
			listViewTranslationMemories_SelectedIndexChanged(null);
			_flagsListBoxTgtLang.Select();
		}

		// We can always go back
		public override bool CanBack()
		{
			return true;
		}

		// But there's no special handling when we back away from here...
		public override bool ValidateBack()
		{
			return true;
		}

		// At this point, if the user has TMs for some language pairs, warn about missing TMs for other pairs
		public override bool ValidateNext()
		{
			// Without a project the wizard cannot move forward.
			if (_prj == null)
				return false;
			ArrayList warns = new ArrayList();

			ICollection<Language> langsWithoutTMs = LanguagesWithoutTMs;
			// When no language has TMs, one general warning is given; otherwise the languages
			// without TMs are listed.
			if (langsWithoutTMs.Count == _prj.TargetLanguages.Length)
			{
				warns.Add(StringResources.PaneTMs_NextWarn_NoTMs);
			}
			else if (langsWithoutTMs.Count > 0)
			{
				// Builds text such as the message followed by " French, German." The first name is
				// preceded by a space, later ones by a comma.
				string warn = StringResources.PaneTMs_NextWarn_LangsWithoutTMs;
				bool commaNeeded = false;
				foreach (Language l in langsWithoutTMs)
				{
					warn += (commaNeeded ? ", " : " ");
					warn += Languages.GetDisplayName(l.Lcid);
					commaNeeded = true;
				}
				warn += ".";
				warns.Add(warn);
			}
			// The wizard helper decides from the warnings whether to continue.
			return NewProjectWizard.showErrorsAndWarnings(this, null, warns);
		}

		/// <summary>
		/// Finishing is not offered from this page.
		/// </summary>
		public override bool CanFinish()
		{
			return false;
		}

		public override bool ValidateFinish()
		{
			return false;
		}

		public override bool CanCancel()
		{
			return true;
		}

		public override void Cancel()
		{
			(this.Wizard as NewProjectWizard).Cancel(true);
		}

		/// <summary>
		/// Opens the help topic for adding translation memories.
		/// </summary>
		public override void Help()
		{
			Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_ADDING_TRANSLATION_MEMORIES);
		}
		#endregion
	}
}

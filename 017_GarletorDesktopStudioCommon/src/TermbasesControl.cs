/*
 * Shows a project's termbases in one list and, in a second list, which index of the master
 * termbase is used for each language. The caller sets Project and calls Reload to fill both lists.
 * The user can then reorder termbases through MoveSelected and, when Editable is on, choose
 * indexes in the second list. UpdateProject writes the order and the chosen indexes back to the
 * project. Each list is bound to a private List that is changed in place and then reloaded into
 * the grid. The index cell editor builds its choices from masterIndexes, a cache of the master
 * termbase's indexes that is filled when editing is switched on or when the master termbase
 * changes while editing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

using Garletor.ProjectApi;
using Garletor.Core;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	public class TermbasesControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private Garletor.Desktop.Common.DataList indexesList;
        private Garletor.Desktop.Common.DataList termbasesList;
        private Garletor.ProjectApi.IProject project;
        /// <summary>
        /// Cached indexes of the master termbase, filled by cacheMasterIndexes; null until cached,
        /// or when the project has no master termbase.
        /// </summary>
        private Garletor.ProjectApi.ITermbaseIndex[] masterIndexes;
        private bool isEditable;

        /// <summary>
        /// An index name equal to this value means the language has no index assigned.
        /// </summary>
        private const string NO_INDEX_VALUE = "";

        /// <summary>
        /// Rows of termbasesList, in display order; UpdateProject writes this order back to the
        /// project.
        /// </summary>
        private List<TermbaseListItem> termbaseData = new List<TermbaseListItem>();
        /// <summary>
        /// Rows of indexesList, one for each language, with either an index name or NO_INDEX_VALUE.
        /// </summary>
        private List<LanguageIndexData> languageIndexList = new List<LanguageIndexData>(); 

        public TermbasesControl()
        {
            InitializeComponent();

            // configure termbase list, the columns and their properties (sortables, renderers)
            Garletor.Desktop.Common.DataListColumn nameColumn = new Garletor.Desktop.Common.DataListColumn();
            nameColumn.Name = StringResources.TermbaseListControl_TermbasesColumn;
            nameColumn.DataMember = "name";
            nameColumn.DataType = typeof(string);
            // Each column starts at half the list's client width minus 2 pixels; for example, a
            // width of 400 gives 198.
            nameColumn.Width = this.termbasesList.ClientSize.Width / 2 - 2;
            termbasesList.Columns.Add(nameColumn);

            Garletor.Desktop.Common.DataListColumn serverColumn = new Garletor.Desktop.Common.DataListColumn();
            serverColumn.Name = StringResources.TermbasesListControl_ServerColumn; ;
            serverColumn.DataMember = "server";
            serverColumn.DataType = typeof(string);
            serverColumn.Width = this.termbasesList.ClientSize.Width / 2 - 2;
            termbasesList.Columns.Add(serverColumn);

            this.termbasesList.Width = tableLayoutPanel.ClientSize.Width / 2 - 2;
            this.termbasesList.DataSource = termbaseData;

            // configure indexes list, the columns and their properties (sortables, renderers)
            Garletor.Desktop.Common.LcidDataListColumn langIndexLanguageColumn = new Garletor.Desktop.Common.LcidDataListColumn();
            langIndexLanguageColumn.Name = StringResources.TermbasesListControl_LanguageColumn;
            langIndexLanguageColumn.DataMember = "Lcid";
            langIndexLanguageColumn.DataType = typeof(int);
            langIndexLanguageColumn.Width= this.indexesList.ClientSize.Width / 2 - 2;
            // Sorts the language column by English language name instead of by the numeric LCID
            // value.
            langIndexLanguageColumn.Comparer = new LCIDNameComparer();
            indexesList.Columns.Add(langIndexLanguageColumn);

            Garletor.Desktop.Common.DataListColumn langIndexIndexNameColumn = new Garletor.Desktop.Common.DataListColumn();
            langIndexIndexNameColumn.Name = StringResources.TermbasesListControl_IndexColumn;
            langIndexIndexNameColumn.DataMember = "IndexName";
            langIndexIndexNameColumn.DataType = typeof(string);
            langIndexIndexNameColumn.Width = this.indexesList.ClientSize.Width / 2 - 2;
            // The editor is given this control so it can read Project and the cached master
            // indexes while it builds its choices.
            langIndexIndexNameColumn.CellEditor = new TermbaseIndexCellEditor(this);
            langIndexIndexNameColumn.CellRenderer = new TermbaseIndexCellRenderer();
            indexesList.Columns.Add(langIndexIndexNameColumn);

            this.indexesList.Width = tableLayoutPanel.ClientSize.Width / 2 - 2;
            this.indexesList.DataSource = languageIndexList;

            // The row formatter dims rows that have no index, and the list is sorted by language.
            this.indexesList.RowFormatter = new IndexesRowFormatter(indexesList);
            this.indexesList.SortColumn = langIndexLanguageColumn;
        }

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TermbasesControl));
            Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer1 = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
            Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer defaultTrailingColumnRenderer2 = new Garletor.Desktop.Common.DataList.DefaultTrailingColumnRenderer();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.indexesList = new Garletor.Desktop.Common.DataList();
            this.termbasesList = new Garletor.Desktop.Common.DataList();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout(); 
            // 
            // tableLayoutPanel
            //             
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.indexesList, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.termbasesList, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // indexesList
            // 
            this.indexesList.BackColor = System.Drawing.Color.White;
            this.indexesList.CanManageViews = false;
            resources.ApplyResources(this.indexesList, "indexesList");
            this.indexesList.EditAction = Garletor.Desktop.Common.EditAction.SingleClick;
            this.indexesList.GridLines = false;
            this.indexesList.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.indexesList.HoldPopupUntilPermanentSelectionChange = false;
            this.indexesList.Name = "indexesList";
            this.indexesList.ShouldDrawFocusRectangle = true;
            this.indexesList.ShowFilterControl = false;
            this.indexesList.ShowHeader = true;
            this.indexesList.StatusMessenger = null;
            this.indexesList.StretchLastColumn = true;
            defaultTrailingColumnRenderer1.Flat = false;
            this.indexesList.TrailingColumnRenderer = defaultTrailingColumnRenderer1;
            // 
            // termbasesList
            // 
            this.termbasesList.BackColor = System.Drawing.Color.White;
            this.termbasesList.CanManageViews = false;
            this.termbasesList.CanSort = false;
            resources.ApplyResources(this.termbasesList, "termbasesList");
            this.termbasesList.EditAction = Garletor.Desktop.Common.EditAction.DoubleClick;
            this.termbasesList.GridLines = false;
            this.termbasesList.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.termbasesList.HoldPopupUntilPermanentSelectionChange = false;
            this.termbasesList.Name = "termbasesList";
            this.termbasesList.ShouldDrawFocusRectangle = true;
            this.termbasesList.ShowFilterControl = false;
            this.termbasesList.ShowHeader = true;
            this.termbasesList.SortOrder = System.Windows.Forms.SortOrder.None;
            this.termbasesList.StatusMessenger = null;
            this.termbasesList.StretchLastColumn = true;
            defaultTrailingColumnRenderer2.Flat = false;
            this.termbasesList.TrailingColumnRenderer = defaultTrailingColumnRenderer2;
            this.termbasesList.SelectedRowsChanged += new Garletor.Desktop.Common.DataListEventHandler(this.termbasesList_SelectedRowsChanged);
            // 
            // TermbasesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "TermbasesControl";
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        [Browsable(false)]
        public Garletor.ProjectApi.IProject Project
        {
            get
            {
                return this.project;
            }
            // Works out whether the master termbase changed by comparing the old and new projects'
            // MasterTermbase references, where a null project counts as having no master. For
            // example, going from null to a project that has a master counts as a change. Only
            // MasterTermbaseChanged is triggered here; the lists are refreshed by Reload.
            set
            {
                bool masterTermbaseHasChanged;

	        if( project == null && value == null ) 
                {
                    masterTermbaseHasChanged = false;
                }
                else if( project != null && value == null )  {
                    masterTermbaseHasChanged = project.MasterTermbase != null;
                }
                else if( project == null && value != null ) {
                    masterTermbaseHasChanged = value.MasterTermbase != null;
                }
                else {
                    masterTermbaseHasChanged = value.MasterTermbase != project.MasterTermbase;
                }

                this.project = value;
                if( masterTermbaseHasChanged ) { 
                    MasterTermbaseChanged();
                }
            }
        }

        /// <summary>
        /// Returns the cache as it stands, which may be null or left over from an earlier project.
        /// </summary>
        [Browsable(false)]
        public ITermbaseIndex[] MasterIndexes
        {
            get
            {
                return this.masterIndexes;
            }
        }

        /// <summary>
        /// Column 1 is the index name column. Caching runs only when editing goes from off to on,
        /// so setting true again does not query the indexes again.
        /// </summary>
        public bool Editable
        {
            get
            {
                return this.isEditable;
            }
            set
            {
                this.indexesList.Columns[1].Editable = value;
                // Cache master indexes
                bool needsCaching = ( ! this.isEditable ) && value;
                this.isEditable = value;

		if( needsCaching ) {
			cacheMasterIndexes();
		}
            }
        }

        public event EventHandler TermbaseSelectionChanged;

        /// <summary>
        /// Row object for the index list. Its Lcid and IndexName property names are used as column
        /// DataMembers and as the editor combo box's ValueMember, and DisplayName is used as its
        /// DisplayMember.
        /// </summary>
        internal class LanguageIndexData
        {
            private int _lcid;
            private string _indexName;

            public LanguageIndexData(int k, string v)
            {
                this.Lcid = k;
                this.IndexName = v;
            }

            public LanguageIndexData(KeyValuePair<Language, string> pair)
            {
                this.Lcid = pair.Key.Lcid;
                this.IndexName = pair.Value;
            }

            /// <summary>
            /// Builds the Language key from the stored LCID, giving the entry format that
            /// UpdateProject puts into the project's mapping.
            /// </summary>
            public KeyValuePair<Language, string> ToMapping()
            {
                return new KeyValuePair<Language,string>(new Language(this.Lcid), this.IndexName);
            }

            /// <summary>
            /// True when a real index name is assigned, that is, the name differs from
            /// NO_INDEX_VALUE.
            /// </summary>
            public bool HasIndex() 
            {
                return this.IndexName != TermbasesControl.NO_INDEX_VALUE;
            }

            public int Lcid
            {
                get { return this._lcid; }
                set { this._lcid = value; }
            }

            public string IndexName
            {
                get { return this._indexName; }
                set { this._indexName = value; }
            }

            public string DisplayName
            {
                get
                {
                    if (this.IndexName != TermbasesControl.NO_INDEX_VALUE)
                    {
                        return this.IndexName;
                    }
                    else
                    {
                        return StringResources.TermbasesListControl_NoIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts only boxed ints or null, and throws ArgumentException for anything else. Null
        /// sorts before any value. Two LCIDs are ordered by string comparison of their English
        /// language names.
        /// </summary>
        private class LCIDNameComparer : IComparer
        {
            public int Compare(Object x, Object y)
            {
                
                if ((x != null) && ( ! (x is Int32))) {
                    throw new ArgumentException("Argument must be of type int or be null.", "x");
                }

                if ((y != null) && ( ! (y is Int32))) {
                    throw new ArgumentException("Argument must be of type int or be null.", "y");
                }

		if( x == null &&  y == null ) {
			return 0;
		}
		else if( y == null ) {
			return  1;
		}
		else if( x == null ) {
			return -1;
		}

                String xLanguageName = Language.GetEnglishLanguageNameFromLcid((Int32)x);
                String yLanguageName = Language.GetEnglishLanguageNameFromLcid((Int32)y);

                return xLanguageName.CompareTo(yLanguageName);
            }
        }

        /// <summary>
        /// Draws rows without an assigned index in dim gray and all other rows in the list's normal
        /// fore color.
        /// </summary>
        private class IndexesRowFormatter : Garletor.Desktop.Common.DataList.DefaultRowFormatter
        {
            internal IndexesRowFormatter(DataList list) : base(list)
            {
            }

            public override Color GetForeColor(DataListRow row)
            {
                LanguageIndexData langIndexMapping = (LanguageIndexData)row.DataObject.Obj;
                if (langIndexMapping.HasIndex())
                {
                    return this.List.ForeColor;
                }
                else
                {
                    return Color.DimGray;
                }                
            }
        }

        /// <summary>
        /// Serves as its own data formatter, so null or empty index names are shown as the "no
        /// index" text.
        /// </summary>
        private class TermbaseIndexCellRenderer : Garletor.Desktop.Common.DataList.DefaultCellRenderer, ICellDataFormatter
        {
            internal TermbaseIndexCellRenderer() : base()
            {
                this.DataFormatter = this;
            }

            #region ICellDataFormatter Members

            public string FormatData(object data)
            {
                if (data == null || data.ToString() == TermbasesControl.NO_INDEX_VALUE)
                {
                    return StringResources.TermbasesListControl_NoIndex;
                }
                else
                {
                    return data.ToString();
                }
            }

            #endregion
        }

        /// <summary>
        /// Combo box editor for the index column, with choices taken from the owner's cached master
        /// indexes.
        /// </summary>
        private class TermbaseIndexCellEditor : Garletor.Desktop.Common.ComboBoxCellEditor
        {
            private TermbasesControl ownerControl;

            internal TermbaseIndexCellEditor(TermbasesControl owner) : base()
            {
                if (owner == null)
                    throw new ArgumentNullException();
                ownerControl = owner;
                this.ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            }

            /// <summary>
            /// The choices always start with a "no index" entry that uses LCID -1. The master
            /// indexes that RoughlyEquals the row's language are added after it. The project's
            /// current mapping for that language picks the preselected entry; without a mapping,
            /// the first entry is chosen.
            /// </summary>
            public override Control GetCellEditorControl(DataList list, DataListRow row, DataListColumn column, object data)
            {
                ArrayList comboBoxData = new ArrayList();
                LanguageIndexData noIndex = new LanguageIndexData(-1, TermbasesControl.NO_INDEX_VALUE);
                comboBoxData.Add(noIndex);

                if (ownerControl.Project != null)
                {
                    LanguageIndexData langMapping = (LanguageIndexData)row.DataObject.Obj;
                    Language language = new Language(langMapping.Lcid);
                    foreach (ITermbaseIndex index in ownerControl.masterIndexes)
                    {
                        if (index.RoughlyEquals(language))
                        {
                            comboBoxData.Add(new LanguageIndexData(index.Language.Lcid, index.Name));
                        }
                    }

                    string name;
                    if (ownerControl.Project.MasterTermbaseIndexes.TryGetValue(language, out name))
                    {
                        foreach (LanguageIndexData indexData in comboBoxData)
                        {
                            if (indexData.IndexName == name)
                            {
                                ComboBox.SelectedItem = indexData;
                            }
                        }
                    }
                    else if (comboBoxData.Count > 0)
                    {
                        ComboBox.SelectedItem = comboBoxData[0];
                    }
                }

                this.ComboBox.ValueMember = "IndexName";
                this.ComboBox.DisplayMember = "DisplayName";
                this.ComboBox.DataSource = comboBoxData;

                // When only the "no index" entry is present, which includes the case with no
                // project, null is returned and no editor is shown.
                if (comboBoxData.Count == 1)
                {
                    return null;
                }

                return base.GetCellEditorControl(list, row, column, data);
            }
        }

        /// <summary>
        /// The lowercase property names match the DataMembers "name" and "server" and the
        /// "termbase" key that UpdateProject reads from each row.
        /// </summary>
        private class TermbaseListItem
        {
            private Garletor.ProjectApi.ITermbase termbaseObject;
            private bool isMaster = false;

            internal TermbaseListItem(Garletor.ProjectApi.ITermbase termbaseObj, bool isMasterTermbase)
            {
                termbaseObject = termbaseObj;
                this.isMaster = isMasterTermbase;
            }

            public string name
            {
                get
                {
                    string termbaseName = termbaseObject.Name;
                    if (this.isMaster)  
                    {
                        // The default-termbase mark is appended only to the item created as the
                        // master. The item keeps the mark even after MoveSelected moves it to
                        // another position.
                        termbaseName += " " + StringResources.TermbasesListControl_DefaultTermbaseMark;
                    }
                    return termbaseName;
                }
            }

            public string server
            {
                get
                {
                    return termbaseObject.Server.Name;
                }
            }

            public Garletor.ProjectApi.ITermbase termbase
            {
                get
                {
                    return termbaseObject;
                }
            }
        }

        /// <summary>
        /// Rebuilds both lists from the project. The master termbase comes first and carries its
        /// mark, followed by the other termbases in project order.
        /// </summary>
        public void Reload()
        {
            termbaseData.Clear();
            if (project != null)
            {
                if (project.MasterTermbase != null) 
                {
                    termbaseData.Add(new TermbaseListItem(project.MasterTermbase, true));
                }

                foreach (Garletor.ProjectApi.ITermbase termbase in project.Termbases)
                {
                    if (termbase != project.MasterTermbase)
                    {
                        termbaseData.Add(new TermbaseListItem(termbase, false));
                    }
                }
            }

            this.termbasesList.Reload();
            this.termbasesList.Refresh();

            // Index rows exist only when there is a master termbase. Existing mappings are listed
            // first, then the source and target languages that have no mapping are added with
            // NO_INDEX_VALUE. For example, if the source is mapped and two targets exist with only
            // one of them mapped, there are three rows and the unmapped target shows "no index".
            languageIndexList.Clear();
            if (this.project != null && this.project.MasterTermbase != null)
            {
                foreach (KeyValuePair<Language, string> indexMapping in project.MasterTermbaseIndexes)
                {
                    languageIndexList.Add(new LanguageIndexData(indexMapping));
                }

                if (!project.MasterTermbaseIndexes.ContainsKey(project.SourceLanguage))
                {
                    languageIndexList.Add(new LanguageIndexData(project.SourceLanguage.Lcid, TermbasesControl.NO_INDEX_VALUE));
                }

                foreach (Language lang in project.TargetLanguages)
                {
                    if (!project.MasterTermbaseIndexes.ContainsKey(lang))
                    {
                        languageIndexList.Add(new LanguageIndexData(lang.Lcid, TermbasesControl.NO_INDEX_VALUE));
                    }
                }
            }

            this.indexesList.Reload();
            this.indexesList.Refresh();
            // Rows are appended in mapping order and then language order, so sorting puts them
            // back into language-name order.
            this.indexesList.Sort();
        }

        /// <summary>
        /// Refreshes the cache only while the control is editable.
        /// </summary>
        public void MasterTermbaseChanged() 
        {
            // Only if we're editing when master termbase is changing.
            // otherwise, expect them not to claim they've changed it.
            if( this.isEditable ) {
                cacheMasterIndexes();
            }
        }

        /// <summary>
        /// Throws when no project has been set. Removes every termbase from the project and then
        /// adds them back in the order of the displayed rows, so the order on screen becomes the
        /// project's order.
        /// </summary>
        public void UpdateProject()
        {
            if (project == null)
            {
                throw new InvalidOperationException("No project has been set.");
            }
            
            foreach (Garletor.ProjectApi.ITermbase termbase in project.Termbases)
            {
                project.RemoveTermbase(termbase);
            }

            foreach (DataListRow row in termbasesList.Rows)
            {
                project.AddTermbase((Garletor.ProjectApi.ITermbase)(row.DataObject["termbase"]));
            }

            // Builds a new mapping from only the rows that have an index and replaces the
            // project's whole mapping with it, so rows set to "no index" are dropped.
            IDictionary<Language, string> indexMapping = new Dictionary<Language, string>();
            foreach (LanguageIndexData langIndexData in languageIndexList)
            {
                if (langIndexData.HasIndex())
                {
                    indexMapping.Add(langIndexData.ToMapping());
                }
            }
            project.MasterTermbaseIndexes = indexMapping;
        }

        /// <summary>
        /// Does nothing when no row is selected. The displacement is clamped so the item stays
        /// inside the list. For example, with 4 items and the item at index 1, a displacement of -3
        /// becomes -1 (moving it to index 0), and +5 becomes 2 (moving it to index 3). After the
        /// move, the item is selected again at its new position.
        /// </summary>
        public void MoveSelected(int displacement)
        {
            TermbaseListItem curItem = (TermbaseListItem)termbasesList.GetSelectedObject();

            if (curItem == null)
            {
                return;
            }

            int selectedIndex = termbaseData.IndexOf(curItem);

            if (selectedIndex + displacement < 0)
            {
                displacement = -selectedIndex;
            }
            if (selectedIndex + displacement >= termbaseData.Count)
            {
                displacement = termbaseData.Count - selectedIndex - 1;
            }

            if (displacement != 0)
            {
                termbaseData.RemoveAt(selectedIndex);
                termbaseData.Insert(selectedIndex + displacement, curItem);

                termbasesList.Reload();
                termbasesList.Refresh();
                termbasesList.SelectRow(selectedIndex + displacement);
            }
        }

        public ITermbase SelectedItem
        {
            get
            {
                if (termbasesList.GetSelectedObject() != null)
                {
                    return ((TermbaseListItem)termbasesList.GetSelectedObject()).termbase;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns -1 when nothing is selected, because IndexOf does not find null in the list.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return termbaseData.IndexOf((TermbaseListItem)termbasesList.GetSelectedObject());
            }
        }

        public int TermbaseCount
        {
            get
            {
                return termbaseData.Count;
            }
        }

        /// <summary>
        /// Only the first column is recalculated, because StretchLastColumn fills the rest. The
        /// column count checks skip resize events that arrive before the constructor has added the
        /// columns.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize( e );

            if (this.termbasesList.Columns.Count > 0)
            {
                this.termbasesList.Columns[0].Width = this.termbasesList.ClientSize.Width / 2 - 2;
            }
            if (this.indexesList.Columns.Count > 0)
            {
                this.indexesList.Columns[0].Width = this.indexesList.ClientSize.Width / 2 - 2;
            }
        }

        protected virtual void OnTermbaseSelectionChanged(EventArgs e)
        {
            if ( TermbaseSelectionChanged != null ) {
                TermbaseSelectionChanged( this, e );
            }
        }

        /// <summary>
        /// Passes the grid's selection change on to the public TermbaseSelectionChanged event.
        /// </summary>
        private void termbasesList_SelectedRowsChanged(DataList sender)
        {
            this.OnTermbaseSelectionChanged(new EventArgs());
        }

        /// <summary>
        /// Leaves the cache untouched when there is no project. Shows the wait cursor while the
        /// master termbase's Indexes are read, and the finally block restores the previous cursor
        /// even if reading throws.
        /// </summary>
        private void cacheMasterIndexes()
        {
            if (this.project != null) 
            {
                if (this.project.MasterTermbase == null)
                {
                    this.masterIndexes = null;
                }
                else
                {
                    Cursor currentCursor = Cursor.Current;
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        this.masterIndexes = this.project.MasterTermbase.Indexes;
                    }
                    finally
                    {
                        Cursor.Current = currentCursor;
                    }
                }
            }
        }
    }
}

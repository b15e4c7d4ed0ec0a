/*
 * Lists the translation memories of one project in a grid that is hosted inside this user control.
 * Assigning Project triggers a reload. For each target language, the project's master memories are
 * added first, then its reference memories. Each one is wrapped in a small item whose flag records
 * which group it came from. The items are handed to the grid as an array, and a custom row
 * formatter draws master rows in bold. InitializeComponent must create the grid before Init
 * configures its columns.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.Licensing;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// A custom control that shows list of translation memories
    /// </summary>
    public class TranslationMemoryListControl : UserControl
    {
        /// <summary>
        /// Set only through the Project property, which reloads the grid whenever it is assigned.
        /// </summary>
        private IProject _project = null;

        private LcidDataListColumn _languageColumn = null;
        private CheckBoxDataListColumn _masterColumn = null;
        private CheckBoxDataListColumn _serverColumn = null;
        private DataListColumn _nameColumn = null;
        private DataListColumn _locationColumn = null;

        /// <summary>
        /// Working buffer that is refilled on each load. The grid receives a copy made by ToArray,
        /// so changing this list later does not change what is shown.
        /// </summary>
        private List<TranslationMemoryListItem> _translationMemories = null;

        // a unique name for the translation memory list control
        private string _uniqueName = null;

        private System.ComponentModel.IContainer components = null;
        private DataList _list;

        /// <summary>
        /// A private class containing information about a translation memory
        /// </summary>
        private class TranslationMemoryListItem
        {
            private Language _targetLanguage;
            private bool _isServerTranslationMemory;
            private bool _isMasterTranslationMemory;
            private string _displayName;
            private string _displayLocation;

            /// <summary>
            /// Class constructor that initializes a translation memory
            /// based on an instance of a physical translation memory
            /// </summary>
            /// <param name="tm">The reference to the physical translation memory</param>
            /// <param name="isMasterTm">The master bit</param>
            public TranslationMemoryListItem(IPhysicalTranslationMemory tm, bool isMasterTm)
            {
                TargetLanguage = tm.TargetLanguage;
                IsServerTranslationMemory = tm.IsServerTranslationMemory;
                IsMasterTranslationMemory = isMasterTm;
                DisplayName = tm.DisplayName;
                DisplayLocation = tm.DisplayLocation;
            }

            public Language TargetLanguage
            {
                get
                {
                    return _targetLanguage;
                }
                set
                {
                    _targetLanguage = value;
                }
            }

            public bool IsServerTranslationMemory
            {
                get
                {
                    return _isServerTranslationMemory;
                }
                set
                {
                    _isServerTranslationMemory = value;
                }
            }

            public bool IsMasterTranslationMemory
            {
                get
                {
                    return _isMasterTranslationMemory;
                }
                set
                {
                    _isMasterTranslationMemory = value;
                }
            }

            public string DisplayName
            {
                get
                {
                    return _displayName;
                }
                set
                {
                    _displayName = value;
                }
            }

            public string DisplayLocation
            {
                get
                {
                    return _displayLocation;
                }
                set
                {
                    _displayLocation = value;
                }
            }
        }

        /// <summary>
        /// Draws master translation memory rows in bold and leaves every other row with the default
        /// font.
        /// </summary>
        private class TranslationMemoryRowFormatter : DataList.DefaultRowFormatter
        {
            private Font _fontBold = null;

            public TranslationMemoryRowFormatter(DataList list)
                : base(list)
            {
                // The bold font is built from the list font at construction, so a later change to
                // the list font does not reach it.
                _fontBold = new Font(list.Font, FontStyle.Bold);
            }

            public override Font GetFont(DataListRow row)
            {
                // Reads the value through the row's data object by property name. Renaming
                // IsMasterTranslationMemory on the item class would break this lookup.
                bool isMaster = (bool)row.DataObject["IsMasterTranslationMemory"];
                if (!isMaster)
                {
                    return base.GetFont(row);
                }
                return _fontBold;
            }
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        public TranslationMemoryListControl()
        {
            // InitializeComponent creates _list, and Init dereferences it, so the two calls must
            // stay in this order.
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Initializes the public properties of the control
        /// </summary>
        private void Init()
        {
            // initialize columns
            _languageColumn = new LcidDataListColumn();
            // A dotted path binds the column to the Lcid of the item's TargetLanguage.
            _languageColumn.DataMember = "TargetLanguage.Lcid";
            _languageColumn.Name = StringResources.TranslationMemoryListControl_LanguageColumn;
            _languageColumn.Groupable = true;
            _languageColumn.Width = 150;

            _masterColumn = new CheckBoxDataListColumn();
            _masterColumn.DataMember = "IsMasterTranslationMemory";
            _masterColumn.Name = StringResources.TranslationMemoryListControl_IsMasterColumn;
            _masterColumn.Groupable = true;
            _masterColumn.Width = 75;

            _serverColumn = new CheckBoxDataListColumn();
            _serverColumn.DataMember = "IsServerTranslationMemory";
            _serverColumn.Name = StringResources.TranslationMemoryListControl_IsServerColumn;
            _serverColumn.Groupable = true;
            _serverColumn.Width = 75;

            _nameColumn = new DataListColumn();
            _nameColumn.Name = StringResources.TranslationMemoryListControl_DisplayNameColumn;
            _nameColumn.DataMember = "DisplayName";
            _nameColumn.DataType = typeof(string);
            _nameColumn.Width = 150;

            _locationColumn = new DataListColumn();
            _locationColumn.Name = StringResources.TranslationMemoryListControl_DisplayLocationColumn;
            _locationColumn.DataMember = "DisplayLocation";
            _locationColumn.DataType = typeof(string);
            _locationColumn.Groupable = true;
            _locationColumn.Width = 300;

            // The order of this array sets the on-screen column order: language, master, server,
            // name, location.
            _list.Columns.AddRange(new DataListColumn[]
            {
                _languageColumn,
                _masterColumn,
                _serverColumn,
                _nameColumn,
                _locationColumn
            });

            // Initial sort by language keeps memories for the same target language together.
            _list.SortColumn = _languageColumn;
            _list.StretchLastColumn = true;
            _list.RowFormatter = new TranslationMemoryRowFormatter(_list);

            _translationMemories = new List<TranslationMemoryListItem>();
        }

        public DataList List
        {
            get
            {
                return _list;
            }
        }

        /// <summary>
        /// The IProject interface used to load the translation memory list
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IProject Project
        {
            // Every assignment reloads the grid, even when the same project is set again.
            // Assigning null empties the grid.
            set
            {
                _project = value;
                LoadTranslationMemories();
            }
            get
            {
                return _project;
            }
        }

        /// <summary>
        /// Specify a unique name that will be used to persist
        /// view layout
        /// </summary>        
        public string UniqueName
        {
            set
            {
                _uniqueName = value;
                // The value is forwarded to the inner grid, which uses the name to persist its
                // layout.
                _list.UniqueName = _uniqueName;
            }
            get
            {
                return _uniqueName;
            }
        }

        /// <summary>
        /// Loads translation memories into the data list
        /// </summary>
        private void LoadTranslationMemories()
        {
            // Clearing first means a null project leaves the grid bound to an empty array rather
            // than to stale rows.
            _translationMemories.Clear();

            if (_project != null)
            {
                Garletor.ProjectApi.IPhysicalTranslationMemory[] ptms;
                TranslationMemoryListItem tm;

                // Rows are grouped by target language, with master memories before reference
                // memories within each language. A memory returned by both groups appears twice,
                // because duplicates are not checked.
                foreach (Garletor.Core.Globalization.Language targetLanguage in _project.TargetLanguages)
                {
                    // add master files
                    ptms = _project.MasterTranslationMemory.GetPhysicalTranslationMemories(targetLanguage);
                    foreach (Garletor.ProjectApi.IPhysicalTranslationMemory ptm in ptms)
                    {
                        tm = new TranslationMemoryListItem(ptm, true);
                        _translationMemories.Add(tm);
                    }

                    // add reference files
                    ptms = _project.ReferenceTranslationMemory.GetPhysicalTranslationMemories(targetLanguage);
                    foreach (Garletor.ProjectApi.IPhysicalTranslationMemory ptm in ptms)
                    {
                        tm = new TranslationMemoryListItem(ptm, false);
                        _translationMemories.Add(tm);
                    }
                }
            }

            // The grid gets a fresh array on every load, so the items shown reflect this call
            // only.
            _list.DataSource = _translationMemories.ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the inner grid: docked to fill the control, with editing, view management, the
        /// filter control and grid lines turned off, and a non-flat trailing column renderer.
        /// </summary>
        private void InitializeComponent()
        {
            DataList.DefaultTrailingColumnRenderer trailingColumnRenderer = new DataList.DefaultTrailingColumnRenderer();
            this._list = new DataList();
            this.SuspendLayout();
            // 
            // _list
            // 
            this._list.BackColor = System.Drawing.Color.White;
            this._list.CanManageViews = false;
            this._list.Dock = System.Windows.Forms.DockStyle.Fill;
            this._list.EditAction = EditAction.None;
            this._list.GridLines = false;
            this._list.GridLinesColor = System.Drawing.Color.FromArgb(212, 208, 200);
            this._list.HoldPopupUntilPermanentSelectionChange = false;
            this._list.Location = new System.Drawing.Point(0, 0);
            this._list.Name = "_list";
            this._list.ShouldDrawFocusRectangle = true;
            this._list.ShowFilterControl = false;
            this._list.ShowHeader = true;
            this._list.Size = new System.Drawing.Size(489, 284);
            this._list.StatusMessenger = null;
            this._list.TabIndex = 0;
            trailingColumnRenderer.Flat = false;
            this._list.TrailingColumnRenderer = trailingColumnRenderer;
            // 
            // TranslationMemoryListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._list);
            this.Name = "TranslationMemoryListControl";
            this.Size = new System.Drawing.Size(489, 284);
            this.ResumeLayout(false);
        }
    }
}

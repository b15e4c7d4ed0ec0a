/*
 * Holds export settings for frequent and unknown segments: two flags, two MemoryFormat values and
 * two Int32 values, each written as an XML attribute. Every setter stores a new value and raises
 * Changed only when it differs from the current one, which is how an owning options object learns
 * of edits. Equals compares all six values. Clone produces a member-wise copy that keeps the
 * original's subscribers.
 */
using System;
using System.Xml;

namespace Garletor.ProjectApi.Settings
{
    public class TranslationMemorySettingsTranslationMemoryOptionsExportSegments: ICloneable
    {
        #region Variables
        /// <summary>
        /// The fields default to false, the default MemoryFormat value and 0 until assigned. Each
        /// flag and its format and number are stored independently, so a format can be set while
        /// its export flag is false.
        /// </summary>
        private Boolean _doExportFrequentSegments;
        private MemoryFormat _exportFrequentSegmentsFormat;
        private Int32 _exportFrequentSegmentsMinOccurrences;
        private Boolean _doExportUnknownSegments;
        private MemoryFormat _exportUnknownSegmentsFormat;
        private Int32 _exportUnknownSegmentsMaxMatchValue;
        private EventHandler _childChangedEventHandler = null;
        private EventHandler _changedEvent;
        #endregion
        #region Properties
        /// <summary>
        /// XmlSerializer reads and writes this as an attribute and assigns it through the setter,
        /// so the change check also applies during loading.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean DoExportFrequentSegments
        {
            get
            {
                return _doExportFrequentSegments;
            }
            set
            {
                // Example: flipping false to true stores the value and raises Changed; assigning
                // true again does nothing.
                if (!_doExportFrequentSegments.Equals(value)) {
                    _doExportFrequentSegments = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public MemoryFormat ExportFrequentSegmentsFormat
        {
            get
            {
                return _exportFrequentSegmentsFormat;
            }
            set
            {
                // Compared with MemoryFormat's Equals, so only a different format value counts as
                // an edit.
                if (!_exportFrequentSegmentsFormat.Equals(value)) {
                    _exportFrequentSegmentsFormat = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 ExportFrequentSegmentsMinOccurrences
        {
            get
            {
                return _exportFrequentSegmentsMinOccurrences;
            }
            set
            {
                // There is no range check: 0 or a negative count is stored as given, and it raises
                // Changed if it differs.
                if (!_exportFrequentSegmentsMinOccurrences.Equals(value)) {
                    _exportFrequentSegmentsMinOccurrences = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean DoExportUnknownSegments
        {
            get
            {
                return _doExportUnknownSegments;
            }
            set
            {
                // Independent of DoExportFrequentSegments, so both flags can be true at once.
                if (!_doExportUnknownSegments.Equals(value)) {
                    _doExportUnknownSegments = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public MemoryFormat ExportUnknownSegmentsFormat
        {
            get
            {
                return _exportUnknownSegmentsFormat;
            }
            set
            {
                if (!_exportUnknownSegmentsFormat.Equals(value)) {
                    _exportUnknownSegmentsFormat = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 ExportUnknownSegmentsMaxMatchValue
        {
            get
            {
                return _exportUnknownSegmentsMaxMatchValue;
            }
            set
            {
                // Any Int32 is stored. For example, changing 0 to 80 raises Changed once, and a
                // second 80 is ignored.
                if (!_exportUnknownSegmentsMaxMatchValue.Equals(value)) {
                    _exportUnknownSegmentsMaxMatchValue = value;
                    OnChanged();
                }
            }
        }
        #endregion
        #region Event methods and handlers
        // Raises the Changed event.
        protected virtual void OnChanged()
        {
            // Handlers run synchronously after the field is updated, so they read the new value
            // through the getters.
            if (_changedEvent != null)
            {
                // Invokes the delegates.
                _changedEvent(this, EventArgs.Empty);
            }
        }

        // Called when a child property changes
        private void ChildChanged(object sender, EventArgs e)
        {
            OnChanged();
        }
        #endregion
        #region Methods overridden from Object
        // Checks for equality on two simple object values configured
        public override bool Equals(object obj)
        {
            // A direct cast: a null argument reaches the check below and gives false, whereas a
            // non-null object of another type throws InvalidCastException.
            TranslationMemorySettingsTranslationMemoryOptionsExportSegments sourceTranslationMemorySettingsTranslationMemoryOptionsExportSegments =
              (TranslationMemorySettingsTranslationMemoryOptionsExportSegments)obj;
            if (sourceTranslationMemorySettingsTranslationMemoryOptionsExportSegments == null)
            {
                return false;
            }
            // All six values must match. The frequent-segment fields are compared first, and &&
            // stops at the first difference.
            return
              this._doExportFrequentSegments.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsExportSegments._doExportFrequentSegments) &&
              this._exportFrequentSegmentsFormat.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsExportSegments._exportFrequentSegmentsFormat) &&
              this._exportFrequentSegmentsMinOccurrences.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsExportSegments._exportFrequentSegmentsMinOccurrences) &&
              this._doExportUnknownSegments.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsExportSegments._doExportUnknownSegments) &&
              this._exportUnknownSegmentsFormat.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsExportSegments._exportUnknownSegmentsFormat) &&
              this._exportUnknownSegmentsMaxMatchValue.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsExportSegments._exportUnknownSegmentsMaxMatchValue);
        }

        // Serves as a hash function for a particular type.
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
        #region ICloneable Members
        public virtual object Clone()
        {
            // The copy shares the _changedEvent delegate list, so handlers attached to the
            // original, including a parent's ChildChanged, fire on edits to the copy. The options
            // Clone removes the parent's handler for that reason.
            TranslationMemorySettingsTranslationMemoryOptionsExportSegments translationMemorySettingsTranslationMemoryOptionsExportSegments =
              (TranslationMemorySettingsTranslationMemoryOptionsExportSegments)this.MemberwiseClone();
            return translationMemorySettingsTranslationMemoryOptionsExportSegments;
        }
        #endregion
        #region Events
        /// <summary>
        /// Notification of changed settings
        /// </summary>
        public event EventHandler Changed
        {
            // The accessors lock the instance during add and remove, so concurrent subscriptions
            // are serialized.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _changedEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _changedEvent -= value;
            }
        }
        #endregion
        #region Private helpers
        // Event handler instances for child objects
        private EventHandler ChildChangedEventHandler
        {
            get
            {
                if (_childChangedEventHandler != null)
                {
                    return _childChangedEventHandler;
                }
                _childChangedEventHandler = new EventHandler(ChildChanged);
                return _childChangedEventHandler;
            }
        }
        #endregion
    }
}

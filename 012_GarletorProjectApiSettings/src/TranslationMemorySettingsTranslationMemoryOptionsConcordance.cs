/*
 * Stores concordance settings as XML attributes: two Int32 values, the ReferenceTM string and
 * three flags. It raises Changed whenever an assignment alters one of them. Each setter compares
 * the old and new value, so assigning the same value again is silent. Equals compares all six
 * fields, and Clone returns a member-wise copy. The aggregate options object hooks this Changed
 * event to raise its own.
 */
using System;
using System.Xml;

namespace Garletor.ProjectApi.Settings
{
    public class TranslationMemorySettingsTranslationMemoryOptionsConcordance: ICloneable
    {
        #region Variables
        /// <summary>
        /// Int32 fields start at 0, Boolean fields at false and the string at null until they are
        /// assigned or read from XML. No range is enforced, so negative values are stored as given.
        /// </summary>
        private Int32 _minMatchValue;
        private Int32 _maxHits;
        private String _referenceTM;
        private Boolean _searchFirstInReferenceTM;
        private Boolean _applyCurrentFilterSettings;
        private Boolean _displayTUInformation;
        private EventHandler _childChangedEventHandler = null;
        private EventHandler _changedEvent;
        #endregion
        #region Properties
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 MinMatchValue
        {
            get
            {
                return _minMatchValue;
            }
            set
            {
                // Example: from 0, setting 70 stores it and raises Changed once; setting 70 again
                // raises nothing.
                if (!_minMatchValue.Equals(value)) {
                    _minMatchValue = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 MaxHits
        {
            get
            {
                return _maxHits;
            }
            set
            {
                // Any Int32 is accepted, including 0 or a negative count, and only a differing
                // value triggers Changed.
                if (!_maxHits.Equals(value)) {
                    _maxHits = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public String ReferenceTM
        {
            get
            {
                return _referenceTM;
            }
            set
            {
                // Null and non-null always differ. Otherwise the comparison is ordinal and
                // case-sensitive, so changing only the letter case of the name still raises
                // Changed.
                if (_referenceTM == null && value != null ||
                    _referenceTM != null && !_referenceTM.Equals(value)) {
                    _referenceTM = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean SearchFirstInReferenceTM
        {
            get
            {
                return _searchFirstInReferenceTM;
            }
            set
            {
                // Boolean Equals compares values, so only a true/false flip stores the value and
                // notifies.
                if (!_searchFirstInReferenceTM.Equals(value)) {
                    _searchFirstInReferenceTM = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean ApplyCurrentFilterSettings
        {
            get
            {
                return _applyCurrentFilterSettings;
            }
            set
            {
                if (!_applyCurrentFilterSettings.Equals(value)) {
                    _applyCurrentFilterSettings = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean DisplayTUInformation
        {
            get
            {
                return _displayTUInformation;
            }
            set
            {
                if (!_displayTUInformation.Equals(value)) {
                    _displayTUInformation = value;
                    OnChanged();
                }
            }
        }
        #endregion
        #region Event methods and handlers
        // Raises the Changed event.
        protected virtual void OnChanged()
        {
            // Handlers run synchronously on the setting thread. A handler that throws propagates
            // the exception out of the setter after the new value is already stored.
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
            // A direct cast: null casts to null and returns false below, but a non-null object of
            // another type throws InvalidCastException.
            TranslationMemorySettingsTranslationMemoryOptionsConcordance sourceTranslationMemorySettingsTranslationMemoryOptionsConcordance =
              (TranslationMemorySettingsTranslationMemoryOptionsConcordance)obj;
            if (sourceTranslationMemorySettingsTranslationMemoryOptionsConcordance == null)
            {
                return false;
            }
            // All six fields must match. The string uses the null-aware test, so two null
            // ReferenceTM values are equal, and && stops at the first mismatch.
            return
              this._displayTUInformation.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsConcordance._displayTUInformation) &&
              this._applyCurrentFilterSettings.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsConcordance._applyCurrentFilterSettings) &&
              this._searchFirstInReferenceTM.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsConcordance._searchFirstInReferenceTM) &&
              (this._referenceTM == null && sourceTranslationMemorySettingsTranslationMemoryOptionsConcordance._referenceTM == null ||
              this._referenceTM != null && this._referenceTM.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsConcordance._referenceTM)) &&
              this._maxHits.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsConcordance._maxHits) &&
              this._minMatchValue.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsConcordance._minMatchValue);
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
            // The settings fields are values and one string, so the copy's settings are
            // independent. The _changedEvent reference is copied too, so the original's
            // subscribers, including a parent options object's ChildChanged handler, also hear
            // changes made to the copy.
            TranslationMemorySettingsTranslationMemoryOptionsConcordance translationMemorySettingsTranslationMemoryOptionsConcordance =
              (TranslationMemorySettingsTranslationMemoryOptionsConcordance)this.MemberwiseClone();
            return translationMemorySettingsTranslationMemoryOptionsConcordance;
        }
        #endregion
        #region Events
        /// <summary>
        /// Notification of changed settings
        /// </summary>
        public event EventHandler Changed
        {
            // The accessors lock this instance, so concurrent add and remove calls run one at a
            // time.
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

/*
 * Keeps general settings as XML attributes: two Int32 values, three flags and two update-attribute
 * values. Each effective change is announced through Changed. Setters compare the incoming value
 * with the stored one and notify only on a difference. Equals compares all seven values field by
 * field. Unlike the other member-wise clones in these settings classes, Clone clears the copied
 * subscriber list, so the options aggregate has nothing to detach from a cloned General before it
 * hooks the copy's own handler.
 */
using System;
using System.Xml;

namespace Garletor.ProjectApi.Settings
{
    public class TranslationMemorySettingsTranslationMemoryOptionsGeneral: ICloneable
    {
        #region Variables
        /// <summary>
        /// The value fields default to 0, false and the default values of the two update-attribute
        /// types. Nothing constrains MinMatchValue or MaxHits to a range.
        /// </summary>
        private Int32 _minMatchValue;
        /// <summary>
        /// These are separate from the same-named fields in the Concordance class, so changing one
        /// never affects the other.
        /// </summary>
        private Int32 _maxHits;
        private Boolean _displayTime;
        private Boolean _copySourceOnNoMatch;
        private Boolean _stripTagsFromTarget;
        private TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForUsedTranslations _updateAttributesForUsedTranslations;
        private TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForChangedTranslations _updateAttributesForChangedTranslations;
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
                // Example: from 0, setting 75 raises Changed; a later 75 is ignored, and 70 raises
                // it again.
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
                // Accepts any Int32; a differing value replaces the old one and notifies.
                if (!_maxHits.Equals(value)) {
                    _maxHits = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean DisplayTime
        {
            get
            {
                return _displayTime;
            }
            set
            {
                // Boolean Equals compares values, so only an actual flip notifies.
                if (!_displayTime.Equals(value)) {
                    _displayTime = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean CopySourceOnNoMatch
        {
            get
            {
                return _copySourceOnNoMatch;
            }
            set
            {
                if (!_copySourceOnNoMatch.Equals(value)) {
                    _copySourceOnNoMatch = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean StripTagsFromTarget
        {
            get
            {
                return _stripTagsFromTarget;
            }
            set
            {
                if (!_stripTagsFromTarget.Equals(value)) {
                    _stripTagsFromTarget = value;
                    OnChanged();
                }
            }
        }
        /// <summary>
        /// XmlSerializer writes only simple types as attributes, so this property's type must be
        /// one it can render as attribute text.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForUsedTranslations UpdateAttributesForUsedTranslations
        {
            get
            {
                return _updateAttributesForUsedTranslations;
            }
            set
            {
                // Compared with the type's own Equals, so only an unequal value is stored and
                // reported.
                if (!_updateAttributesForUsedTranslations.Equals(value)) {
                    _updateAttributesForUsedTranslations = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public TranslationMemorySettingsTranslationMemoryOptionsGeneralUpdateAttributesForChangedTranslations UpdateAttributesForChangedTranslations
        {
            get
            {
                return _updateAttributesForChangedTranslations;
            }
            set
            {
                // The changed-translations value follows the same rule. The two update-attribute
                // settings are stored separately, even when they hold equal values.
                if (!_updateAttributesForChangedTranslations.Equals(value)) {
                    _updateAttributesForChangedTranslations = value;
                    OnChanged();
                }
            }
        }
        #endregion
        #region Event methods and handlers
        // Raises the Changed event.
        protected virtual void OnChanged()
        {
            // Subscribers such as a parent's ChildChanged handler run synchronously here, after
            // the new value is stored.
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
            // A direct cast: null gives false below, but a non-null object of another type throws
            // InvalidCastException.
            TranslationMemorySettingsTranslationMemoryOptionsGeneral sourceTranslationMemorySettingsTranslationMemoryOptionsGeneral =
              (TranslationMemorySettingsTranslationMemoryOptionsGeneral)obj;
            if (sourceTranslationMemorySettingsTranslationMemoryOptionsGeneral == null)
            {
                return false;
            }
            // All seven values must be equal. && evaluates from the update-attribute settings down
            // to MinMatchValue and stops at the first difference.
            return
              this._updateAttributesForChangedTranslations.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsGeneral._updateAttributesForChangedTranslations) &&
              this._updateAttributesForUsedTranslations.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsGeneral._updateAttributesForUsedTranslations) &&
              this._stripTagsFromTarget.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsGeneral._stripTagsFromTarget) &&
              this._copySourceOnNoMatch.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsGeneral._copySourceOnNoMatch) &&
              this._displayTime.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsGeneral._displayTime) &&
              this._maxHits.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsGeneral._maxHits) &&
              this._minMatchValue.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsGeneral._minMatchValue);
        }

        // Serves as a hash function for a particular type.
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
        #region ICloneable Members
        /// <summary>
        /// A member-wise copy suffices for the values because there are no nested reference-type
        /// settings. Changed subscribers are not carried over to the copy.
        /// </summary>
        public virtual object Clone()
        {
            TranslationMemorySettingsTranslationMemoryOptionsGeneral translationMemorySettingsTranslationMemoryOptionsGeneral =
              (TranslationMemorySettingsTranslationMemoryOptionsGeneral)this.MemberwiseClone();
            // MemberwiseClone copied the original's delegate list. Clearing it leaves the copy
            // with no listeners, so a parent that clones this object must subscribe to the copy
            // itself, as the options Clone does.
            translationMemorySettingsTranslationMemoryOptionsGeneral._changedEvent = null;
            return translationMemorySettingsTranslationMemoryOptionsGeneral;
        }
        #endregion
        #region Events
        /// <summary>
        /// Notification of changed settings
        /// </summary>
        public event EventHandler Changed
        {
            // Add and remove lock this instance, so concurrent subscriptions run one at a time.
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

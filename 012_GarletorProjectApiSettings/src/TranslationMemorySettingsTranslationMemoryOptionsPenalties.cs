/*
 * Holds penalty settings as XML attributes: six Int32 amounts and one flag. Each setter writes the
 * new value and raises Changed only when it differs from the stored one, which lets an owning
 * options object relay the edit. Equals compares all seven values. Clone makes a member-wise copy
 * that still carries the original's Changed subscribers.
 */
using System;
using System.Xml;

namespace Garletor.ProjectApi.Settings
{
    public class TranslationMemorySettingsTranslationMemoryOptionsPenalties: ICloneable
    {
        #region Variables
        /// <summary>
        /// All amounts start at 0 and take any Int32. No range or sign check is made, so for
        /// example -5 is stored and reported like any other change.
        /// </summary>
        private Int32 _formatting;
        private Int32 _attribute;
        private Int32 _placeable;
        private Int32 _alignment;
        private Int32 _machineTranslation;
        private Int32 _multipleTranslations;
        private Boolean _applyPlaceablePenaltyOnSourceTagDifference;
        private EventHandler _childChangedEventHandler = null;
        private EventHandler _changedEvent;
        #endregion
        #region Properties
        /// <summary>
        /// XmlSerializer reads and writes this as an attribute and assigns it through the setter,
        /// so loading a nonzero value raises Changed if something has already subscribed.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 Formatting
        {
            get
            {
                return _formatting;
            }
            set
            {
                // Example: from 0, setting 1 raises Changed; setting 1 again returns without
                // storing or raising.
                if (!_formatting.Equals(value)) {
                    _formatting = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 Attribute
        {
            get
            {
                return _attribute;
            }
            set
            {
                // Int32 Equals compares values, so assigning the same number twice is silent.
                if (!_attribute.Equals(value)) {
                    _attribute = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 Placeable
        {
            get
            {
                return _placeable;
            }
            set
            {
                // A differing value always replaces the old one. There is no clamping, so the
                // getter returns exactly what was set.
                if (!_placeable.Equals(value)) {
                    _placeable = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 Alignment
        {
            get
            {
                return _alignment;
            }
            set
            {
                if (!_alignment.Equals(value)) {
                    _alignment = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 MachineTranslation
        {
            get
            {
                return _machineTranslation;
            }
            set
            {
                if (!_machineTranslation.Equals(value)) {
                    _machineTranslation = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Int32 MultipleTranslations
        {
            get
            {
                return _multipleTranslations;
            }
            set
            {
                // Each amount is independent: changing MultipleTranslations leaves the other
                // penalties untouched and raises one Changed.
                if (!_multipleTranslations.Equals(value)) {
                    _multipleTranslations = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean ApplyPlaceablePenaltyOnSourceTagDifference
        {
            get
            {
                return _applyPlaceablePenaltyOnSourceTagDifference;
            }
            set
            {
                // Only a true/false flip counts as a change.
                if (!_applyPlaceablePenaltyOnSourceTagDifference.Equals(value)) {
                    _applyPlaceablePenaltyOnSourceTagDifference = value;
                    OnChanged();
                }
            }
        }
        #endregion
        #region Event methods and handlers
        // Raises the Changed event.
        protected virtual void OnChanged()
        {
            // Handlers run synchronously on the caller's thread after the field update. If a
            // handler throws, the new value stays stored.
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
            // A direct cast: null reaches the check and returns false, whereas a non-null object
            // of another type throws InvalidCastException.
            TranslationMemorySettingsTranslationMemoryOptionsPenalties sourceTranslationMemorySettingsTranslationMemoryOptionsPenalties =
              (TranslationMemorySettingsTranslationMemoryOptionsPenalties)obj;
            if (sourceTranslationMemorySettingsTranslationMemoryOptionsPenalties == null)
            {
                return false;
            }
            // All seven values must match. The flag is tested first, and && stops at the first
            // unequal field.
            return
              this._applyPlaceablePenaltyOnSourceTagDifference.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsPenalties._applyPlaceablePenaltyOnSourceTagDifference) &&
              this._multipleTranslations.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsPenalties._multipleTranslations) &&
              this._machineTranslation.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsPenalties._machineTranslation) &&
              this._alignment.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsPenalties._alignment) &&
              this._placeable.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsPenalties._placeable) &&
              this._attribute.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsPenalties._attribute) &&
              this._formatting.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsPenalties._formatting);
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
            // All settings fields are Int32 or Boolean, so the copy's settings are independent,
            // but the _changedEvent reference is shared. The original's subscribers, including a
            // parent's ChildChanged handler, keep receiving the copy's changes until they are
            // removed, which the options Clone does.
            TranslationMemorySettingsTranslationMemoryOptionsPenalties translationMemorySettingsTranslationMemoryOptionsPenalties =
              (TranslationMemorySettingsTranslationMemoryOptionsPenalties)this.MemberwiseClone();
            return translationMemorySettingsTranslationMemoryOptionsPenalties;
        }
        #endregion
        #region Events
        /// <summary>
        /// Notification of changed settings
        /// </summary>
        public event EventHandler Changed
        {
            // The accessors lock this instance for add and remove, so concurrent subscriptions are
            // serialized.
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

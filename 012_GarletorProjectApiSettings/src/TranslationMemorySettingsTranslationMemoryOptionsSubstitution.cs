/*
 * Holds substitution settings as XML attributes: four flags for dates, times, numbers and
 * measurements, five pattern or separator strings, and a measurement-system value. String setters
 * use a null-aware comparison and value setters use Equals, and either kind raises Changed only
 * when the stored value actually changes. Equals requires all ten settings to match and treats two
 * null strings as equal. Clone makes a member-wise copy that shares both the string references and
 * the Changed subscriber list.
 */
using System;
using System.Xml;

namespace Garletor.ProjectApi.Settings
{
    public class TranslationMemorySettingsTranslationMemoryOptionsSubstitution: ICloneable
    {
        #region Variables
        /// <summary>
        /// Flags start false and strings null. A flag and its patterns are stored independently, so
        /// for example TimePattern can be set while SubstituteTimes is false.
        /// </summary>
        private Boolean _substituteDates;
        private String _shortDatePattern;
        private String _longDatePattern;
        private Boolean _substituteTimes;
        private String _timePattern;
        private Boolean _substituteNumbers;
        private String _decimalSeparator;
        private String _groupSeparator;
        private Boolean _substituteMeasurements;
        private TranslationMemorySettingsTranslationMemoryOptionsSubstitutionMeasurementSystem _measurementSystem;
        private EventHandler _childChangedEventHandler = null;
        private EventHandler _changedEvent;
        #endregion
        #region Properties
        /// <summary>
        /// XmlSerializer writes this as an attribute and, when reading, assigns it through the
        /// setter, so change detection also applies while loading. A string attribute that is
        /// absent leaves its field null.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean SubstituteDates
        {
            get
            {
                return _substituteDates;
            }
            set
            {
                // Example: false to true stores the value and raises Changed once; another true is
                // ignored.
                if (!_substituteDates.Equals(value)) {
                    _substituteDates = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public String ShortDatePattern
        {
            get
            {
                return _shortDatePattern;
            }
            set
            {
                // Null to text, and text to a different text or to null, count as changes; null to
                // null does not. The comparison is ordinal and case-sensitive, so changing
                // "dd/MM/yyyy" to "DD/MM/yyyy" raises Changed.
                if (_shortDatePattern == null && value != null ||
                    _shortDatePattern != null && !_shortDatePattern.Equals(value)) {
                    _shortDatePattern = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public String LongDatePattern
        {
            get
            {
                return _longDatePattern;
            }
            set
            {
                // Same rule as ShortDatePattern, and the pattern text is stored without any format
                // check.
                if (_longDatePattern == null && value != null ||
                    _longDatePattern != null && !_longDatePattern.Equals(value)) {
                    _longDatePattern = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean SubstituteTimes
        {
            get
            {
                return _substituteTimes;
            }
            set
            {
                if (!_substituteTimes.Equals(value)) {
                    _substituteTimes = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public String TimePattern
        {
            get
            {
                return _timePattern;
            }
            set
            {
                // No format check is made: any string, including null, is accepted and compared
                // ordinally.
                if (_timePattern == null && value != null ||
                    _timePattern != null && !_timePattern.Equals(value)) {
                    _timePattern = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean SubstituteNumbers
        {
            get
            {
                return _substituteNumbers;
            }
            set
            {
                // Number substitution is a separate flag. Turning it on does not fill
                // DecimalSeparator or GroupSeparator, which stay null until set.
                if (!_substituteNumbers.Equals(value)) {
                    _substituteNumbers = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public String DecimalSeparator
        {
            get
            {
                return _decimalSeparator;
            }
            set
            {
                // Example: "." to "," stores "," and raises Changed; assigning "," again is
                // silent.
                if (_decimalSeparator == null && value != null ||
                    _decimalSeparator != null && !_decimalSeparator.Equals(value)) {
                    _decimalSeparator = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public String GroupSeparator
        {
            get
            {
                return _groupSeparator;
            }
            set
            {
                // GroupSeparator is not checked against DecimalSeparator, so both may hold the
                // same text.
                if (_groupSeparator == null && value != null ||
                    _groupSeparator != null && !_groupSeparator.Equals(value)) {
                    _groupSeparator = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public Boolean SubstituteMeasurements
        {
            get
            {
                return _substituteMeasurements;
            }
            set
            {
                // Only a flip changes the flag, and MeasurementSystem is kept as it is either way.
                if (!_substituteMeasurements.Equals(value)) {
                    _substituteMeasurements = value;
                    OnChanged();
                }
            }
        }
        [System.Xml.Serialization.XmlAttribute()]
        public TranslationMemorySettingsTranslationMemoryOptionsSubstitutionMeasurementSystem MeasurementSystem
        {
            get
            {
                return _measurementSystem;
            }
            set
            {
                // Compared with the measurement-system type's Equals, so only an unequal value is
                // stored and reported.
                if (!_measurementSystem.Equals(value)) {
                    _measurementSystem = value;
                    OnChanged();
                }
            }
        }
        #endregion
        #region Event methods and handlers
        // Raises the Changed event.
        protected virtual void OnChanged()
        {
            // Handlers run synchronously after the store, so a parent relaying through
            // ChildChanged sees the new value.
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
            // A direct cast: null reaches the check and returns false, but a non-null object of
            // another type throws InvalidCastException.
            TranslationMemorySettingsTranslationMemoryOptionsSubstitution sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution =
              (TranslationMemorySettingsTranslationMemoryOptionsSubstitution)obj;
            if (sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution == null)
            {
                return false;
            }
            // All ten settings must match. Each string uses the null-aware test, where two nulls
            // are equal and a null never equals text. && evaluates from MeasurementSystem back to
            // SubstituteDates and stops at the first difference.
            return
              this._measurementSystem.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._measurementSystem) &&
              this._substituteMeasurements.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._substituteMeasurements) &&
              (this._groupSeparator == null && sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._groupSeparator == null ||
              this._groupSeparator != null && this._groupSeparator.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._groupSeparator)) &&
              (this._decimalSeparator == null && sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._decimalSeparator == null ||
              this._decimalSeparator != null && this._decimalSeparator.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._decimalSeparator)) &&
              this._substituteNumbers.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._substituteNumbers) &&
              (this._timePattern == null && sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._timePattern == null ||
              this._timePattern != null && this._timePattern.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._timePattern)) &&
              this._substituteTimes.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._substituteTimes) &&
              (this._longDatePattern == null && sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._longDatePattern == null ||
              this._longDatePattern != null && this._longDatePattern.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._longDatePattern)) &&
              (this._shortDatePattern == null && sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._shortDatePattern == null ||
              this._shortDatePattern != null && this._shortDatePattern.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._shortDatePattern)) &&
              this._substituteDates.Equals(sourceTranslationMemorySettingsTranslationMemoryOptionsSubstitution._substituteDates);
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
            // String fields are copied as references. Strings cannot be changed in place, so
            // assigning a new pattern on the copy replaces only the copy's own field. The
            // _changedEvent list is also shared, so the original's subscribers hear the copy's
            // changes unless they are removed, as the options Clone does for the parent's handler.
            TranslationMemorySettingsTranslationMemoryOptionsSubstitution translationMemorySettingsTranslationMemoryOptionsSubstitution =
              (TranslationMemorySettingsTranslationMemoryOptionsSubstitution)this.MemberwiseClone();
            return translationMemorySettingsTranslationMemoryOptionsSubstitution;
        }
        #endregion
        #region Events
        /// <summary>
        /// Notification of changed settings
        /// </summary>
        public event EventHandler Changed
        {
            // Add and remove lock this instance, so concurrent subscriptions are combined one at a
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

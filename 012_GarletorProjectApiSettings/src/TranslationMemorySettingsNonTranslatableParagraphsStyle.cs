/*
 * Holds a single Name string, serialized as an XML attribute, and raises a Changed event whenever
 * an assignment actually alters that name. The setter compares the old and new text, so assigning
 * the same string again raises nothing. Equals compares names by value and treats two null names
 * as equal. Clone returns a member-wise copy.
 */
using System;
using System.Xml;

namespace Garletor.ProjectApi.Settings
{
    public class TranslationMemorySettingsNonTranslatableParagraphsStyle: ICloneable
    {
        #region Variables
        private String _name;
        private EventHandler _childChangedEventHandler = null;
        private EventHandler _changedEvent;
        #endregion
        #region Properties
        [System.Xml.Serialization.XmlAttribute()]
        public String Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Null to non-null, or non-null to any different string including null, counts as
                // a change; null to null does not. String.Equals is ordinal and case-sensitive, so
                // renaming "Body" to "body" raises Changed.
                if (_name == null && value != null ||
                    _name != null && !_name.Equals(value)) {
                    _name = value;
                    OnChanged();
                }
            }
        }
        #endregion
        #region Event methods and handlers
        // Raises the Changed event.
        protected virtual void OnChanged()
        {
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
            // A null argument or another type returns false.
            TranslationMemorySettingsNonTranslatableParagraphsStyle sourceTranslationMemorySettingsNonTranslatableParagraphsStyle =
              obj as TranslationMemorySettingsNonTranslatableParagraphsStyle;
            if (sourceTranslationMemorySettingsNonTranslatableParagraphsStyle == null)
            {
                return false;
            }
            // Two null names are equal, and a null name never equals a non-null one, because the
            // second clause requires this name to be non-null.
            return
              this._name == null && sourceTranslationMemorySettingsNonTranslatableParagraphsStyle._name == null ||
              this._name != null && this._name.Equals(sourceTranslationMemorySettingsNonTranslatableParagraphsStyle._name);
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
            // MemberwiseClone copies the _changedEvent reference too, so handlers subscribed to
            // the original also run when the copy's Name changes.
            TranslationMemorySettingsNonTranslatableParagraphsStyle translationMemorySettingsNonTranslatableParagraphsStyle =
              (TranslationMemorySettingsNonTranslatableParagraphsStyle)this.MemberwiseClone();
            return translationMemorySettingsNonTranslatableParagraphsStyle;
        }
        #endregion
        #region Events
        /// <summary>
        /// Notification of changed settings
        /// </summary>
        public event EventHandler Changed
        {
            // Synchronized makes each accessor lock on this instance, so concurrent add and remove
            // calls are combined one at a time.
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

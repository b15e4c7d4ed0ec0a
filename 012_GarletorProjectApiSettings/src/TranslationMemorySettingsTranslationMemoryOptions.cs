/*
 * Aggregates six settings groups and relays any change inside them through one Changed event. Each
 * property setter detaches the shared handler from the outgoing child and attaches it to the
 * incoming one, so a child's Changed calls ChildChanged, which raises this object's own Changed.
 * Equals compares the six children through their own Equals. Clone deep-copies the children
 * through their Clone methods and then rewires the copies to a handler bound to the new parent, so
 * the copy and the original report changes separately.
 */
using System;

namespace Garletor.ProjectApi.Settings
{
    public class TranslationMemorySettingsTranslationMemoryOptions: ICloneable
    {
        #region Variables
        /// <summary>
        /// While a child field is non-null it stays subscribed to ChildChangedEventHandler; the
        /// setters and Clone both keep that invariant.
        /// </summary>
        private TranslationMemorySettingsTranslationMemoryOptionsGeneral _general;
        private TranslationMemorySettingsTranslationMemoryOptionsPenalties _penalties;
        private TranslationMemorySettingsTranslationMemoryOptionsSubstitution _substitution;
        private TranslationMemorySettingsTranslationMemoryOptionsConcordance _concordance;
        private TranslationMemorySettingsTranslationMemoryOptionsTools _tools;
        private TranslationMemorySettingsTranslationMemoryOptionsExportSegments _exportSegments;
        /// <summary>
        /// Cached delegate bound to this instance's ChildChanged. It is null until first needed and
        /// is reset on clones, so that each parent owns its own handler.
        /// </summary>
        private EventHandler _childChangedEventHandler = null;
        private EventHandler _changedEvent;
        #endregion
        #region Properties
        public TranslationMemorySettingsTranslationMemoryOptionsGeneral General
        {
            get
            {
                return _general;
            }
            set
            {
                // A replacement that Equals the current child is ignored: the old instance stays
                // in place and stays hooked, and no Changed fires. Null to null is also ignored.
                // Clearing a non-null General to null counts as a change, because General's Equals
                // returns false for null.
                if (_general == null && value != null ||
                    _general != null && !_general.Equals(value)) {
                    // Unhook events
                    if (_general != null)
                    {
                        // The old child is still reachable only before the field is overwritten,
                        // so the handler is detached here. Skipping this would leave the old child
                        // raising this parent's Changed after it has been replaced.
                        _general.Changed -= ChildChangedEventHandler;
                    }
                    _general = value;
                    // Hook events
                    if (_general != null)
                    {
                        _general.Changed += ChildChangedEventHandler;
                    }
                    // Raised once per effective assignment and after rewiring, so subscribers
                    // already see the new child in place.
                    OnChanged();
                }
            }
        }
        public TranslationMemorySettingsTranslationMemoryOptionsPenalties Penalties
        {
            get
            {
                return _penalties;
            }
            set
            {
                // Same change test and rewiring as General: a Penalties object holding identical
                // penalty values is treated as no change, and the old instance is kept.
                if (_penalties == null && value != null ||
                    _penalties != null && !_penalties.Equals(value)) {
                    // Unhook events
                    if (_penalties != null)
                    {
                        _penalties.Changed -= ChildChangedEventHandler;
                    }
                    _penalties = value;
                    // Hook events
                    if (_penalties != null)
                    {
                        // Example: assigning p2 while p1 is held removes the handler from p1,
                        // stores p2, adds the handler to p2 and then raises Changed. After that,
                        // an edit to p1 no longer reaches this parent, but an edit to p2 does.
                        _penalties.Changed += ChildChangedEventHandler;
                    }
                    OnChanged();
                }
            }
        }
        public TranslationMemorySettingsTranslationMemoryOptionsSubstitution Substitution
        {
            get
            {
                return _substitution;
            }
            set
            {
                if (_substitution == null && value != null ||
                    _substitution != null && !_substitution.Equals(value)) {
                    // Unhook events
                    if (_substitution != null)
                    {
                        _substitution.Changed -= ChildChangedEventHandler;
                    }
                    _substitution = value;
                    // Hook events
                    if (_substitution != null)
                    {
                        _substitution.Changed += ChildChangedEventHandler;
                    }
                    OnChanged();
                }
            }
        }
        public TranslationMemorySettingsTranslationMemoryOptionsConcordance Concordance
        {
            get
            {
                return _concordance;
            }
            set
            {
                if (_concordance == null && value != null ||
                    _concordance != null && !_concordance.Equals(value)) {
                    // Unhook events
                    if (_concordance != null)
                    {
                        _concordance.Changed -= ChildChangedEventHandler;
                    }
                    _concordance = value;
                    // Hook events
                    if (_concordance != null)
                    {
                        _concordance.Changed += ChildChangedEventHandler;
                    }
                    OnChanged();
                }
            }
        }
        public TranslationMemorySettingsTranslationMemoryOptionsTools Tools
        {
            get
            {
                return _tools;
            }
            set
            {
                // Tools uses the same test and relies on that type's own Equals for the
                // comparison.
                if (_tools == null && value != null ||
                    _tools != null && !_tools.Equals(value)) {
                    // Unhook events
                    if (_tools != null)
                    {
                        _tools.Changed -= ChildChangedEventHandler;
                    }
                    _tools = value;
                    // Hook events
                    if (_tools != null)
                    {
                        _tools.Changed += ChildChangedEventHandler;
                    }
                    OnChanged();
                }
            }
        }
        public TranslationMemorySettingsTranslationMemoryOptionsExportSegments ExportSegments
        {
            get
            {
                return _exportSegments;
            }
            set
            {
                if (_exportSegments == null && value != null ||
                    _exportSegments != null && !_exportSegments.Equals(value)) {
                    // Unhook events
                    if (_exportSegments != null)
                    {
                        _exportSegments.Changed -= ChildChangedEventHandler;
                    }
                    _exportSegments = value;
                    // Hook events
                    if (_exportSegments != null)
                    {
                        _exportSegments.Changed += ChildChangedEventHandler;
                    }
                    OnChanged();
                }
            }
        }
        #endregion
        #region Event methods and handlers
        // Raises the Changed event.
        protected virtual void OnChanged()
        {
            // The field is null while nobody has subscribed, and the check avoids invoking a null
            // delegate.
            if (_changedEvent != null)
            {
                // Invokes the delegates.
                _changedEvent(this, EventArgs.Empty);
            }
        }

        // Called when a child property changes
        private void ChildChanged(object sender, EventArgs e)
        {
            // Discards the child sender and reports the change with this parent as sender.
            // Listeners on the parent therefore cannot tell from the arguments alone which group
            // changed.
            OnChanged();
        }
        #endregion
        #region Methods overridden from Object
        // Checks for equality on two simple object values configured
        public override bool Equals(object obj)
        {
            // A null argument or another type returns false.
            TranslationMemorySettingsTranslationMemoryOptions sourceTranslationMemorySettingsTranslationMemoryOptions =
              obj as TranslationMemorySettingsTranslationMemoryOptions;
            if (sourceTranslationMemorySettingsTranslationMemoryOptions == null)
            {
                return false;
            }
            // Every child uses the same null-aware pattern: both null matches, and exactly one
            // null does not. The children's own Equals does the field-by-field work, so two
            // parents holding distinct but equal-valued groups compare equal.
            return
              (this._tools == null && sourceTranslationMemorySettingsTranslationMemoryOptions._tools == null ||
              this._tools != null && this._tools.Equals(sourceTranslationMemorySettingsTranslationMemoryOptions._tools)) &&
              (this._exportSegments == null && sourceTranslationMemorySettingsTranslationMemoryOptions._exportSegments == null ||
              this._exportSegments != null && this._exportSegments.Equals(sourceTranslationMemorySettingsTranslationMemoryOptions._exportSegments)) &&
              (this._concordance == null && sourceTranslationMemorySettingsTranslationMemoryOptions._concordance == null ||
              this._concordance != null && this._concordance.Equals(sourceTranslationMemorySettingsTranslationMemoryOptions._concordance)) &&
              (this._substitution == null && sourceTranslationMemorySettingsTranslationMemoryOptions._substitution == null ||
              this._substitution != null && this._substitution.Equals(sourceTranslationMemorySettingsTranslationMemoryOptions._substitution)) &&
              (this._penalties == null && sourceTranslationMemorySettingsTranslationMemoryOptions._penalties == null ||
              this._penalties != null && this._penalties.Equals(sourceTranslationMemorySettingsTranslationMemoryOptions._penalties)) &&
              (this._general == null && sourceTranslationMemorySettingsTranslationMemoryOptions._general == null ||
              this._general != null && this._general.Equals(sourceTranslationMemorySettingsTranslationMemoryOptions._general));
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
            // MemberwiseClone first copies every field, including the child references and both
            // delegates of the original. The lines below replace each of those shared references.
            TranslationMemorySettingsTranslationMemoryOptions translationMemorySettingsTranslationMemoryOptions =
              (TranslationMemorySettingsTranslationMemoryOptions)this.MemberwiseClone();
            // Each non-null child is replaced by its own Clone, so edits to the copy's groups do
            // not touch the original. A null child stays null.
            translationMemorySettingsTranslationMemoryOptions._general = _general == null ? null : (TranslationMemorySettingsTranslationMemoryOptionsGeneral)_general.Clone();
            translationMemorySettingsTranslationMemoryOptions._penalties = _penalties == null ? null : (TranslationMemorySettingsTranslationMemoryOptionsPenalties)_penalties.Clone();
            translationMemorySettingsTranslationMemoryOptions._substitution = _substitution == null ? null : (TranslationMemorySettingsTranslationMemoryOptionsSubstitution)_substitution.Clone();
            translationMemorySettingsTranslationMemoryOptions._concordance = _concordance == null ? null : (TranslationMemorySettingsTranslationMemoryOptionsConcordance)_concordance.Clone();
            translationMemorySettingsTranslationMemoryOptions._tools = _tools == null ? null : (TranslationMemorySettingsTranslationMemoryOptionsTools)_tools.Clone();
            translationMemorySettingsTranslationMemoryOptions._exportSegments = _exportSegments == null ? null : (TranslationMemorySettingsTranslationMemoryOptionsExportSegments)_exportSegments.Clone();
            // Clearing this stops the copy from notifying the original's subscribers.
            translationMemorySettingsTranslationMemoryOptions._changedEvent = null;
            // The copied handler still targets the original parent. Clearing it makes the next
            // getter call build a delegate bound to the copy.
            translationMemorySettingsTranslationMemoryOptions._childChangedEventHandler = null;
            // Fetched from the copy, so this delegate calls the copy's ChildChanged.
            EventHandler copyChildHandler = translationMemorySettingsTranslationMemoryOptions.ChildChangedEventHandler;
            // A child's Clone can carry over the original parent's handler in its own event list:
            // the member-wise clones of Penalties, Substitution, Concordance and ExportSegments
            // do, while General clears its list. Removing this parent's handler and adding the
            // copy's handler makes each cloned child report only to the copy. Without the removal,
            // editing the copy's penalties would also raise Changed on the original.
            if (translationMemorySettingsTranslationMemoryOptions._general != null) { translationMemorySettingsTranslationMemoryOptions._general.Changed -= ChildChangedEventHandler; translationMemorySettingsTranslationMemoryOptions._general.Changed += copyChildHandler; }
            if (translationMemorySettingsTranslationMemoryOptions._penalties != null) { translationMemorySettingsTranslationMemoryOptions._penalties.Changed -= ChildChangedEventHandler; translationMemorySettingsTranslationMemoryOptions._penalties.Changed += copyChildHandler; }
            if (translationMemorySettingsTranslationMemoryOptions._substitution != null) { translationMemorySettingsTranslationMemoryOptions._substitution.Changed -= ChildChangedEventHandler; translationMemorySettingsTranslationMemoryOptions._substitution.Changed += copyChildHandler; }
            if (translationMemorySettingsTranslationMemoryOptions._concordance != null) { translationMemorySettingsTranslationMemoryOptions._concordance.Changed -= ChildChangedEventHandler; translationMemorySettingsTranslationMemoryOptions._concordance.Changed += copyChildHandler; }
            if (translationMemorySettingsTranslationMemoryOptions._tools != null) { translationMemorySettingsTranslationMemoryOptions._tools.Changed -= ChildChangedEventHandler; translationMemorySettingsTranslationMemoryOptions._tools.Changed += copyChildHandler; }
            if (translationMemorySettingsTranslationMemoryOptions._exportSegments != null) { translationMemorySettingsTranslationMemoryOptions._exportSegments.Changed -= ChildChangedEventHandler; translationMemorySettingsTranslationMemoryOptions._exportSegments.Changed += copyChildHandler; }
            return translationMemorySettingsTranslationMemoryOptions;
        }
        #endregion
        #region Events
        /// <summary>
        /// Notification of changed settings
        /// </summary>
        public event EventHandler Changed
        {
            // Synchronized serializes add and remove on this instance, so subscriptions from
            // several threads are combined one at a time.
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
                // The delegate is created on first use and then reused for every child
                // subscription. After Clone resets the field, the first call on the copy builds a
                // delegate bound to the copy.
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

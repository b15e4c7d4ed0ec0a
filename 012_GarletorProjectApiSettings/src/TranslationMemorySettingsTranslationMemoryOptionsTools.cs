/*
 * This is a flat, XML-serializable options node made only of plain attributes. Each setter stores
 * a value only when it differs from the current one, and then raises Changed. Equals compares all
 * eight fields, and Clone returns a MemberwiseClone. The node has no child nodes, so its Changed
 * event only originates changes; it never forwards them from below.
 */
namespace Garletor.ProjectApi.Settings {
    using System;
    using System.Xml.Serialization;
    
    
    public class TranslationMemorySettingsTranslationMemoryOptionsTools : System.ICloneable {
        
        private bool _stripUnusedFonts;
        
        private bool _stripWorkbenchStyles;
        
        private bool _stripUnusedStyles;
        
        private bool _alwaysAddNewTUWhenTargetsDiffer;
        
        /// <summary>
        /// TranslateMinMatch is stored as given, with no range check. Any int, including negative
        /// values, is accepted and serialized.
        /// </summary>
        private int _translateMinMatch;
        
        private bool _segmentUnknownSentences;
        
        private TranslationMemorySettingsTranslationMemoryOptionsToolsUpdateChangedTranslations _updateChangedTranslations;
        
        private bool _useWordWorkflow;

        private System.EventHandler _childChangedEventHandler = null;

        /// <summary>
        /// None of these attributes has a Specified partner or a DefaultValue. XmlSerializer
        /// therefore writes every one of them, including those that are false or 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool StripUnusedFonts {
            get { return this._stripUnusedFonts; }
            set {
                // The comparison before storing means that assigning the current value raises no
                // Changed. For example, setting StripUnusedFonts to false on a fresh object
                // produces no event.
                if ((_stripUnusedFonts.Equals(value) == false)) {
                    this._stripUnusedFonts = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool StripWorkbenchStyles {
            get { return this._stripWorkbenchStyles; }
            set {
                if ((_stripWorkbenchStyles.Equals(value) == false)) {
                    this._stripWorkbenchStyles = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool StripUnusedStyles {
            get { return this._stripUnusedStyles; }
            set {
                if ((_stripUnusedStyles.Equals(value) == false)) {
                    this._stripUnusedStyles = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AlwaysAddNewTUWhenTargetsDiffer {
            get { return this._alwaysAddNewTUWhenTargetsDiffer; }
            set {
                if ((_alwaysAddNewTUWhenTargetsDiffer.Equals(value) == false)) {
                    this._alwaysAddNewTUWhenTargetsDiffer = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TranslateMinMatch {
            get { return this._translateMinMatch; }
            set {
                if ((_translateMinMatch.Equals(value) == false)) {
                    this._translateMinMatch = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SegmentUnknownSentences {
            get { return this._segmentUnknownSentences; }
            set {
                if ((_segmentUnknownSentences.Equals(value) == false)) {
                    this._segmentUnknownSentences = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TranslationMemorySettingsTranslationMemoryOptionsToolsUpdateChangedTranslations UpdateChangedTranslations {
            get { return this._updateChangedTranslations; }
            set {
                // The enum is compared with Equals and written on every serialization, starting
                // from its zero value when never set.
                if ((_updateChangedTranslations.Equals(value) == false)) {
                    this._updateChangedTranslations = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool UseWordWorkflow {
            get { return this._useWordWorkflow; }
            set {
                if ((_useWordWorkflow.Equals(value) == false)) {
                    this._useWordWorkflow = value;
                    this.OnChanged();
                }
            }
        }

        private System.EventHandler ChildChangedEventHandler {
            get {
                if (_childChangedEventHandler == null) {
                    _childChangedEventHandler = new System.EventHandler(this.ChildChanged);
                }
                return _childChangedEventHandler;
            }
        }
        public event System.EventHandler Changed;

        public override bool Equals(object obj) {
            TranslationMemorySettingsTranslationMemoryOptionsTools cmp = obj as TranslationMemorySettingsTranslationMemoryOptionsTools;
            if (cmp == null) return false;
            // The two objects are equal only when all eight fields match; the order of comparison
            // does not affect the result.
            return (_updateChangedTranslations.Equals(cmp._updateChangedTranslations) && (_segmentUnknownSentences.Equals(cmp._segmentUnknownSentences) && (_translateMinMatch.Equals(cmp._translateMinMatch) && (_alwaysAddNewTUWhenTargetsDiffer.Equals(cmp._alwaysAddNewTUWhenTargetsDiffer) && (_stripUnusedStyles.Equals(cmp._stripUnusedStyles) && (_stripWorkbenchStyles.Equals(cmp._stripWorkbenchStyles) && _stripUnusedFonts.Equals(cmp._stripUnusedFonts) && _useWordWorkflow.Equals(cmp._useWordWorkflow)))))));
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        public virtual object Clone() {
            // MemberwiseClone copies all eight values and the Changed delegate, so the copy
            // initially notifies the same subscribers as the original.
            TranslationMemorySettingsTranslationMemoryOptionsTools clone = (TranslationMemorySettingsTranslationMemoryOptionsTools)this.MemberwiseClone();
            return clone;
        }
        protected virtual void OnChanged() {
            // The null check avoids invoking an event that has no subscribers. The event is raised
            // after the new value is stored, so handlers already read it.
            if (Changed != null) Changed(this, System.EventArgs.Empty);
        }
        private void ChildChanged(object sender, System.EventArgs args) {
            OnChanged();
        }
    }
}

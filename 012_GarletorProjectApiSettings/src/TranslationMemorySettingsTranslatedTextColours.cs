namespace Garletor.ProjectApi.Settings {
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Three Colour values without XmlAttribute, so they serialize as child elements. Setters and
    /// Equals rely on Colour.Equals to decide what counts as a change.
    /// </summary>
    public class TranslationMemorySettingsTranslatedTextColours : System.ICloneable {
        
        private Colour _source;
        
        private Colour _target100Match;
        
        private Colour _targetFuzzyMatch;

        private System.EventHandler _childChangedEventHandler = null;

        public Colour Source {
            get { return this._source; }
            set {
                // A Colour equal by Equals is not stored and raises no event.
                if ((_source.Equals(value) == false)) {
                    this._source = value;
                    this.OnChanged();
                }
            }
        }
        
        public Colour Target100Match {
            get { return this._target100Match; }
            set {
                if ((_target100Match.Equals(value) == false)) {
                    this._target100Match = value;
                    this.OnChanged();
                }
            }
        }
        
        public Colour TargetFuzzyMatch {
            get { return this._targetFuzzyMatch; }
            set {
                if ((_targetFuzzyMatch.Equals(value) == false)) {
                    this._targetFuzzyMatch = value;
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
            TranslationMemorySettingsTranslatedTextColours cmp = obj as TranslationMemorySettingsTranslatedTextColours;
            if (cmp == null) return false;
            return (_targetFuzzyMatch.Equals(cmp._targetFuzzyMatch) && (_target100Match.Equals(cmp._target100Match) && _source.Equals(cmp._source)));
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        /// <summary>
        /// MemberwiseClone copies the three Colour fields as they are. Whether the copy is
        /// independent depends on what Colour is.
        /// </summary>
        public virtual object Clone() {
            TranslationMemorySettingsTranslatedTextColours clone = (TranslationMemorySettingsTranslatedTextColours)this.MemberwiseClone();
            return clone;
        }
        protected virtual void OnChanged() {
            if (Changed != null) Changed(this, System.EventArgs.Empty);
        }
        private void ChildChanged(object sender, System.EventArgs args) {
            OnChanged();
        }
    }
}

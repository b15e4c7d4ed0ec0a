namespace Garletor.ProjectApi.Settings {
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Term-recognition options. MinMatchValue and SearchDepth are stored as given, with no bounds
    /// check.
    /// </summary>
    public class TranslationMemorySettingsTermRecognitionOptions : System.ICloneable {
        
        /// <summary>
        /// Fields start as false and 0, so a new instance is disabled with a zero MinMatchValue and
        /// a zero SearchDepth until set.
        /// </summary>
        private bool _enable;
        
        private int _minMatchValue;
        
        private int _searchDepth;

        private System.EventHandler _childChangedEventHandler = null;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Enable {
            get { return this._enable; }
            set {
                // Changed fires only when the value actually differs, so assigning the current
                // value raises nothing.
                if ((_enable.Equals(value) == false)) {
                    this._enable = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MinMatchValue {
            get { return this._minMatchValue; }
            set {
                if ((_minMatchValue.Equals(value) == false)) {
                    this._minMatchValue = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SearchDepth {
            get { return this._searchDepth; }
            set {
                if ((_searchDepth.Equals(value) == false)) {
                    this._searchDepth = value;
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

        /// <summary>
        /// Equal only when Enable, MinMatchValue and SearchDepth all match.
        /// </summary>
        public override bool Equals(object obj) {
            TranslationMemorySettingsTermRecognitionOptions cmp = obj as TranslationMemorySettingsTermRecognitionOptions;
            if (cmp == null) return false;
            return (_searchDepth.Equals(cmp._searchDepth) && (_minMatchValue.Equals(cmp._minMatchValue) && _enable.Equals(cmp._enable)));
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        public virtual object Clone() {
            // MemberwiseClone also copies the Changed delegate, so the original's subscribers are
            // notified of changes to the clone as well.
            TranslationMemorySettingsTermRecognitionOptions clone = (TranslationMemorySettingsTermRecognitionOptions)this.MemberwiseClone();
            return clone;
        }
        protected virtual void OnChanged() {
            // The sender is always this instance, with EventArgs.Empty, so handlers must read the
            // properties themselves to learn what changed.
            if (Changed != null) Changed(this, System.EventArgs.Empty);
        }
        private void ChildChanged(object sender, System.EventArgs args) {
            OnChanged();
        }
    }
}

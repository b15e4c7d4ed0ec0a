/*
 * Two XML-serializable settings trees are defined here: one rooted at STaggerSettings, which holds
 * two STaggerSettingsType nodes that each hold an application node and a verifier node, and one
 * rooted at XTranslateSettings, which holds a colour node and an options node. Every property
 * setter stores a value only when it differs from the current one, and then raises Changed. Each
 * parent subscribes one cached handler to the Changed events of its child nodes and re-raises them
 * as its own, so an edit anywhere in a tree reaches the root's listeners. Equals compares field
 * values. Clone copies child nodes deeply and rewires the copies' events to the new parent rather
 * than to the original.
 */
namespace Garletor.ProjectApi.Settings {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// IsNullable=true lets XmlSerializer write a null root as an element carrying xsi:nil instead
    /// of leaving it out, and the empty Namespace keeps the root element unqualified.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class STaggerSettings : System.ICloneable {
        
        /// <summary>
        /// Both child nodes are replaced only through their setters or by Clone. Both paths keep
        /// this object's handler attached to exactly the node currently held and to no other.
        /// </summary>
        private STaggerSettingsType _sTaggerFSettings;
        
        private STaggerSettingsType _sTaggerISettings;
        
        /// <summary>
        /// This initializer matches the DefaultValue on Type. A new object therefore serializes
        /// without a Type attribute, and a document that lacks the attribute deserializes to this
        /// same value.
        /// </summary>
        private SettingItemType _type = SettingItemType.STagger;

        /// <summary>
        /// The delegate is built lazily and is bound to this instance. Clone resets it, because a
        /// copied cache would still target the original object.
        /// </summary>
        private System.EventHandler _childChangedEventHandler = null;

        public STaggerSettingsType STaggerFSettings {
            get { return this._sTaggerFSettings; }
            set {
                // The node is swapped when the stored one is null and value is not, or when the
                // stored one is non-null and not Equal to value. Because stored.Equals(null)
                // returns false, assigning null to a non-null node also counts as a change.
                // Assigning a distinct but Equal instance keeps the old node stored and
                // subscribed, so later edits made to the passed instance raise nothing here.
                if (((this._sTaggerFSettings == null) 
                            && (value != null)) 
                            || ((_sTaggerFSettings != null) 
                            && (!_sTaggerFSettings.Equals(value)))) {
                    // Detaching first stops the outgoing node, which may still be held elsewhere,
                    // from raising this object's Changed.
                    if (_sTaggerFSettings != null) _sTaggerFSettings.Changed -= ChildChangedEventHandler;
                    this._sTaggerFSettings = value;
                    // Attaching happens before OnChanged. Listeners reacting to the change then
                    // see a node that already forwards its own edits.
                    if (_sTaggerFSettings != null) _sTaggerFSettings.Changed += ChildChangedEventHandler;
                    this.OnChanged();
                }
            }
        }
        
        public STaggerSettingsType STaggerISettings {
            get { return this._sTaggerISettings; }
            set {
                // This follows the same rule as the other child setter: unsubscribe the old node,
                // store the new one, subscribe it, then raise Changed exactly once.
                if (((this._sTaggerISettings == null) 
                            && (value != null)) 
                            || ((_sTaggerISettings != null) 
                            && (!_sTaggerISettings.Equals(value)))) {
                    if (_sTaggerISettings != null) _sTaggerISettings.Changed -= ChildChangedEventHandler;
                    this._sTaggerISettings = value;
                    if (_sTaggerISettings != null) _sTaggerISettings.Changed += ChildChangedEventHandler;
                    this.OnChanged();
                }
            }
        }
        
        /// <summary>
        /// Type is written as an attribute of the root element. With the DefaultValue above, it
        /// appears only when it differs from STagger.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(SettingItemType.STagger)]
        public SettingItemType Type {
            get { return this._type; }
            set {
                if ((_type.Equals(value) == false)) {
                    this._type = value;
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
        /// <summary>
        /// The event is raised with this object as sender, both for its own setters and for changes
        /// re-raised from a child. The sender therefore never identifies which nested node actually
        /// changed.
        /// </summary>
        public event System.EventHandler Changed;

        public override bool Equals(object obj) {
            STaggerSettings cmp = obj as STaggerSettings;
            if (cmp == null) return false;
            // The objects are equal when Type matches and each child pair is either both null or
            // Equal by the child's own Equals. A null child never equals a non-null one, and event
            // subscribers play no part.
            return (_type.Equals(cmp._type) && ((_sTaggerISettings == null && cmp._sTaggerISettings == null) || (_sTaggerISettings != null && _sTaggerISettings.Equals(cmp._sTaggerISettings))) && ((_sTaggerFSettings == null && cmp._sTaggerFSettings == null) || (_sTaggerFSettings != null && _sTaggerFSettings.Equals(cmp._sTaggerFSettings))));
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        public virtual object Clone() {
            // MemberwiseClone copies the Changed list and the cached handler, which point at the
            // original's listeners and at the original object. Both are cleared before the
            // children are rebuilt.
            STaggerSettings clone = (STaggerSettings)this.MemberwiseClone();
            clone.Changed = null;
            clone._childChangedEventHandler = null;
            // Children are cloned rather than shared, so edits made through the copy leave the
            // original tree untouched.
            clone._sTaggerFSettings = (_sTaggerFSettings == null) ? null : (STaggerSettingsType)_sTaggerFSettings.Clone();
            clone._sTaggerISettings = (_sTaggerISettings == null) ? null : (STaggerSettingsType)_sTaggerISettings.Clone();
            // STaggerSettingsType.Clone already clears Changed on its copy, so this removal finds
            // nothing to remove here. It is kept for symmetry with the nodes below, where a
            // child's Clone carries over its invocation list. Removing a handler that is absent
            // does nothing.
            if (clone._sTaggerFSettings != null) { clone._sTaggerFSettings.Changed -= ChildChangedEventHandler; clone._sTaggerFSettings.Changed += clone.ChildChangedEventHandler; }
            if (clone._sTaggerISettings != null) { clone._sTaggerISettings.Changed -= ChildChangedEventHandler; clone._sTaggerISettings.Changed += clone.ChildChangedEventHandler; }
            return clone;
        }
        protected virtual void OnChanged() {
            // The null check is needed because raising an event that has no subscribers would
            // dereference null.
            if (Changed != null) Changed(this, System.EventArgs.Empty);
        }
        /// <summary>
        /// A child's change is forwarded as this object's own Changed. This is the hop that lifts
        /// edits from the STaggerSettingsType nodes to the root.
        /// </summary>
        private void ChildChanged(object sender, System.EventArgs args) {
            OnChanged();
        }
    }
    
    /// <summary>
    /// This intermediate node of the STagger tree holds an application node, a verifier node and a
    /// Type attribute. It uses the same compare-then-store setters, forwarding of child changes and
    /// deep Clone as its parent.
    /// </summary>
    public class STaggerSettingsType : System.ICloneable {
        
        private STaggerSettingsTypeApplication _application;
        
        private STaggerSettingsTypeVerifier _verifier;
        
        /// <summary>
        /// This field has no initializer and no DefaultValue, unlike the root's Type. It starts at
        /// the enum's zero value and is written as an attribute on every serialization.
        /// </summary>
        private STaggerSettingsTypeType _type;

        private System.EventHandler _childChangedEventHandler = null;

        public STaggerSettingsTypeApplication Application {
            get { return this._application; }
            set {
                // Same replace-and-resubscribe rule as the root's child setters: a null assignment
                // over a stored node counts as a change, while an Equal but distinct instance is
                // ignored.
                if (((this._application == null) 
                            && (value != null)) 
                            || ((_application != null) 
                            && (!_application.Equals(value)))) {
                    if (_application != null) _application.Changed -= ChildChangedEventHandler;
                    this._application = value;
                    if (_application != null) _application.Changed += ChildChangedEventHandler;
                    this.OnChanged();
                }
            }
        }
        
        public STaggerSettingsTypeVerifier Verifier {
            get { return this._verifier; }
            set {
                if (((this._verifier == null) 
                            && (value != null)) 
                            || ((_verifier != null) 
                            && (!_verifier.Equals(value)))) {
                    if (_verifier != null) _verifier.Changed -= ChildChangedEventHandler;
                    this._verifier = value;
                    if (_verifier != null) _verifier.Changed += ChildChangedEventHandler;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public STaggerSettingsTypeType Type {
            get { return this._type; }
            set {
                if ((_type.Equals(value) == false)) {
                    this._type = value;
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
            STaggerSettingsType cmp = obj as STaggerSettingsType;
            if (cmp == null) return false;
            // The comparison is Type first, then verifier, then application. A pair of null
            // children is treated as equal.
            return (_type.Equals(cmp._type) && ((_verifier == null && cmp._verifier == null) || (_verifier != null && _verifier.Equals(cmp._verifier))) && ((_application == null && cmp._application == null) || (_application != null && _application.Equals(cmp._application))));
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        public virtual object Clone() {
            STaggerSettingsType clone = (STaggerSettingsType)this.MemberwiseClone();
            clone.Changed = null;
            clone._childChangedEventHandler = null;
            // The application's Clone is a plain MemberwiseClone. Its copy therefore arrives still
            // carrying the original application's Changed list, including this original node's
            // handler if it was subscribed.
            clone._application = (_application == null) ? null : (STaggerSettingsTypeApplication)_application.Clone();
            clone._verifier = (_verifier == null) ? null : (STaggerSettingsTypeVerifier)_verifier.Clone();
            // Removing the original node's handler from the copied application means an edit in
            // the copy raises Changed only through the clone. Without this step, the original tree
            // would also be notified.
            if (clone._application != null) { clone._application.Changed -= ChildChangedEventHandler; clone._application.Changed += clone.ChildChangedEventHandler; }
            if (clone._verifier != null) { clone._verifier.Changed -= ChildChangedEventHandler; clone._verifier.Changed += clone.ChildChangedEventHandler; }
            return clone;
        }
        protected virtual void OnChanged() {
            if (Changed != null) Changed(this, System.EventArgs.Empty);
        }
        /// <summary>
        /// Example: setting SmartQuotes on an application node raises that node's Changed. The
        /// event lands here and raises this node's Changed, which STaggerSettings.ChildChanged
        /// turns into STaggerSettings.Changed. At each hop the sender becomes the object doing the
        /// re-raising.
        /// </summary>
        private void ChildChanged(object sender, System.EventArgs args) {
            OnChanged();
        }
    }
    
    /// <summary>
    /// This leaf of the STagger tree holds plain values only. Four of them are paired with an
    /// XmlIgnore'd ...Specified flag, which XmlSerializer reads to decide whether to write the
    /// attribute and sets to true when it reads one.
    /// </summary>
    public class STaggerSettingsTypeApplication : System.ICloneable {
        
        private CharacterSetType _sourceCharacterSet;
        
        private bool _sourceCharacterSetSpecified;
        
        private CharacterSetType _targetCharacterSet;
        
        private bool _targetCharacterSetSpecified;
        
        private STaggerSettingsTypeApplicationLineBreakBeforeHr _lineBreakBeforeHr;
        
        private STaggerSettingsTypeApplicationSmartQuotes _smartQuotes;
        
        private STaggerSettingsTypeApplicationMarkerPlaceholders _markerPlaceholders;
        
        /// <summary>
        /// This field has no Specified partner, so the attribute is always written, as 0 if the
        /// value was never set.
        /// </summary>
        private int _sourceMarkerLength;
        
        private HyphenationType _hyphenation;
        
        private bool _hyphenationSpecified;
        
        private STaggerSettingsTypeApplicationReadOnlyComponents _readOnlyComponents;
        
        private bool _readOnlyComponentsSpecified;
        
        private HyphenationType _translationHyphenation;
        
        private bool _translationHyphenationSpecified;

        private System.EventHandler _childChangedEventHandler = null;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CharacterSetType SourceCharacterSet {
            get { return this._sourceCharacterSet; }
            set {
                // The value marks itself specified only when it actually changes. On a fresh
                // object, assigning the enum's zero value leaves SourceCharacterSetSpecified
                // false, so the attribute is still omitted until the flag is set directly.
                if ((_sourceCharacterSet.Equals(value) == false)) {
                    this._sourceCharacterSet = value;
                    this._sourceCharacterSetSpecified = true;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SourceCharacterSetSpecified {
            get { return this._sourceCharacterSetSpecified; }
            set {
                // Clearing the flag does not reset SourceCharacterSet. The stored value reappears
                // in the output once the flag is set again, and each toggle raises Changed.
                if ((_sourceCharacterSetSpecified.Equals(value) == false)) {
                    this._sourceCharacterSetSpecified = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CharacterSetType TargetCharacterSet {
            get { return this._targetCharacterSet; }
            set {
                if ((_targetCharacterSet.Equals(value) == false)) {
                    this._targetCharacterSet = value;
                    // Same value-sets-flag rule as SourceCharacterSet, applied to the target
                    // character set.
                    this._targetCharacterSetSpecified = true;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TargetCharacterSetSpecified {
            get { return this._targetCharacterSetSpecified; }
            set {
                if ((_targetCharacterSetSpecified.Equals(value) == false)) {
                    this._targetCharacterSetSpecified = value;
                    this.OnChanged();
                }
            }
        }
        
        /// <summary>
        /// LineBreakBeforeHr, SmartQuotes and MarkerPlaceholders have no Specified partner, so
        /// XmlSerializer writes each of them on every serialization.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public STaggerSettingsTypeApplicationLineBreakBeforeHr LineBreakBeforeHr {
            get { return this._lineBreakBeforeHr; }
            set {
                if ((_lineBreakBeforeHr.Equals(value) == false)) {
                    this._lineBreakBeforeHr = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public STaggerSettingsTypeApplicationSmartQuotes SmartQuotes {
            get { return this._smartQuotes; }
            set {
                if ((_smartQuotes.Equals(value) == false)) {
                    this._smartQuotes = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public STaggerSettingsTypeApplicationMarkerPlaceholders MarkerPlaceholders {
            get { return this._markerPlaceholders; }
            set {
                if ((_markerPlaceholders.Equals(value) == false)) {
                    this._markerPlaceholders = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SourceMarkerLength {
            get { return this._sourceMarkerLength; }
            set {
                if ((_sourceMarkerLength.Equals(value) == false)) {
                    this._sourceMarkerLength = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HyphenationType Hyphenation {
            get { return this._hyphenation; }
            set {
                if ((_hyphenation.Equals(value) == false)) {
                    this._hyphenation = value;
                    // Setting Hyphenation to a new value flags it specified.
                    // TranslationHyphenation below keeps its own separate flag, so the two are
                    // written or omitted independently.
                    this._hyphenationSpecified = true;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HyphenationSpecified {
            get { return this._hyphenationSpecified; }
            set {
                if ((_hyphenationSpecified.Equals(value) == false)) {
                    this._hyphenationSpecified = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public STaggerSettingsTypeApplicationReadOnlyComponents ReadOnlyComponents {
            get { return this._readOnlyComponents; }
            set {
                if ((_readOnlyComponents.Equals(value) == false)) {
                    this._readOnlyComponents = value;
                    // Same value-sets-flag rule; ReadOnlyComponents is omitted from the output
                    // until it is changed or ReadOnlyComponentsSpecified is set.
                    this._readOnlyComponentsSpecified = true;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReadOnlyComponentsSpecified {
            get { return this._readOnlyComponentsSpecified; }
            set {
                if ((_readOnlyComponentsSpecified.Equals(value) == false)) {
                    this._readOnlyComponentsSpecified = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HyphenationType TranslationHyphenation {
            get { return this._translationHyphenation; }
            set {
                if ((_translationHyphenation.Equals(value) == false)) {
                    this._translationHyphenation = value;
                    this._translationHyphenationSpecified = true;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TranslationHyphenationSpecified {
            get { return this._translationHyphenationSpecified; }
            set {
                if ((_translationHyphenationSpecified.Equals(value) == false)) {
                    this._translationHyphenationSpecified = value;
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
            STaggerSettingsTypeApplication cmp = obj as STaggerSettingsTypeApplication;
            if (cmp == null) return false;
            // Specified flags are compared together with the values. Two objects holding the same
            // Hyphenation are therefore unequal if only one of them marks it specified.
            return (_translationHyphenationSpecified.Equals(cmp._translationHyphenationSpecified) && (_translationHyphenation.Equals(cmp._translationHyphenation) && (_readOnlyComponentsSpecified.Equals(cmp._readOnlyComponentsSpecified) && (_readOnlyComponents.Equals(cmp._readOnlyComponents) && (_hyphenationSpecified.Equals(cmp._hyphenationSpecified) && (_hyphenation.Equals(cmp._hyphenation) && (_sourceMarkerLength.Equals(cmp._sourceMarkerLength) && (_markerPlaceholders.Equals(cmp._markerPlaceholders) && (_smartQuotes.Equals(cmp._smartQuotes) && (_lineBreakBeforeHr.Equals(cmp._lineBreakBeforeHr) && (_targetCharacterSetSpecified.Equals(cmp._targetCharacterSetSpecified) && (_targetCharacterSet.Equals(cmp._targetCharacterSet) && (_sourceCharacterSetSpecified.Equals(cmp._sourceCharacterSetSpecified) && _sourceCharacterSet.Equals(cmp._sourceCharacterSet))))))))))))));
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        public virtual object Clone() {
            // MemberwiseClone copies every field as is, including the Changed delegate, so the
            // copy starts out with the original's subscribers. The owning
            // STaggerSettingsType.Clone removes its own handler from that copied list.
            STaggerSettingsTypeApplication clone = (STaggerSettingsTypeApplication)this.MemberwiseClone();
            return clone;
        }
        protected virtual void OnChanged() {
            if (Changed != null) Changed(this, System.EventArgs.Empty);
        }
        private void ChildChanged(object sender, System.EventArgs args) {
            OnChanged();
        }
    }
    
    /// <summary>
    /// This is the root of the second tree. It follows the same rules as STaggerSettings: nullable
    /// root, Type default matched by its initializer, and children rewired on Clone.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class XTranslateSettings : System.ICloneable {
        
        private XTranslateSettingsXUnitColour _xUnitColour;
        
        private XTranslateSettingsOptions _options;
        
        /// <summary>
        /// Matches the DefaultValue on Type, so a new object writes no Type attribute.
        /// </summary>
        private SettingItemType _type = SettingItemType.XTranslate;

        private System.EventHandler _childChangedEventHandler = null;

        public XTranslateSettingsXUnitColour XUnitColour {
            get { return this._xUnitColour; }
            set {
                // A node is replaced when null becomes non-null, or when the stored node is not
                // Equal to value, which includes assigning null. Changes made later inside the new
                // node arrive through ChildChanged.
                if (((this._xUnitColour == null) 
                            && (value != null)) 
                            || ((_xUnitColour != null) 
                            && (!_xUnitColour.Equals(value)))) {
                    if (_xUnitColour != null) _xUnitColour.Changed -= ChildChangedEventHandler;
                    this._xUnitColour = value;
                    if (_xUnitColour != null) _xUnitColour.Changed += ChildChangedEventHandler;
                    this.OnChanged();
                }
            }
        }
        
        public XTranslateSettingsOptions Options {
            get { return this._options; }
            set {
                if (((this._options == null) 
                            && (value != null)) 
                            || ((_options != null) 
                            && (!_options.Equals(value)))) {
                    if (_options != null) _options.Changed -= ChildChangedEventHandler;
                    this._options = value;
                    if (_options != null) _options.Changed += ChildChangedEventHandler;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(SettingItemType.XTranslate)]
        public SettingItemType Type {
            get { return this._type; }
            set {
                if ((_type.Equals(value) == false)) {
                    this._type = value;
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
            XTranslateSettings cmp = obj as XTranslateSettings;
            if (cmp == null) return false;
            // Type must match, and each child pair must be both null or Equal by the child's own
            // Equals.
            return (_type.Equals(cmp._type) && ((_options == null && cmp._options == null) || (_options != null && _options.Equals(cmp._options))) && ((_xUnitColour == null && cmp._xUnitColour == null) || (_xUnitColour != null && _xUnitColour.Equals(cmp._xUnitColour))));
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        /// <summary>
        /// The event list and the cached handler are cleared on the copy so that it starts with no
        /// listeners and builds a handler bound to itself.
        /// </summary>
        public virtual object Clone() {
            XTranslateSettings clone = (XTranslateSettings)this.MemberwiseClone();
            clone.Changed = null;
            clone._childChangedEventHandler = null;
            clone._xUnitColour = (_xUnitColour == null) ? null : (XTranslateSettingsXUnitColour)_xUnitColour.Clone();
            clone._options = (_options == null) ? null : (XTranslateSettingsOptions)_options.Clone();
            // Both children are leaf classes whose Clone keeps the original's Changed list.
            // Removing the original's handler here is what stops edits made in the copy from
            // raising Changed on the original.
            if (clone._xUnitColour != null) { clone._xUnitColour.Changed -= ChildChangedEventHandler; clone._xUnitColour.Changed += clone.ChildChangedEventHandler; }
            if (clone._options != null) { clone._options.Changed -= ChildChangedEventHandler; clone._options.Changed += clone.ChildChangedEventHandler; }
            return clone;
        }
        protected virtual void OnChanged() {
            if (Changed != null) Changed(this, System.EventArgs.Empty);
        }
        private void ChildChanged(object sender, System.EventArgs args) {
            OnChanged();
        }
    }
    
    /// <summary>
    /// This leaf holds two attributes. Neither has a Specified partner or DefaultValue, so both are
    /// always written.
    /// </summary>
    public class XTranslateSettingsXUnitColour : System.ICloneable {
        
        private bool _enable;
        
        private int _colour;

        private System.EventHandler _childChangedEventHandler = null;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Enable {
            get { return this._enable; }
            set {
                if ((_enable.Equals(value) == false)) {
                    this._enable = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Colour {
            get { return this._colour; }
            set {
                // Colour is stored exactly as given, with no range check. Any int is accepted, and
                // a change raises Changed.
                if ((_colour.Equals(value) == false)) {
                    this._colour = value;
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
            XTranslateSettingsXUnitColour cmp = obj as XTranslateSettingsXUnitColour;
            if (cmp == null) return false;
            // Equal when both Colour and Enable match.
            return (_colour.Equals(cmp._colour) && _enable.Equals(cmp._enable));
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        public virtual object Clone() {
            // The copy keeps the original's Changed subscribers. XTranslateSettings.Clone detaches
            // its own handler from that list afterwards.
            XTranslateSettingsXUnitColour clone = (XTranslateSettingsXUnitColour)this.MemberwiseClone();
            return clone;
        }
        protected virtual void OnChanged() {
            if (Changed != null) Changed(this, System.EventArgs.Empty);
        }
        private void ChildChanged(object sender, System.EventArgs args) {
            OnChanged();
        }
    }
    
    /// <summary>
    /// This leaf holds two boolean attributes, both always written. It raises Changed only when a
    /// value flips.
    /// </summary>
    public class XTranslateSettingsOptions : System.ICloneable {
        
        private bool _restoreSourceForNotTransferredUnits;
        
        private bool _ignoreDisplayFormatting;

        private System.EventHandler _childChangedEventHandler = null;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RestoreSourceForNotTransferredUnits {
            get { return this._restoreSourceForNotTransferredUnits; }
            set {
                if ((_restoreSourceForNotTransferredUnits.Equals(value) == false)) {
                    this._restoreSourceForNotTransferredUnits = value;
                    this.OnChanged();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IgnoreDisplayFormatting {
            get { return this._ignoreDisplayFormatting; }
            set {
                if ((_ignoreDisplayFormatting.Equals(value) == false)) {
                    this._ignoreDisplayFormatting = value;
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
            XTranslateSettingsOptions cmp = obj as XTranslateSettingsOptions;
            if (cmp == null) return false;
            // Equal when both flags match; subscribers are not compared.
            return (_ignoreDisplayFormatting.Equals(cmp._ignoreDisplayFormatting) && _restoreSourceForNotTransferredUnits.Equals(cmp._restoreSourceForNotTransferredUnits));
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        public virtual object Clone() {
            // MemberwiseClone carries over Changed. The owning XTranslateSettings.Clone swaps the
            // original's handler for the clone's.
            XTranslateSettingsOptions clone = (XTranslateSettingsOptions)this.MemberwiseClone();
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

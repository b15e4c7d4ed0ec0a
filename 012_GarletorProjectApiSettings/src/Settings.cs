/*
 * Root settings object that aggregates four child settings (translation memory, XTranslate,
 * STagger, user-defined) and a level attribute, and bubbles every change into one Changed event.
 * Each child setter unhooks the cached ChildChanged handler from the old child and hooks it to the
 * new one, so an edit anywhere below, for example a FieldsTypeField name inside translation memory
 * settings, reaches subscribers of this object. Equals walks the level flags and all four
 * children, and Clone rewires the handler so the copy reports only to its own subscribers.
 */
using System;
using System.Xml.Serialization;
 
namespace Garletor.ProjectApi.Settings
{
	/// <summary>
	/// Written as a root element with no namespace; IsNullable lets a null root be serialized as
	/// xsi:nil.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
	public class Settings : object, System.ICloneable
	{
		
		public TranslationMemorySettings TranslationMemorySettings
		{
			get
			{
				return this._translationMemorySettings;
			}
			set
			{
				// The child is replaced only when it differs by Equals; a different instance that
				// equals the current one is ignored, so the old instance stays stored and hooked
				// and no event fires.
				if ((((this._translationMemorySettings == null) 
							&& (value != null)) 
							|| ((this._translationMemorySettings != null) 
							&& (this._translationMemorySettings.Equals(value) != true))))
				{
					// Unhooking before the swap keeps a discarded child from still raising this
					// object's Changed.
					if ((this._translationMemorySettings != null))
					{
						this._translationMemorySettings.Changed -= this.ChildChangedEventHandler;
					}
					this._translationMemorySettings = value;
					if ((this._translationMemorySettings != null))
					{
						this._translationMemorySettings.Changed += this.ChildChangedEventHandler;
					}
					this.OnChanged();
				}
			}
		}
		
		public XTranslateSettings XTranslateSettings
		{
			get
			{
				return this._xTranslateSettings;
			}
			set
			{
				if ((((this._xTranslateSettings == null) 
							&& (value != null)) 
							|| ((this._xTranslateSettings != null) 
							&& (this._xTranslateSettings.Equals(value) != true))))
				{
					if ((this._xTranslateSettings != null))
					{
						this._xTranslateSettings.Changed -= this.ChildChangedEventHandler;
					}
					this._xTranslateSettings = value;
					if ((this._xTranslateSettings != null))
					{
						this._xTranslateSettings.Changed += this.ChildChangedEventHandler;
					}
					this.OnChanged();
				}
			}
		}
		
		public STaggerSettings STaggerSettings
		{
			get
			{
				return this._sTaggerSettings;
			}
			set
			{
				if ((((this._sTaggerSettings == null) 
							&& (value != null)) 
							|| ((this._sTaggerSettings != null) 
							&& (this._sTaggerSettings.Equals(value) != true))))
				{
					if ((this._sTaggerSettings != null))
					{
						this._sTaggerSettings.Changed -= this.ChildChangedEventHandler;
					}
					this._sTaggerSettings = value;
					if ((this._sTaggerSettings != null))
					{
						this._sTaggerSettings.Changed += this.ChildChangedEventHandler;
					}
					this.OnChanged();
				}
			}
		}
		
		public UserDefinedSettings UserDefinedSettings
		{
			get
			{
				return this._userDefinedSettings;
			}
			set
			{
				if ((((this._userDefinedSettings == null) 
							&& (value != null)) 
							|| ((this._userDefinedSettings != null) 
							&& (this._userDefinedSettings.Equals(value) != true))))
				{
					if ((this._userDefinedSettings != null))
					{
						this._userDefinedSettings.Changed -= this.ChildChangedEventHandler;
					}
					this._userDefinedSettings = value;
					if ((this._userDefinedSettings != null))
					{
						this._userDefinedSettings.Changed += this.ChildChangedEventHandler;
					}
					this.OnChanged();
				}
			}
		}
		
		/// <summary>
		/// Serialized as an XML attribute, written only when LevelSpecified is true.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public LevelType Level
		{
			get
			{
				return this._level;
			}
			set
			{
				if ((this._level.Equals(value) != true))
				{
					this._level = value;
					this.OnChanged();
				}
			}
		}
		
		/// <summary>
		/// XmlSerializer treats a bool named after a property plus Specified as the switch for
		/// writing that property, and sets it to true when it reads the attribute; it is not
		/// written itself but is still compared by Equals and raises Changed.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool LevelSpecified
		{
			get
			{
				return this._levelSpecified;
			}
			set
			{
				if ((this._levelSpecified.Equals(value) != true))
				{
					this._levelSpecified = value;
					this.OnChanged();
				}
			}
		}

        private TranslationMemorySettings _translationMemorySettings;

        private XTranslateSettings _xTranslateSettings;

        private STaggerSettings _sTaggerSettings;

        private UserDefinedSettings _userDefinedSettings;

        private LevelType _level;

        private bool _levelSpecified;

        private System.EventHandler _childChangedEventHandler;

        private System.EventHandler Changed__;

        /// <summary>
        /// Built lazily and reused for every child; Clone clears it because MemberwiseClone would
        /// copy a delegate bound to the original.
        /// </summary>
        private System.EventHandler ChildChangedEventHandler
        {
            get
            {
                if ((this._childChangedEventHandler == null))
                {
                    this._childChangedEventHandler = new System.EventHandler(this.ChildChanged);
                }
                return this._childChangedEventHandler;
            }
        }

        public event System.EventHandler Changed
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.Changed__ += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.Changed__ -= value;
            }
        }

        public override bool Equals(object obj)
        {
            Settings other = ((Settings)(obj));
            if ((other == null))
            {
                return false;
            }
            // Checks run cheapest first: the two level fields, then the children from user-defined
            // up to translation memory; the first mismatch returns false.
            if ((this._levelSpecified.Equals(other._levelSpecified) != true))
            {
                return false;
            }
            if ((this._level.Equals(other._level) != true))
            {
                return false;
            }
            // Null-safe comparison: two nulls pass, null against non-null fails, and otherwise the
            // child's own Equals decides, which returns false when given null.
            if ((((this._userDefinedSettings == null) 
                        && (other._userDefinedSettings != null)) 
                        || ((this._userDefinedSettings != null) 
                        && (this._userDefinedSettings.Equals(other._userDefinedSettings) != true))))
            {
                return false;
            }
            if ((((this._sTaggerSettings == null) 
                        && (other._sTaggerSettings != null)) 
                        || ((this._sTaggerSettings != null) 
                        && (this._sTaggerSettings.Equals(other._sTaggerSettings) != true))))
            {
                return false;
            }
            if ((((this._xTranslateSettings == null) 
                        && (other._xTranslateSettings != null)) 
                        || ((this._xTranslateSettings != null) 
                        && (this._xTranslateSettings.Equals(other._xTranslateSettings) != true))))
            {
                return false;
            }
            if ((((this._translationMemorySettings == null) 
                        && (other._translationMemorySettings != null)) 
                        || ((this._translationMemorySettings != null) 
                        && (this._translationMemorySettings.Equals(other._translationMemorySettings) != true))))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Children are deep-cloned and hooked to the clone; the clone starts with no subscribers
        /// and its own cached handler.
        /// </summary>
        public virtual object Clone()
        {
            Settings obj = ((Settings)(this.MemberwiseClone()));
            // MemberwiseClone copied the subscriber list and the handler bound to the original, so
            // both are cleared before the children are rebuilt.
            obj.Changed__ = null;
            obj._childChangedEventHandler = null;
            obj._translationMemorySettings = ((this._translationMemorySettings == null) ? null : ((TranslationMemorySettings)(this._translationMemorySettings.Clone())));
            obj._xTranslateSettings = ((this._xTranslateSettings == null) ? null : ((XTranslateSettings)(this._xTranslateSettings.Clone())));
            obj._sTaggerSettings = ((this._sTaggerSettings == null) ? null : ((STaggerSettings)(this._sTaggerSettings.Clone())));
            obj._userDefinedSettings = ((this._userDefinedSettings == null) ? null : ((UserDefinedSettings)(this._userDefinedSettings.Clone())));
            if ((obj._translationMemorySettings != null))
            {
                // For children whose Clone keeps the subscriber list, this removes the original's
                // handler from the copy; TranslationMemorySettings.Clone clears that list, so here
                // the detach has no effect, but it keeps the steps uniform across children.
                obj._translationMemorySettings.Changed -= this.ChildChangedEventHandler;
                obj._translationMemorySettings.Changed += obj.ChildChangedEventHandler;
            }
            if ((obj._xTranslateSettings != null))
            {
                obj._xTranslateSettings.Changed -= this.ChildChangedEventHandler;
                obj._xTranslateSettings.Changed += obj.ChildChangedEventHandler;
            }
            if ((obj._sTaggerSettings != null))
            {
                obj._sTaggerSettings.Changed -= this.ChildChangedEventHandler;
                obj._sTaggerSettings.Changed += obj.ChildChangedEventHandler;
            }
            if ((obj._userDefinedSettings != null))
            {
                // Needed here: the copied UserDefinedSettings still lists the original's handler,
                // so without this line editing the copy would raise Changed on the original too.
                obj._userDefinedSettings.Changed -= this.ChildChangedEventHandler;
                obj._userDefinedSettings.Changed += obj.ChildChangedEventHandler;
            }
            return obj;
        }

        /// <summary>
        /// Reads Changed__ and invokes it with a fresh EventArgs; with no subscribers it does
        /// nothing.
        /// </summary>
        protected virtual void OnChanged()
        {
            if ((this.Changed__ != null))
            {
                this.Changed__(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Forwards a child's event with this object as sender, the top of the bubbling chain in
        /// these types.
        /// </summary>
        private void ChildChanged(object sender, System.EventArgs e)
        {
            this.OnChanged();
        }
    }
}

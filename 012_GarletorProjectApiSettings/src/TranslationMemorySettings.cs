/*
 * Translation memory settings made of six child objects (project, filter, non-translatable
 * paragraphs, memory options, term recognition, text colours) and a Type attribute, all kept in
 * one change-notification tree. Each child setter moves one cached ChildChanged handler from the
 * old child to the new one, so a change inside any child, such as a field edit under
 * ProjectSettings, is re-raised as this object's Changed and then reaches a parent Settings that
 * holds it. Equals compares Type and the six children in order.
 */
using System;
using System.Xml.Serialization;
 
namespace Garletor.ProjectApi.Settings
{
	/// <summary>
	/// Can be the root element of a document, which is how SettingsUtil reads and writes it with no
	/// namespace.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
	public class TranslationMemorySettings : object, System.ICloneable
	{
		
		public TranslationMemorySettingsProjectSettings ProjectSettings
		{
			get
			{
				return this._projectSettings;
			}
			set
			{
				// Null to object and object to null both count as changes, as does an object that
				// fails Equals; two nulls, or an equal object, leave the field, its hook and the
				// event untouched.
				if ((((this._projectSettings == null) 
							&& (value != null)) 
							|| ((this._projectSettings != null) 
							&& (this._projectSettings.Equals(value) != true))))
				{
					// The old child is unhooked before the swap, so a child that was replaced no
					// longer raises this object's Changed when edited later.
					if ((this._projectSettings != null))
					{
						this._projectSettings.Changed -= this.ChildChangedEventHandler;
					}
					this._projectSettings = value;
					// The new child shares the one cached handler with its siblings; ChildChanged
					// ignores the sender, so Changed does not say which child changed.
					if ((this._projectSettings != null))
					{
						this._projectSettings.Changed += this.ChildChangedEventHandler;
					}
					// Raised once per real replacement, after the hook is in place.
					this.OnChanged();
				}
			}
		}
		
		public TranslationMemorySettingsFilterSettings FilterSettings
		{
			get
			{
				return this._filterSettings;
			}
			set
			{
				// Same rules as ProjectSettings: only a value that differs by Equals is stored,
				// and a distinct but equal instance is not hooked.
				if ((((this._filterSettings == null) 
							&& (value != null)) 
							|| ((this._filterSettings != null) 
							&& (this._filterSettings.Equals(value) != true))))
				{
					if ((this._filterSettings != null))
					{
						this._filterSettings.Changed -= this.ChildChangedEventHandler;
					}
					this._filterSettings = value;
					if ((this._filterSettings != null))
					{
						this._filterSettings.Changed += this.ChildChangedEventHandler;
					}
					this.OnChanged();
				}
			}
		}
		
		public TranslationMemorySettingsNonTranslatableParagraphs NonTranslatableParagraphs
		{
			get
			{
				return this._nonTranslatableParagraphs;
			}
			set
			{
				if ((((this._nonTranslatableParagraphs == null) 
							&& (value != null)) 
							|| ((this._nonTranslatableParagraphs != null) 
							&& (this._nonTranslatableParagraphs.Equals(value) != true))))
				{
					if ((this._nonTranslatableParagraphs != null))
					{
						this._nonTranslatableParagraphs.Changed -= this.ChildChangedEventHandler;
					}
					this._nonTranslatableParagraphs = value;
					if ((this._nonTranslatableParagraphs != null))
					{
						this._nonTranslatableParagraphs.Changed += this.ChildChangedEventHandler;
					}
					this.OnChanged();
				}
			}
		}
		
		public TranslationMemorySettingsTranslationMemoryOptions TranslationMemoryOptions
		{
			get
			{
				return this._translationMemoryOptions;
			}
			set
			{
				if ((((this._translationMemoryOptions == null) 
							&& (value != null)) 
							|| ((this._translationMemoryOptions != null) 
							&& (this._translationMemoryOptions.Equals(value) != true))))
				{
					if ((this._translationMemoryOptions != null))
					{
						this._translationMemoryOptions.Changed -= this.ChildChangedEventHandler;
					}
					this._translationMemoryOptions = value;
					if ((this._translationMemoryOptions != null))
					{
						this._translationMemoryOptions.Changed += this.ChildChangedEventHandler;
					}
					this.OnChanged();
				}
			}
		}
		
		public TranslationMemorySettingsTermRecognitionOptions TermRecognitionOptions
		{
			get
			{
				return this._termRecognitionOptions;
			}
			set
			{
				if ((((this._termRecognitionOptions == null) 
							&& (value != null)) 
							|| ((this._termRecognitionOptions != null) 
							&& (this._termRecognitionOptions.Equals(value) != true))))
				{
					if ((this._termRecognitionOptions != null))
					{
						// Same hook-and-notify steps; the detach has to come before the
						// assignment, since afterwards the old reference is gone and its hook
						// could no longer be removed.
						this._termRecognitionOptions.Changed -= this.ChildChangedEventHandler;
					}
					this._termRecognitionOptions = value;
					if ((this._termRecognitionOptions != null))
					{
						this._termRecognitionOptions.Changed += this.ChildChangedEventHandler;
					}
					this.OnChanged();
				}
			}
		}
		
		public TranslationMemorySettingsTranslatedTextColours TranslatedTextColours
		{
			get
			{
				return this._translatedTextColours;
			}
			set
			{
				if ((((this._translatedTextColours == null) 
							&& (value != null)) 
							|| ((this._translatedTextColours != null) 
							&& (this._translatedTextColours.Equals(value) != true))))
				{
					if ((this._translatedTextColours != null))
					{
						this._translatedTextColours.Changed -= this.ChildChangedEventHandler;
					}
					this._translatedTextColours = value;
					if ((this._translatedTextColours != null))
					{
						this._translatedTextColours.Changed += this.ChildChangedEventHandler;
					}
					this.OnChanged();
				}
			}
		}
		
		/// <summary>
		/// Written as an attribute; because of DefaultValue, XmlSerializer leaves the attribute out
		/// whenever Type equals Tm.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(Garletor.ProjectApi.Settings.SettingItemType.Tm)]
		public SettingItemType Type
		{
			get
			{
				return this._type;
			}
			set
			{
				// Enums compare by value, so setting the same kind again raises nothing.
				if ((this._type.Equals(value) != true))
				{
					this._type = value;
					this.OnChanged();
				}
			}
		}

        private TranslationMemorySettingsProjectSettings _projectSettings;

        private TranslationMemorySettingsFilterSettings _filterSettings;

        private TranslationMemorySettingsNonTranslatableParagraphs _nonTranslatableParagraphs;

        private TranslationMemorySettingsTranslationMemoryOptions _translationMemoryOptions;

        private TranslationMemorySettingsTermRecognitionOptions _termRecognitionOptions;

        private TranslationMemorySettingsTranslatedTextColours _translatedTextColours;

        /// <summary>
        /// No initializer, so a new instance starts with the enum's zero value, which is what
        /// Equals and serialization see until Type is set.
        /// </summary>
        private SettingItemType _type;

        private System.EventHandler _childChangedEventHandler;

        private System.EventHandler Changed__;

        /// <summary>
        /// Lazily built and shared by all six children, so one delegate is attached and later
        /// detached; Clone clears it because the copied delegate would be bound to the original.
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
            // Synchronized locks this instance during add and remove, so concurrent subscribers
            // are not lost.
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
            TranslationMemorySettings other = ((TranslationMemorySettings)(obj));
            if ((other == null))
            {
                return false;
            }
            // Type is the cheapest check, so it runs first; then the children are compared in
            // declaration order and the first mismatch returns false.
            if ((this._type.Equals(other._type) != true))
            {
                return false;
            }
            // Null-safe pattern: if this side is null the other must be null too; otherwise the
            // child's Equals decides, and it returns false for a null argument, as
            // ProjectFilterSettingsType's does.
            if ((((this._projectSettings == null) 
                        && (other._projectSettings != null)) 
                        || ((this._projectSettings != null) 
                        && (this._projectSettings.Equals(other._projectSettings) != true))))
            {
                return false;
            }
            if ((((this._filterSettings == null) 
                        && (other._filterSettings != null)) 
                        || ((this._filterSettings != null) 
                        && (this._filterSettings.Equals(other._filterSettings) != true))))
            {
                return false;
            }
            if ((((this._nonTranslatableParagraphs == null) 
                        && (other._nonTranslatableParagraphs != null)) 
                        || ((this._nonTranslatableParagraphs != null) 
                        && (this._nonTranslatableParagraphs.Equals(other._nonTranslatableParagraphs) != true))))
            {
                return false;
            }
            if ((((this._translationMemoryOptions == null) 
                        && (other._translationMemoryOptions != null)) 
                        || ((this._translationMemoryOptions != null) 
                        && (this._translationMemoryOptions.Equals(other._translationMemoryOptions) != true))))
            {
                return false;
            }
            if ((((this._termRecognitionOptions == null) 
                        && (other._termRecognitionOptions != null)) 
                        || ((this._termRecognitionOptions != null) 
                        && (this._termRecognitionOptions.Equals(other._termRecognitionOptions) != true))))
            {
                return false;
            }
            // Colours are compared last; for two instances that differ only here, every earlier
            // check passes before this one fails.
            if ((((this._translatedTextColours == null) 
                        && (other._translatedTextColours != null)) 
                        || ((this._translatedTextColours != null) 
                        && (this._translatedTextColours.Equals(other._translatedTextColours) != true))))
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
        /// Deep-clones the six children and hooks them to the clone; the clone starts with no
        /// subscribers and its own cached handler.
        /// </summary>
        public virtual object Clone()
        {
            TranslationMemorySettings obj = ((TranslationMemorySettings)(this.MemberwiseClone()));
            // MemberwiseClone copied the original's subscriber list and its handler bound to the
            // original; both are reset so the copy neither notifies the original's listeners nor
            // forwards child events to the original.
            obj.Changed__ = null;
            obj._childChangedEventHandler = null;
            // ProjectSettings inherits Clone from ProjectFilterSettingsType; MemberwiseClone keeps
            // the runtime type, so the cast back to the derived type succeeds.
            obj._projectSettings = ((this._projectSettings == null) ? null : ((TranslationMemorySettingsProjectSettings)(this._projectSettings.Clone())));
            obj._filterSettings = ((this._filterSettings == null) ? null : ((TranslationMemorySettingsFilterSettings)(this._filterSettings.Clone())));
            obj._nonTranslatableParagraphs = ((this._nonTranslatableParagraphs == null) ? null : ((TranslationMemorySettingsNonTranslatableParagraphs)(this._nonTranslatableParagraphs.Clone())));
            obj._translationMemoryOptions = ((this._translationMemoryOptions == null) ? null : ((TranslationMemorySettingsTranslationMemoryOptions)(this._translationMemoryOptions.Clone())));
            obj._termRecognitionOptions = ((this._termRecognitionOptions == null) ? null : ((TranslationMemorySettingsTermRecognitionOptions)(this._termRecognitionOptions.Clone())));
            obj._translatedTextColours = ((this._translatedTextColours == null) ? null : ((TranslationMemorySettingsTranslatedTextColours)(this._translatedTextColours.Clone())));
            if ((obj._projectSettings != null))
            {
                // The cloned ProjectSettings has no subscribers, since
                // ProjectFilterSettingsType.Clone clears them, so this detach does nothing there;
                // it matters for a child whose Clone keeps the original's handler, which would
                // otherwise forward the copy's edits to the original.
                obj._projectSettings.Changed -= this.ChildChangedEventHandler;
                obj._projectSettings.Changed += obj.ChildChangedEventHandler;
            }
            if ((obj._filterSettings != null))
            {
                obj._filterSettings.Changed -= this.ChildChangedEventHandler;
                obj._filterSettings.Changed += obj.ChildChangedEventHandler;
            }
            if ((obj._nonTranslatableParagraphs != null))
            {
                obj._nonTranslatableParagraphs.Changed -= this.ChildChangedEventHandler;
                obj._nonTranslatableParagraphs.Changed += obj.ChildChangedEventHandler;
            }
            if ((obj._translationMemoryOptions != null))
            {
                obj._translationMemoryOptions.Changed -= this.ChildChangedEventHandler;
                obj._translationMemoryOptions.Changed += obj.ChildChangedEventHandler;
            }
            if ((obj._termRecognitionOptions != null))
            {
                obj._termRecognitionOptions.Changed -= this.ChildChangedEventHandler;
                obj._termRecognitionOptions.Changed += obj.ChildChangedEventHandler;
            }
            if ((obj._translatedTextColours != null))
            {
                obj._translatedTextColours.Changed -= this.ChildChangedEventHandler;
                obj._translatedTextColours.Changed += obj.ChildChangedEventHandler;
            }
            return obj;
        }

        /// <summary>
        /// Checks for subscribers, then raises Changed with this object as sender and empty
        /// EventArgs.
        /// </summary>
        protected virtual void OnChanged()
        {
            if ((this.Changed__ != null))
            {
                this.Changed__(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Forwards any child event upward; nested changes thus arrive at Settings as a chain of
        /// Changed events, one per level.
        /// </summary>
        private void ChildChanged(object sender, System.EventArgs e)
        {
            this.OnChanged();
        }
    }
}

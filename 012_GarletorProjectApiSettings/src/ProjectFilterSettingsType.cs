/*
 * Holds two arrays of FieldsTypeField, text fields and attribute fields, and turns any change to
 * an array or to one of its items into a single Changed event. Each array setter moves the one
 * cached ChildChanged handler from the old items to the new ones through ArrayUtil, so parents
 * listening on this object also hear about edits inside the fields. Equals compares both arrays
 * through ArrayUtil, and Clone rewires the handler so the copy's items report to the copy.
 */
using System;
using System.Xml.Serialization;
 
namespace Garletor.ProjectApi.Settings
{
	/// <summary>
	/// XmlInclude lets XmlSerializer accept these two types wherever this type is declared.
	/// </summary>
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(TranslationMemorySettingsFilterSettings))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(TranslationMemorySettingsProjectSettings))]
	public class ProjectFilterSettingsType : object, System.ICloneable
	{
		/// <summary>
		/// Each array element is written as a Field element; null entries are kept, as xsi:nil,
		/// rather than dropped.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("Field", IsNullable=true)]
		public FieldsTypeField[] TextFields
		{
			get
			{
				return this._textFields;
			}
			set
			{
				// Nothing happens when ArrayUtil.Equals reports the new array equal to the current
				// one, so no handler is moved and no event is raised; the old handler is detached
				// before the reference is replaced, so items of a discarded array stop reporting
				// here.
				if ((Garletor.ProjectApi.Settings.ArrayUtil.Equals(this._textFields, value) != true))
				{
					if ((this._textFields != null))
					{
						Garletor.ProjectApi.Settings.ArrayUtil.DetachEvent(this._textFields, "Changed", this.ChildChangedEventHandler);
					}
					this._textFields = value;
					if ((this._textFields != null))
					{
						Garletor.ProjectApi.Settings.ArrayUtil.AttachEvent(this._textFields, "Changed", this.ChildChangedEventHandler);
					}
					this.OnChanged();
				}
			}
		}
		
		[System.Xml.Serialization.XmlArrayItemAttribute("Field", IsNullable=true)]
		public FieldsTypeField[] AttributeFields
		{
			get
			{
				return this._attributeFields;
			}
			set
			{
				if ((Garletor.ProjectApi.Settings.ArrayUtil.Equals(this._attributeFields, value) != true))
				{
					if ((this._attributeFields != null))
					{
						Garletor.ProjectApi.Settings.ArrayUtil.DetachEvent(this._attributeFields, "Changed", this.ChildChangedEventHandler);
					}
					this._attributeFields = value;
					if ((this._attributeFields != null))
					{
						Garletor.ProjectApi.Settings.ArrayUtil.AttachEvent(this._attributeFields, "Changed", this.ChildChangedEventHandler);
					}
					this.OnChanged();
				}
			}
		}

        private FieldsTypeField[] _textFields;

        private FieldsTypeField[] _attributeFields;

        private System.EventHandler _childChangedEventHandler;

        private System.EventHandler Changed__;

        /// <summary>
        /// Created on first use and kept, so the same delegate is attached and later detached;
        /// Clone resets it because the copied one would still target the original.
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
            // Attribute fields are compared before text fields; the object is equal only when
            // ArrayUtil.Equals accepts both pairs.
            ProjectFilterSettingsType other = ((ProjectFilterSettingsType)(obj));
            if ((other == null))
            {
                return false;
            }
            if ((Garletor.ProjectApi.Settings.ArrayUtil.Equals(this._attributeFields, other._attributeFields) != true))
            {
                return false;
            }
            if ((Garletor.ProjectApi.Settings.ArrayUtil.Equals(this._textFields, other._textFields) != true))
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
        /// Arrays are copied through ArrayUtil.Clone, so the clone does not share arrays with the
        /// original; the copied fields are hooked to the clone, which starts with no subscribers.
        /// </summary>
        public virtual object Clone()
        {
            ProjectFilterSettingsType obj = ((ProjectFilterSettingsType)(this.MemberwiseClone()));
            obj.Changed__ = null;
            obj._childChangedEventHandler = null;
            obj._textFields = ((this._textFields == null) ? null : ((Garletor.ProjectApi.Settings.FieldsTypeField[])(Garletor.ProjectApi.Settings.ArrayUtil.Clone(this._textFields))));
            obj._attributeFields = ((this._attributeFields == null) ? null : ((Garletor.ProjectApi.Settings.FieldsTypeField[])(Garletor.ProjectApi.Settings.ArrayUtil.Clone(this._attributeFields))));
            if ((obj._textFields != null))
            {
                // The copied items may still carry the original's handler, as
                // FieldsTypeField.Clone keeps its subscribers, so that handler is detached before
                // the clone's own is attached; otherwise edits in the copy would raise Changed on
                // the original.
                Garletor.ProjectApi.Settings.ArrayUtil.DetachEvent(obj._textFields, "Changed", this.ChildChangedEventHandler);
                Garletor.ProjectApi.Settings.ArrayUtil.AttachEvent(obj._textFields, "Changed", obj.ChildChangedEventHandler);
            }
            if ((obj._attributeFields != null))
            {
                Garletor.ProjectApi.Settings.ArrayUtil.DetachEvent(obj._attributeFields, "Changed", this.ChildChangedEventHandler);
                Garletor.ProjectApi.Settings.ArrayUtil.AttachEvent(obj._attributeFields, "Changed", obj.ChildChangedEventHandler);
            }
            return obj;
        }

        protected virtual void OnChanged()
        {
            if ((this.Changed__ != null))
            {
                this.Changed__(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Re-raises a child's Changed with this object as sender, so subscribers above see one
        /// source.
        /// </summary>
        private void ChildChanged(object sender, System.EventArgs e)
        {
            this.OnChanged();
        }
		
	}
}

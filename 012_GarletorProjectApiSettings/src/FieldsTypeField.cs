/*
 * Holds one name/value pair, written by XmlSerializer as two attributes, that raises Changed
 * whenever either string really changes. Parents such as ProjectFilterSettingsType subscribe to
 * that event on each item of their field arrays, so an edit here travels up the settings tree.
 * Equality and hashing both use the two strings.
 */
using System;
using System.Xml.Serialization;
 
namespace Garletor.ProjectApi.Settings
{
	public class FieldsTypeField : object, System.ICloneable
	{
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				// Assignment is skipped when old and new are equal strings or both null, so no
				// event fires for a no-op; null to "x" and "x" to null both count as changes.
				if ((((this._name == null) 
							&& (value != null)) 
							|| ((this._name != null) 
							&& (this._name.Equals(value) != true))))
				{
					this._name = value;
					this.OnChanged();
				}
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Value
		{
			get
			{
				return this._value;
			}
			set
			{
				if ((((this._value == null) 
							&& (value != null)) 
							|| ((this._value != null) 
							&& (this._value.Equals(value) != true))))
				{
					this._value = value;
					this.OnChanged();
				}
			}
		}

        private string _name;

        private string _value;

        private System.EventHandler _childChangedEventHandler;

        private System.EventHandler Changed__;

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
            // Synchronized locks the instance for add and remove, so concurrent subscriptions
            // cannot lose a handler.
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
            FieldsTypeField other = ((FieldsTypeField)(obj));
            if ((other == null))
            {
                return false;
            }
            // Both strings must match, with two nulls counting as equal; value is compared before
            // name.
            if ((((this._value == null) 
                        && (other._value != null)) 
                        || ((this._value != null) 
                        && (this._value.Equals(other._value) != true))))
            {
                return false;
            }
            if ((((this._name == null) 
                        && (other._name != null)) 
                        || ((this._name != null) 
                        && (this._name.Equals(other._name) != true))))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // unchecked lets hash * 31 wrap on overflow; with both strings null the result is
                // 0, and with only name null it is just the value's hash.
                int hash = ((this._name == null) ? 0 : this._name.GetHashCode());
                return ((hash * 31) + ((this._value == null) ? 0 : this._value.GetHashCode()));
            }
        }

        public virtual object Clone()
        {
            // MemberwiseClone copies both strings by reference, which needs no deeper copy since
            // strings are immutable, and also copies Changed__, so the copy notifies the same
            // subscribers as the original.
            FieldsTypeField obj = ((FieldsTypeField)(this.MemberwiseClone()));
            return obj;
        }

        protected virtual void OnChanged()
        {
            if ((this.Changed__ != null))
            {
                this.Changed__(this, new System.EventArgs());
            }
        }

        private void ChildChanged(object sender, System.EventArgs e)
        {
            this.OnChanged();
        }
		
	}
}

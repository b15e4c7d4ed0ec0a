/*
 * Wraps one free-form string as a settings item that raises Changed when the string or the Type
 * tag really changes. SettingsUtil stores it as the raw Value rather than as XML, and Settings
 * subscribes to its Changed event to bubble edits upward.
 */
using System;
using System.Xml.Serialization;
 
namespace Garletor.ProjectApi.Settings
{
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
	public class UserDefinedSettings : object, System.ICloneable
	{
		public string Value
		{
			get
			{
				return this._value;
			}
			set
			{
				// Two nulls or equal strings skip the assignment and the event; any other pair,
				// including a switch to or from null, raises Changed once.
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
		
		/// <summary>
		/// Omitted from XML when equal to UserDefined, which is also the field's initial value, so
		/// a fresh instance writes no Type attribute.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(Garletor.ProjectApi.Settings.SettingItemType.UserDefined)]
		public SettingItemType Type
		{
			get
			{
				return this._type;
			}
			set
			{
				if ((this._type.Equals(value) != true))
				{
					this._type = value;
					this.OnChanged();
				}
			}
		}

        private string _value;

        private System.EventHandler _childChangedEventHandler;

        private System.EventHandler Changed__;

        private SettingItemType _type = SettingItemType.UserDefined;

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
            UserDefinedSettings other = ((UserDefinedSettings)(obj));
            if ((other == null))
            {
                return false;
            }
            // Type is compared before Value; both must match, with two null values counting as
            // equal.
            if ((this._type.Equals(other._type) != true))
            {
                return false;
            }
            if ((((this._value == null) 
                        && (other._value != null)) 
                        || ((this._value != null) 
                        && (this._value.Equals(other._value) != true))))
            {
                return false;
            }
            return true;
        }
		
		

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual object Clone()
        {
            // A plain MemberwiseClone: the copy keeps Changed__, so it notifies the same
            // subscribers, including a parent Settings handler, which is why Settings.Clone
            // detaches the original's handler from the cloned child.
            UserDefinedSettings obj = ((UserDefinedSettings)(this.MemberwiseClone()));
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

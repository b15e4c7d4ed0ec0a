/*
 * Describes a named attribute field with its own list of allowed string values, and keeps such
 * fields in an ordered list that can be read by position or searched by name.
 */
using System.Collections.Specialized;

 
namespace Garletor.ProjectApi.Settings
{
	[System.Serializable()]
	public class AttributeField
	{
		public AttributeField(string name)
		{
			this._name = name;
			// Each field owns a pick list from construction, so PickList is never null and callers
			// fill it in place.
			this._pickList = new AttributeFieldPickList();
		}
    
		public string Name
		{
			get{ return _name; }
		}
    
		public AttributeFieldPickList PickList
		{
			get{ return _pickList ; }
		}

        private string _name;
        private AttributeFieldPickList _pickList;
	}
    
	[System.Serializable()]
	public class AttributeFieldPickList : StringCollection
	{
		public AttributeFieldPickList()
		{
		}
	}

	[System.Serializable()]
	public class AttributeFieldCollection : System.Collections.CollectionBase
	{
    
		public AttributeFieldCollection()
		{
		}
    
		public void Add(AttributeField attribute)
		{
			InnerList.Add(attribute);
		}
    
		public AttributeField Add(string name)
		{
			AttributeField value = new AttributeField(name);
			Add(value);
			return value;
		}
    
		public AttributeField this[int index]
		{
			get{ return (AttributeField) InnerList[index]; }
		}
    
		public AttributeField this[string name]
		{
			get
			{
				// Linear scan; Add never checks for duplicates, so with two fields of the same
				// name the earlier one is returned, and a missing name gives null.
				foreach(AttributeField value in InnerList)
				{
					if (value.Name == name)
					{
						return value;
					}
				}
				return null;
			}
		}
	}
}

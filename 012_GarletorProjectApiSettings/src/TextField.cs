/*
 * Holds plain named text fields in an ordered list that can be read by index or looked up by name.
 */
namespace Garletor.ProjectApi.Settings
{
	[System.Serializable()]
	public class TextField
	{
		public TextField(string name)
		{
			this._name = name;
		}
    
		public string Name
		{
			get{ return _name; }
		}

        private string _name;
	}
    
	[System.Serializable()]
	public class TextFieldCollection : System.Collections.CollectionBase
	{
    
		public TextFieldCollection()
		{
		}
    
		public void Add(TextField textField)
		{
			InnerList.Add(textField);
		}
    
		public TextField Add(string name)
		{
			TextField value = new TextField(name);
			Add(value);
			return value;
		}
    
		public TextField this[int index]
		{
			get{ return (TextField) InnerList[index]; }
		}
    
		public TextField this[string name]
		{
			get
			{
				// Returns the first field whose name matches exactly, or null when none does; Add
				// accepts duplicates, so later ones with the same name are never found here.
				foreach(TextField value in InnerList)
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

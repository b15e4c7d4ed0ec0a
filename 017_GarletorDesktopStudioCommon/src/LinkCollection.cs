/*
 * A typed collection of Link objects that raises Changed after Add, AddAll and Remove. It can also
 * package its links for the clipboard or drag-and-drop as the collection itself, plain text and
 * HTML. Only those three methods raise Changed; members inherited from CollectionBase, such as
 * Clear or RemoveAt, do not.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;
namespace Garletor.Desktop.Studio.Common
{
	public class LinkCollection : CollectionBase
	{
		public LinkCollection()
		{
		}
		public int Add(Link link) 
		{
			int index = InnerList.Add(link);
			OnChanged();
			return index;
		}
		public void AddAll(LinkCollection c)
		{
			// Adds the other collection's items in one step and raises Changed once.
			InnerList.AddRange(c);
			OnChanged();
		}
		public bool Contains(Link link)
		{
			return InnerList.Contains(link);
		}
		public int IndexOf(Link link)
		{
			return InnerList.IndexOf(link);
		}
		public void Remove(Link link)
		{
			InnerList.Remove(link);
			OnChanged();
		}
        
		/// <summary>
		/// Out-of-range indexes return null instead of throwing; with three links, -1 and 3 both
		/// give null.
		/// </summary>
		public Link this[int index] 
		{
			get 
			{ 
				if (index.CompareTo(0) < 0 || index.CompareTo(Count) >= 0) 
				{
					return null;
				}
                
				return (Link) InnerList[index];
			}
		}
		/// <summary>
		/// objectType must be a reference type that can hold every link's Data, or the SetValue
		/// call or the final cast to object[] throws.
		/// </summary>
		public object[] GetDataArray(Type objectType) 
		{
			Array a = Array.CreateInstance(objectType, Count);
			int i = 0;
            
			foreach (Link link in this) 
			{
				a.SetValue(link.Data, i++);
			}

			return (object[]) a;
		}
		/// <summary>
		/// With links u1 and u2, the text format is "u1\nu2\n". The HTML format holds one anchor
		/// per link, with ToString as href and Name as text, each followed by a br tag.
		/// </summary>
		public DataObject CreateDataObject() 
		{
			DataObject o = new DataObject();
            
			IEnumerator p = GetEnumerator();
			StringBuilder s = new StringBuilder();
			StringBuilder h = new StringBuilder();
            
			while (p.MoveNext()) 
			{
				Link link = (Link) p.Current;
				string ul = link.ToString();
                
				s.Append(ul);
				s.Append('\n');
                
				h.Append("<a href=\"");
				h.Append(ul);
				h.Append("\">");
				h.Append(link.Name);
				h.Append("</a><br>");
			}
			o.SetData(typeof(LinkCollection), this);
			o.SetData(DataFormats.Text, s.ToString());
			o.SetData(DataFormats.Html, h.ToString());
            
			return o;
		}
		public event LinkCollectionChangedHandler Changed;
        
		protected virtual void OnChanged() 
		{
			if (Changed != null) 
			{
				Changed(this, new LinkCollectionChangedEventArgs());
			}
		}
	}
    
	public class LinkCollectionChangedEventArgs : EventArgs 
	{
	}
}

/*
 * Builds a tree of settings pages. Each node pairs a name with an editor control and a settings
 * object. A node's editor is either given directly or created on first access from a stored type.
 * Mode and TM set on a node are passed on to its editor and to every node below it. The XML-based
 * subclasses form a chain. XmlUserDefinedSettingsCategory parses a UserDefinedSettings string into
 * one shared XmlDocument and writes the document back whenever a node changes. Each child page
 * selects its own element by XPath and, in the serializer variant, turns it into a typed object
 * and later writes it back into the shared document.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;

namespace Garletor.Desktop.Studio.Settings
{
	/// <summary>
	/// A node can have no editor, an editor instance, or an editor type. While an editor exists it
	/// is the source of truth for Settings, and _settings is only a cache handed to it.
	/// </summary>
	public class SettingsCategory
	{
		protected string			_name;
		protected SettingsMode		_mode;
		protected ArrayList			_subCategories;
		protected Control			_editor;
		protected object			_settings;
		protected Type				_editorType;
		protected TMDefinition		_tm;
		protected Image				_image;


		/// <summary>
		/// The cast selects the Type overload, so the node gets an empty subcategory list and no
		/// editor type.
		/// </summary>
		public SettingsCategory(string name) :
			this(name, (Type)null)
		{
		}

		public SettingsCategory(string name, Control editor) :
			this(name, editor, new ArrayList())
		{
		}
		
		/// <summary>
		/// The list is kept by reference, not copied. A null list makes the foreach loops in
		/// OnModeChanged and OnTMChanged throw NullReferenceException.
		/// </summary>
		public SettingsCategory(string name, Control editor, ArrayList subCategories)
		{
			_name			= name;
			_editor			= editor;
			_subCategories	= subCategories;
		}	
		
		public SettingsCategory(string name, System.Type editorType) :
			this(name, editorType, new ArrayList())
		{
		}
		
		public SettingsCategory(string name, System.Type editorType, ArrayList subCategories)
		{
			_name			= name;
			_editorType		= editorType;
			_subCategories	= subCategories;
		}

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public SettingsMode Mode
		{
			get
			{
				return this._mode;
			}
			set
			{
				// Assigning the value the node already has does nothing, so the change is not
				// pushed down the tree again.
				if(this._mode != value)
				{
					this._mode = value;
					OnModeChanged();
				}
			}
		}
		/// <summary>
		/// Descent stops at any subcategory whose Mode already equals the new value, because its
		/// setter skips OnModeChanged.
		/// </summary>
		protected virtual void OnModeChanged()
		{
			if(this._editor != null && this._editor is SettingsEditorControl)
			{
				((SettingsEditorControl)this._editor).Mode = this.Mode;
			}
			foreach(SettingsCategory subCat in this.SubCategories)
			{
				subCat.Mode = this.Mode;
			}
		}
		
		public TMDefinition TM
		{
			get
			{
				return this._tm;
			}
			set
			{
				// The comparison is by reference, so an equal but distinct TMDefinition instance
				// is still stored and propagated.
				if(!object.ReferenceEquals(this._tm, value))
				{
					this._tm = value;
					OnTMChanged();
				}
			}
		}
		protected virtual void OnTMChanged()
		{
			if(this._editor != null && this._editor is SettingsEditorControl)
			{
				((SettingsEditorControl)this._editor).TM = this._tm;
			}
			foreach(SettingsCategory subCat in this.SubCategories)
			{
				subCat.TM = this.TM;
			}
		}		

		public ArrayList SubCategories
		{
			get
			{
				return this._subCategories;
			}
		}
		/// <summary>
		/// The getter returns the stored type if there is one, otherwise the runtime type of an
		/// assigned editor, otherwise null.
		/// </summary>
		public Type EditorType
		{
			get
			{
				if(this._editorType != null)
				{
					return this._editorType;
				}
				else if(this._editor != null)
				{
					return this._editor.GetType();
				}
				return null;
			}
			// The setter behaves in three ways. With an editor present, the new type is only
			// recorded and the editor is not recreated. With no editor and a different type
			// already set, it throws; for example, a node built with typeof(A) throws on
			// EditorType = typeof(B) but accepts typeof(A) again. Otherwise the type is stored.
			set
			{
				if(_editor != null)
				{
					this._editorType = value;
				}
				else if(this._editorType != null && this._editorType != value)
				{
					throw new Exception("Cannot change editor type after editor is created.");
				}
				else
				{
					this._editorType = value;
				}
			}
		}
		/// <summary>
		/// The getter refreshes the cache from a SettingsEditorControl editor, so values the user
		/// has edited are returned. With no editor, or with a plain Control, the last assigned
		/// value is returned.
		/// </summary>
		public virtual object Settings
		{
			get
			{
				if(this._editor != null && this._editor is SettingsEditorControl)
				{
					this._settings = ((SettingsEditorControl)this._editor).Settings;
				}
				return this._settings;
			}
			set
			{
				this._settings = value;
				if(this._editor != null && this._editor is SettingsEditorControl)
				{
					((SettingsEditorControl)this._editor).Settings = this._settings;	
				}
			}
		}
		/// <summary>
		/// On first access the editor is created, then given TM (if set), Mode, and Settings (if
		/// set), in that order. If CreateEditor returns null because no type is set, _editor stays
		/// null and every later access tries again.
		/// </summary>
		public Control Editor
		{
			get
			{
				if(this._editor == null)
				{
					this._editor = CreateEditor();

					if(this._tm != null && this._editor is SettingsEditorControl)
					{
						((SettingsEditorControl)this._editor).TM = this._tm;
					}

					if(this._editor is SettingsEditorControl)
					{
						((SettingsEditorControl)this._editor).Mode = this._mode;
					}

					if(this._settings != null && this._editor is SettingsEditorControl)
					{
						((SettingsEditorControl)this._editor).Settings = this._settings;
					}

				}
				return this._editor;
			}
			// An assigned control goes through the same three steps as a created one. A control
			// that is not a SettingsEditorControl receives none of them.
			set
			{
				this._editor = value;
				if(this._tm != null && this._editor is SettingsEditorControl)
				{
					((SettingsEditorControl)this._editor).TM = this._tm;
				}

				if(this._editor is SettingsEditorControl)
				{
					((SettingsEditorControl)this._editor).Mode = this._mode;
				}

				if(this._settings != null && this._editor is SettingsEditorControl)
				{
					((SettingsEditorControl)this._editor).Settings = this._settings;
				}
			}
		}
		/// <summary>
		/// Reports whether an editor is available without creating it, unlike reading Editor.
		/// </summary>
		public virtual bool HasEditor
		{
			get
			{
				return (_editor != null || _editorType != null);
			}
		}
		/// <summary>
		/// Activator needs a public parameterless constructor on the type. The cast throws
		/// InvalidCastException if the type is not a Control.
		/// </summary>
		protected virtual Control CreateEditor()
		{
			if(this._editorType != null)
			{
				return (Control)Activator.CreateInstance(this._editorType);
			}
			else
			{
				return null;
			}
		}

		public Image Image
		{
			get
			{
				return this._image;
			}
			set
			{
				this._image = value;
			}
		}
	}
	
	/// <summary>
	/// The FrameMaker and InterLeaf branches each hold a Conversion and a Verification page.
	/// </summary>
	public class STaggerSettingsCategory : SettingsCategory
	{
		private STaggerSettings		_sTaggerSettings;
		
		private SettingsCategory _sTaggerFSettingsCategory;
		private SettingsCategory _sTaggerFSettingsApplicationCategory;
		private SettingsCategory _sTaggerFSettingsVerifierCategory;

		private SettingsCategory _sTaggerISettingsCategory;
		private SettingsCategory _sTaggerISettingsApplicationCategory;
		private SettingsCategory _sTaggerISettingsVerifierCategory;
		
		/// <summary>
		/// Builds a root with two branch nodes that have no editors. Their four leaves carry editor
		/// types, and those editors are created only when Editor is first read.
		/// </summary>
		public STaggerSettingsCategory() :
			base(ResourceHelper.GetString(typeof(STaggerSettingsCategory), "STaggerSettingsCategory.Name"))
		{
			_sTaggerFSettingsCategory					= new SettingsCategory(ResourceHelper.GetString(typeof(STaggerSettingsCategory), "STaggerSettingsCategory.SubCategory.FrameMaker"));
			_sTaggerFSettingsApplicationCategory		= new SettingsCategory(ResourceHelper.GetString(typeof(STaggerSettingsCategory), "STaggerSettingsCategory.SubCategory.Conversion"), typeof(STaggerSettingsApplicationControl));
			_sTaggerFSettingsVerifierCategory			= new SettingsCategory(ResourceHelper.GetString(typeof(STaggerSettingsCategory), "STaggerSettingsCategory.SubCategory.Verification"), typeof(STaggerSettingsVerifierControl));
			_sTaggerFSettingsCategory.SubCategories.AddRange(new SettingsCategory[] {_sTaggerFSettingsApplicationCategory, _sTaggerFSettingsVerifierCategory});
			
			_sTaggerISettingsCategory					= new SettingsCategory(ResourceHelper.GetString(typeof(STaggerSettingsCategory), "STaggerSettingsCategory.SubCategory.InterLeaf"));
			_sTaggerISettingsApplicationCategory		= new SettingsCategory(ResourceHelper.GetString(typeof(STaggerSettingsCategory), "STaggerSettingsCategory.SubCategory.Conversion"), typeof(STaggerSettingsApplicationControl));
			_sTaggerISettingsVerifierCategory			= new SettingsCategory(ResourceHelper.GetString(typeof(STaggerSettingsCategory), "STaggerSettingsCategory.SubCategory.Verification"), typeof(STaggerSettingsVerifierControl));
			_sTaggerISettingsCategory.SubCategories.AddRange(new SettingsCategory[] {_sTaggerISettingsApplicationCategory, _sTaggerISettingsVerifierCategory});
			
			this.SubCategories.AddRange(new SettingsCategory[]{_sTaggerFSettingsCategory, _sTaggerISettingsCategory});
		}

		public Garletor.ProjectApi.Settings.STaggerSettings STaggerSettings
		{
			get
			{
				return this._sTaggerSettings;
			}
			// Both FrameMaker leaves get the same STaggerFSettings object and both InterLeaf
			// leaves get the same STaggerISettings object, so each pair of editors edits one
			// shared object. A null value is stored first and then throws NullReferenceException
			// when its members are read.
			set
			{
				this._sTaggerSettings			= value;
				_sTaggerFSettingsApplicationCategory.Settings	= _sTaggerSettings.STaggerFSettings;
				_sTaggerFSettingsVerifierCategory.Settings		= _sTaggerSettings.STaggerFSettings;
				_sTaggerISettingsApplicationCategory.Settings	= _sTaggerSettings.STaggerISettings;
				_sTaggerISettingsVerifierCategory.Settings		= _sTaggerSettings.STaggerISettings;
			}
		}

		/// <summary>
		/// Routes Settings to STaggerSettings, so this node's own _settings cache and any editor of
		/// its own are not used.
		/// </summary>
		public override object Settings
		{
			get
			{
				return this.STaggerSettings;
			}
			set
			{
				this.STaggerSettings = (Garletor.ProjectApi.Settings.STaggerSettings)value;
			}
		}
	}
	
	public class UserDefinedSettingsCategory : SettingsCategory
	{
		/// <summary>
		/// Uses the name from resources and no editor type.
		/// </summary>
		public UserDefinedSettingsCategory() : this((Type)null)
		{
		}
		public UserDefinedSettingsCategory(Type editorType) : 
			this(ResourceHelper.GetString(typeof(UserDefinedSettingsCategory), "UserDefinedSettingsCategory.Name"), editorType)
		{
		}
		public UserDefinedSettingsCategory(string name) :
			base(name)
		{
		}		
		public UserDefinedSettingsCategory(string name, Control editor) :
			base(name, editor)
		{
		}		
		public UserDefinedSettingsCategory(string name, Control editor, ArrayList subCategories) :
			base(name, editor, subCategories)
		{
		}
		public UserDefinedSettingsCategory(string name, Type editorType) :
			base(name, editorType)
		{
		}
		public UserDefinedSettingsCategory(string name, Type editorType, ArrayList subCategories) :
			base(name, editorType, subCategories)
		{
		}

		/// <summary>
		/// The getter casts whatever is stored in Settings, so a value of another type throws
		/// InvalidCastException.
		/// </summary>
		public virtual UserDefinedSettings UserDefinedSettings
		{
			get
			{
				return (UserDefinedSettings)Settings;
			}
			set
			{
				Settings = value;
			}
		}
	}
	
	public class XmlUserDefinedSettingsCategory : UserDefinedSettingsCategory
	{
		private XmlDocument					_xmlDocument;
		private UserDefinedSettings			_userDefinedSettings;
		
		private XmlNodeChangedEventHandler _nodeChanged;
		private XmlNodeChangedEventHandler _nodeInserted;
		private XmlNodeChangedEventHandler _nodeRemoved;

		/// <summary>
		/// Calls the base parameterless constructor, which takes the name from resources and sets
		/// no editor type. The three handlers are created once so that the -= calls in the setter
		/// remove exactly the delegates that were added. Only strict subclasses of
		/// XmlDocumentSettingsCategory are instantiated, each through its parameterless
		/// constructor. Other types in the list are skipped without error.
		/// </summary>
		public XmlUserDefinedSettingsCategory(IList types) 
		{
			_nodeChanged	= new XmlNodeChangedEventHandler(_xmlDocument_NodeChanged);
			_nodeInserted	= new XmlNodeChangedEventHandler(_xmlDocument_NodeInserted);
			_nodeRemoved	= new XmlNodeChangedEventHandler(_xmlDocument_NodeRemoved);

			foreach(Type type in types)
			{
				if(type.IsSubclassOf(typeof(XmlDocumentSettingsCategory)))
				{
					this.SubCategories.Add((XmlDocumentSettingsCategory)Activator.CreateInstance(type));
				}
			}
		}

		/// <summary>
		/// This override never touches base Settings, so this node's own editor receives nothing.
		/// Only the subcategories get data, in the form of the shared document.
		/// </summary>
		public override UserDefinedSettings UserDefinedSettings
		{
			get
			{
				return this._userDefinedSettings;
			}
			set
			{
				// The first assignment creates a document with XmlResolver set to null, so
				// external resources are not resolved. Later assignments reuse that document and
				// unhook its handlers first, so LoadXml does not trigger Save.
				if(_xmlDocument != null)
				{
					_xmlDocument.NodeChanged	-= _nodeChanged;
					_xmlDocument.NodeInserted	-= _nodeInserted;
					_xmlDocument.NodeRemoved	-= _nodeRemoved;
				}
				else
				{
					_xmlDocument = new XmlDocument();
					_xmlDocument.XmlResolver = null;
				}

				this._userDefinedSettings = value;
				// If loading fails, the new settings object has already been stored, the handlers
				// stay unhooked, and the subcategories keep the old document.
				try
				{
					_xmlDocument.LoadXml(this._userDefinedSettings.Value);
				}
				catch(Exception ex)
				{
					throw new Exception("Error loading UserDefinedSettings xml.", ex);
				}
				_xmlDocument.NodeChanged	+= _nodeChanged;
				_xmlDocument.NodeInserted	+= _nodeInserted;
				_xmlDocument.NodeRemoved	+= _nodeRemoved;				

				// Each subcategory is cast to XmlDocumentSettingsCategory, so any other type added
				// to SubCategories later throws InvalidCastException here.
				foreach(XmlDocumentSettingsCategory subCat in this.SubCategories)
				{
					subCat.XmlDocumentSettings = _xmlDocument;
				}
			}
		}
		
		private void _xmlDocument_NodeChanged(object sender, XmlNodeChangedEventArgs e)
		{
			Save();
		}
		private void _xmlDocument_NodeInserted(object sender, XmlNodeChangedEventArgs e)
		{
			Save();
		}
		private void _xmlDocument_NodeRemoved(object sender, XmlNodeChangedEventArgs e)
		{
			Save();
		}

		/// <summary>
		/// Every node change, insertion or removal rewrites the whole Value string from OuterXml.
		/// One edit to a page therefore updates the UserDefinedSettings at once.
		/// </summary>
		protected void Save()
		{
			_userDefinedSettings.Value = _xmlDocument.OuterXml;
		}
	}
	/// <summary>
	/// Gives a typed XmlDocument view of Settings. The default constructor takes its name from the
	/// UserDefinedSettingsCategory resource key.
	/// </summary>
	public class XmlDocumentSettingsCategory : SettingsCategory
	{
		public XmlDocumentSettingsCategory() : this((Type)null)
		{
		}
		public XmlDocumentSettingsCategory(Type editorType) :
			this(ResourceHelper.GetString(typeof(UserDefinedSettingsCategory), "UserDefinedSettingsCategory.Name"), editorType)
		{
		}
		public XmlDocumentSettingsCategory(string name) :
			base(name)
		{
		}		
		public XmlDocumentSettingsCategory(string name, Control editor) :
			base(name, editor)
		{
		}		
		public XmlDocumentSettingsCategory(string name, Control editor, ArrayList subCategories) :
			base(name, editor, subCategories)
		{
		}		
		public XmlDocumentSettingsCategory(string name, Type editorType) :
			base(name, editorType)
		{
		}		
		public XmlDocumentSettingsCategory(string name, Type editorType, ArrayList subCategories) :
			base(name, editorType, subCategories)
		{
		}
		public virtual XmlDocument XmlDocumentSettings
		{
			get
			{
				return (XmlDocument)Settings;
			}
			set
			{
				this.Settings = value; 
			}
		}
	}
	
	public class XmlNodeSettingsCategory : XmlDocumentSettingsCategory
	{
		private XmlDocument			_xmlDocument;
		private string				_xpath;
		public XmlNodeSettingsCategory() : this((Type)null)
		{
		}
		public XmlNodeSettingsCategory(Type editorType) :
			this(ResourceHelper.GetString(typeof(UserDefinedSettingsCategory), "UserDefinedSettingsCategory.Name"), editorType)
		{
		}
		public XmlNodeSettingsCategory(string name) :
			base(name)
		{
		}		
		public XmlNodeSettingsCategory(string name, Control editor) :
			base(name, editor)
		{
		}		
		public XmlNodeSettingsCategory(string name, Control editor, ArrayList subCategories) :
			base(name, editor, subCategories)
		{
		}		
		public XmlNodeSettingsCategory(string name, Type editorType) :
			base(name, editorType)
		{
		}		
		public XmlNodeSettingsCategory(string name, Type editorType, ArrayList subCategories) :
			base(name, editorType, subCategories)
		{
		}
		protected string XPath
		{
			get
			{
				return this._xpath;
			}
			set
			{
				this._xpath = value;
			}
		}
		/// <summary>
		/// Stores the document separately and puts the node that XPath selects into Settings. From
		/// then on, base Settings holds an XmlNode rather than the document.
		/// </summary>
		public override XmlDocument XmlDocumentSettings
		{
			get
			{
				return this._xmlDocument;
			}
			set
			{
				this._xmlDocument = value;
				this.XmlNodeSettings = GetXmlNode(value);
			}
		}
		/// <summary>
		/// Throws if XPath is unset, and throws NullReferenceException for a null document.
		/// SelectSingleNode returns null when nothing matches, so a missing section yields a null
		/// node.
		/// </summary>
		protected virtual XmlNode GetXmlNode(XmlDocument xmlDoc)
		{
			if(this.XPath == null)
			{
				throw new Exception("XPath property not set.");
			}

			return xmlDoc.SelectSingleNode(XPath);
		}

		public virtual XmlNode XmlNodeSettings
		{
			get
			{
				return (XmlNode)Settings;
			}
			set
			{
				this.Settings = value;
			}
		}
	}
	public class XmlNodeUserDefinedSettingsCategory : XmlNodeSettingsCategory
	{
		private string _rootElement;

		public XmlNodeUserDefinedSettingsCategory() : this((Type)null)
		{
		}
		public XmlNodeUserDefinedSettingsCategory(Type editorType) :
			this(ResourceHelper.GetString(typeof(UserDefinedSettingsCategory), "UserDefinedSettingsCategory.Name"), editorType)
		{
		}
		public XmlNodeUserDefinedSettingsCategory(string name) :
			base(name)
		{
		}		
		public XmlNodeUserDefinedSettingsCategory(string name, Control editor) :
			base(name, editor)
		{
		}		
		public XmlNodeUserDefinedSettingsCategory(string name, Control editor, ArrayList subCategories) :
			base(name, editor, subCategories)
		{
		}		
		public XmlNodeUserDefinedSettingsCategory(string name, Type editorType) :
			base(name, editorType)
		{
		}		
		public XmlNodeUserDefinedSettingsCategory(string name, Type editorType, ArrayList subCategories) :
			base(name, editorType, subCategories)
		{
		}

		/// <summary>
		/// Setting RootElement also sets XPath. For example, RootElement "Foo" gives XPath
		/// "/UserDefinedSettings/Foo", which selects a direct child of a document element named
		/// UserDefinedSettings.
		/// </summary>
		protected string RootElement
		{
			get
			{
				return this._rootElement;
			}
			set
			{
				this._rootElement = value;
				XPath = "/UserDefinedSettings/" + this._rootElement;
			}
		}
	}
	public class SerializerUserDefinedSettingsCategory : XmlNodeUserDefinedSettingsCategory
	{
		private Type											_serializerType;
		private System.Xml.Serialization.XmlSerializer			_serializer;
		private XmlNode											_xmlNode;

		public SerializerUserDefinedSettingsCategory() : this((Type)null)
		{
		}
		public SerializerUserDefinedSettingsCategory(Type editorType) :
			this(ResourceHelper.GetString(typeof(UserDefinedSettingsCategory), "UserDefinedSettingsCategory.Name"), editorType)
		{
		}
		public SerializerUserDefinedSettingsCategory(string name) :
			base(name)
		{
		}		
		public SerializerUserDefinedSettingsCategory(string name, Control editor) :
			base(name, editor)
		{
		}		
		public SerializerUserDefinedSettingsCategory(string name, Control editor, ArrayList subCategories) :
			base(name, editor, subCategories)
		{
		}		
		public SerializerUserDefinedSettingsCategory(string name, Type editorType) :
			base(name, editorType)
		{
		}		
		public SerializerUserDefinedSettingsCategory(string name, Type editorType, ArrayList subCategories) :
			base(name, editorType, subCategories)
		{
		}

		protected Type SerializerType
		{
			get
			{
				return this._serializerType;
			}
			set
			{
				this._serializerType = value;
			}
		}
		/// <summary>
		/// The serializer is built once from SerializerType and cached. Changing SerializerType
		/// afterwards does not replace it.
		/// </summary>
		protected virtual System.Xml.Serialization.XmlSerializer GetSerializer()
		{
			if(this._serializer == null)
			{
				if(this._serializerType == null)
				{
					throw new Exception("No serializer type set.");
				}
				_serializer = new System.Xml.Serialization.XmlSerializer(this._serializerType);
			}
			return this._serializer;
		}

		public override XmlNode XmlNodeSettings
		{
			get
			{
				return this._xmlNode;
			}
			// The stored node is remembered for Serialize. A matching node is deserialized into an
			// object, which becomes Settings and is pushed to the editor. A null node produces a
			// fresh object from GetNewSettings instead.
			set
			{
				_xmlNode = value;
				if(this._xmlNode != null)
				{
					Settings = GetSerializer().Deserialize(new XmlNodeReader(this._xmlNode));
				}
				else
				{
					Settings = GetNewSettings();
				}
			}
		}

		/// <summary>
		/// Serializes the current Settings, which come from the editor if it exists. The text is
		/// parsed into a temporary document, imported into the shared document, and then either
		/// replaces the old node under the document element or is appended there. That replace or
		/// append raises the shared document's change events. ReplaceChild requires the old node to
		/// be a direct child of the document element, which the RootElement XPath gives.
		/// </summary>
		protected void Serialize()
		{
			System.IO.StringWriter textWriter = new System.IO.StringWriter();
			GetSerializer().Serialize(textWriter, Settings);
			
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(textWriter.ToString());

			XmlNode newNode = XmlDocumentSettings.ImportNode(xmlDoc.DocumentElement, true);
			if(_xmlNode != null)
			{
				XmlDocumentSettings.DocumentElement.ReplaceChild(newNode, _xmlNode);
			}
			else
			{
				XmlDocumentSettings.DocumentElement.AppendChild(newNode);
			}
			// Remembering the new node makes the next Serialize replace it instead of appending a
			// second copy.
			_xmlNode = newNode;
		}
		/// <summary>
		/// Needs SerializerType set and the type to have a public parameterless constructor. A null
		/// type makes Activator throw ArgumentNullException.
		/// </summary>
		protected virtual object GetNewSettings()
		{
			return Activator.CreateInstance(this._serializerType);
		}
	}

}

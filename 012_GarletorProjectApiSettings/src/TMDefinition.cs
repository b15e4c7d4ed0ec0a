/*
 * Groups the attribute and text field lists of a definition with a flag for multiple translations;
 * both lists exist from construction and are changed through their own Add methods, not replaced.
 */
using System.Xml.Serialization;
using Garletor.ProjectApi.Settings;
 
namespace Garletor.ProjectApi.Settings
{
	public class TMDefinition
	{
    
		public AttributeFieldCollection Attributes
		{
			get { return _attributes; }
		}
        
		public TextFieldCollection TextFields
		{
			get { return _textFields; }
		}

        private bool _multipleTranslationSupported;

        public bool MultipleTranslationSupported
        {
            get { return _multipleTranslationSupported; }
            set { _multipleTranslationSupported = value; }
        }

        private AttributeFieldCollection _attributes = new AttributeFieldCollection();
        private TextFieldCollection _textFields = new TextFieldCollection();
	}
}

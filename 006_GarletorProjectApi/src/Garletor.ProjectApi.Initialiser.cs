using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi
{
    public class Initialiser
    {
        private const string PROPERTY_ELEMENT = "property";
        private const string PROPERTYPATH_ELEMENT = "propertyPath";
        private const string METHOD_ELEMENT = "method";
        private const string METHODPATH_ELEMENT = "methodPath";
        private const string VALUEXMLPATH_ELEMENT = "valueXmlPath";

        private XmlDocument _configDom;
        private XmlDocument _settingsDom;
        private XmlNamespaceManager _nsManager;

        public Initialiser( string resourceAssembly, string resourceName, string xmlSettings )
        {
            // Load the xml configuration document from the resource assembly.
            Assembly assemblyLoaded = LoadAssembly( resourceAssembly );
            // GetManifestResourceStream returns null when the name is not found, which makes Load
            // fail.
            Stream configurationXmlStream = assemblyLoaded.GetManifestResourceStream( resourceName );
            _configDom = new XmlDocument( );
            _configDom.Load( configurationXmlStream );

            // Load the settings xml string into a dom document for quick access later
            _settingsDom = new XmlDocument( );
            _settingsDom.LoadXml( xmlSettings );

            // Add an xsl namespace manager for xslt evaluation.
            _nsManager = new XmlNamespaceManager( _configDom.NameTable );
            _nsManager.AddNamespace( "xsl", "http://www.w3.org/1999/XSL/Transform" );
        }

        private Assembly LoadAssembly( String resourceAssembly )
        {
            //load the assembly programatically
            String path = Assembly.GetExecutingAssembly( ).CodeBase;
            // CodeBase is a file URI, so the cut is made at the last forward slash and the
            // companion library is loaded from the same folder.
            String currentDir = path.Substring( 0, path.LastIndexOf( "/" ) );
            return Assembly.LoadFrom( currentDir + "/" + resourceAssembly );
        }
        
        public void Initialise( object obj, string auxiliaryFilePath )
        {
            XmlNode initNode = _configDom.SelectSingleNode( "/initConfig/map" );

            if ( initNode != null )
            {
                // Mapping rules run in document order, so a later rule can overwrite what an
                // earlier one set. Comments and text nodes are ignored, as are unknown element
                // names.
                foreach (XmlNode node in initNode.ChildNodes )
                {
                    if ( node.NodeType == XmlNodeType.Element )
                    {
                        if ( node.LocalName == PROPERTY_ELEMENT )
                        {
                            InitialiseProperty( node, obj, auxiliaryFilePath );
                        }
                        else if ( node.LocalName == METHOD_ELEMENT )
                        {
                            InitialiseMethod( node, obj, auxiliaryFilePath );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialises the property.
        /// </summary>
        /// <param name="propertyNode">The property node.</param>
        /// <param name="obj">The managed object.</param>
        private void InitialiseProperty( XmlNode propertyNode, Object obj, string auxiliaryFilePath )
        {
            // Get the valueXmlPath node
            XmlNode valueXmlPathNode = propertyNode.SelectSingleNode( VALUEXMLPATH_ELEMENT );
            if ( valueXmlPathNode == null )
            {
                throw new Exception( "Property must contain a valueXmlPath element" );
            }

            object value = GetXPathValue( valueXmlPathNode, auxiliaryFilePath );
            // A null value means the settings lack this entry, so the property keeps its current
            // value. In that case propertyPath is not even checked.
            if ( value != null )
            {
                //Find the target object to see if we have to traverse some nodes
                XmlNode propertyPathNode = propertyNode.SelectSingleNode( PROPERTYPATH_ELEMENT );
                if ( propertyPathNode == null )
                {
                    throw new Exception( "Property must contain a propertyPath element" );
                }

                string propertyName = propertyPathNode.InnerText;
                string targetPropertyName = propertyName;

                object targetObject = GetTargetObject( obj, ref targetPropertyName );

                //Now set the property
                try
                {
                    // The settings give text: it becomes the property's type (int, bool, enum).
                    // The original dotted name is kept in propertyName for the error message.
                    value = TypeDescriptor.GetConverter( targetObject.GetType( ).GetProperty( targetPropertyName ).PropertyType ).ConvertFromInvariantString( ( string )value );
                    targetObject.GetType().InvokeMember( targetPropertyName,
                                                         BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance,
                                                         null,
                                                         targetObject,
                                                         new object[] { value }
                                                       );
                }
                catch ( Exception ex )
                {
                    throw new ApplicationException( string.Format( "Error initializing property '{0}' with value '{1}'.", propertyName, value ), ex );
                }
            }

        }

        /// <summary>
        /// Initialises the method.
        /// </summary>
        /// <param name="methodNode">The method node.</param>
        /// <param name="obj">The managed object.</param>
        private void InitialiseMethod( XmlNode methodNode, Object obj, string auxiliaryFilePath )
        {
            XmlNode methodPathNode = methodNode.SelectSingleNode( METHODPATH_ELEMENT );
            if ( methodPathNode == null )
            {
                throw new Exception( "Method must contain a methodPath element" );
            }

            string methodName = methodPathNode.InnerText;
            string targetMethodName = methodName;

            object targetObject = GetTargetObject( obj, ref targetMethodName );

            ArrayList arguments = new ArrayList( );
            // Arguments are passed in document order of the valueXmlPath elements.
            foreach ( XmlNode argNode in methodNode.SelectNodes( VALUEXMLPATH_ELEMENT ) )    //could have many arguments
            {
                object value = GetXPathValue( argNode, auxiliaryFilePath );
                // Missing settings drop the argument entirely, shifting later arguments left. The
                // method may then be called with fewer arguments, or with a different overload.
                if ( value != null )
                {
                    arguments.Add( value );
                }
            }

            //Now call the method
            try
            {
                targetObject.GetType( ).InvokeMember( targetMethodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, targetObject, arguments.ToArray( ) );
            }
            catch ( Exception ex )
            {
                StringBuilder message = new StringBuilder( );
                foreach ( object o in arguments )
                {
                    message.Append( "[" );
                    message.Append( o );
                    message.Append( "]" );
                }

                throw new ApplicationException( string.Format( "Error calling method '{0}' with arguments: {1}.", methodName, message.ToString( ) ), ex );
            }
        }

        public void Reset( object obj, string auxiliaryFilePath, object[] tmInfo )
        {
            String nonTmFile = Path.Combine( auxiliaryFilePath, "nonTranslatableParagraphs.wsl" );
            //delete 
            if ( File.Exists( nonTmFile ) )
            {
                File.Delete( nonTmFile );
                //create empty one
                StreamWriter writer = new StreamWriter( nonTmFile );
                writer.WriteLine( "[Nontranslatable Styles List]" );
                writer.Close( );

                // Settings.NonTranslatableParagraphsFileName has a dot, so GetTargetObject walks
                // through Settings first, and the path in nonTmFile is then set on that object.
                string nonTmPropertyName = "Settings.NonTranslatableParagraphsFileName";
                object nonTmTarget = GetTargetObject( obj, ref nonTmPropertyName );
                nonTmTarget.GetType( ).InvokeMember( nonTmPropertyName, BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance, null, nonTmTarget, new object[] { nonTmFile } );
                obj.GetType( ).InvokeMember( "OpenTranslationMemory", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, obj, tmInfo );
                obj.GetType( ).InvokeMember( "CloseTranslationMemory", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, obj, null );
            }

            // This runs whether or not the styles file existed, and it removes the auxiliary
            // folder with everything in it, including files written by XSLT during Initialise.
            // Directory.Delete throws if the folder is missing.
            Directory.Delete( auxiliaryFilePath, true );
        }

        private object GetXPathValue( XmlNode xpathNode, string auxiliaryFilePath )
        {
            //turn the xpath into a node - this will point to one or more part of the settings xml
            XmlNode returnVal = _settingsDom.SelectSingleNode( xpathNode.InnerText );
            if ( returnVal == null )
            {
                return null;
            }

            //determine if we use an enum a stylesheet or just return the value
            XmlNode enumRefAttribute = xpathNode.Attributes[ "enumRef" ];
            if ( enumRefAttribute != null )
            {
                // The enumRef attribute and the settings value are spliced straight into XPath
                // string literals, so a value containing an apostrophe breaks the query. If no
                // enumType or enumValue matches, the next call dereferences null and throws
                // NullReferenceException.
                XmlNode enumType = xpathNode.OwnerDocument.SelectSingleNode( "/initConfig/enumTypes/enumType[@id='" + enumRefAttribute.Value + "']" );
                XmlNode enumValue = enumType.SelectSingleNode( "enumValue[xmlEnumValue='" + GetValueFromXmlNode( returnVal ) + "']" );
                // The mapped value is returned as a string; a property converts it to its type,
                // a method must accept a string.
                return enumValue.SelectSingleNode( "objectEnumValue" ).InnerText;
            }

            //determine if we use an xslt transformation
            XmlNode xslRefAttribute = xpathNode.Attributes[ "xslRef" ];
            if ( xslRefAttribute != null )
            {
                // The stylesheet is embedded in the configuration document. It is found with the
                // xsl prefix registered in the constructor, which is why _nsManager is built on
                // _configDom's NameTable.
                XmlNode xsl = xpathNode.OwnerDocument.SelectSingleNode( "/initConfig/stylesheets/xsl:stylesheet[@id='" + xslRefAttribute.Value + "']", _nsManager );
                // A missing filename attribute throws NullReferenceException.
                String filePath = xpathNode.Attributes[ "filename" ].Value;
                String transformFile = Path.Combine( auxiliaryFilePath, filePath );

                // Write through a stream with an encoding, in this case ANSI
                using (StreamWriter writer = new StreamWriter(File.Create(transformFile), Encoding.Default)) {
                    XslCompiledTransform transformer = new XslCompiledTransform( );
                    transformer.Load( ( IXPathNavigable )xsl );
                    transformer.Transform( ( IXPathNavigable )returnVal, null, writer );
                }

                // For XSLT mappings, the member receives the path of the generated file, not the
                // transformed content. The auxiliary folder must already exist.
                return transformFile;
            }

            //otherwise just return the raw value
            return GetValueFromXmlNode( returnVal );
        }

        private object GetValueFromXmlNode( XmlNode node )
        {
            if ( node is XmlAttribute )
            {
                return node.Value;
            }

            return node.InnerText;
        }


        /// <summary>
        /// Gets the target object for property with the given name.
        /// </summary>
        /// <param name="root">The true root of the object tree.</param>
        /// <param name="objectPath">Path of the property.</param>
        /// <returns>An object with the named property.</returns>
        private object GetTargetObject( object root, ref string objectPath )
        {
            //recursively get the target object
            int seperatorIndex = objectPath.IndexOf( "." );
            if ( seperatorIndex == -1 )
            {
                return root;
            }

            string nextPropertyName = objectPath.Substring( 0, seperatorIndex );
            object nextRoot = null;

            try
            {
                nextRoot = root.GetType( ).InvokeMember( nextPropertyName, BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, root, new object[ 0 ] );
            }
            catch ( Exception ex )
            {
                throw new ApplicationException( string.Format( "Error accessing property '{0}'.", nextPropertyName ), ex );
            }

            objectPath = objectPath.Substring( seperatorIndex + 1 );
            return GetTargetObject( nextRoot, ref objectPath );
        }

    }
}

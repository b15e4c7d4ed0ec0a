using System;
using System.Xml;

namespace Garletor.Business.PackageApi
{
	/// <summary>
	/// IPackageObject interface
	/// </summary>
	public interface IPackageObject
	{
		/// <summary>
		/// Retrieves the internal unique identifier of the object.
		/// </summary>
		Guid Guid {get ;}
		/// <summary>
		/// Retrieves or stores an external object identifier.
		/// </summary>
		string ExternalId {get; set;}
		/// <summary>
		/// Retrieves or stores the name of the package object.
		/// </summary>
		string Name { get; set;}
		/// <summary>
		/// Retrieves or stores a description string associated with the project object.
		/// </summary>
		string Description { get; set;}

		/// <summary>
		/// This function retrieves an XML element that represents a custom extension to the
		/// API object.
		/// </summary>
		/// <param name="settingName">The name of the XML element you want to retrieve.</param>
		/// <returns>An XmlElement object containing the custom XML element.</returns>
		XmlElement GetCustomSetting(string settingName);
		/// <summary>
		/// Returns an array containing the names of the setting objects.
		/// </summary>
		/// <returns>Array of strings.</returns>
		string[] GetCustomSettingNames();
		/// <summary>
		/// Inserts extra XML elements in the api object to extend page of custom information.
		/// </summary>
		/// <param name="settingName">The name of the setting.</param>
		/// <param name="customSetting">A XML element containing the section and value of the customization</param>
		void SetCustomSetting(string settingName, XmlElement customSetting);
	}
}

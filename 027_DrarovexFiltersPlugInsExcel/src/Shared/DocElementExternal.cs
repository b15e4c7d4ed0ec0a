/*
 * Builds framework document elements from XML or strings and streams text to an output sink.
 * CreateFormattingStartTag takes an XML node's opening tag as cut by GetFirstContent, or wraps a
 * string as <cf...>. ProcessText splits text into text elements with paragraph breaks between
 * them.
 */
using System;
using System.Xml;
using Drarovex.Filters.PlugIns.OfficeCore;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;


namespace Drarovex.Filters.PlugIns.Excel.Shared
{
internal class DocElementExternal:
	Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement
{

	/// <summary>
	/// Returns s up to and including the first quote followed by '&gt;', so &lt;x
	/// a="1"&gt;&lt;y/&gt;&lt;/x&gt; gives &lt;x a="1"&gt;; input lacking that pair is returned
	/// whole.
	/// </summary>
	internal static string GetFirstContent (string s)
	{
		string retVal = s;
		string tstr = "\">"; // assumes that all format tags like <bo ln:32 dp:32 fg:3 il:0> will end with a " followed by ">.
		int i = s.IndexOf(tstr);
		if (i==-1)
		{
			return retVal;
		}

		retVal = s.Substring(0, i);
		retVal += tstr;

		return retVal;
	}

	internal static Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement CreateFormattingStartTag(XmlNode xn)
	{
		string content = xn.OuterXml;
		content = GetFirstContent(content);

		Drarovex.Interop.FilterFrameworkComApi.TagProperties tagProp = new Drarovex.Interop.FilterFrameworkComApi.TagPropertiesClass();
		tagProp.TagContent = content;

		return new Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement(tagProp);				
	}

	internal static Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement CreateFormattingStartTag(string str)
	{
		Drarovex.Interop.FilterFrameworkComApi.TagProperties tagProp = new Drarovex.Interop.FilterFrameworkComApi.TagPropertiesClass();
		tagProp.TagContent = "<cf" + str + ">";

		return new Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement(tagProp);
	}
	internal static void ProcessText(string text, Drarovex.Interop.FilterFrameworkComApi.IEvents output)
	{
		// Null input is sent as one empty text element.
		if(text == null)
		{
			text = "";
		}
		// Splitting on newline alone keeps any carriage return inside the text; "a\nb\n" gives a,
		// b and a final empty text, with a break after each of the first two.
		string[] brokenTextContent = System.Text.RegularExpressions.Regex.Split(text, "\n");

		for (int i = 0; i < brokenTextContent.Length; i++)
		{
			DocElement child = Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement.CreateText(brokenTextContent[i]);
			child.SendOut(output);

			if (i < brokenTextContent.Length - 1)
			{
				child = Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement.CreateParagraphBreakStandaloneTag();
				child.SendOut(output);
			}
		}
	}

	internal static string CheckSoftReturnText(string text)
	{
		string softReturnTag = "<sr/>";

		if (text.IndexOf(softReturnTag) != -1)
		{
			string vertTab = new string((char)0x0B, 1);
			text = text.Replace(softReturnTag, vertTab);
		}

		return text;
	}
}
}

/*
 * Static helpers for file existence checks, loading resources from the calling assembly, and
 * base64 conversion of strings, files and streams.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Resources;

namespace Drarovex.MultiTerm.Utility
{
	public class General
	{
		/// <summary>
		/// With verifyRead only existence is checked. Otherwise a missing file is created empty,
		/// and any failure to create it returns false.
		/// </summary>
		public static bool VerifyFilePath(string filePath, bool verifyRead)
		{
			FileInfo file = new FileInfo(filePath);
			if(verifyRead)
			{
				return file.Exists;
			}

			try
			{
				if(!file.Exists)
				{
					FileStream fs = file.Create();
					fs.Close();
				}
			}
			catch(Exception)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Decodes with Encoding.Default unless the bytes start with a byte order mark, which
		/// StreamReader detects and uses instead.
		/// </summary>
		public static string ReadStringFromArray(byte[] array)
		{
			MemoryStream memStream = new MemoryStream(array);
			StreamReader reader = new StreamReader(memStream, Encoding.Default);

			return reader.ReadToEnd();
		}
		
		/// <summary>
		/// GetCallingAssembly resolves to the assembly of the method that called this one, so
		/// resources come from the caller and not from this library.
		/// </summary>
		public static string GetStringFromResource(string resourceId, string itemId)
		{
			Assembly callerAssembly = Assembly.GetCallingAssembly();
			ResourceManager res = new ResourceManager(resourceId, callerAssembly);
			return res.GetString(itemId);
		}

		public static Icon GetIconFromResource(string itemId)
		{
			Assembly callerAssembly = Assembly.GetCallingAssembly();
			Stream icoFile = callerAssembly.GetManifestResourceStream(itemId);
			return new Icon(icoFile);
		}
		
		public static Bitmap GetBitmapFromResource(string itemId)
		{
			Assembly callerAssembly = Assembly.GetCallingAssembly();
			Stream bmpFile = callerAssembly.GetManifestResourceStream(itemId);
			return new Bitmap(bmpFile);
		}
		
		/// <summary>
		/// StreamWriter writes UTF-8 without a byte order mark, which matches the UTF-8 decoding in
		/// GetStringFromBase64, e.g. "é" becomes the two bytes "w6k=".
		/// </summary>
		public static string GetBase64FromString(string text)
		{
			MemoryStream memStream = new MemoryStream();
			
			StreamWriter writer = new StreamWriter(memStream);
			writer.Write(text);
			writer.Close();

			// ToArray returns exactly the written UTF-8 bytes, regardless of the char count.
			string content = Convert.ToBase64String(memStream.ToArray());
			memStream.Close();
			return content;
		}

		public static string GetStringFromBase64(string text)
		{
			byte[] byteData = Convert.FromBase64String(text);
			return new StreamReader(new MemoryStream(byteData), Encoding.UTF8).ReadToEnd();
		}

		public static string GetBase64FromFile(string fileName)
		{
			FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			byte[] data = new byte[file.Length];
			file.Read(data, 0, (int)file.Length);

			file.Close();
			return Convert.ToBase64String(data, 0, data.Length);
		}

		/// <summary>
		/// Reads from the current position and needs a stream that reports Length.
		/// </summary>
		public static string GetBase64FromStream(Stream stream)
		{
			byte[] data = new byte[stream.Length];
			stream.Read(data, 0, (int)stream.Length);
		
			return Convert.ToBase64String(data, 0, (int)stream.Length);
		}
	}
}

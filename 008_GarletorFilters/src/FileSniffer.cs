/*
 * Classifies a file path into a FileType by its extension and, where an extension is shared or
 * unreliable, by reading the file's first line, its first or last bytes, or an .ini key. Sniff
 * rejects missing and empty files, then switches on the lower-cased text after the last dot. Most
 * cases return at once, while rtf, txt, org, ildoc, doc, sty, cat, cmp, ini, mdb and unlisted
 * extensions go to Recognize helpers. Content tests reopen the file each time, and most of them
 * catch exceptions, write them to the console and report Unknown or false.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace Garletor.Filters
{
	/// <summary>
	/// Members after Unknown take consecutive values in declaration order, so inserting or
	/// reordering members changes the numbers Sniff returns to COM callers.
	/// </summary>
	public enum FileType
	{
		Unknown = 0, 

		FrameMakerNative,
		FrameMakerExport,
		STaggerFRtf,
		STaggerFText,
		STaggerFAncillaryRtf,
		STaggerFAncillaryText,
		STaggerFOrg,

		InDesignNative,
		InDesignUnicodeExport,
		InDesignNonUnicodeExport,
		InDesignStoryCollected,

		InterleafNative,
		InterleafDocExport,
		InterleafStyExport,

		STaggerIRtf,
		STaggerIText,
		STaggerIAncillaryRtf,
		STaggerIAncillaryText,
		STaggerIOrg,
		STaggerICatRtf,
		STaggerICatText,
		STaggerVerifyRtf,
		STaggerVerifyText,

		PageMakerNative,
		PageMakerExport,
		PageMakerStoryCollected,

		QuarkXPressNative,
		QuarkXPressExport,
		QuarkXPressStoryCollected,

		VenturaNative,
		VenturaExport,

		WordDocument,
		PowerPointPresentation,
		ExcelWorkbook,

		Executable,
		Resource,
		
		Html,
		Rtf,
		Sgml,
		Xml,
		Xsl,
		Zip,
		Pdf,
		TagSettings,
		Bif,
		DrarovexTagRaw,
		WorkbenchRtf,

		MultiTerm5Termbase,
		MultiTermiXTermbase,

		TranslationMemory,

		GraphicTif,
		GraphicEps,
		GraphicBmp,
		GraphicShg,
		GraphicWmf,
		GraphicGif,
		GraphicJpg,
		GraphicPng,
		GraphicPsd,
		GraphicPct,
		GraphicCgm,
		GraphicCdr,
		
		MultimediaMpg,
		MultimediaAvi,
		MultimediaWav,
		MultimediaMp3,
		MultimediaMid,

		DrarovexTagComments,

		Word2007Document,
		PowerPoint2007Presentation,
		Excel2007Workbook,
		Text,
		Csv,
		OpenOffice,
		StarOffice,

		// Script and Qt resource files, which the sniffer doesn't tell apart but the new project
		// wizard handles as text.
		Jscript,
		JavaScript,
		Qt,

		// The names the new project wizard uses for the types above.
		Word = WordDocument,
		Word2007 = Word2007Document,
		Txt = Text
};


	/// <summary>
	/// With ClassInterfaceType.None, COM clients reach the class only through IFileSniffer.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), Guid("E542CE5E-B607-4411-BC42-6D7F25F3FF4D")]
	public class FileSniffer : IFileSniffer
	{
		/// <summary>
		/// Reads one key of an .ini file as kernel32's GetPrivateProfileString does (section and key
		/// names compared without case, the value trimmed and unquoted, at most nSize - 1
		/// characters), so that it also works where kernel32 is absent.
		/// </summary>
		private static uint GetPrivateProfileString(
			string lpAppName,
			string lpKeyName,
			string lpDefault,
			StringBuilder lpReturnedString,
			uint nSize,
			string lpFileName)
		{
			// A null default counts as empty, and this value stands when the file can't be read or
			// the key isn't found.
			string value = lpDefault ?? "";
			try
			{
				bool inSection = false;
				// The first matching key inside a matching section wins, so a later duplicate of
				// it is never read.
				foreach (string rawLine in File.ReadAllLines(lpFileName, Encoding.Default))
				{
					string line = rawLine.Trim();
					if (line.StartsWith("["))
					{
						int end = line.IndexOf(']');
						// Every header line resets inSection; a header with no closing bracket
						// gives end = -1 and leaves it false.
						inSection = end > 0 && string.Equals(line.Substring(1, end - 1).Trim(), lpAppName, StringComparison.OrdinalIgnoreCase);
						continue;
					}
					int eq = line.IndexOf('=');
					// eq > 0 needs at least one character before the '=', so lines without '=' or
					// starting with it are skipped.
					if (inSection && eq > 0 && string.Equals(line.Substring(0, eq).Trim(), lpKeyName, StringComparison.OrdinalIgnoreCase))
					{
						value = line.Substring(eq + 1).Trim();
						// Strips one matching pair of outer quotes: 'abc' and "abc" both give abc,
						// while "abc' stays as it is.
						if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
							value = value.Substring(1, value.Length - 2);
						break;
					}
				}
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			// With nSize 200, as RecognizeIniType passes, a 250-character value is cut to its
			// first 199 characters.
			if (value.Length > nSize - 1)
				value = value.Substring(0, (int)nSize - 1);
			lpReturnedString.Length = 0;
			lpReturnedString.Append(value);
			return (uint)value.Length;
		}

		/// <summary>
		/// IsInterleafNative compares this signature, byte for byte, with the first sixteen bytes
		/// of the file.
		/// </summary>
		private static readonly byte[] InterleafNativeFirstBytes = {0x88, 0x4F, 0x50, 0x53, 0x00, 0x00, 0x00, 0x0F, 0x00, 0x93, 0x00, 0x09, 0x00, 0x21, 0xFE, 0x12};

		public FileSniffer() {}

		FileType IFileSniffer.Sniff(string fileName)
		{
			// File.Exists is also false for a null or invalid path or an inaccessible file, so
			// these give Unknown too.
			if (! File.Exists(fileName))
				return FileType.Unknown;
			
			FileStream fs = File.OpenRead(fileName);
			long length = fs.Length;
			fs.Close();
			if (length == 0)
				return FileType.Unknown;

			// The extension is the text after the last dot of the whole path: "C:\v1.2\readme"
			// gives "2\readme", and a path with no dot yields itself, so both fall to the default
			// case.
			string[] NamePiece = fileName.Split('.');
			string Extension = NamePiece[NamePiece.Length-1];

			switch (Extension.ToLower())
			{
				case "fm":
					return FileType.FrameMakerNative;

				case "mif":
					return FileType.FrameMakerExport;	
				
				case "rtf":
					return RecognizeRtfType(fileName);
				
				case "txt":
					return RecognizeTxtType(fileName);

				case "org":
					return RecognizeOrgType(fileName);

				case "indd":
					return FileType.InDesignNative;

				case "isc":
					return FileType.InDesignStoryCollected;

				case "ildoc":
					return RecognizeIldocType(fileName);

				case "doc":
					return RecognizeDocType(fileName);

				case "sty":
				case "ilsty":
					return RecognizeStyType(fileName);

				case "cat":
					return RecognizeCatType(fileName);

				case "cmp":
					return RecognizeCmpType(fileName);

				case "pmd":
				case "p65":
					return FileType.PageMakerNative;

				case "qxd":
					return FileType.QuarkXPressNative;

				case "xtg":
					return FileType.QuarkXPressExport;

				case "ttg":
				case "qsc":
				case "tag":
					return FileType.QuarkXPressStoryCollected;

				case "vp":
					return FileType.VenturaNative;

				case "ppt":
				case "pps":
				case "pot":
					return FileType.PowerPointPresentation;

				case "xls":
					return FileType.ExcelWorkbook;

				case "exe":
				case "dll":
				case "ocx":
					return FileType.Executable;

				case "rc":
				case "dlg":
				case "properties":
					return FileType.Resource;

				case "htm":
				case "html":
				case "asp":
				case "jsp":
				case "aspx":
				case "ascx":
				case "hhc":
				case "hhk":
				case "hhx":
				case "php":
					return FileType.Html;

				case "sgm":
				case "sgml":
					return FileType.Sgml;

				case "xml":
				case "resx":
				case "ytg":
					return FileType.Xml;

				case "xsl":
					return FileType.Xsl;

				case "zip":
					return FileType.Zip;

				case "pdf":
					return FileType.Pdf;

				case "ini":
					return RecognizeIniType(fileName);

				case "bif":
					return FileType.Bif;

				case "ttx":
					return FileType.DrarovexTagRaw;

				case "mtw":
					return FileType.MultiTerm5Termbase;

				// Every .mdb maps to MultiTermiXTermbase without its content being read.
				case "mdb":
					return RecognizeMdbType(fileName);

				case "tmw":
					return FileType.TranslationMemory;

				case "tif":
				case "tiff":
					return FileType.GraphicTif;
				case "eps":
					return FileType.GraphicEps;
				case "bmp":
					return FileType.GraphicBmp;
				case "shg":
					return FileType.GraphicShg;
				case "wmf":
					return FileType.GraphicWmf;
				case "gif":
					return FileType.GraphicGif;
				case "jpg":
				case "jpeg":
					return FileType.GraphicJpg;
				case "png":
					return FileType.GraphicPng;
				case "psd":
					return FileType.GraphicPsd;
				case "pct":
				case "pict":
					return FileType.GraphicPct;
				case "cgm":
					return FileType.GraphicCgm;
				case "cdr":
					return FileType.GraphicCdr;

				case "mpg":
				case "mpeg":
					return FileType.MultimediaMpg;
				case "wav":
					return FileType.MultimediaWav;
				case "avi":
					return FileType.MultimediaAvi;
				case "mp3":
					return FileType.MultimediaMp3;
				case "mid":
					return FileType.MultimediaMid;

				case "docx":
					return FileType.Word2007Document;
				case "pptx":
					return FileType.PowerPoint2007Presentation;
				case "xlsx":
					return FileType.Excel2007Workbook;
				case "csv":
					return FileType.Csv;

				case "odt":
				case "ods":
				case "odp":
					return FileType.OpenOffice;
				case "sxw":
				case "sxc":
				case "sxi":
					return FileType.StarOffice;

				default:
					return RecognizeUnknownType(fileName);

			}
		}

		/// <summary>
		/// After the "{\rtf" header check, tagger markers are tried before the external checker,
		/// and plain Rtf comes last; an .rtf without that header is Unknown.
		/// </summary>
		private static FileType RecognizeRtfType(string fileName)
		{
			if (TextFileHeadMatches(fileName, "{\\rtf"))
			{
				FileType fileType = RecognizeSTaggerRtf(fileName);
				if (fileType != FileType.Unknown)
					return fileType;
				fileType = RecognizeWorkbenchRtf(fileName);
				if (fileType != FileType.Unknown)
					return fileType;
				return FileType.Rtf;
			}
			return FileType.Unknown;
		}

		// We are looking for some Tagger signature in text file
		// Tagger exports can be:
		// FrameMaker Story
		// FrameMaker Ancillary
		// FrameMaker Component (no more)
		// FrameMaker TOC
		// Interleaf
		private static FileType RecognizeTxtType(string fileName)
		{
			FileType fileType = FileType.Unknown;
			try
			{
				// Runs first with its own UTF-16 reader, and any answer other than Unknown is
				// reported as InDesignUnicodeExport.
				fileType = RecognizeIndesignUnicodeTxt(fileName);
				if (fileType != FileType.Unknown)
					return FileType.InDesignUnicodeExport;

				FileStream fs = File.OpenRead(fileName);
				StreamReader sr = new StreamReader(fs);
				// The first line is read once and handed to each check while sr sits at the second
				// line. The tagger check reads further only after its marker matches, and the
				// non-Unicode check reads one more line only after its end test matches.
				string startLine = sr.ReadLine();

				// STagger text output - non-ancillary files only
				fileType = RecognizeSTaggerTxt(sr, startLine);
				if (fileType != FileType.Unknown)
					return fileType;

				// Also InDesign non-unicode double-byte output
				fileType = RecognizeIndesignNonUniTxt(sr, startLine);
				if (fileType != FileType.Unknown)
					return fileType;

				// The win and mac headers both give PageMakerExport, and each test needs the tag
				// at the very start of the first line.
				if (startLine.IndexOf("<PMTags1.0 win>", 0) == 0)
				{
					sr.Close();	
					return FileType.PageMakerExport;
				}

				if (startLine.IndexOf("<PMTags1.0 mac>", 0) == 0)
				{
					sr.Close();	
					return FileType.PageMakerExport;
				}
				
				if (startLine.IndexOf("<$PMExtTags", 0) == 0)
				{
					sr.Close();	
					return FileType.PageMakerStoryCollected;
				}

				if (startLine.IndexOf("@Z_STYLE70", 0) == 0)
				{
					sr.Close();	
					return FileType.VenturaExport;
				}

				sr.Close();	
				return FileType.Text;
			}
			catch (Exception e)
			{
				// An exception from any check, including RecognizeIndesignUnicodeTxt, is written
				// to the console, and the file still counts as Text.
				Console.WriteLine("{0}", e);
			}
			
			return FileType.Text;
		}

		/// <summary>
		/// Each prefix test reopens the file, and an .org matching neither header is Unknown.
		/// </summary>
		private static FileType RecognizeOrgType(string fileName)
		{
			if (TextFileHeadMatches(fileName, "<MIFFile"))
				return FileType.STaggerFOrg;
			if (TextFileHeadMatches(fileName, "<!OPS, Version ="))
				return FileType.STaggerIOrg;
			return FileType.Unknown;
		}

		private static FileType RecognizeIldocType(string fileName)
		{
			if (IsInterleafNative(fileName))
				return FileType.InterleafNative;
			if (IsInterleafExport(fileName))
				return FileType.InterleafDocExport;
			return FileType.Unknown;
		}

		/// <summary>
		/// For the shared .doc extension, Interleaf native and export are tested before Word; a
		/// file passing none of them is Unknown.
		/// </summary>
		private static FileType RecognizeDocType(string fileName)
		{
			if (IsInterleafNative(fileName))
				return FileType.InterleafNative;
			if (IsInterleafExport(fileName))
				return FileType.InterleafDocExport;
			if (IsMicrosoftWord(fileName))
				return FileType.WordDocument;
			
			return FileType.Unknown;
		}

		private static FileType RecognizeStyType(string fileName)
		{
			if (IsInterleafNative(fileName))
				return FileType.InterleafNative;
			if (IsInterleafExport(fileName))
				return FileType.InterleafStyExport;
			return FileType.Unknown;
		}

		/// <summary>
		/// Any .cat whose first line doesn't start with "{\rtf", binary or unreadable files
		/// included, becomes STaggerICatText; RecognizeCmpType splits .cmp files the same way.
		/// </summary>
		private static FileType RecognizeCatType(string fileName)
		{
			if (TextFileHeadMatches(fileName, "{\\rtf"))
				return FileType.STaggerICatRtf;
			return FileType.STaggerICatText;
		}

		private static FileType RecognizeCmpType(string fileName)
		{
			if (TextFileHeadMatches(fileName, "{\\rtf"))
				return FileType.STaggerVerifyRtf;
			return FileType.STaggerVerifyText;
		}

		/// <summary>
		/// An .ini counts as tag settings only when its [GeneralSGMLSettings] section has a
		/// non-empty DescriptiveName. Only the length is used, so the 200-character cap can't
		/// change the answer.
		/// </summary>
		private static FileType RecognizeIniType(string fileName)
		{
			const int BufferSize = 200;
			StringBuilder buffer = new StringBuilder(BufferSize);
			GetPrivateProfileString("GeneralSGMLSettings", "DescriptiveName", null, buffer, BufferSize, fileName);
			if (buffer.Length != 0)
				return FileType.TagSettings;
			return FileType.Unknown;
		}

		private static FileType RecognizeMdbType(string fileName)
		{
			return FileType.MultiTermiXTermbase;
		}

		/// <summary>
		/// Tests run as HTML, then RTF, then XML, each reopening the file; the XML test also
		/// accepts a U+FFFE or U+FEFF character before the declaration.
		/// </summary>
		private static FileType RecognizeUnknownType(string fileName)
		{
			if (TextFileHeadMatches(fileName, "<html"))
				return FileType.Html;
			if (TextFileHeadMatches(fileName, "{\\rtf"))
				return FileType.Rtf;
			if (TextFileHeadMatches(fileName, "<?xml version") ||
				TextFileHeadMatches(fileName, "\xfffe<?xml version") ||
				TextFileHeadMatches(fileName, "\xfeff<?xml version"))
				return FileType.Xml;
			return FileType.Unknown;
		}

		private static bool IsInterleafNative(string fileName)
		{
			// The buffer starts zeroed, so if the file is short or the read fails, the unread
			// bytes stay zero and are still compared.
			byte[] header = new byte[16];
			FileStream fs; 
			try
			{
				fs = File.OpenRead(fileName);
				fs.Read(header, 0, 16);
				fs.Close();
			}
			catch (Exception e)
			{
				Console.WriteLine("{0}", e);
			}
			bool interleafNative = true;
			for (int i = 0; i <= header.Length - 1; i++)
			{
				if (header[i] != InterleafNativeFirstBytes[i])
				{
					interleafNative = false;
					break;
				}
			}
			if (interleafNative)
				return true;
			return false;
		}

		private static bool IsInterleafExport(string fileName)
		{
			// The same header means STaggerIOrg in RecognizeOrgType, so the extension decides
			// which type it stands for.
			if (TextFileHeadMatches(fileName, "<!OPS, Version ="))
				return true;
			return false;
		}

		/// <summary>
		/// Reads only the first line, with UTF-8 decoding and byte-order-mark detection, and
		/// matches only when stringToMatch begins at position 0; IndexOf(string, int) compares by
		/// the current culture.
		/// </summary>
		private static bool TextFileHeadMatches(string fileName, string stringToMatch)
		{
			try 
			{
				Stream rtf = File.OpenRead(fileName);
				StreamReader sr = new StreamReader(rtf);
				string startLine = sr.ReadLine();
				sr.Close();

				startLine.ToLower();
				if (startLine.IndexOf(stringToMatch, 0) == 0)
					return true;
				return false;

			}
			catch (Exception e)
			{
				Console.WriteLine("{0}", e);
			}
			return false;
		}

		private static bool TextFileContains(string fileName, string stringToMatch, bool Unicode, int sanityLimit)
		{
			try 
			{
				Stream file = File.OpenRead(fileName);
				StreamReader sr;
				if (Unicode)
					sr = new StreamReader(file, Encoding.Unicode);
				else
					sr = new StreamReader(file);
				int lineCount = 0;
				while ( sr.Peek() > -1 )
				{
					string line = sr.ReadLine();
					if (line.IndexOf(stringToMatch, 0) >= 0)
					{
						sr.Close();
						return true;
					}
					if (sanityLimit > 0)
					{
						lineCount++;
						if (lineCount > sanityLimit)
						{
							sr.Close();
							return false;
						}
					}
				}
				sr.Close();
				return false;
			}
			catch (Exception e)
			{
				Console.WriteLine("{0}", e);
			}
			return false;			
		}
		
		private static FileType RecognizeSTaggerRtf(string fileName)
		{
			bool FrameMaker = false;
			bool Interleaf = false;
			try 
			{
				Stream rtf = File.OpenRead(fileName);
				StreamReader sr = new StreamReader(rtf);
				string line = CheckSTaggerRtfForI(ref sr, ref FrameMaker, ref Interleaf);
				if (!FrameMaker && !Interleaf)
				{
					sr.Close();
					return FileType.Unknown;
				}
				if (line.IndexOf("<file") >= 0)
				{
					sr.Close();
					if (FrameMaker)
						return FileType.STaggerFAncillaryRtf;
					return FileType.STaggerIAncillaryRtf;
				}

				if (CheckSTaggerRtfAncillary(sr))
				{
					if (FrameMaker)
						return FileType.STaggerFAncillaryRtf;
					return FileType.STaggerIAncillaryRtf;
				}
				if (FrameMaker)
					return FileType.STaggerFRtf;
				return FileType.STaggerIRtf;
			}
			catch (Exception e)
			{
				Console.WriteLine("{0}", e);
			}
			return FileType.Unknown;
		}

		private static string CheckSTaggerRtfForI(ref StreamReader sr, ref bool FrameMaker, ref bool Interleaf)
		{
			// Find the "<stf "I" line first
			const string STFI = "<stf \"I";
			const string STFF = "<stf \"F";
			int lineCount = 0;
			string line = "";
			while ( sr.Peek() > -1 || 
					(lineCount < 1000 && (! FrameMaker && ! Interleaf)) )
			{
				// sr.ReadLine() returns null if there were no more characters, rather 
				// than an empty string, so we need to make sure it is not null first.
				line = sr.ReadLine();
				if (line != null && line.IndexOf("<stf \"", 0) >= 0)
				{
					if (line.IndexOf(STFF, 0) >= 0)
					{
						FrameMaker = true;
						return line;
					}
					if (line.IndexOf(STFI, 0) >= 0)
					{
						Interleaf = true;
						return line;
					}
				}
				lineCount++;
			}
			return line;
		}
		
		/// <summary>
		/// Continues from the reader's current position, reads to the end of the file if needed,
		/// and closes the reader on both returns.
		/// </summary>
		private static bool CheckSTaggerRtfAncillary(StreamReader sr)
		{
			string line = "";
			for (int lineCount = 0; sr.Peek() > -1 || lineCount < 300; lineCount++)
			{
				line = sr.ReadLine();
				// "\x3C" is '<', kept as a separate literal because C# would read "\x3Cfile" as
				// the escape \x3Cf followed by "ile".
				if (line != null && line.IndexOf("\x3C" + "file", 0) >= 0)
				{
					sr.Close();
					return true;
				}
			}
			sr.Close();
			return false;
		}

		private static FileType RecognizeSTaggerTxt(StreamReader sr, string startLine)
		{
			const string STFI = "<stf \"I";
			const string STFF = "<stf \"F";

			bool FrameMaker = false;
			bool Interleaf = false;
			
			if (startLine.IndexOf(STFF, 0) == 0)
				FrameMaker = true;
			if (startLine.IndexOf(STFI, 0) == 0)
				Interleaf = true;
			if (FrameMaker || Interleaf)
			{
				for (int i = 1; i <= 10; i++)
				{
					string line = sr.ReadLine();
					if (line != null && line.IndexOf("\x3C" + "file", 0) == 0)
					{
						sr.Close();
						if (! FrameMaker)
							return FileType.STaggerIAncillaryText;
						return FileType.STaggerFAncillaryText;
					}
				}
				sr.Close();
				if (! FrameMaker)
					return FileType.STaggerIText;
				return FileType.STaggerFText;
			}
			return FileType.Unknown;
		}

		private static FileType RecognizeIndesignNonUniTxt(StreamReader sr, string startLine)
		{
			// InDesign exports double-byte unicode with -WIN at the end of first line
			if (startLine.IndexOf("-WIN>", 0) == startLine.Length - 5)
			{
				string startLine2 = sr.ReadLine();
				if (startLine2.IndexOf("<" + "Version:", 0) == 0)
				{
					sr.Close();
					return FileType.InDesignNonUnicodeExport;
				}
			}

			return FileType.Unknown;
		}

		/// <summary>
		/// Decodes as UTF-16 little-endian unless a byte-order mark says otherwise; no exception is
		/// caught here, so failures reach RecognizeTxtType's handler.
		/// </summary>
		private static FileType RecognizeIndesignUnicodeTxt(string fileName)
		{
			Stream txt = File.OpenRead(fileName);
			StreamReader sr = new StreamReader(txt, Encoding.Unicode);
			string startLine = sr.ReadLine();
			// InDesign exports unicode with <UNICODE-WIN> as the first line
			if (startLine.IndexOf("<UNICODE-WIN>", 0) == 0)
			{
				startLine = sr.ReadLine();
				if (startLine.IndexOf("<" + "Version:", 0) == 0)
				{
					sr.Close();
					return FileType.InDesignUnicodeExport;
				}
			}
			sr.Close();
			return FileType.Unknown;
		}

		/// <summary>
		/// The cheap tail check runs first, and only a positive position from ContainsMSWordUnicode
		/// leads to the second scan.
		/// </summary>
		private static bool IsMicrosoftWord(string fileName)
		{
			if (IsMicrosoftWordHeuristic(fileName))
				return true;
			// To be really thorough, we should find "WordDocument" (in Unicode), 
			// then at the immediately preceding 'Root Entry' entry, see if there 
			// is to the ASCII characters "Word.Document".
			long position = ContainsMSWordUnicode(fileName);
			if (position > 0)
				if (ContainsMsWordText(fileName, position))
					return true;
			return false;
		}

		/// <summary>
		/// Skips trailing zero bytes, then looks for "Word.Document" in the 20 bytes ending with
		/// the last non-zero byte. For example, a 100-byte file whose bytes 90 to 99 are zero is
		/// checked on bytes 70 to 89. A file under 20 bytes or all zeros makes a seek throw, which
		/// gives false.
		/// </summary>
		private static bool IsMicrosoftWordHeuristic(string fileName)
		{
			try 
			{
				using (FileStream fs = File.OpenRead(fileName))
				{
					fs.Seek(-1, SeekOrigin.End);
					int i = fs.ReadByte();
					while (i == 0)
					{
						fs.Seek(-2, SeekOrigin.Current);
						i = fs.ReadByte();
					}
					fs.Seek(-20, SeekOrigin.Current);
					byte[] bytes = new byte[20];
					fs.Read(bytes, 0, 20);
					ASCIIEncoding ascii = new ASCIIEncoding();
					string s = ascii.GetString(bytes);
					if (s.IndexOf("Word.Document", 0) >= 0)
						return true;
				}
			}
			catch(Exception e)
			{
				Console.WriteLine("{0}", e);
			}

			return false;
		}
	
		/// <summary>
		/// Reads the file as UTF-16 text and returns the stream position taken just before the line
		/// containing "WordDocument", or -1 if no line does or reading fails.
		/// </summary>
		private static long ContainsMSWordUnicode(string fileName)
		{
			try 
			{
				using (FileStream fs = File.OpenRead(fileName))
				{
					StreamReader sr = new StreamReader(fs, Encoding.Unicode);
					while ( sr.Peek() > -1 )
					{
						long position = fs.Position;
						string line = sr.ReadLine();
						if (line != null && line.IndexOf("WordDocument") >= 0)
						{
							return position;
						}
					}
				}
			}
			catch(Exception e)
			{
				Console.WriteLine("{0}", e);
			}
			return -1;
		}

		/// <summary>
		/// The base stream is moved to one byte before Position before the reader buffers anything,
		/// and the rest of the file is then scanned as UTF-8 for "Word.Document".
		/// </summary>
		private static bool ContainsMsWordText(string fileName, long Position)
		{
			try 
			{
				using (FileStream fs = File.OpenRead(fileName))
				{
					StreamReader sr = new StreamReader(fs);
					fs.Seek(Position - 1, SeekOrigin.Begin);
					while ( sr.Peek() > -1 )
					{
						string line = sr.ReadLine();
						if (line != null && line.IndexOf("Word.Document") >= 0)
						{
							return true;
						}
					}
				}
			}
			catch(Exception e)
			{
				Console.WriteLine("{0}", e);
			}
			return false;
		}

		/// <summary>
		/// Reached for every .rtf that has the header but no tagger marker; an exception from the
		/// external checker isn't caught along this path.
		/// </summary>
		private static FileType RecognizeWorkbenchRtf(string fileName)
		{
			Drarovex.Interop.RTFChecker.ApplicationClass rtfChecker = new Drarovex.Interop.RTFChecker.ApplicationClass();
			rtfChecker.InputFilePath = fileName;
			rtfChecker.Run();
			if (rtfChecker.IsWbRtf)
				return FileType.WorkbenchRtf;
			else
				return FileType.Unknown;
		}

		/// <summary>
		/// Rewinds the underlying stream and reads one line, so later reads start at the second
		/// line.
		/// </summary>
		private static void ResetStream(StreamReader sr)
		{
			sr.BaseStream.Seek(0, SeekOrigin.Begin);
			// read header so Peek doesn't read it too
			sr.ReadLine();
		}

	}
}

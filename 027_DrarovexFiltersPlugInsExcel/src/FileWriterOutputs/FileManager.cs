/*
 * Manages prefixed files in the system temp folder and places a copy of a source file at a target
 * path. RemoveTemporaryFiles finds files by the same prefix that GetTemporaryFilePath(string)
 * adds, and deletes each one through SafeRemoveFile, which swallows every failure.
 */
using System;
using System.IO;


namespace Drarovex.Filters.PlugIns.Excel.FileWriterOutputs
{

	internal class FileManager
	{
		private const string DRAROVEX_TEMP_FILES_PREFIX = "~drarovex.preview";

		internal static void RemoveTemporaryFiles()
		{
			RemoveTemporaryFiles("xls");
			RemoveTemporaryFiles("xlt");
		}
		
		internal static void RemoveTemporaryFiles(string extension)
		{
			// A '?' is put before the extension to stand for its dot, so "xls" gives the pattern
			// ~drarovex.preview*?xls.
			if (!extension.StartsWith("?"))
			{
				extension = "?" + extension;
			}
			string[] files = Directory.GetFiles(Path.GetTempPath(), DRAROVEX_TEMP_FILES_PREFIX + "*" + extension);
			foreach (string f in files)
			{
				SafeRemoveFile(f);
			}
		}

		/// <summary>
		/// Clears attributes first so that a read-only file can be deleted; a locked or missing
		/// file is silently left in place.
		/// </summary>
		internal static void SafeRemoveFile(string filePath)
		{
			try
			{
				File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
			}
			catch
			{
			}

			try
			{
				File.Delete(filePath);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Any directory is dropped and the name is appended right after the prefix with no
		/// separator, so C:\docs\a.xls becomes &lt;temp&gt;\~drarovex.previewa.xls.
		/// </summary>
		internal static string GetTemporaryFilePath(string temporaryFilePath)
		{
			temporaryFilePath = Path.GetFileName(temporaryFilePath);
			// Strips any existing prefix so repeated calls never stack it, e.g.
			// "~drarovex.previewa.xls" yields temp path plus "~drarovex.previewa.xls" again.
			if (temporaryFilePath.IndexOf(DRAROVEX_TEMP_FILES_PREFIX)!=-1)
			{
				temporaryFilePath = temporaryFilePath.Replace(DRAROVEX_TEMP_FILES_PREFIX, "");
			}
			return GetTemporaryFilePathStart() + temporaryFilePath;
		}

		/// <summary>
		/// Tries the name as given, then the same name in lastTtxFileName's folder, then in
		/// saveAsFileName's folder; the last candidate is returned even if it does not exist.
		/// </summary>
		internal static string FindOriginalFile(string originalFileName, string lastTtxFileName, string saveAsFileName)
		{
			if (File.Exists(originalFileName))
			{
				return originalFileName;
			}

			string originalFile = "";
			if (lastTtxFileName.Length > 0)
			{
				originalFile = Path.GetDirectoryName(lastTtxFileName);
				originalFile = Path.Combine(originalFile, Path.GetFileName(originalFileName));
			}
			if ((originalFile.Length == 0) || (!File.Exists(originalFile)))
			{
				originalFile = Path.GetDirectoryName(saveAsFileName);
				originalFile = Path.Combine(originalFile, Path.GetFileName(originalFileName));
			}
			return originalFile;
		}

		internal static string AddExtensionToTargetFileName(string originalFile, string targetFile)
		{
			string targetFileExtension = Path.GetExtension(targetFile);
			string originalFileExtension = Path.GetExtension(originalFile);
			// Case is ignored, so target b.XLS stays as it is; with original a.xls, target "out"
			// becomes out.xls and out.txt becomes out.txt.xls.
			if (string.Compare(targetFileExtension, originalFileExtension, true)!=0)
			{
				targetFile += originalFileExtension;				
			}
			return targetFile;
		}

		internal static string GetTemporaryFilePathStart()
		{
			return Path.Combine(Path.GetTempPath(), DRAROVEX_TEMP_FILES_PREFIX);
		}

		internal static void PrepareTargetFile(string originalFile, string targetFile)
		{
			// Paths that are equal when case is ignored skip the copy; otherwise any existing
			// target is overwritten and made writable.
			if (string.Compare(originalFile, targetFile, true)!=0)
			{
				File.Copy(originalFile, targetFile, true);
				File.SetAttributes(targetFile, System.IO.FileAttributes.Normal);
			}
		}

		internal static string GetTemporaryFilePath()
		{
			return Path.GetTempFileName();
		}
	}
}

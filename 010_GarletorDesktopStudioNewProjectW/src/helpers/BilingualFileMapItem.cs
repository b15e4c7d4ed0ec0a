/*
 * Immutable pairing of a source file path with its bilingual file path, together with the source
 * and target languages and a reviewed flag. Both paths are normalized to the platform's primary
 * directory separator when constructed.
 */
using System;

using Garletor.Core.Globalization;

namespace Garletor.Desktop.Studio.NewProjectWizard.helpers
{
	/// <summary>
	/// One entry of a bilingual file map: a source file and its bilingual file.
	/// </summary>
	internal class BilingualFileMapItem
	{
		private string _sourceFile;
		private string _bilingualFile;

		private Language _sourceLang;
		private Language _targetLang;

		private bool _reviewed;

		/// <summary>
		/// Leaves both languages null.
		/// </summary>
		public BilingualFileMapItem(string sourceFile, string bilingualFile, bool reviewed) : this(sourceFile, bilingualFile, null, null, reviewed)
		{
		}

		public BilingualFileMapItem(string sourceFile, string bilingualFile, Language sourceLanguage, Language targetLanguage, bool reviewed)
		{
			// Converts alternate separators, such as '/' on Windows, to the primary one, so the
			// later splits on DirectorySeparatorChar see every path component. A null path throws
			// NullReferenceException here.
			_sourceFile = sourceFile.Replace(System.IO.Path.AltDirectorySeparatorChar, System.IO.Path.DirectorySeparatorChar);
			_bilingualFile = bilingualFile.Replace(System.IO.Path.AltDirectorySeparatorChar, System.IO.Path.DirectorySeparatorChar);

			_sourceLang = sourceLanguage;
			_targetLang = targetLanguage;

			_reviewed = reviewed;
		}

		public string SourceFile
		{
			get { return _sourceFile; }
		}

		public string BilingualFile
		{
			get { return _bilingualFile; }
		}
		
		public Language SourceLanguage
		{
			get { return _sourceLang;}
		}

		public Language TargetLanguage
		{
			get { return _targetLang;}
		}

		public bool Reviewed
		{
			get { return _reviewed; }
		}
	}
}

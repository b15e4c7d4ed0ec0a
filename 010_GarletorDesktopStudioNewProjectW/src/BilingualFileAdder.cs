using System;
using System.IO;
using System.Collections.Generic;

using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.Desktop.Studio.NewProjectWizard.helpers;
using Garletor.Desktop.Studio.Common;

namespace Garletor.Desktop.Studio.NewProjectWizard
{
	/// <summary>
	/// Adds bilingual information for a list of target files.
	/// </summary>
	internal class BilingualFileAdder : IBilingualFileAdder, dialogs.ShowProgress.ICancelableProgressTask {
		/// <summary>
		/// Create a new BilingualFileAdder instance for reviewing progress.
		/// </summary>
		/// <param name="prj"></param>
		/// <param name="tgtfiles"></param>
		/// <param name="tgtlang"></param>
		/// <param name="files"></param>
		/// <param name="reviewed"></param>
		public BilingualFileAdder(IProject prj, ICollection<ITranslatableFile> tgtfiles, Language tgtlang, ICollection<string> files, bool reviewed) {
			_prj = prj;
			
			// Without given target files, every translatable source file is a candidate and names
			// must match. With a given collection, name matching is skipped only when it holds
			// exactly one file.
			if (tgtfiles == null) {
				_tgtfiles = _prj.GetTranslatableFiles(_prj.SourceLanguage);
				_requireNameMatch = true;
			} else {
				_tgtfiles = tgtfiles;
				_requireNameMatch = tgtfiles.Count > 1;
			}
			this._tgtlang = tgtlang;

			this._files = files;
			this._reviewed = reviewed;

			_addedFiles = new List<string>();
			_goodFiles = new List<KeyValuePair<ITranslatableFile, Language>>();
			_badFiles = new Dictionary<string,string>();
			_error = null;
			_cancelled = false;
		}


		#region Implementation of dialogs.ShowProgress.ICancelableProgressTask

		/// <summary>
		/// Raised during progress.
		/// Arguments are (output, progress in percent).
		/// </summary>
		public event GenericProgressEventHandler Progress;

		/// <summary>
		/// Raised during progress
		/// Arguments are (output, progress in percent, cancelled).
		/// </summary>
		public event GenericCancelableProgressEventHandler CancelableProgress;

		public void Start() {
			int nFiles = _files.Count;
			int nDone = 0;

			foreach (string file in _files) {
				try {
					internalAddBilingualReferenceFile(file, _tgtlang);
				} catch(Exception ex) {
					// One failing file does not stop the rest; its exception message is kept for
					// BadFiles.
					_badFiles.Add(file, ex.Message);
				}

				// We don't report the filename because it will be wrong most of the
				// time (due to skipping, etc.).
				++nDone;
				// Integer division; with 3 files this reports 33, 66, 100. The loop only runs when
				// _files is non-empty, so nFiles is never 0 here.
				int percent = 100 * nDone / nFiles;
				if (Progress != null)
					Progress(null, percent);
				if (CancelableProgress != null)
					CancelableProgress(null, percent, ref _cancelled);
				// Cancellation is only checked between files, so the undo below never meets a
				// half-added file.
				if (_cancelled)
					break;
			}

			// Cleanup on cancel.
			// We don't clean up on error, since it's likely an internal
			// error that prevents further processing, and it may validly
			// be in the middle of processing a file, so we don't want to
			// undo any bits of a valid file, hence it is too complicated
			// to know if we really need to remove something or not.
			if (_cancelled) {
				// Remove added references, but only those we really did add,
				// not those that may have already existed (it would be wrong
				// to remove those).
				foreach (KeyValuePair<ITranslatableFile, Language> entry in _goodFiles) {
					// _goodFiles only holds targets that had no reference for that language before
					// this run, so references that already existed survive the undo.
					entry.Key.RemoveBilingualReferenceFile(entry.Value);
				}
				// And don't return any information about this.
				_addedFiles.Clear();
				_goodFiles.Clear();
				_badFiles.Clear();
			}
		}

		#endregion


		public bool Cancelled { get { return _cancelled; } }

		public ICollection<string> AddedFiles {
			get { return _addedFiles; }
		}
		public ICollection<KeyValuePair<string, string>> BadFiles {
			get { return _badFiles; }
		}

		public string Error {
			get { return _error; }
		}


		private IProject _prj;
		private ICollection<ITranslatableFile> _tgtfiles;
		private Language _tgtlang;
		private bool _requireNameMatch;
		private ICollection<string> _files;
		private bool _reviewed;

		private List<string> _addedFiles;
		private List<KeyValuePair<ITranslatableFile, Language>> _goodFiles;
		private Dictionary<string, string> _badFiles;
		private string _error;
		private bool _cancelled;


		#region internalAddBilingualReferenceFile
		private void internalAddBilingualReferenceFile(string file, Language tgtlang) {
			// Strip off .ttx file extension, since it's assumed for a
			// bilingual file path, so we're now working with the filename
			// in the external TTX container, so that we also match MIF's
			// renamed to .MIF.rtf, ditto for .ILDOC.rtf.
			string filename_nottx;
			// For example "doc.mif.rtf.ttx" becomes "doc.mif.rtf", which MatchingPathSegments can
			// then pair with a project file "doc.mif".
			if (string.Compare(Path.GetExtension(file), FileTypes.TTXFileExtension, StringComparison.OrdinalIgnoreCase) == 0) {
				filename_nottx = file.Substring(0, file.Length - FileTypes.TTXFileExtension.Length);
			} else {
				filename_nottx = file;
			}

			// Figure out match between the file and our tgtfiles.
			// File must contain a portion of the name of the target file,
			// and that portion must be the longest match.
			List<KeyValuePair<ITranslatableFile, int>> matchLength = new List<KeyValuePair<ITranslatableFile, int>>();
			// With a single given target file, the entry is added even when the match length is 0,
			// so a file with an unrelated name still goes to that target.
			if (!this._requireNameMatch && _tgtfiles.Count == 1) {
				// If only one target file, then don't match names.
				// Used in Reviews (Manual), where we don't care about name matching
				// because we know what file we're working with.
				ITranslatableFile file0 = TargetFileData.FirstItem(_tgtfiles);
				matchLength.Add(new KeyValuePair<ITranslatableFile, int>(file0, MatchingPathSegments(file0.FilenameInProject, filename_nottx)));
			} else {
				// Multiple target file, match names, longest wins.
				foreach (ITranslatableFile tgtfile in _tgtfiles) {
					int match = MatchingPathSegments(tgtfile.FilenameInProject, filename_nottx);
					if (match > 0)
						matchLength.Add(new KeyValuePair<ITranslatableFile, int>(tgtfile, match));
				}
			}

			if (matchLength.Count == 0) {
				_badFiles.Add(file, string.Format(StringResources.PaneBilingual_AddBiRefFile_FailMismatchFileName, file));
				return;
			}

			DrarovexTagLanguageChecker ttlc;
			try {
				// Any failure to read the file is reported as invalid TTX instead of propagating
				// out of Start.
				ttlc = new DrarovexTagLanguageChecker(file, true);
			} catch {
				_badFiles.Add(file, string.Format(StringResources.PaneBilingual_AddBiRefFile_FailInvalidTTX, file));
				return;
			}

			if (!ttlc.IsBilingual) {
				_badFiles.Add(file, string.Format(StringResources.PaneBilingual_AddBiRefFile_FailNotBilingual, file));
				return;
			}

			// Passing false allows a language-only match, so en-US in the file matches an en
			// project source.
			if (DrarovexTagLanguageChecker.LanguageCompare(ttlc.SourceLanguage, _prj.SourceLanguage, false) != 0) {
				_badFiles.Add(file, string.Format(StringResources.PaneBilingual_AddBiRefFile_FailMismatchLangSource, file));
				return;
			}

			// An invalid tgtlang means "use the file's own target language". It is resolved per
			// file against the project targets, preferring an exact culture match. Only the local
			// copy changes, so each file can resolve differently.
			if (!tgtlang.IsValid) {
				tgtlang = FindLangInList(ttlc.TargetLanguage, _prj.TargetLanguages, false);
				if (!tgtlang.IsValid) {
					_badFiles.Add(file, string.Format(StringResources.PaneBilingual_AddBiRefFile_FailMismatchLangTarget, file));
					return;
				}
			}

			// pick longest match, but only one that doesn't have a bilingual reference.
			ITranslatableFile biggestMatchingFile = null;
			// Strict ">" keeps the first of equally long matches. Targets that already have a
			// reference for this language are skipped, so a second file for the same target falls
			// to the next-best match or is rejected.
			int biggestMatch = -1;
			foreach (KeyValuePair<ITranslatableFile, int> match in matchLength) {
				if (match.Value > biggestMatch && match.Key.GetBilingualReferenceFile(tgtlang) == null) {
					biggestMatch = match.Value;
					biggestMatchingFile = match.Key;
				}
			}

			if (biggestMatchingFile == null) {
				_badFiles.Add(file, string.Format(StringResources.PaneBilingual_AddBiRefFile_FailMismatchFileName, file));
				return;
			}

			// The target is recorded for undo only after the project call returns, so an add that
			// throws is not removed on cancel.
			_prj.AddBilingualReferenceFile(file, biggestMatchingFile, tgtlang, _reviewed);
			_goodFiles.Add(new KeyValuePair<ITranslatableFile, Language>(biggestMatchingFile, tgtlang));
			_addedFiles.Add(file);
		}
		#endregion

		#region FindLangInList
		/// <summary>
		/// Search a list of languages for a particular language.
		/// </summary>
		/// <param name="lang"></param>
		/// <param name="list"></param>
		/// <param name="exactMatch">False to allow language-only match (eg. en-US to en)</param>
		/// <returns></returns>
		private static Language FindLangInList(Language lang, ICollection<Language> list, bool exactMatch) {
			// A default Language is invalid, which callers treat as "not found". An exact match
			// returns at once; otherwise the first language-only match is returned.
			Language weakmatch = new Language();
			foreach (Language tgt in list) {
				if (DrarovexTagLanguageChecker.LanguageCompare(tgt, lang, true) == 0) {
					return tgt;
				} else if (!exactMatch && !weakmatch.IsValid) {
					if (DrarovexTagLanguageChecker.LanguageCompare(tgt, lang, false) == 0) {
						weakmatch = tgt;
					}
				}
			}

			return weakmatch;
		}
		#endregion

		#region MatchingPathSegments
		/// <summary>
		/// Compare how many path segments from end match one another.
		/// There is some smarts to match extensions on files under a certain
		/// condition, but it's a bit too specific for MIF.
		/// </summary>
		/// <param name="path1"></param>
		/// <param name="path2"></param>
		/// <returns></returns>
		private static int MatchingPathSegments(string path1, string path2) {
			// Only backslash separators count. Segments are compared case-insensitively from the
			// filename upward, so "a\b\c.doc" against "x\b\c.doc" gives 2. A result of 0 means the
			// filenames differ.
			string[] a1 = path1.Split('\\');
			string[] a2 = path2.Split('\\');

			int i;
			for (i = 0; i < Math.Min(a1.Length, a2.Length); ++i) {
				string e1 = a1[a1.Length - (i + 1)];
				string e2 = a2[a2.Length - (i + 1)];

				if (String.Compare(e1, e2, true) != 0) {
					// The MIF and ILDOC exceptions apply only to the filename segment. They let
					// "abc.mif" match "abc.mif.rtf" or "abc.rtf".
					if (i == 0 && e1.EndsWith(".mif", StringComparison.OrdinalIgnoreCase)) {
						// match "abc.mif" with "abc.mif.rtf" or "abc.rtf"
						// On the first segment, i.e. the filename.
						string base1 = e1.Substring(0, e1.Length - (".mif").Length);
						if ((e2.EndsWith(".mif.rtf", StringComparison.OrdinalIgnoreCase) && String.Compare(base1, e2.Substring(0, e2.Length - (".mif.rtf").Length), StringComparison.OrdinalIgnoreCase) == 0) ||
							(e2.EndsWith(".rtf", StringComparison.OrdinalIgnoreCase) && String.Compare(base1, e2.Substring(0, e2.Length - (".rtf").Length), StringComparison.OrdinalIgnoreCase) == 0)) {
							; // matches
						} else {
							break; // doesn't match
						}
					} else if (i == 0 && e1.EndsWith(".ildoc", StringComparison.OrdinalIgnoreCase)) {
						string base1 = e1.Substring(0, e1.Length - (".ildoc").Length);
						if ((e2.EndsWith(".ildoc.rtf", StringComparison.OrdinalIgnoreCase) && String.Compare(base1, e2.Substring(0, e2.Length - (".ildoc.rtf").Length), StringComparison.OrdinalIgnoreCase) == 0) ||
							(e2.EndsWith(".rtf", StringComparison.OrdinalIgnoreCase) && String.Compare(base1, e2.Substring(0, e2.Length - (".rtf").Length), StringComparison.OrdinalIgnoreCase) == 0)) {
							; // matches
						} else {
							break; // doesn't match
						}
					} else {
						break;
					}
				}
			}

			// On a full loop i equals the shorter segment count. This equals the number of
			// matching trailing segments.
			return i;
		}
		#endregion
	}
}

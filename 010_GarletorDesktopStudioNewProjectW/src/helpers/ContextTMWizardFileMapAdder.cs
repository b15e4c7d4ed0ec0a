/*
 * Attaches bilingual reference files to a project's translatable files, following a tab-separated
 * map in which each line holds a source path, a bilingual path and an optional not-reviewed
 * marker. The constructor parses the map. Start, the ICancelableProgressTask entry point, calls
 * DoWork, which runs in three steps: it moves _folder to the project folder that resolves the most
 * source paths, then relocates the bilingual paths to a disk folder where enough of the listed
 * files exist, and finally adds one reference per item. Outcomes are read afterwards through
 * AddedFiles, BadFiles, Error and Cancelled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.NewProjectWizard.dialogs;

namespace Garletor.Desktop.Studio.NewProjectWizard.helpers
{
	/// <summary>
	/// Adds bilingual reference files to project files, as listed in a bilingual file map.
	/// </summary>
    public class ContextTMWizardFileMapAdder : IBilingualFileAdder, ShowProgress.ICancelableProgressTask
	{
		private IProject _prj;
		/// <summary>
		/// Starting project folder; FindSourceFiles replaces it with the best-scoring folder or
		/// subfolder.
		/// </summary>
		private Folder _folder;
		private Language _tgtlang;

        private string _mapBaseDir;

		/// <summary>
		/// Replaced wholesale by rewritten copies whenever a common base path is stripped or the
		/// bilingual folder is relocated.
		/// </summary>
		List<BilingualFileMapItem> _items;
		List<string> _goodFiles;
		/// <summary>
		/// Keyed by bilingual path. If the same failing bilingual path appears twice, Add throws,
		/// and Start records that as the overall error.
		/// </summary>
		Dictionary<string, string> _badFiles;
		string _error;
		bool _cancelled;

		public static string Filter
		{
            // Produces a file-dialog filter consisting of the map-file filter followed by the
            // all-files filter.
            get { return string.Join("|", new string[] { Garletor.ProjectApi.FileTypes.BilingualFileMapFileFilter, Garletor.ProjectApi.FileTypes.AllFilesFilter }); }
		}

		public ContextTMWizardFileMapAdder(IProject prj, Folder folder, Language tgtlang, string mapfile)
		{
			_prj = prj;
			_folder = folder;
			_tgtlang = tgtlang;

            // The map's own directory; FindBilingualFiles uses it as an anchor when the listed
            // bilingual paths do not exist.
            _mapBaseDir = Path.GetDirectoryName(mapfile);
            _items = new List<BilingualFileMapItem>();
            _goodFiles = new List<string>();
            _badFiles = new Dictionary<string, string>();
            _error = null;
            _cancelled = false;

            using (StreamReader sr = new StreamReader(mapfile))
            {
                string line;
                string[] parts;
                while ((line = sr.ReadLine()) != null)
                {
                    // A line with no tab yields a single part, so it has no bilingual path and is
                    // skipped.
                    parts = line.Split(new char[] { '\t' });

                    string src = (parts.Length >= 1 ? parts[0] : null);
                    string bil = (parts.Length >= 2 ? parts[1] : null);
                    // An item is treated as reviewed unless the third field equals the marker
                    // exactly (case-sensitive).
                    bool reviewed = ! (parts.Length >= 3 && parts[2] == NOT_REVIEWED_MARKER);
                    if (src != null && src != "" && bil != null && bil != "")
                    {
                        BilingualFileMapItem item = new BilingualFileMapItem(src, bil, _prj.SourceLanguage, _tgtlang, reviewed);
                        _items.Add(item);
                    }

                    // Unexpected extra fields only raise a message box; the line's item has
                    // already been added if both paths were present.
                    if (parts.Length >= 3 && parts[2] != "" && parts[2] != NOT_REVIEWED_MARKER)
                    {
                        MessageBox.Show(String.Format("Unexpected reviewed status: {0}", parts[2]));
                    }
                    if (parts.Length >= 4 && parts[3] != "")
                    {
                        MessageBox.Show(String.Format("Unexpected fourth field: {0}", parts[3]));
                    }
                    if (parts.Length >= 5)
                    {
                        MessageBox.Show(String.Format("Unexpected fields ({0}) : {1}", parts.Length, string.Join(", ", parts, 4, parts.Length - 4)));
                    }
                }
            }
            // Thrown after the reader has been closed; a map with only blank or one-field lines
            // ends up here.
            if (_items.Count == 0)
            {
                throw new Exception(StringResources.BilingualFileMap_NoEntriesFound);
            }
		}

        private static readonly string NOT_REVIEWED_MARKER = "Not Reviewed";

        private GenericProgressEventHandler _progressHandlers;
        #region ICancelableProgressTask Members

        public event GenericProgressEventHandler Progress
        {
            // Synchronized on an instance accessor locks the instance, so subscriptions from
            // different threads are serialized.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _progressHandlers += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _progressHandlers -= value; }
        }

        private GenericCancelableProgressEventHandler _cancelableProgressHandlers;

        public event GenericCancelableProgressEventHandler CancelableProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _cancelableProgressHandlers += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _cancelableProgressHandlers -= value; }
        }

        /// <summary>
        /// Every exception from DoWork is turned into Error, so Start does not throw for failures
        /// inside it.
        /// </summary>
        public void Start()
        {
            try
            {
                DoWork();
            }
            catch (Exception e)
            {
                _error = e.Message;
            }

            // On error both result lists are cleared; unlike the cancel path below, references
            // already attached are left in place.
            if (_error != null)
            {
                _goodFiles.Clear();
                _badFiles.Clear();
                return;
            }

            if (_cancelled)
            {
                // Snapshot of the bilingual paths added before cancellation; AddedFiles and
                // BadFiles end up empty.
                HashSet<string> added = new HashSet<string>(_goodFiles);
                _goodFiles.Clear();
                _badFiles.Clear();

                // remove any references we managed to add
                foreach (BilingualFileMapItem item in _items)
                {
                    try
                    {
                        ITranslatableFile file = _prj.GetTranslatableFile(System.IO.Path.Combine(_folder.FullPath, item.SourceFile), _prj.SourceLanguage);
                        // Detaches only when this item's bilingual file was actually added and the
                        // file still has a reference for the target language.
                        if (file != null && added.Contains(item.BilingualFile) && file.GetBilingualReferenceFile(item.TargetLanguage) != null)
                        {
                            file.RemoveBilingualReferenceFile(item.TargetLanguage);
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Progress is split into bands: 0–5 % for finding source files, 5–10 % for finding
        /// bilingual files, and 10–100 % for adding references.
        /// </summary>
        private void DoWork()
        {
            // first, find the project file match with the most similar base path
            if (!OnProgress(StringResources.BilingualFileMap_Progress_FindSource, 0))
            {
                return;
            }
            if (!FindSourceFiles(0, 5))
            {
                _error = StringResources.BilingualFileMap_NoProjectFilesFound;
                return;
            }

            // next, find a matching facing folder
            if (!OnProgress(StringResources.BilingualFileMap_Progress_FindBilingual, 5))
            {
                return;
            }
            if (!FindBilingualFiles(5, 10))
            {
                _error = StringResources.BilingualFileMap_NoBilingualFilesFound;
                return;
            }

            // finally, add the bilingual file references
            int j = 0;
            foreach (BilingualFileMapItem item in _items)
            {
                ITranslatableFile file = _prj.GetTranslatableFile(System.IO.Path.Combine(_folder.FullPath, item.SourceFile), _prj.SourceLanguage);
                if (file != null)
                {
                    try
                    {
                        // Any existing reference for the target language is removed first, so the
                        // mapped file replaces it.
                        if (file.GetBilingualReferenceFile(item.TargetLanguage) != null)
                        {
                            file.RemoveBilingualReferenceFile(item.TargetLanguage);
                        }
                        _prj.AddBilingualReferenceFile(item.BilingualFile, file, item.TargetLanguage, item.Reviewed);
                        _goodFiles.Add(item.BilingualFile);
                    }
                    catch (Exception e)
                    {
                        _badFiles.Add(item.BilingualFile, e.Message);
                    }

                }
                else
                {
                    _badFiles.Add(item.BilingualFile, String.Format(StringResources.PaneBilingual_AddBiRefFile_FailMismatchFileName, item.SourceFile));
                }

                j++;
                // Multiplying before dividing keeps integer precision; for 3 items, j = 1, 2, 3
                // gives 40, 70 and 100. The result is ignored, and cancellation is checked through
                // _cancelled just after.
                OnProgress(String.Format(StringResources.BilingualFileMap_Progress_AddingFile, item.BilingualFile), 10 + 90 * j / _items.Count);
                if (_cancelled)
                {
                    return;
                }
            }
        }

		private bool FindSourceFiles(int startpc, int endpc)
		{
			// first, look for a common base path
			string basePath = null;
			foreach (BilingualFileMapItem item in _items)
			{
				// Folds every source directory into one common prefix; a null start makes the
				// first directory the seed.
				basePath = LongestCommonPath(basePath, System.IO.Path.GetDirectoryName(item.SourceFile));
			}

			// did we find anything in common?
			if (basePath.Length > 0)
			{
				// perform a new map, subtracting off the common bit
				List<BilingualFileMapItem> newitems = new List<BilingualFileMapItem>();
				foreach (BilingualFileMapItem item in _items)
				{
					newitems.Add(new BilingualFileMapItem(GetPathTail(item.SourceFile, basePath), item.BilingualFile, item.SourceLanguage, item.TargetLanguage, item.Reviewed));
				}
				_items = newitems;
			}
			
			// look recursively anywhere in the folder for files referenced in the map
			// return true if any were found, although there may not be any more matches elsewhere
			{
				int dummyscore = 0;

				// now, first find the folder with the most matches
				FindBestFolderForMap(ref _folder, ref dummyscore);

				// True when at least one mapped source file resolves under the chosen folder.
				return (dummyscore > 0);
			}
		}

		/// <summary>
		/// Recursively finds the project folder in which most of the mapped source files are found.
		/// </summary>
		/// <param name="folder"></param>
		/// <param name="score"></param>
		private void FindBestFolderForMap(ref Folder folder, ref int score)
		{
			score = 0;

			foreach (BilingualFileMapItem item in _items)
			{
				if (_prj.GetTranslatableFile(System.IO.Path.Combine(folder.FullPath, item.SourceFile), _prj.SourceLanguage) != null)
				{
					score += 1;
				}				
			}

			foreach (Folder subfolder in folder.GetFolders())
			{
				// A copy is needed because a foreach variable cannot be passed by ref.
				Folder tryfolder = subfolder;
				int tryscore = 0;

				FindBestFolderForMap(ref tryfolder, ref tryscore);

				
				if (tryscore > score)
				{
					folder = tryfolder;
					score = tryscore;
				}
			}
		} // FindBestFolderForMap()


		private bool FindBilingualFiles(int startpc, int endpc)
		{
			string[] parts;

			// first, look for exactly the same folders in the same common base path

			// A. find the common base path, and the most common folder name
			string basePath = null;
			string bestFolder = null;
			int linkTally = 0;
			// Folder names are counted case-insensitively, so differently cased spellings of one
			// folder share a tally.
			Dictionary<string, int> dirs = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
			foreach (BilingualFileMapItem item in _items)
			{
				string folder = System.IO.Path.GetDirectoryName(item.BilingualFile);
				basePath = LongestCommonPath(basePath, folder);

				if (dirs.ContainsKey(folder))
				{
					dirs[folder]++;
				}
				else
				{
					dirs.Add(folder, 1);
				}
			}
			// round up the linkiest folder
			foreach (KeyValuePair<string, int> kvp in dirs)
			{
				// Strict comparison keeps the first folder reaching the top count in the
				// dictionary's enumeration order.
				if (kvp.Value > linkTally)
				{
					// Relative to basePath; it is "" when the most common folder is the base path
					// itself.
					bestFolder = GetPathTail(kvp.Key, basePath);
					linkTally = kvp.Value;
				}
			}

			// find exactly matching files in this folder
			List<string> matchFiles = new List<string>();
			foreach (BilingualFileMapItem item in _items)
			{
				// Collects the file names of the items in the most common folder; these are the
				// names probed for on disk.
				if (StringComparer.InvariantCultureIgnoreCase.Compare(System.IO.Path.GetDirectoryName(item.BilingualFile), System.IO.Path.Combine(basePath, bestFolder)) == 0)
				{
					matchFiles.Add(System.IO.Path.GetFileName(item.BilingualFile));
				}
			}
			// now, try various base path examples
			if (TrySetBilingualFileFolder(basePath, basePath, bestFolder, matchFiles))
			{
				return true;
			}
			
			// if that didn't work, try another
			List<string> bilFolders = new List<string>();
			// Suffixes of the common base, longest first: C:\x\y gives "C:\x\y", "x\y" and "y".
			parts = basePath.Split(new char[] { System.IO.Path.DirectorySeparatorChar });
			for (int i = 0; i < parts.Length; i++)
			{
                bilFolders.Add(String.Join(System.IO.Path.DirectorySeparatorChar.ToString(), parts, i, parts.Length - i));
			}
			List<string> mapFolders = new List<string>();
            // Prefixes of the map directory, longest first: D:\m\n gives "D:\m\n", "D:\m" and
            // "D:".
            parts = _mapBaseDir.Split(new char[] { System.IO.Path.DirectorySeparatorChar });
			for (int i = 0; i < parts.Length; i++)
			{
                mapFolders.Add(String.Join(System.IO.Path.DirectorySeparatorChar.ToString(), parts, 0, parts.Length - i));
			}

			// try combined paths first
            if (TrySetBilingualFileFolder(basePath, mapFolders, bilFolders, bestFolder, matchFiles))
			{
				return true;
			}
			// now levels of folders
			if (TrySetBilingualFileFolder(basePath, System.IO.Directory.GetDirectories(_mapBaseDir), bilFolders, bestFolder, matchFiles))
			{
				return true;
			}
			if (TrySetBilingualFileFolder(basePath, System.IO.Directory.GetDirectories(System.IO.Path.GetDirectoryName(_mapBaseDir)), bilFolders, bestFolder, matchFiles))
			{
				return true;
			}

            return false;
		}

		/// <summary>
		/// Try all combinations of paths
		/// </summary>
		/// <param name="oldBasePath"></param>
		/// <param name="basePaths"></param>
		/// <param name="tailPaths"></param>
		/// <param name="relativePath"></param>
		/// <param name="searchFiles"></param>
		/// <returns></returns>
		private bool TrySetBilingualFileFolder(string oldBasePath, ICollection<string> basePaths, ICollection<string> tailPaths, string relativePath, ICollection<string> searchFiles)
		{
			// The first combination that succeeds wins; base paths form the outer loop.
			foreach (string basePath in basePaths)
			{
				foreach (string tail in tailPaths)
				{
					if (TrySetBilingualFileFolder(oldBasePath, System.IO.Path.Combine(basePath, tail), relativePath, searchFiles))
					{
						return true;
					}
				}
			}
			return false;
		}

		private bool TrySetBilingualFileFolder(string oldBasePath, string newBasePath, string relativePath, ICollection<string> searchFiles)
		{
			// At least a quarter of the searched names must be present, and never fewer than one:
			// 10 names need 2 and 3 names need 1. An empty list therefore never matches.
			int minAcceptableMatches = Math.Max(1, (searchFiles.Count / 4));

			List<string> filesFound = new List<string>();
			try
			{
				ICollection<string> filesPresent;
				if (relativePath != "")
				{
					filesPresent = Directory.GetFiles(System.IO.Path.Combine(newBasePath, relativePath));
				}
				else
				{
					filesPresent = Directory.GetFiles(newBasePath);
				}
				foreach (string file in filesPresent)
				{
					filesFound.Add(System.IO.Path.GetFileName(file));
				}
			}
			catch
			{
				// A missing or unreadable folder just counts as no match.
				return false;
			}

			int foundMatches = 0;
			foreach (string map in searchFiles)
			{
				foreach (string found in filesFound)
				{
					if (StringComparer.InvariantCultureIgnoreCase.Compare(map, found) == 0)
					{
						++foundMatches;
						break;
					}
				}
				if (foundMatches >= minAcceptableMatches)
				{
					// Stops counting once the threshold is reached.
					break;
				}
			}
			if (foundMatches < minAcceptableMatches)
			{
				return false;
			}

			// Every item's bilingual path is rebased. For example, old C:\x\y, new D:\m\y and item
			// C:\x\y\fr\a.sdl give D:\m\y\fr\a.sdl. The old base is the common prefix of all
			// items, so GetPathTail accepts each one.
			if (newBasePath != oldBasePath)
			{
				// we have to shift our bilingual path around
				List<BilingualFileMapItem> newitems = new List<BilingualFileMapItem>();
				foreach (BilingualFileMapItem item in _items)
				{
					newitems.Add(new BilingualFileMapItem(item.SourceFile, System.IO.Path.Combine(newBasePath, GetPathTail(item.BilingualFile, oldBasePath)), item.SourceLanguage, item.TargetLanguage, item.Reviewed));
				}
				_items = newitems;
			}

			return true;
		}

		#region IBilingualFileAdder Members

		public bool Cancelled
		{
			get { return _cancelled; }
		}

		public ICollection<string> AddedFiles
		{
			// Returns the live list, which Start clears on error or cancellation.
			get { return _goodFiles; }
		}

		public ICollection<KeyValuePair<string, string>> BadFiles
		{
			get { return _badFiles; }
		}

		public string Error
		{
			get { return _error; }
		}

		#endregion

		/// <summary>
		/// Call all progress event handlers and report whether the user has not cancelled
		/// </summary>
		/// <param name="desc"></param>
		/// <param name="percent"></param>
		private bool OnProgress(string desc, int percent)
		{
			if (_progressHandlers != null)
				_progressHandlers(desc, percent);
			if (_cancelableProgressHandlers != null)
				_cancelableProgressHandlers(desc, percent, ref _cancelled);
			return !_cancelled;
		}

		/// <summary>
		/// Cross-platform safe method for finding the longest common substring ending at a (potentially implied) directory separator
		/// </summary>
		/// <param name="first"></param>
		/// <param name="second"></param>
		/// <returns></returns>
		static private string LongestCommonPath(string first, string second)
		{
			if (first == null)
			{
				return second;
			}
			if (second == null)
			{
				return first;
			}

			string[] splitFirst = first.Split(new char[] { System.IO.Path.DirectorySeparatorChar });
			string[] splitSecond = second.Split(new char[] { System.IO.Path.DirectorySeparatorChar });

			int i = 0;
			for (; i < splitFirst.Length && i < splitSecond.Length && StringComparer.InvariantCultureIgnoreCase.Compare(splitFirst[i], splitSecond[i]) == 0; i++)
			{
			}

            return String.Join(System.IO.Path.DirectorySeparatorChar.ToString(), splitFirst, 0, i);
		}

		static private string GetPathTail(string longPath, string head)
		{
			// Throws ArgumentException unless head is a component-wise, case-insensitive prefix of
			// longPath; a\b\c with head a returns b\c, and an empty head returns longPath whole.
			string[] splitLong = longPath.Split(new char[] { System.IO.Path.DirectorySeparatorChar });
			string[] splitHead = (head.Length > 0 ? head.Split(new char[] { System.IO.Path.DirectorySeparatorChar }) : new string[0]);

			if (splitLong.Length < splitHead.Length)
			{
				throw new ArgumentException();
			}
			for (int i = 0; i < splitHead.Length; i++)
			{
				if (StringComparer.InvariantCultureIgnoreCase.Compare(splitLong[i], splitHead[i]) != 0)
				{
					throw new ArgumentException();
				}
			}
            return String.Join(System.IO.Path.DirectorySeparatorChar.ToString(), splitLong, splitHead.Length, splitLong.Length - splitHead.Length);
        }
    }
}

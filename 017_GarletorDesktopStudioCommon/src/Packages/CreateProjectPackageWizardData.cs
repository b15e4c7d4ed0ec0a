/*
 * Collects the choices for building project packages and divides a project's files into packages.
 * The split option, word limits and target folder are read from and written to UserSettings on
 * every access, and each getter returns a default when nothing is stored. SplitIntoPackages must
 * run before HasOversizedPackages, EnsureUniquePackageNames, Packages, AddNewPackage or
 * CreateCreateProjectPackageActions, because only it assigns _packages. It groups non-source
 * localizable files by target language and can break each group into word-limited parts. It then
 * adds the remaining files to the packages of the matching language, and one progress action is
 * built per resulting package.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
	public class CreateProjectPackageWizardData
	{
		/// <summary>
		/// Keys for the stored wizard choices; the properties below look them up on every read
		/// instead of caching them.
		/// </summary>
		private const string TARGETFOLDER_SETTING = "CreateProjectPackageWizardData_TargetFolder";
		private const string SPLITOPTIONS_SETTING = "CreateProjectPackageWizardData_SplitOptions";
		private const string MAXWORDCOUNT_SETTING = "CreateProjectPackageWizardData_MaxPackageWordCount";
		private const string MAXWORDCOUNTENABLED_SETTING = "CreateProjectPackageWizardData_MaxPackageWordCountEnabled";
		private const string MAXUNTRANSLATEDWORDCOUNT_SETTING = "CreateProjectPackageWizardData_MaxUntranslatedPackageWordCount";
		private const string MAXUNTRANSLATEDWORDCOUNTENABLED_SETTING = "CreateProjectPackageWizardData_MaxUntranslatedPackageWordCountEnabled";

		private IProject _project;
		/// <summary>
		/// Cache for ProjectFiles; it is null until the first read or an explicit set.
		/// </summary>
		private IProjectFile[] _projectFiles;
		/// <summary>
		/// Package list built by SplitIntoPackages; it is null before that call.
		/// </summary>
		private List<PackageData> _packages;

		public CreateProjectPackageWizardData()
		{
		}

		public IProject Project
		{
			get { return _project; }
			set { _project = value; }
		}

		public IProjectFile[] ProjectFiles
		{
			get
			{
				if ( _projectFiles != null )
				{
					return _projectFiles;
				}

				// Built once from the project: the localizable files chosen for packaging plus the
				// reference files of every target language. Project must be set before the first
				// read.
				List<IProjectFile> files = new List<IProjectFile>();
				files.AddRange( Project.GetLocalizableFilesForProjectPackage() );

                foreach (Garletor.Core.Globalization.Language targetLanguage in Project.TargetLanguages)
                {
                    files.AddRange(Project.GetReferenceFiles(targetLanguage));
                }

				_projectFiles = files.ToArray();
				return _projectFiles;
			}
			// Setting this replaces the cache, so later reads return this array instead of
			// querying Project.
			set { _projectFiles = value; }
		}

		public string TargetFolder
		{
			get
			{
				// The as-cast turns a stored value that is not a string into null, which also
				// yields the empty string.
				string result = UserSettings.Get( TARGETFOLDER_SETTING ) as string;
				if ( result == null )
				{
					return "";
				}
				return result;
			}
			set
			{
				UserSettings.Set( TARGETFOLDER_SETTING, value );
			}
		}

		public ProjectPackageSplitOptions SplitOptions
		{
			get
			{
				object value = UserSettings.Get( SPLITOPTIONS_SETTING );
				if ( value == null )
				{
					// With no stored choice, everything goes into a single package.
					return ProjectPackageSplitOptions.NoSplit;
				}
				return (ProjectPackageSplitOptions) value;
			}
			set
			{
				UserSettings.Set( SPLITOPTIONS_SETTING, value );
			}
		}

		public bool MaxWordsEnabled
		{
			get
			{
				object value = UserSettings.Get( MAXWORDCOUNTENABLED_SETTING );
				if ( value == null )
				{
					return false;
				}
				return Convert.ToBoolean( value );
			}
			set
			{
				UserSettings.Set( MAXWORDCOUNTENABLED_SETTING, value );
			}
		}

		public int MaxWords
		{
			get
			{
				object value = UserSettings.Get( MAXWORDCOUNT_SETTING );
				if ( value == null )
				{
					// The limit defaults to 1000 words when it is unset.
					return 1000;
				}
				return Convert.ToInt32( value );
			}
			set
			{
				UserSettings.Set( MAXWORDCOUNT_SETTING, value );
			}
		}

		public bool MaxUntranslatedWordsEnabled
		{
			get
			{
				object value = UserSettings.Get( MAXUNTRANSLATEDWORDCOUNTENABLED_SETTING );
				if ( value == null )
				{
					return false;
				}
				return Convert.ToBoolean( value );
			}
			set
			{
				UserSettings.Set( MAXUNTRANSLATEDWORDCOUNTENABLED_SETTING, value );
			}
		}

		public int MaxUntranslatedWords
		{
			get
			{
				object value = UserSettings.Get( MAXUNTRANSLATEDWORDCOUNT_SETTING );
				if ( value == null )
				{
					return 1000;
				}
				return Convert.ToInt32( value );
			}
			set
			{
				UserSettings.Set( MAXUNTRANSLATEDWORDCOUNT_SETTING, value );
			}
		}

		/// <summary>
		/// Meaningful only after SplitIntoPackages. In NoSplit mode this returns false even when
		/// limits are enabled.
		/// </summary>
		public bool HasOversizedPackages()
		{
			if ( this.SplitOptions == ProjectPackageSplitOptions.NoSplit )
			{
				return false;
			}

			foreach ( PackageData pd in _packages )
			{
				int words = 0;
				int untranslatedWords = 0;

				// Only ITranslatableFile entries are summed, so other files add nothing to the
				// counts.
				foreach ( IProjectFile projectFile in pd.ProjectFiles )
				{
					ITranslatableFile tf = projectFile as ITranslatableFile;
					if ( tf != null )
					{
						words += tf.WordCount.Total;
						untranslatedWords += tf.WordCount.Untranslated;
					}
				}

				// A limit is exceeded only when the count is strictly greater, so exactly MaxWords
				// passes. A part holding one file that is larger than the limit is reported here.
				if ( this.MaxWordsEnabled && words > this.MaxWords )
				{
					return true;
				}

				if ( this.MaxUntranslatedWordsEnabled && untranslatedWords > this.MaxUntranslatedWords )
				{
					return true;
				}
			}

			return false;
		}

		public void EnsureUniquePackageNames()
		{
			// Names are checked only against package files already in TargetFolder, not against
			// the other names in this list.
			foreach ( PackageData pd in _packages )
			{
				pd.Name = GetUniquePackageName( pd.Name );
			}
		}

		public bool PackageFileExists( string packageName )
		{
			return File.Exists( Path.Combine( this.TargetFolder, packageName + FileTypes.ProjectPackageFileExtension ) );
		}

		public void SplitIntoPackages()
		{
			// Each call rebuilds the list from scratch and discards any packages added or renamed
			// earlier.
			_packages = new List<PackageData>();

			if ( this.SplitOptions == ProjectPackageSplitOptions.NoSplit )
			{
				// NoSplit gives one package, named after the project, that holds all of
				// ProjectFiles; the word limits are ignored.
				PackageData data = new PackageData( this.Project.Name );
				data.DueDate = this.Project.DueDate;
				data.ExpectedFileStatus = null;
				data.ProjectFiles.AddRange( ProjectFiles );
				_packages.Add( data );
				return;
			}

			Dictionary< Garletor.Core.Globalization.Language, PackageData > languagePackageDatasDict = new Dictionary< Garletor.Core.Globalization.Language, PackageData >();

			foreach ( Garletor.Core.Globalization.Language targetLanguage in Project.TargetLanguages )
			{
				// One candidate package per target language: project "Demo" with ISO code "de"
				// gives "Demo_de".
				PackageData data = new PackageData( Project.Name + "_" + targetLanguage.IsoCode );
				data.DueDate = Project.DueDate;
				data.ExpectedFileStatus = null;
                languagePackageDatasDict[targetLanguage] = data;
			}

			foreach( IProjectFile projectFile in ProjectFiles )
			{
				ILocalizableFile file = projectFile as ILocalizableFile;
				if ( file != null && !file.IsSource )
				{
					// Every non-source localizable file's language must be a target language, or
					// this lookup throws KeyNotFoundException.
					PackageData data = languagePackageDatasDict[ file.Language ];
					data.ProjectFiles.Add( file );
				}
			}

			// Walking the target languages again keeps package order equal to
			// Project.TargetLanguages and drops languages that got no files.
			foreach ( Garletor.Core.Globalization.Language targetLanguage in Project.TargetLanguages )
			{
				PackageData data = languagePackageDatasDict[ targetLanguage ];
				if ( data.ProjectFiles.Count > 0 )
				{
					_packages.Add( data );
				}
			}

			// Splitting happens before the remaining files are added below, so those files never
			// count toward the limits.
			if ( this.MaxWordsEnabled || this.MaxUntranslatedWordsEnabled )
			{
				_packages = SplitPackages( _packages );
			}

			foreach ( ILanguageFile lf in ProjectFiles )
			{
				ILocalizableFile file = lf as ILocalizableFile;
				if ( file == null || file.IsSource )
				{
					foreach ( PackageData pd in _packages ) 
					{
						// A file joins every package whose first file has the same language, so
						// all split parts of one language receive it. Each package is non-empty
						// here, so index 0 exists.
						if ( ( (ILanguageFile) pd.ProjectFiles[0] ).Language.Equals( lf.Language ) )
						{
							pd.ProjectFiles.Add( lf );
						}
					}
				}
			}
		}

		private string GetUniquePackageName( string baseName )
		{
			// If the folder does not exist, nothing can clash and the base name is returned
			// unchanged.
			if ( !Directory.Exists( TargetFolder ) )
			{
				return baseName;
			}

			string result = baseName;
			int index = 1;
			while ( this.PackageFileExists( result ) )
			{
				// With "Demo" and "Demo_1" already present as package files, the loop ends with
				// "Demo_2".
				result = baseName + "_" + index++;
			}

			return result;
		}

		private List<PackageData> SplitPackages( List<PackageData> packages )
		{
			List<PackageData> result = new List<PackageData>();

			foreach ( PackageData pd in packages )
			{
				result.AddRange( SplitPackage( pd ) );
			}

			return result;
		}

		/// <summary>
		/// Greedy packing: files are sorted largest first by total words if that limit is on, else
		/// by untranslated words. Each new part starts with the largest remaining file and keeps
		/// taking files while every enabled limit has room.
		/// </summary>
		private List<PackageData> SplitPackage( PackageData pd )
		{
			List<PackageData> result = new List<PackageData>();

			List<ITranslatableFile> tfs = new List<ITranslatableFile>();
			foreach ( IProjectFile projectFile in pd.ProjectFiles )
			{
				ITranslatableFile tf = projectFile as ITranslatableFile;
				if ( tf != null )
				{
					// Only ITranslatableFile entries are packed; other files in pd are not carried
					// into the parts.
					tfs.Add( tf );
				}
			}

			if ( this.MaxWordsEnabled )
			{
				tfs.Sort( new WordsComparer() );
			}
			else
			{
				tfs.Sort(new UntranslatedWordsComparer());
			}

			while ( tfs.Count > 0 )
			{
				ITranslatableFile tf = tfs[0];

				// Parts are numbered by appending 1, 2 and so on directly to the name, giving
				// Demo_de1, Demo_de2.
				PackageData newPackage = new PackageData( pd.Name + ( result.Count + 1 ) );
				newPackage.DueDate = pd.DueDate;
				newPackage.ExpectedFileStatus = pd.ExpectedFileStatus;
				// The first file is taken even if it alone exceeds a limit, so an oversized file
				// gets a part of its own and every file is placed.
				newPackage.ProjectFiles.Add( tf );
				result.Add( newPackage );
				tfs.RemoveAt(0);
				int words = tf.WordCount.Total;
				int untranslatedWords = tf.WordCount.Untranslated;

				// With MaxWords 1000 and files of 700, 400 and 200 words, part 1 takes 700 and
				// then 200 (900 in total), since 400 would make 1100. Part 2 takes 400.
				while ( tfs.Count > 0 && 
					( !this.MaxWordsEnabled || words < this.MaxWords ) &&
					( !this.MaxUntranslatedWordsEnabled || untranslatedWords < this.MaxUntranslatedWords ) )
				{
					int index = this.FindBestNextPackageFileIndex( words, untranslatedWords, tfs );
					if ( index == -1 )
					{
						break;
					}

					ITranslatableFile ntf = tfs[ index ];
					tfs.RemoveAt( index );
					newPackage.ProjectFiles.Add( ntf );
					words += ntf.WordCount.Total;
					untranslatedWords += ntf.WordCount.Untranslated;
				}
			}

			// When nothing had to be split, the single part keeps the original name without a
			// number.
			if ( result.Count == 1 )
			{
				result[0].Name = pd.Name;
			}

			return result;
		}

		/// <summary>
		/// Scans every remaining file and keeps overwriting bestIndex, so it returns the highest
		/// index that fits all enabled limits. Under the descending sort that is the smallest
		/// fitting file; it returns -1 when none fits.
		/// </summary>
		private int FindBestNextPackageFileIndex( int words, int untranslatedWords, List<ITranslatableFile> tfs )
		{
			int result = 0;
			int bestIndex = -1;

			for ( ; result < tfs.Count; result++ )
			{
				// A file fits when the sum does not exceed the limit, so reaching MaxWords exactly
				// is allowed.
				bool wordsFit = !this.MaxWordsEnabled || !( words + tfs[result].WordCount.Total > this.MaxWords );
				bool untranslatedWordsFit = ( !this.MaxUntranslatedWordsEnabled || !( untranslatedWords + tfs[ result ].WordCount.Untranslated > this.MaxUntranslatedWords ) );

				if ( wordsFit && untranslatedWordsFit )
				{
					bestIndex = result;
				}
			}

			return bestIndex;
		}

		public List<PackageData> Packages
		{
			get { return _packages; }
		}

		public PackageData AddNewPackage()
		{
			// The name is a formatted resource string given the new package's 1-based position,
			// for example 4 when three packages exist.
			PackageData data = new PackageData( string.Format( StringResources.CreateProjectPackagePreviewPage_NewPackage, this.Packages.Count + 1 ) );
			data.DueDate = this.Project.DueDate;
			data.ExpectedFileStatus = null;
			this.Packages.Add( data );
			return data;
		}

		public CreateProjectPackageProgressAction[] CreateCreateProjectPackageActions()
		{
			// One action per package in list order, all writing to the current TargetFolder.
			CreateProjectPackageProgressAction[] actions = new CreateProjectPackageProgressAction[_packages.Count];

			for ( int i = 0; i < actions.Length; i++ )
			{
				actions[i] = new CreateProjectPackageProgressAction( Project, _packages[i], this.TargetFolder );
			}

			return actions;
		}

		/// <summary>
		/// Orders by total word count, largest first.
		/// </summary>
		class WordsComparer : IComparer<ITranslatableFile >
		{
			#region IComparer<TranslatableFile> Members
			public int Compare(ITranslatableFile x, ITranslatableFile y)
			{
				return y.WordCount.Total.CompareTo( x.WordCount.Total ); // Sort higher word counts first
			}
			#endregion
		}

		/// <summary>
		/// Orders by untranslated word count, largest first; used when only the untranslated limit
		/// is enabled.
		/// </summary>
		class UntranslatedWordsComparer : IComparer<ITranslatableFile>
		{
			#region IComparer<TranslatableFile> Members
			public int Compare(ITranslatableFile x, ITranslatableFile y)
			{
				return y.WordCount.Untranslated.CompareTo( x.WordCount.Untranslated ); // Sort higher word counts first
			}
			#endregion
		}
	}
}

/*
 * Wraps one project file or task file as a row object for file lists, exposing its properties with
 * fallback values. Setting ProjectFile recasts it to the language, localizable and translatable
 * interfaces and caches its latest revision, auxiliary files and verification reports. Most
 * getters then branch on those cached casts, returning defaults such as null, 0, -1 or
 * DateTime.MaxValue when a cast is null. Setting TaskFile goes through the ProjectFile setter.
 * LanguagePair pairs the project's source language with the file's language.
 */
using System; 
using System.ComponentModel.Design; 
using System.Windows.Forms; 

using Garletor.Desktop.Common; 
using Garletor.ProjectApi; 
using Garletor.ProjectApi.Settings; 
using Garletor.Core.Globalization; 

using Garletor.Desktop.Studio.Common.Resources; 

namespace Garletor.Desktop.Studio.Common
{
	public class FileListItem
	{
		/// <summary>
		/// This field is assigned only through TaskFile. For an item built from a project file it
		/// stays null, so the TaskFile* getters throw.
		/// </summary>
		private ITaskFile              _taskFile; 
		private IProjectFile           _projectFile; 
		private ILanguageFile          _languageFile; 
		private ILocalizableFile       _localizableFile; 
		private ITranslatableFile      _translatableFile; 
		/// <summary>
		/// These values are read once in the ProjectFile setter; the getters use them without
		/// querying the file again.
		/// </summary>
		private IFileRevision          _latestFileRevision; 
		private IAuxiliaryFile[]       _auxiliaryFiles; 
		private IAuxiliaryFile         _verificationReport; 
		private IAuxiliaryFile         _sTagVerificationReport; 

		public FileListItem(IProjectFile projectFile)
		{
			this.ProjectFile = projectFile;
		}

		public FileListItem(ITaskFile taskFile)
		{
			this.TaskFile = taskFile;
		}

		public IProjectFile ProjectFile
		{
			get
			{
				return _projectFile;
			}

			set
			{
				// A null value makes every cast null, so the fallbacks apply, but getters that
				// read _projectFile directly, such as Guid and Size, then throw.
				_projectFile = value; 

				_languageFile         = _projectFile as ILanguageFile; 
				_localizableFile      = _projectFile as ILocalizableFile; 
				_translatableFile     = _projectFile as ITranslatableFile; 

				if (_localizableFile != null)
				{
					_latestFileRevision = _localizableFile.LatestRevision; 
				}
				else
				{
					_latestFileRevision = null; 
				}

				if (_translatableFile != null)
				{
					_auxiliaryFiles = _translatableFile.AuxiliaryFiles;
					// FindVerificationReports reads the _auxiliaryFiles field, so that field has
					// to be assigned on the line above first.
					FindVerificationReports(_translatableFile, 
						                    out _verificationReport, out _sTagVerificationReport);
				}
				else
				{
					_auxiliaryFiles      = new IAuxiliaryFile[0]; 
					_verificationReport  = null; 
					_sTagVerificationReport = null; 
				}

				// This hook runs only after all cached fields reflect the new file.
				OnProjectFileChanged(); 
			}
		}

		protected virtual void OnProjectFileChanged()
		{
		}

		/// <summary>
		/// A later match overwrites an earlier one, so the last auxiliary file of each kind wins. A
		/// file that passes the first check is never tested as an S-tag report.
		/// </summary>
		private void FindVerificationReports(
			ITranslatableFile translatableFile, 
			out IAuxiliaryFile verificationReport, 
			out IAuxiliaryFile sTagVerificationReport)
		{
			verificationReport = null; 
			sTagVerificationReport = null; 

			foreach (IAuxiliaryFile auxiliaryFile in _auxiliaryFiles)
			{
				if (VerificationHelper.IsVerificationReport(auxiliaryFile))
				{
					verificationReport = auxiliaryFile; 
				}
				else if (VerificationHelper.IsSTagVerificationReport(auxiliaryFile))
				{
					sTagVerificationReport = auxiliaryFile; 
				}
			}
		}

		public ITaskFile TaskFile
		{
			get
			{
				return _taskFile;
			}

			set
			{
				_taskFile = value;
				// The file is derived from the task, and a null task throws here.
				this.ProjectFile = _taskFile.ProjectFile;
			}
		}

		// interface properties
		public ILanguageFile LanguageFile
		{
			get
			{
				return _languageFile;
			}
		}

		public ILocalizableFile LocalizableFile
		{
			get
			{
				return _localizableFile;
			}
		}

		public ITranslatableFile TranslatableFile
		{
			get
			{
				return _translatableFile;
			}
		}

		public Guid Guid
		{
			get 
			{ 
				return _projectFile.Guid; 
			} 
		}
		public string Name
		{
			get 
			{ 
				return _projectFile.Filename; 
			} 
		}
		public string Path 
		{
			get 
			{ 
			    // For example, a PathInProject of "docs\a.txt" gives "\docs\a.txt".
			    return @"\" + _projectFile.PathInProject; 
			} 
		}
		/// <summary>
		/// The latest revision's filename is preferred, and the project filename is used when there
		/// is no revision.
		/// </summary>
		public string ActualName 
		{
			get 
			{ 
				if (_latestFileRevision == null)
				{
					return _projectFile.Filename; 
				}
				else
				{
					return _latestFileRevision.Filename; 
				}
			} 
		}
		public int VersionNumber 
		{
			get 
			{ 
				if (_latestFileRevision == null)
				{
					// An item without a revision reports version 1.
					return 1; 
				}
				else
				{
					return _latestFileRevision.RevisionNumber; 
				}
			} 
		}
		public string StatusName
		{
			get 
			{ 
				if (_localizableFile == null)
				{
					return StringResources.FileListControl_StatusColumn_Constant; 
				}
				else
				{
					return _localizableFile.Status.Name; 
				}
			} 
		}

		public IFileStatus Status
		{
			get 
			{ 
				if (_localizableFile == null)
				{
					return null; 
				}
				else
				{
					return _localizableFile.Status; 
				}
			} 

			// The setter re-reads LatestRevision live rather than using the cached revision. It
			// does nothing for a non-localizable file or a file with no revision.
			set 
			{ 
				if (_localizableFile != null)
				{
					IFileRevision latestRevision = _localizableFile.LatestRevision; 

					if (latestRevision != null)
					{
						latestRevision.Status = value; 
					}
				}
			} 
		}
		public long Size 
		{
			get 
			{ 
				return _projectFile.Size; 
			} 
		}
		public int WordCount 
		{
			get 
			{ 
				// It returns -1 when there is no translatable file or no WordCount object, which
				// keeps this case apart from a real count of zero.
				if (_translatableFile == null || _translatableFile.WordCount == null)
					return -1; 

				return _translatableFile.WordCount.Total; 
			} 
		}
		public int UntranslatedWordCount 
		{
			get 
			{ 
				if (_translatableFile == null || _translatableFile.WordCount == null)
					return -1; 

				return _translatableFile.WordCount.Untranslated; 
			} 
		}
		public string Type 
		{
			get 
			{ 
				return _projectFile.FileTypeName; 
			} 
			set 
			{ 
				_projectFile.FileTypeName = value; 
			} 
		}
		public FileRole Role
		{
			get 
			{ 
				return _projectFile.FileRole; 
			} 
			set 
			{ 
				_projectFile.FileRole = value; 
			}
		}
		public int Lcid 
		{
			get 
			{ 
				if (_languageFile == null)
				{
					// A file that is not a language file reports 0.
					return 0; 
				}
				else
				{
					return _languageFile.Language.Lcid; 
				}
			} 
		}
		public IFileTypeInformation FilterTypeInformation
		{
			get 
			{ 
				return _projectFile.FileTypeInformation; 
			} 
			set 
			{ 
				_projectFile.FileTypeInformation = value; 
			} 
		}

		public string TaskFileErrorMessage
		{
			get 
			{ 
				return _taskFile.ErrorMessage; 
			}
		}
		public bool TaskFileFailed
		{
			get 
			{ 
				return _taskFile.Failed; 
			}
		}
		public bool TaskFileIsCompleted
		{
			get 
			{ 
				return _taskFile.IsCompleted; 
			}
		}
		public FilePurpose TaskFilePurpose
		{
			get 
			{ 
				return _taskFile.Purpose; 
			}
		}

		public LanguagePair LanguagePair 
		{ 
			get 
			{ 
				// A new pair is built on every read. The LanguagePair constructor throws when
				// LanguageFile is null.
				return new LanguagePair(this.LanguageFile); 
			} 
		}

		public IAuxiliaryFile[] AuxiliaryFiles
		{
			get 
			{ 
				return _auxiliaryFiles;
			} 
		}

		public IAuxiliaryFile VerificationReport
		{
			get 
			{ 
				// When there is no ordinary verification report, the S-tag report is returned
				// instead, and the result can be null.
				if (_verificationReport == null)
				{
					return _sTagVerificationReport;
				}
				else
				{
					return _verificationReport;
				}
			} 
		}

		public IFileStatus TargetFileStatus
		{ 
			get 
			{ 
				if (_localizableFile == null)
				{
					return null;
				}
				else
				{
					return _localizableFile.TargetFileStatus;
				}
			} 
			set 
			{
				if (_localizableFile != null)
				{
					_localizableFile.TargetFileStatus = value; 
				}
			} 
		}

		public DateTime DueDate 
		{ 
			get 
			{ 
				if (_localizableFile == null)
				{
					// DateTime.MaxValue compares later than any real date.
					return DateTime.MaxValue; 
				}
				else
				{
					return _localizableFile.DueDate; 
				}
			} 
			set 
			{ 
				if (_localizableFile != null)
				{
					_localizableFile.DueDate = value; 
				}
			} 
		}

		public string ImportedProjectPackage 
		{ 
			get 
			{ 
				IProjectPackageImport[] projectPackageImports = this.ProjectFile.ProjectPackageImportOperations; 
				
				// The last entry's name is used. With no imports, the resource "none" text is
				// returned.
				if (projectPackageImports.Length > 0)
				{
					return projectPackageImports[projectPackageImports.Length - 1].Name; 
				}

				return StringResources.FileListControl_ProjectPackageColumn_None; 
			} 
		}

		public string CreatedProjectPackage 
		{ 
			get 
			{ 
				IProjectPackageCreation projectPackageCreation = this.ProjectFile.CurrentProjectPackage; 
				
				if (projectPackageCreation != null)
				{
					return projectPackageCreation.Name; 
				}

				return StringResources.FileListControl_ProjectPackageColumn_None; 
			} 
		}

		public DateTime CurrentProjectPackageDueDate 
		{ 
			get 
			{ 
				if (_localizableFile == null)
				{
					return DateTime.MaxValue; 
				}
				else
				{
					return _localizableFile.CurrentProjectPackageDueDate; 
				}
			} 
			set 
			{ 
				if (_localizableFile != null)
				{
					_localizableFile.CurrentProjectPackageDueDate = value; 
				}
			} 
		}

		public IFileStatus CurrentProjectPackageTargetFileStatus
		{ 
			get 
			{ 
				if (_localizableFile == null)
				{
					return null; 
				}
				else
				{
					return _localizableFile.CurrentProjectPackageTargetFileStatus;
				}
			} 
			set 
			{
				if (_localizableFile != null)
				{
					_localizableFile.CurrentProjectPackageTargetFileStatus = value; 
				}
			} 
		}

		public IBilingualReferenceFile PreviousBilingualFile 
		{
			get 
			{
				// These previous-file members always return fixed values, and the setter discards
				// what it is given.
				return null;
			}
		}

		public object PreviousBilingualFileReviewed 
		{ 
			get 
			{ 
				return false;
			} 
			set 
			{
			}
		}

		public string CheckedOutTo 
		{ 
			get 
			{
				// The result is null when the file is not localizable or has no check-out record.
				if (_localizableFile == null || _localizableFile.CheckedOutTo == null)
				{
					return null;
				}
				else
				{
					return _localizableFile.CheckedOutTo.UserId;
				}
			} 
		}
	}

	/// <summary>
	/// Holds the project's source language together with the file's target language.
	/// </summary>
	public class LanguagePair
	{
		Language _sourceLanguage; 
		Language _targetLanguage; 

		public LanguagePair(ILanguageFile languageFile)
		{
			_sourceLanguage = languageFile.Project.SourceLanguage; 

			// A source file gets a Language built from 0 as its target instead of its own
			// language.
			if (languageFile.IsSource)
				_targetLanguage = new Language(0); 
			else
				_targetLanguage = languageFile.Language; 
		}

		public Language SourceLanguage
		{
			get
			{
				return _sourceLanguage;
			}
		}
		
		public Language TargetLanguage
		{
			get
			{
				return _targetLanguage; 
			}
		}
	}
}

/*
 * Holds one package's name, comment, due date, expected file status and file list. The list is
 * created once and has no setter, so callers add and remove files in place. ToString returns Name,
 * so list controls such as the move dialog's drop-down display the name.
 */
using System;
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
	public class PackageData
	{
		private string _name;
		private string _comment = "";
		private DateTime _dueDate;
		private IFileStatus _expectedFileStatus;
		private List<IProjectFile> _projectFiles = new List<IProjectFile>();

		public PackageData( string name )
		{
			_name = name;
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Comment
		{
			get { return _comment; }
			set { _comment = value; }
		}

		public DateTime DueDate
		{
			get { return _dueDate; }
			set { _dueDate = value; }
		}

		public IFileStatus ExpectedFileStatus
		{
			get { return _expectedFileStatus; }
			set { _expectedFileStatus = value; }
		}

		public List<IProjectFile> ProjectFiles
		{
			get { return _projectFiles; }
		}

		public override string ToString()
		{
			return Name;
		}
	}
}

using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
	/// <summary>
	/// What the open package wizard works on: the package file and its preview.
	/// </summary>
	public class OpenPackageWizardData
	{
		private string _packageFilePath;
		private IPackagePreviewInfo _packagePreviewInfo;

		/// <summary>Setting another package drops the preview of the previous one.</summary>
		public string PackageFilePath
		{
			get { return _packageFilePath; }
			set
			{
				if (_packageFilePath == value)
					return;
				_packageFilePath = value;
				if (_packagePreviewInfo != null && !_packagePreviewInfo.IsDisposed)
					_packagePreviewInfo.Dispose();
				_packagePreviewInfo = null;
			}
		}

		/// <summary>The preview of the package, read when first asked for.</summary>
		public IPackagePreviewInfo PackagePreviewInfo
		{
			get
			{
				if (_packagePreviewInfo == null)
					_packagePreviewInfo = ServerManager.Application.GetPackagePreviewInfo(_packageFilePath);
				return _packagePreviewInfo;
			}
		}

		public ImportPackageProgressAction CreateImportPackageProgressAction()
		{
			return new ImportPackageProgressAction(_packageFilePath);
		}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>
	/// Knows the program's views: Configure creates their ViewInfos and registers their link
	/// types, and the main form (the ViewDisplayManager) shows them.
	/// </summary>
	public class ViewManager
	{
		/// <summary>
		/// The ViewInfo classes of the views, by assembly-qualified name; each lives in the
		/// assembly that holds its view.
		/// </summary>
		private static readonly string[] ViewInfoTypeNames =
		{
			"Garletor.Desktop.Studio.Main.StartLinksViewInfo, Garletor.Desktop.Studio.Main",
			"Garletor.Desktop.Studio.Views.Start.StartViewInfo, Garletor.Desktop.Studio.Views",
			"Garletor.Desktop.Studio.Views.Projects.ProjectsViewInfo, Garletor.Desktop.Studio.Views",
			"Garletor.Desktop.Studio.Views.Files.FilesViewInfo, Garletor.Desktop.Studio.Views",
			"Garletor.Desktop.Studio.Views.Reports.ReportsViewInfo, Garletor.Desktop.Studio.Views",
		};

		private static ViewManager _current;

		private readonly List<ViewInfo> _viewInfoList = new List<ViewInfo>();
		private IViewDisplayManager _viewDisplayManager;

		public static ViewManager Current
		{
			get { return _current; }
			set { _current = value; }
		}

		public IViewDisplayManager ViewDisplayManager
		{
			get { return _viewDisplayManager; }
			set { _viewDisplayManager = value; }
		}

		/// <summary>
		/// The ViewInfos in the order Configure created them.
		/// </summary>
		public IList<ViewInfo> ViewInfoList
		{
			get { return _viewInfoList; }
		}

		/// <summary>
		/// Creates the ViewInfo of each view and registers its link type. A ViewInfo whose
		/// assembly can't be loaded is logged and left out.
		/// </summary>
		public void Configure()
		{
			_viewInfoList.Clear();
			foreach (string typeName in ViewInfoTypeNames)
			{
				Type type = Type.GetType(typeName);
				if (type == null)
				{
					Logging.DefaultLog.Error("View info type not found: " + typeName);
					continue;
				}
				ViewInfo viewInfo = (ViewInfo)Activator.CreateInstance(type);
				LinkType.RegisterLinkType(viewInfo.LinkType);
				_viewInfoList.Add(viewInfo);
			}
		}

		/// <summary>
		/// The ViewInfo of the given ViewInfo class, or null.
		/// </summary>
		public ViewInfo GetViewInfo(Type viewInfoType)
		{
			foreach (ViewInfo viewInfo in _viewInfoList)
			{
				if (viewInfoType.IsInstanceOfType(viewInfo))
					return viewInfo;
			}
			return null;
		}

		/// <summary>
		/// The ViewInfo registered under the link type's UrlPart, or null.
		/// </summary>
		public ViewInfo GetViewInfo(LinkType linkType)
		{
			if ((object)linkType == null)
				return null;
			foreach (ViewInfo viewInfo in _viewInfoList)
			{
				if (viewInfo.LinkType.UrlPart == linkType.UrlPart)
					return viewInfo;
			}
			return null;
		}

		/// <summary>
		/// The ViewInfos grouped by GroupId, the groups in ascending GroupId order.
		/// </summary>
		public ArrayList[] GetViewInfoGroups()
		{
			SortedList<int, ArrayList> groups = new SortedList<int, ArrayList>();
			foreach (ViewInfo viewInfo in _viewInfoList)
			{
				ArrayList group;
				if (!groups.TryGetValue(viewInfo.GroupId, out group))
				{
					group = new ArrayList();
					groups.Add(viewInfo.GroupId, group);
				}
				group.Add(viewInfo);
			}
			ArrayList[] result = new ArrayList[groups.Count];
			groups.Values.CopyTo(result, 0);
			return result;
		}
	}
}

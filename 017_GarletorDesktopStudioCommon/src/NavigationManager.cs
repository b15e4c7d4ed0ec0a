/*
 * Routes links to handlers registered per link type, and keeps a back/forward history and a
 * favorites list. Navigate calls the link type's INavigationHandler and then records the link,
 * except for Back and Forward, which only raise Navigation. History is kept newest first, with
 * _historyIndex marking the current entry, so going back raises the index. Favorites are loaded
 * from UserSettings and saved back on each change.
 */
using System;
using System.Collections;
using System.Drawing.Design;

using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	public class NavigationManager
	{
		//Public events
		public event NavigationEventHandler Navigation;
		public event EventHandler FavoritesChanged;

		//Private data
		Hashtable _handlers;   //LinkType -> INavigationHandler
		ArrayList _history;    //of Link
		LinkCollection _favorites;
		/// <summary>
		/// -1 until the first recording; afterwards the position of the current entry.
		/// </summary>
		int _historyIndex = -1;
		int _maxHistorySize = 50;

		public NavigationManager()
		{
			_handlers = new Hashtable();
			_history = new ArrayList();
			_favorites = (LinkCollection)UserSettings.Get("favorites");
			if (_favorites == null)
			{
				_favorites = new LinkCollection();
			}
			_favorites.Changed += new LinkCollectionChangedHandler(Favorites_Changed);
		}

		public bool CanNavigateBack
		{
			get
			{
				// An older entry must exist past the current one; e.g. with 3 entries, back works
				// at index 0 or 1 but not at 2.
				return ((_historyIndex >= 0) && (_historyIndex < (_history.Count-1)));
			}
		}

		public bool CanNavigateForward
		{
			get 
			{
				// True only when the current entry is not the newest one.
				return _historyIndex > 0;
			}
		}

		public void RegisterHandler(INavigationHandler handler, LinkType linkType)
		{
			_handlers[linkType] = handler;
		}

		public void Navigate(Link link)
		{
			Navigate(link, true);
		}

		public void RecordNavigation(Link link)
		{
			// Records without calling any handler; the Navigation event reports HandledByManager
			// as false.
			RecordNavigation(link, false);
		}

		public bool Back()
		{
			if (this.CanNavigateBack)
			{
				_historyIndex++;
				Navigate((Link)_history[_historyIndex], false);
				return true;
			}

			return false;
		}

		public bool Forward()
		{
			if (this.CanNavigateForward)
			{
				_historyIndex--;
				Navigate((Link)_history[_historyIndex], false);
				return true;
			}

			return false;
		}

		//
		// properties
		//

		/// <summary>
		/// User's favorite locations
		/// </summary>
		public LinkCollection Favorites
		{
			get 
			{
				return _favorites;
			}
		}

		/// <summary>
		/// Fires when Navigate() is called
		/// </summary>
		protected void OnNavigate(Link link, bool handledByManager)
		{
			if (Navigation != null)
			{
				NavigationEventArgs e = new NavigationEventArgs(link, handledByManager);
				Navigation(this, e);
			}
		}

		protected void OnFavoritesChanged()
		{
			// The whole collection is saved on every change before listeners are notified.
			UserSettings.Set("favorites", _favorites);
			if (FavoritesChanged != null)
			{
				FavoritesChanged(this, EventArgs.Empty);
			}
		}

		//Navigate implementation
		void Navigate(Link link, bool record)
		{
			//Resolve the handler for the link
			INavigationHandler handler = (INavigationHandler)_handlers[link.LinkType];
			// With no handler for the link type, a NavigationException carrying the link is thrown
			// and history is left unchanged.
			if (handler != null)
			{
				if (link.LinkType.NavigateToServer)
				{
					handler.Navigate(link);
				}
				else
				{
					handler.Navigate(link);
				}

				if (record)
				{
					RecordNavigation(link, true);
				}
				else
				{
					OnNavigate(link, true);
				}
			}
			else
			{
				//No handler found
				throw  new NavigationException(link);
			}
		}

		public	void RecordNavigation(Link link, bool handledByManager)
		{	
			// Drops the newer entries ahead of the current one. E.g. [C,B,A] at index 1 (showing
			// B): RemoveRange(0,1) removes C, then D is inserted, giving [D,B,A] at index 0.
			if ((_historyIndex > 0) && (_historyIndex > 0))
			{
				//Throw away all former navigation
				_history.RemoveRange(0, _historyIndex);
			}

			_history.Insert(0, link);
			_historyIndex = 0;

			// E.g. 51 entries with a limit of 50: RemoveRange(50, 1) drops the oldest link.
			if (_history.Count > _maxHistorySize)
			{
				_history.RemoveRange(_maxHistorySize, _history.Count - _maxHistorySize);
				}
			OnNavigate(link, handledByManager);
			}

		void Favorites_Changed(LinkCollection c, LinkCollectionChangedEventArgs e)
		{
			OnFavoritesChanged();
		}
	}

	public class NavigationException : Exception
	{
		Link _target;

		public NavigationException(Link target)
		{
			_target = target;
		}

		public Link Target
		{
			get
			{
				return _target;
			}
		}
	}

	public class NavigationEventArgs : EventArgs
	{
		Link _link;
		bool _handledByManager;

		public NavigationEventArgs(Link link, bool handledByManager)
		{
			_link = link;
			_handledByManager = handledByManager;
		}

		/// <summary>
		/// The link which has been (or will be) navigated to
		/// </summary>
		public Link Link
		{
			get 
			{
				return _link;
			}
		}

		/// <summary>
		/// Will the navigation be handled by the NavigationManager itself?
		/// </summary>
		public bool HandledByManager
		{
			get 
			{
				return _handledByManager;
			}
		}
	}

}

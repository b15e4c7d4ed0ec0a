/*
 * Connects .NET handlers for a COM object's events by subscribing sink helpers to one connection
 * point found on the object given to the constructor. The connection point is looked up only when
 * a handler is added and none is held, and the helper list is created at the same moment. Each add
 * makes a fresh helper, advises it, keeps the returned cookie and the one handler, and appends it
 * to the shared list. Each remove finds the first helper holding an equal handler for that event
 * and unadvises its cookie. Removing the last helper releases the connection point and nulls both
 * fields, so the next add starts again from the lookup.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Drarovex.Interop.TagEditor
{
[ClassInterface(ClassInterfaceType.None)]
internal sealed partial class _IApplicationEvents_EventProvider : _IApplicationEvents_Event, IDisposable
{
/// <summary>
/// Keeps the source only as a connection point container and does no COM work yet. The lookup waits
/// until the first handler is added.
/// </summary>
public _IApplicationEvents_EventProvider(Object source)
{
// A source that does not implement IConnectionPointContainer throws InvalidCastException here. A
// null source is stored as null and fails later, when Init calls FindConnectionPoint on it.
m_ConnectionPointContainer = (IConnectionPointContainer)source;
}

/// <summary>
/// Holds the container for the object's lifetime. Init reads it each time the connection point has
/// to be found again after a full release.
/// </summary>
private IConnectionPointContainer m_ConnectionPointContainer;

/// <summary>
/// Holds one sink helper per successful add, in the order they were added. It is null before the
/// first add and again after the last helper is removed. Every remove method checks it for null
/// first.
/// </summary>
private ArrayList m_aEventSinkHelpers;

/// <summary>
/// Holds the single connection point that every helper is advised on. It is null before the first
/// add and after the last remove, and each add method tests it to decide whether Init must run.
/// </summary>
private IConnectionPoint m_ConnectionPoint;

/// <summary>
/// Called only from the add methods, with the instance lock held and the connection point null. It
/// sets the connection point and a new empty helper list together, so the two fields are either
/// both set or both null.
/// </summary>
private void Init()
{
IConnectionPoint ppCP = null;
// The interface ID of the event interface is built from this fixed 16-byte array. The container is
// asked for a connection point matching this ID.
Guid val = new Guid(new byte[16]
{
236,
2,
150,
137,
23,
31,
221,
64,
136,
201,
31,
180,
238,
254,
88,
145
});
// The ComTypes declaration returns no HRESULT, so a container that lacks this interface raises an
// exception here. In that case m_ConnectionPoint stays null, and the calling add method records
// nothing.
m_ConnectionPointContainer.FindConnectionPoint(ref val, out ppCP);
m_ConnectionPoint = (IConnectionPoint)ppCP;
// Creating the list here, rather than in the constructor, means a full release followed by a new
// add always starts with an empty list.
m_aEventSinkHelpers = new ArrayList();
}

/// <summary>
/// Every add method follows this pattern. Adding the same handler twice makes two helpers with two
/// cookies, so the handler stays subscribed until it has been removed twice.
/// </summary>
public void add_OnBeforeOpen(_IApplicationEvents_OnBeforeOpenEventHandler handler)
{
// Locking on the instance serializes every add and remove. This keeps the lazy Init, the list and
// the release step consistent across threads.
Monitor.Enter(this);
try
{
// This is true on the very first add and again after the last remove released the connection
// point.
if (m_ConnectionPoint == null)
{
Init();
}
// A separate helper per handler means each subscription owns its own cookie. A single handler can
// then be unadvised without touching the others.
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
// Advise runs before anything is recorded. If it throws, the helper is never added to the list,
// and the finally block still releases the lock.
m_ConnectionPoint.Advise((object)val, out pdwCookie);
// The cookie is the only key Unadvise accepts, so it must be stored on the helper that the remove
// method will later find.
val.m_dwCookie = pdwCookie;
val.m_OnBeforeOpenDelegate = handler;
// The list position has no meaning beyond search order, because removal scans from the start.
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Every remove method follows this pattern. It removes at most one subscription per call and does
/// nothing when no helper holds an equal handler.
/// </summary>
public void remove_OnBeforeOpen(_IApplicationEvents_OnBeforeOpenEventHandler handler)
{
Monitor.Enter(this);
try
{
// A null list means no handler is currently subscribed, either because none was ever added or
// because the last one was removed. Returning early avoids touching a null connection point.
if (m_aEventSinkHelpers == null)
{
return;
}
// The count is read before RemoveAt, so the last-helper test further down compares against the
// size the list had before this removal.
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
// This is a linear scan from index 0 that stops at the first match. With duplicates, the
// earliest-added helper for this handler is the one removed.
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
// Helpers made for other events leave this field null and are skipped. Delegate equality matches
// on the same target and method, so a null handler never matches anything.
if (val.m_OnBeforeOpenDelegate != null && val.m_OnBeforeOpenDelegate.Equals((object)(_IApplicationEvents_OnBeforeOpenEventHandler)handler))
{
break;
}
num++;
// Falling off the end leaves the list and the connection point unchanged. Example: with a count of
// 2 and no match, num reaches 2 and the method returns.
if (num >= count)
{
return;
}
}
// The helper is taken out of the list before its cookie is unadvised.
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
// Example: with a count of 1, removing the only helper leaves the list empty, so everything is
// released. With a count of 3, two helpers remain and the connection point is kept.
if (count <= 1)
{
// The runtime's reference to the connection point is released here, because no subscriptions
// remain on it.
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
// Nulling both fields restores the initial state. The next add will call Init and look up a fresh
// connection point.
m_aEventSinkHelpers = null;
}
}
}
finally
{
// The lock is released whether the method returns early, breaks out of the loop, or throws from
// Unadvise or the release call.
Monitor.Exit(this);
}
}

/// <summary>
/// Stores the handler in the helper's before-save-bilingual slot. The Init, Advise and record steps
/// follow the same order as every other add.
/// </summary>
public void add_OnBeforeSaveBilingual(_IApplicationEvents_OnBeforeSaveBilingualEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnBeforeSaveBilingualDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Only helpers whose before-save-bilingual slot holds an equal handler can match. Removing the
/// final helper of any event releases the shared connection point.
/// </summary>
public void remove_OnBeforeSaveBilingual(_IApplicationEvents_OnBeforeSaveBilingualEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnBeforeSaveBilingualDelegate != null && val.m_OnBeforeSaveBilingualDelegate.Equals((object)(_IApplicationEvents_OnBeforeSaveBilingualEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// A helper made here carries only this one handler, with its own cookie from Advise.
/// </summary>
public void add_OnBeforeSaveBilingualAs(_IApplicationEvents_OnBeforeSaveBilingualAsEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnBeforeSaveBilingualAsDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Searches the same shared list as every other remove. A helper added for a different event is
/// skipped because its slot for this event is null.
/// </summary>
public void remove_OnBeforeSaveBilingualAs(_IApplicationEvents_OnBeforeSaveBilingualAsEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnBeforeSaveBilingualAsDelegate != null && val.m_OnBeforeSaveBilingualAsDelegate.Equals((object)(_IApplicationEvents_OnBeforeSaveBilingualAsEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// If Init throws because the lookup fails, no helper is created and the lock is still released by
/// finally.
/// </summary>
public void add_OnBeforeSaveTargetAs(_IApplicationEvents_OnBeforeSaveTargetAsEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnBeforeSaveTargetAsDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Example: if this handler was added twice, the first call removes the earlier helper and
/// unadvises its cookie, and the later helper keeps firing until a second call.
/// </summary>
public void remove_OnBeforeSaveTargetAs(_IApplicationEvents_OnBeforeSaveTargetAsEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnBeforeSaveTargetAsDelegate != null && val.m_OnBeforeSaveTargetAsDelegate.Equals((object)(_IApplicationEvents_OnBeforeSaveTargetAsEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The list and the connection point are shared across all events. A handler added here keeps the
/// connection alive for handlers of every other event.
/// </summary>
public void add_OnBeforeClose(_IApplicationEvents_OnBeforeCloseEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnBeforeCloseDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Removing a handler that was never added leaves everything untouched, because the scan ends
/// without a match.
/// </summary>
public void remove_OnBeforeClose(_IApplicationEvents_OnBeforeCloseEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnBeforeCloseDelegate != null && val.m_OnBeforeCloseDelegate.Equals((object)(_IApplicationEvents_OnBeforeCloseEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Advise hands the helper to the COM object. Only after Advise succeeds is the cookie stored and
/// the helper kept.
/// </summary>
public void add_OnBeforeQuit(_IApplicationEvents_OnBeforeQuitEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnBeforeQuitDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The count read before removal decides the release. If this was the last helper of any kind, the
/// connection point is released.
/// </summary>
public void remove_OnBeforeQuit(_IApplicationEvents_OnBeforeQuitEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnBeforeQuitDelegate != null && val.m_OnBeforeQuitDelegate.Equals((object)(_IApplicationEvents_OnBeforeQuitEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Runs Init first only when no connection point is held, which also covers an add that follows a
/// full release.
/// </summary>
public void add_OnAfterOpen(_IApplicationEvents_OnAfterOpenEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnAfterOpenDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Delegate equality decides the match, so passing a new delegate for the same method and target
/// removes the stored subscription.
/// </summary>
public void remove_OnAfterOpen(_IApplicationEvents_OnAfterOpenEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnAfterOpenDelegate != null && val.m_OnAfterOpenDelegate.Equals((object)(_IApplicationEvents_OnAfterOpenEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Each call adds exactly one entry to the list, whether or not an equal handler is already stored.
/// </summary>
public void add_OnAfterSaveBilingual(_IApplicationEvents_OnAfterSaveBilingualEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnAfterSaveBilingualDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// After the match, the entry is removed by index and its stored cookie is passed to Unadvise.
/// </summary>
public void remove_OnAfterSaveBilingual(_IApplicationEvents_OnAfterSaveBilingualEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnAfterSaveBilingualDelegate != null && val.m_OnAfterSaveBilingualDelegate.Equals((object)(_IApplicationEvents_OnAfterSaveBilingualEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The handler is assigned after the cookie, both on a helper that is not yet in the list.
/// </summary>
public void add_OnAfterSaveTargetAs(_IApplicationEvents_OnAfterSaveTargetAsEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnAfterSaveTargetAsDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// With a null list the method returns immediately, so removing before any add is harmless.
/// </summary>
public void remove_OnAfterSaveTargetAs(_IApplicationEvents_OnAfterSaveTargetAsEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnAfterSaveTargetAsDelegate != null && val.m_OnAfterSaveTargetAsDelegate.Equals((object)(_IApplicationEvents_OnAfterSaveTargetAsEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The subscription persists until a matching remove or disposal, because the list keeps the helper
/// referenced.
/// </summary>
public void add_OnAfterClose(_IApplicationEvents_OnAfterCloseEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnAfterCloseDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// If other helpers remain after this one is removed, the connection point and list stay as they
/// are for later adds and removes.
/// </summary>
public void remove_OnAfterClose(_IApplicationEvents_OnAfterCloseEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnAfterCloseDelegate != null && val.m_OnAfterCloseDelegate.Equals((object)(_IApplicationEvents_OnAfterCloseEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Adding after everything was released starts with a freshly created, empty list from Init.
/// </summary>
public void add_OnBeforeOpenFile(_IApplicationEvents_OnBeforeOpenFileEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnBeforeOpenFileDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The scan compares only the before-open-file slot. An equal handler registered under a different
/// event is not affected.
/// </summary>
public void remove_OnBeforeOpenFile(_IApplicationEvents_OnBeforeOpenFileEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnBeforeOpenFileDelegate != null && val.m_OnBeforeOpenFileDelegate.Equals((object)(_IApplicationEvents_OnBeforeOpenFileEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The handler is stored in the helper's cancel-open slot, and the helper is appended to the end of
/// the shared list.
/// </summary>
public void add_OnCancelOpen(_IApplicationEvents_OnCancelOpenEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnCancelOpenDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// A null handler returns without change, because stored null slots are skipped and a non-null
/// delegate never equals null.
/// </summary>
public void remove_OnCancelOpen(_IApplicationEvents_OnCancelOpenEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnCancelOpenDelegate != null && val.m_OnCancelOpenDelegate.Equals((object)(_IApplicationEvents_OnCancelOpenEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The lock is held through Init and Advise, so two threads adding at once cannot both look up a
/// connection point.
/// </summary>
public void add_OnCancelOpenFile(_IApplicationEvents_OnCancelOpenFileEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnCancelOpenFileDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Only the first matching helper is unadvised, and the index advances past helpers made for other
/// events.
/// </summary>
public void remove_OnCancelOpenFile(_IApplicationEvents_OnCancelOpenFileEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnCancelOpenFileDelegate != null && val.m_OnCancelOpenFileDelegate.Equals((object)(_IApplicationEvents_OnCancelOpenFileEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Each successful call grows the shared list by one and gives the COM object one more advised
/// sink.
/// </summary>
public void add_OnCancelSaveBilingual(_IApplicationEvents_OnCancelSaveBilingualEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnCancelSaveBilingualDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The release happens only when the list held a single entry before this removal. Otherwise only
/// this helper's cookie is unadvised.
/// </summary>
public void remove_OnCancelSaveBilingual(_IApplicationEvents_OnCancelSaveBilingualEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnCancelSaveBilingualDelegate != null && val.m_OnCancelSaveBilingualDelegate.Equals((object)(_IApplicationEvents_OnCancelSaveBilingualEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The cookie returned by Advise is kept with the helper so that the matching remove can unadvise
/// exactly this subscription.
/// </summary>
public void add_OnCancelSaveTargetAs(_IApplicationEvents_OnCancelSaveTargetAsEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnCancelSaveTargetAsDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Example: with helpers for three different events in the list, only the one whose
/// cancel-save-target-as slot equals the handler is removed.
/// </summary>
public void remove_OnCancelSaveTargetAs(_IApplicationEvents_OnCancelSaveTargetAsEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnCancelSaveTargetAsDelegate != null && val.m_OnCancelSaveTargetAsDelegate.Equals((object)(_IApplicationEvents_OnCancelSaveTargetAsEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Creates, advises and records a helper carrying only the cancel-close handler.
/// </summary>
public void add_OnCancelClose(_IApplicationEvents_OnCancelCloseEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnCancelCloseDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Returns without change when nothing is subscribed or when no helper holds an equal cancel-close
/// handler.
/// </summary>
public void remove_OnCancelClose(_IApplicationEvents_OnCancelCloseEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnCancelCloseDelegate != null && val.m_OnCancelCloseDelegate.Equals((object)(_IApplicationEvents_OnCancelCloseEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Follows the shared order: find the connection point if needed, advise, store cookie and handler,
/// then append.
/// </summary>
public void add_OnCancelQuit(_IApplicationEvents_OnCancelQuitEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnCancelQuitDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// When the matched helper was the only entry, both shared fields return to null after the release.
/// </summary>
public void remove_OnCancelQuit(_IApplicationEvents_OnCancelQuitEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnCancelQuitDelegate != null && val.m_OnCancelQuitDelegate.Equals((object)(_IApplicationEvents_OnCancelQuitEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The preview-source handler gets its own helper and cookie. Adding it twice yields two separate
/// subscriptions.
/// </summary>
public void add_OnPreviewSource(_IApplicationEvents_OnPreviewSourceEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnPreviewSourceDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Scans from the start, so the oldest equal preview-source subscription is the one removed.
/// </summary>
public void remove_OnPreviewSource(_IApplicationEvents_OnPreviewSourceEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnPreviewSourceDelegate != null && val.m_OnPreviewSourceDelegate.Equals((object)(_IApplicationEvents_OnPreviewSourceEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The connection point found by an earlier add is reused, so only the Advise call reaches the COM
/// object.
/// </summary>
public void add_OnPreviewTarget(_IApplicationEvents_OnPreviewTargetEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnPreviewTargetDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The match is tested on the preview-target slot alone. Equal handlers stored under other events
/// stay subscribed.
/// </summary>
public void remove_OnPreviewTarget(_IApplicationEvents_OnPreviewTargetEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnPreviewTargetDelegate != null && val.m_OnPreviewTargetDelegate.Equals((object)(_IApplicationEvents_OnPreviewTargetEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The quit handler is recorded only after Advise returns a cookie for its helper.
/// </summary>
public void add_OnQuit(_IApplicationEvents_OnQuitEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnQuitDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Removing the last remaining quit helper, when no other helpers exist, releases the connection
/// point.
/// </summary>
public void remove_OnQuit(_IApplicationEvents_OnQuitEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnQuitDelegate != null && val.m_OnQuitDelegate.Equals((object)(_IApplicationEvents_OnQuitEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Each call adds one more helper with the dual-preview handler in its slot and leaves existing
/// helpers untouched.
/// </summary>
public void add_OnBeforePreviewDual(_IApplicationEvents_OnBeforePreviewDualEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnBeforePreviewDualDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The scan ends without change when no helper's before-preview-dual slot equals the handler.
/// </summary>
public void remove_OnBeforePreviewDual(_IApplicationEvents_OnBeforePreviewDualEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnBeforePreviewDualDelegate != null && val.m_OnBeforePreviewDualDelegate.Equals((object)(_IApplicationEvents_OnBeforePreviewDualEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// With the lock held, this either finds the connection point or reuses the existing one before
/// advising the helper.
/// </summary>
public void add_OnBeforePreviewSource(_IApplicationEvents_OnBeforePreviewSourceEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnBeforePreviewSourceDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The helper is taken out of the list and its cookie unadvised. A release follows only if it was
/// the sole entry.
/// </summary>
public void remove_OnBeforePreviewSource(_IApplicationEvents_OnBeforePreviewSourceEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnBeforePreviewSourceDelegate != null && val.m_OnBeforePreviewSourceDelegate.Equals((object)(_IApplicationEvents_OnBeforePreviewSourceEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The stored helper keeps the handler reachable until a matching remove or disposal.
/// </summary>
public void add_OnBeforePreviewTarget(_IApplicationEvents_OnBeforePreviewTargetEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnBeforePreviewTargetDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Example: if the list holds a before-preview-target helper at index 2, indices 0 and 1 are
/// skipped and index 2 is removed.
/// </summary>
public void remove_OnBeforePreviewTarget(_IApplicationEvents_OnBeforePreviewTargetEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnBeforePreviewTargetDelegate != null && val.m_OnBeforePreviewTargetDelegate.Equals((object)(_IApplicationEvents_OnBeforePreviewTargetEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The cancel-preview-dual handler is attached through a new helper advised on the shared
/// connection point.
/// </summary>
public void add_OnCancelPreviewDual(_IApplicationEvents_OnCancelPreviewDualEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnCancelPreviewDualDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// An unknown handler leaves both the list and the connection point as they were.
/// </summary>
public void remove_OnCancelPreviewDual(_IApplicationEvents_OnCancelPreviewDualEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnCancelPreviewDualDelegate != null && val.m_OnCancelPreviewDualDelegate.Equals((object)(_IApplicationEvents_OnCancelPreviewDualEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Duplicate registrations of the same handler each get their own cookie and their own list entry.
/// </summary>
public void add_OnCancelPreviewSource(_IApplicationEvents_OnCancelPreviewSourceEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnCancelPreviewSourceDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// One call undoes one registration. Two equal registrations need two calls.
/// </summary>
public void remove_OnCancelPreviewSource(_IApplicationEvents_OnCancelPreviewSourceEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnCancelPreviewSourceDelegate != null && val.m_OnCancelPreviewSourceDelegate.Equals((object)(_IApplicationEvents_OnCancelPreviewSourceEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Runs Init only when no connection point is held. Otherwise it advises on the existing one.
/// </summary>
public void add_OnCancelPreviewTarget(_IApplicationEvents_OnCancelPreviewTargetEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnCancelPreviewTargetDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// When this removal empties the list, the connection point is released and both fields are
/// cleared.
/// </summary>
public void remove_OnCancelPreviewTarget(_IApplicationEvents_OnCancelPreviewTargetEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnCancelPreviewTargetDelegate != null && val.m_OnCancelPreviewTargetDelegate.Equals((object)(_IApplicationEvents_OnCancelPreviewTargetEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The helper stores the before-hide-message handler and joins the shared list after Advise
/// succeeds.
/// </summary>
public void add_OnBeforeHideMessage(_IApplicationEvents_OnBeforeHideMessageEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnBeforeHideMessageDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Helpers whose before-hide-message slot is null are skipped, so helpers made for other events are
/// never removed here.
/// </summary>
public void remove_OnBeforeHideMessage(_IApplicationEvents_OnBeforeHideMessageEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnBeforeHideMessageDelegate != null && val.m_OnBeforeHideMessageDelegate.Equals((object)(_IApplicationEvents_OnBeforeHideMessageEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Like every add, this keeps the helper and its cookie so that a later remove can unadvise the
/// same subscription.
/// </summary>
public void add_OnAfterHideMessage(_IApplicationEvents_OnAfterHideMessageEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnAfterHideMessageDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The first equal after-hide-message helper is removed by index, then unadvised using its stored
/// cookie.
/// </summary>
public void remove_OnAfterHideMessage(_IApplicationEvents_OnAfterHideMessageEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnAfterHideMessageDelegate != null && val.m_OnAfterHideMessageDelegate.Equals((object)(_IApplicationEvents_OnAfterHideMessageEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// The lock covers the whole sequence, so no remove can interleave between the Advise call and the
/// append.
/// </summary>
public void add_OnCancelHideMessage(_IApplicationEvents_OnCancelHideMessageEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_ConnectionPoint == null)
{
Init();
}
_IApplicationEvents_SinkHelper val = new _IApplicationEvents_SinkHelper();
int pdwCookie = 0;
m_ConnectionPoint.Advise((object)val, out pdwCookie);
val.m_dwCookie = pdwCookie;
val.m_OnCancelHideMessageDelegate = handler;
m_aEventSinkHelpers.Add((object)val);
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Reaching the end of the list without a match returns early, and finally still releases the lock.
/// </summary>
public void remove_OnCancelHideMessage(_IApplicationEvents_OnCancelHideMessageEventHandler handler)
{
Monitor.Enter(this);
try
{
if (m_aEventSinkHelpers == null)
{
return;
}
int count = m_aEventSinkHelpers.Count;
int num = 0;
if (0 < count)
{
_IApplicationEvents_SinkHelper val;
while (true)
{
val = (_IApplicationEvents_SinkHelper)m_aEventSinkHelpers[num];
if (val.m_OnCancelHideMessageDelegate != null && val.m_OnCancelHideMessageDelegate.Equals((object)(_IApplicationEvents_OnCancelHideMessageEventHandler)handler))
{
break;
}
num++;
if (num >= count)
{
return;
}
}
m_aEventSinkHelpers.RemoveAt(num);
m_ConnectionPoint.Unadvise(val.m_dwCookie);
if (count <= 1)
{
Marshal.ReleaseComObject((object)m_ConnectionPoint);
m_ConnectionPoint = null;
m_aEventSinkHelpers = null;
}
}
}
finally
{
Monitor.Exit(this);
}
}

/// <summary>
/// Runs the type's finalization logic directly. SuppressFinalize then stops the garbage collector
/// from running it a second time for this instance.
/// </summary>
public void Dispose()
{
Finalize();
GC.SuppressFinalize(this);
}
}
}

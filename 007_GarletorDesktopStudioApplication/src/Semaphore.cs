/*
 * Wraps a Win32 kernel semaphore through P/Invoke. Deriving from WaitHandle makes it waitable with
 * WaitOne, while release and open-by-name go straight to Kernel32. Every constructor and method
 * throws Win32Exception with the last Win32 error when the native call fails.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.Threading;

namespace Garletor.Desktop.Studio.Application
{
	public sealed class Semaphore : WaitHandle
	{
		#region Win API

		const uint SEMAPHORE_ALL_ACCESS = 0x1F0003;

		[DllImport("Kernel32.dll", SetLastError = true)]
		static extern IntPtr CreateSemaphore(IntPtr lpSemaphoreAttributes, int lInitialCount, int lMaximumCount, string lpName);

		[DllImport("Kernel32.dll", SetLastError = true)]
		static extern bool ReleaseSemaphore(IntPtr hSemaphore, int lReleaseCount, out IntPtr lpPreviousCount);

		[DllImport("Kernel32.dll", SetLastError = true)]
		static extern IntPtr OpenSemaphore(uint dwDesiredAccess, bool bInheritHandle, string lpName);
		#endregion

		/// <summary>
		/// Starts full: the initial count equals maxCount.
		/// </summary>
		public Semaphore(int maxCount)
		{
			Handle = CreateSemaphore(IntPtr.Zero, maxCount, maxCount, null);

			if (Handle == IntPtr.Zero)
				throw new Win32Exception(Marshal.GetLastWin32Error());
		}

		public Semaphore(int initialCount, int maxCount)
		{
			Handle = CreateSemaphore(IntPtr.Zero, initialCount, maxCount, null);

			if (Handle == IntPtr.Zero)
				throw new Win32Exception(Marshal.GetLastWin32Error());
		}

		/// <summary>
		/// Named semaphores are shared across processes: creating one with a name that already
		/// exists returns the existing object.
		/// </summary>
		public Semaphore(int maxCount, string name)
		{
			Handle = CreateSemaphore(IntPtr.Zero, maxCount, maxCount, name);

			if (Handle == IntPtr.Zero)
				throw new Win32Exception(Marshal.GetLastWin32Error());
		}

		public Semaphore(int initialCount, int maxCount, string name)
		{
			Handle = CreateSemaphore(IntPtr.Zero, initialCount, maxCount, name);

			if (Handle == IntPtr.Zero)
				throw new Win32Exception(Marshal.GetLastWin32Error());
		}

		/// <summary>
		/// Leaves Handle unset; used only by OpenSemaphore, which assigns it afterwards.
		/// </summary>
		Semaphore()
		{
		}

		/// <summary>
		/// Returns the count from before the release: with a count of 2, it returns 2 and leaves 3.
		/// Releasing past the maximum throws.
		/// </summary>
		public int ReleaseSemaphore()
		{
			IntPtr prev;

			if (!ReleaseSemaphore(Handle, 1, out prev))
				throw new Win32Exception(Marshal.GetLastWin32Error());

			return prev.ToInt32();
		}

		public int ReleaseSemaphore(int count)
		{
			IntPtr prev;

			if (!ReleaseSemaphore(Handle, count, out prev))
				throw new Win32Exception(Marshal.GetLastWin32Error());

			return prev.ToInt32();
		}

		/// <summary>
		/// Opens an existing named semaphore with full access; the handle is not inheritable.
		/// </summary>
		public static Semaphore OpenSemaphore(string name)
		{
			Semaphore semaphore = new Semaphore();

			semaphore.Handle = OpenSemaphore(SEMAPHORE_ALL_ACCESS, false, name);

			if (semaphore.Handle == IntPtr.Zero)
				throw new Win32Exception(Marshal.GetLastWin32Error());

			return semaphore;
		}
	}
}

using System;
using System.Runtime.InteropServices;

namespace PTEMEAMS.Tools
{
	public class Tools
	{
		public class Mutex
		{
			private const int ERROR_ALREADY_EXISTS = 183;

			[DllImport("coredll.dll")]
			private static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, bool bInitialOwner, string lpName);

			[DllImport("coredll.dll")]
			private static extern int GetLastError();

			/// <summary>
			/// Creates the named mutex, which the process keeps until it ends. Returns false when
			/// another running process holds it already.
			/// </summary>
			public static bool CreateMutex(string name)
			{
				CreateMutex(IntPtr.Zero, true, name);
				return GetLastError() != ERROR_ALREADY_EXISTS;
			}
		}
	}
}

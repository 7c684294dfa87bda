using System;
using System.Runtime.InteropServices;

namespace PocketMeasureConverter
{
	/// <summary>
	/// PROCESS_INFORMATION, filled by CreateProcess of coredll.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class ProcessInfo
	{
		public IntPtr hProcess;
		public IntPtr hThread;
		public int dwProcessId;
		public int dwThreadId;
	}
}

/*
 * Declares P/Invoke entry points into user32 and kernel32 for finding windows and bringing them to
 * the foreground, enumerating child windows, reading and writing window text, changing parents,
 * querying ancestors, bounds and visibility, and setting the calling thread's locale. Window
 * handles are typed as int throughout, so callers pass and receive them as 32-bit integers.
 */
using System;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;

namespace PlayerGUI
{
	/// <summary>
	/// Класс-обертка для Win API.
	/// </summary>
	[ComVisible( false )]
	public static class Win32
	{
		/// <summary>
		/// Fields follow the Win32 RECT order Left, Top, Right, Bottom with sequential layout, so
		/// GetWindowRect writes the edges straight into them; Right and Bottom are coordinates, not
		/// width and height.
		/// </summary>
		[ComVisible( false )]
		public struct myRECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		};

		[DllImport("User32.dll", EntryPoint = "FindWindow")]
		public static extern int FindWindow(string lpClassName, string lpWindowName);

		[DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
		public static extern int GetForegroundWindow();

		[DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
		public static extern int SetForegroundWindow(int hWnd);

		/// <summary>
		/// The callback is passed as a Delegate and marshaled to a function pointer; it must stay
		/// referenced until EnumChildWindows returns.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "EnumChildWindows")]
		public static extern bool EnumChildWindows(int hWndParent, Delegate lpEnumFunc, int lParam);

		[DllImport("User32.dll", EntryPoint = "SetWindowText")]
		public static extern int SetWindowText(int hWnd, string s);

		/// <summary>
		/// Copies at most nMaxCount characters, counting the terminating null, into s; size it from
		/// GetWindowTextLength plus one.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "GetWindowText")]
		public static extern int GetWindowText(int hWnd, StringBuilder s, int nMaxCount);


		[DllImport("User32.dll", EntryPoint = "GetWindowTextLength")]
		public static extern int GetWindowTextLength(int hwnd);

		[DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
		public static extern int GetDesktopWindow();

		[DllImport("User32.dll", EntryPoint = "SetParent")]
		public static extern int SetParent(int hWndChild, int hWndNewParent);

		[DllImport("User32.dll", EntryPoint = "GetParent")]
		public static extern int GetParent(int hWnd);

		/// <summary>
		/// Which ancestor GetAncestor returns.
		/// </summary>
		public enum GetAncestor_Flags : uint
		{
			/// <summary>
			/// Values match the Win32 GA_ constants; cast to uint when calling GetAncestor.
			/// </summary>
			GA_PARENT = 1,
			GA_ROOT = 2,
			GA_ROOTOWNER = 3
		}

		[DllImport("User32.dll", EntryPoint = "GetAncestor")]
		public static extern int GetAncestor(int hWnd, uint gaFlags);

		[DllImport("user32.dll", EntryPoint = "GetWindowRect")]
		public static extern bool GetWindowRect(int hWnd, ref Rectangle lpRect);

		[DllImport("user32.dll", EntryPoint = "GetWindowRect")]
		public static extern bool GetWindowRect(int hWnd, ref myRECT lpRect);

		[DllImport("user32.dll", EntryPoint = "GetClientRect")]
		public static extern bool GetClientRect(int hWnd, ref Rectangle lpRect);

		[DllImport("user32.dll", EntryPoint = "GetWindow")]
		public static extern int GetWindow(int hWnd, uint wCmd);

		[DllImport("user32.dll", EntryPoint = "IsWindowVisible")]
		public static extern bool IsWindowVisible(int hWnd);

		/// <summary>
		/// Changes the locale of the calling thread only.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "SetThreadLocale")]
		public static extern bool SetThreadLocale(uint nLocale);

	}
}

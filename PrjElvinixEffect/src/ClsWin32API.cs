/*
 * Declares the user32 and kernel32 functions the program calls for window bounds, moving a window,
 * drawing a window into a device context and high-resolution timing, plus the RECT layout they
 * share.
 */
using System;
using System.Runtime.InteropServices;

namespace PrjElvinixEffect
{
	/// <summary>
	/// Win32 API 定義
	/// </summary>
	public class ClsWin32API
	{
		/// <summary>
		/// 矩形
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			/// <summary>
			/// Right and Bottom are exclusive edges, so Width and Height are plain differences:
			/// Left 10 and Right 110 give a width of 100.
			/// </summary>
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;

			/// <summary>幅</summary>
			public int Width { get { return Right - Left; } }
			/// <summary>高さ</summary>
			public int Height { get { return Bottom - Top; } }
		}

		[DllImport("user32.dll")]
		public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

		[DllImport("user32.dll")]
		public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, int bRepaint);

		[DllImport("user32.dll")]
		public static extern bool PrintWindow(IntPtr hWnd, IntPtr hdcBlt, int nFlags);

		[DllImport("kernel32.dll")]
		public static extern bool QueryPerformanceCounter(ref long lpPerformanceCount);

		[DllImport("kernel32.dll")]
		public static extern bool QueryPerformanceFrequency(ref long lpFrequency);
	}
}

using System;
using System.Runtime.InteropServices;

namespace dalneVia
{
	internal class Win32
	{
		[DllImport("User32.dll", SetLastError=false, ExactSpelling=false)]
		internal static extern int	SendMessage(IntPtr hwnd, uint wMsg, IntPtr wParam, IntPtr lParam);

		[DllImport("User32.dll", ExactSpelling=true,SetLastError=true)]
		internal static extern Bool	ScrollWindow(IntPtr hWnd, int xDelta, int yDelta, ref RECT rct, ref RECT clipRct);

		[DllImport("gdi32.dll", ExactSpelling=true,SetLastError=true)]
		internal static extern Bool	BitBlt(IntPtr dcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr dcSource, int nXSrc, int nYSrc, TernaryRasterOperations dwRop);
		
		[DllImport("user32.dll")]
		internal static extern IntPtr GetDC(IntPtr hwnd);

		[DllImport("user32.dll")]
		internal static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

		internal enum WM_MSG : int
		{
			WM_LBUTTONDOWN = 0x201,
			WM_LBUTTONUP = 0x202,
			WM_PAINT = 0xf,
			WM_PRINT = 0x317,
			WM_PRINTCLIENT = 0x318
		}
		
		internal struct RECT
		{
			public int  Left; 
			public int  Top; 
			public int  Right; 
			public int  Bottom;
		}
		
		/// <summary>
		/// Packs two 16-bit words into one int, the low word masked to 16 bits so a negative value
		/// cannot spill into the high word. MakeLong(10, 20) = 0x0014000A = 1310730, and
		/// MakeLong(-1, 0) = 0xFFFF.
		/// </summary>
		internal static int MakeLong(int LoWord, int HiWord)
		{
			return (HiWord << 16) |	(LoWord & 0xffff);
		}
		
		/// <summary>
		/// Flags combine with OR, e.g. MkLButton | MkShift = 0x0005.
		/// </summary>
		[Flags]
		internal enum MkButton:int
		{
			MkLButton	= 0x0001,
			MkRButton	= 0x0002,
			MkShift		= 0x0004,
			MkControl	= 0x0008,
			MkMButton	= 0x0010,
		}

		internal enum TernaryRasterOperations : int
		{
			SRCCOPY		= 0x00CC0020, /* dest = source*/
			SRCPAINT		= 0x00EE0086, /* dest = source OR dest*/
			SRCAND		= 0x008800C6, /* dest = source AND dest*/
			SRCINVERT		= 0x00660046, /* dest = source XOR dest*/
			SRCERASE		= 0x00440328, /* dest = source AND (NOT dest )*/
			NOTSRCCOPY	= 0x00330008, /* dest = (NOT source)*/
			NOTSRCERASE	= 0x001100A6, /* dest = (NOT src) AND (NOT dest)*/
			MERGECOPY		= 0x00C000CA, /* dest = (source AND pattern)*/
			MERGEPAINT	= 0x00BB0226, /* dest = (NOT source) OR dest*/
			PATCOPY		= 0x00F00021, /* dest = pattern*/
			PATPAINT		= 0x00FB0A09, /* dest = DPSnoo*/
			PATINVERT		= 0x005A0049, /* dest = pattern XOR dest*/
			DSTINVERT		= 0x00550009, /* dest = (NOT dest)*/
			BLACKNESS		= 0x00000042, /* dest = BLACK*/
			WHITENESS		= 0x00FF0062,  /* dest = WHITE*/
		}
		
		/// <summary>
		/// Backed by int so that it matches the 4-byte Win32 BOOL return value.
		/// </summary>
		public enum Bool:int
		{
			False = 0,
			True = 1
		}
	}
}

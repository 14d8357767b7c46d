/*
 * P/Invoke declarations for winmm, kernel32 and user32, plus small wrappers used by the other
 * library classes. The wrappers play WAV files and system sounds asynchronously, read the C:
 * volume serial number, restore and activate a window, and set a window's owner. Several raw
 * declarations and constants are public for callers to use directly. The wrappers ignore the
 * native return values.
 */
using System.Text;				// stringbuilder
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WELBELIX.CommonLibrary
{
	public class Win32Api
	{
		/// <summary>
		/// Both return nonzero on success. Frequency is counts per second, so elapsed seconds are
		/// (end - start) / frequency.
		/// </summary>
		[DllImport ("kernel32.dll")]
		public static extern int QueryPerformanceCounter(out long performanceCount);

		[DllImport ("kernel32.dll")]
		public static extern int QueryPerformanceFrequency(out long frequency);

		/// <summary>
		/// This ANSI entry point takes a file name. The byte[] overload is passed a null-terminated
		/// buffer built by PlayWavFile.
		/// </summary>
		[DllImport("winmm.dll", EntryPoint="sndPlaySoundA", CharSet=CharSet.Ansi)]
		private static extern bool PlaySound(byte [] wfname, int fuSound);

		/// <summary>
		/// PlaySystemNotification passes neither SND_ALIAS nor SND_FILENAME, so PlaySound decides
		/// how the name is resolved.
		/// </summary>
		[DllImport("winmm.dll", CharSet=CharSet.Ansi)]
		private static extern bool PlaySound(string pszSound, uint hmod, uint fdwSound);

		// (From Winmm.h)
		private struct SoundFlags {
			/// <summary>
			/// Of these flags, only SND_ASYNC is used in this class.
			/// </summary>
			public const int SND_SYNC = 0x0000; /* play synchronously (default) */ 
			public const int SND_ASYNC = 0x0001; /* play asynchronously */ 
			public const int SND_NODEFAULT = 0x0002; /* silence (!default) if sound not found */ 
			public const int SND_MEMORY = 0x0004; /* pszSound points to a memory file */ 
			public const int SND_LOOP = 0x0008; /* loop the sound until next sndPlaySound */ 
			public const int SND_NOSTOP = 0x0010; /* don't stop any currently playing sound */ 
			public const int SND_NOWAIT = 0x00002000; /* don't wait if the driver is busy */ 
			public const int SND_ALIAS = 0x00010000; /* name is a registry alias */ 
			public const int SND_ALIAS_ID = 0x00110000; /* alias is a predefined ID */ 
			public const int SND_FILENAME = 0x00020000; /* name is file name */ 
			public const int SND_RESOURCE = 0x00040004; /* name is resource name or atom */ 
			public const int SND_PURGE = 0x40; /* purge non-static events for task */ 
			public const int SND_APPLICATION = 0x80; /* look for application specific association */
		};

		/// <summary>
		/// The maximum-length and flags outputs are passed as 0, that is null pointers, so they are
		/// not requested.
		/// </summary>
		[DllImport("kernel32.dll", CharSet=CharSet.Auto)]
		private static extern bool GetVolumeInformation(string lpRootPathName, [Out] StringBuilder lpVolumeNameBuffer, int nVolumeNameSize, ref int lpVolumeSerialNumber, int lpMaximumComponentLength, int lpFileSystemFlags, [Out] StringBuilder lpFileSystemNameBuffer, int nFileSystemNameSize);

		[DllImport("user32.dll")]
		private static extern bool IsIconic(System.IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern bool SetForegroundWindow(System.IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern bool ShowWindowAsync(System.IntPtr hWnd, int nCmdShow);
		
		/// <summary>
		/// With GWL_HWNDPARENT, this call changes a window's owner.
		/// </summary>
		[DllImport("user32.dll", SetLastError=true)]
		public static extern int SetWindowLong(System.IntPtr hWnd, int nIndex, int dwNewLong);

		[DllImport("user32.dll")]
		public static extern int SendMessage(System.IntPtr hWnd, int msg, int wParam, int lParam);

		[DllImport("user32.dll")]
		public static extern System.IntPtr SendMessage(HandleRef hWnd, int msg, System.IntPtr wParam, System.IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern bool PostMessage(System.IntPtr hWnd, int msg, int wParam, int lParam);

		[DllImport("user32.dll")]
		public static extern bool ClientToScreen(System.IntPtr hWnd, ref POINT point);

		[DllImport("user32.dll")]
		public static extern bool ScreenToClient(System.IntPtr hWnd, ref POINT point);

		/// <summary>
		/// Sequential layout matches the native POINT of two 32-bit ints. ClientToScreen and
		/// ScreenToClient convert it in place through ref.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct POINT
		{
			public int X;
			public int Y;
		}

		/// <summary>
		/// Message and key-state values for SendMessage and PostMessage. BCM_SETSHIELD is the
		/// button message that shows or hides the elevation shield icon.
		/// </summary>
		public const int WM_LBUTTONDOWN = 0x0201;
		public const int MK_LBUTTON = 0x0001;
		public const int BCM_SETSHIELD = 0x160C;

		struct WindowLong
		{
			/// <summary>
			/// These are SetWindowLong indexes; only GWL_HWNDPARENT is used here.
			/// </summary>
			public const int GWL_WNDPROC = -4;
			public const int GWL_HINSTANCE = -6;
			public const int GWL_HWNDPARENT = -8;
			public const int GWL_STYLE = -16;
			public const int GWL_EXSTYLE = -20;
			public const int GWL_USERDATA = -21;
			public const int GWL_ID = -12;
		}
		
		public Win32Api()
		{

		}

		public static void PlayWavFile(string fileName)
		{
			byte [] lpszBuf = new byte [256];                                
			// Encodes with the default ANSI code page and appends a terminator, because the byte[]
			// overload is not marshalled as a string.
			lpszBuf = System.Text.Encoding.Default.GetBytes(fileName + "\0");
			PlaySound(lpszBuf, SoundFlags.SND_ASYNC);

		}
		
		public static void PlaySystemNotification(string systemSoundName)
		{
			PlaySound(systemSoundName,  0, (uint)SoundFlags.SND_ASYNC);


		}
		
		public static int GetVolumeSerialNumber()
		{
			int serial = 0;
			StringBuilder volumeName = new StringBuilder(256), fileSystemName = new StringBuilder(256);
			// Always queries the root of C:. serial stays 0 if the call fails, since its return
			// value is ignored.
			GetVolumeInformation(@"C:\", volumeName, volumeName.Capacity, ref serial, 0, 0, fileSystemName, fileSystemName.Capacity);
			return serial;
		}

		public static void ShowPreviousInstance(System.IntPtr hWnd)
		{
			// A minimized window is restored first, because SetForegroundWindow does not
			// un-minimize it. ShowWindowAsync does not wait for the target window's thread.
			if (IsIconic(hWnd))
			{
				ShowWindowAsync(hWnd, 9); // the SW_RESTORE option from the WINUSER.H file.
			} 
			SetForegroundWindow(hWnd);
		}

		public static void SetWindowOwner(System.IntPtr hWndOwnedWindow, System.IntPtr hWndOwnerWindow)
		{
			// Writes the owner handle into the owned window's GWL_HWNDPARENT slot.
			SetWindowLong(hWndOwnedWindow, (int)WindowLong.GWL_HWNDPARENT, (int)hWndOwnerWindow);
                }
        }
}

/*
 * Plays WAV files and named system sounds through Win32Api, and picks a click sound by probing
 * several OS-specific WAV paths. PlayClickSound first tries the path that matches the detected
 * Windows version. If that file is absent, it tries the three paths in a fixed order until one
 * exists. Every path goes through PlayWavSound, which does nothing for a missing file.
 */
using System.IO;
using Microsoft.Win32;
using WELBELIX.CommonLibrary;

namespace WELBELIX.CommonLibrary
{
	public class MultimediaLibrary
	{
		public MultimediaLibrary()
		{
		}

		/// <summary>
		/// A missing file gives silence rather than an error. Playback is requested asynchronously,
		/// so the call returns before the sound ends.
		/// </summary>
		public static void PlayWavSound(string fileName)
		{
			if (File.Exists(fileName))
			{
				Win32Api.PlayWavFile(fileName);
			}
		}

		public static void PlaySystemSound(string systemSoundName)
		{
			Win32Api.PlaySystemNotification(systemSoundName);
		}

		/// <summary>
		/// If the version-specific file is missing, the fallback tries the XP, 2000 and legacy
		/// paths in that order and stops at the first that exists, so at most one click is started.
		/// </summary>
		public static void PlayClickSound()
		{
			bool soundPlayed = false;

			if (EnvironmentLibrary.GetIsWindowsXPOrSibling())
			{
				soundPlayed = PlayWindowsXPClickSound();
			}
			else if (EnvironmentLibrary.GetIsWindows2000())
			{
				soundPlayed = PlayWindows2000ClickSound();
			}
			else
			{
				soundPlayed = PlayWindowsLegacyClickSound();
			}
		
			if (!soundPlayed)
			{
				if (PlayWindowsXPClickSound())
				{
					return;
				}
				if (PlayWindows2000ClickSound())
				{
					return;
				}
				PlayWindowsLegacyClickSound();
			}
		}

		/// <summary>
		/// Returns true only when the file existed and playback was requested. PlayClickSound uses
		/// this result to end its fallback chain; the two helpers below follow the same rule.
		/// </summary>
		private static bool PlayWindowsXPClickSound()
		{
			string filePath = Path.Combine(FileLibrary.GetSystemDrive(), @"I386\CLICKERX.WAV");
			if (File.Exists(filePath))
			{
				PlayWavSound(filePath);
				return true;
			}
			return false;
		}

		private static bool PlayWindows2000ClickSound()
		{
			string filePath = Path.Combine(FileLibrary.GetWindowsDirectory(), @"Media\Utopia Close.wav");
			if (File.Exists(filePath))
			{
				PlayWavSound(filePath);
				return true;
			}
			return false;
		}

		private static bool PlayWindowsLegacyClickSound()
		{
			string filePath = Path.Combine(FileLibrary.GetWindowsDirectory(), @"Media\start.wav");
			if (File.Exists(filePath))
			{
				PlayWavSound(filePath);
				return true;
			}
			return false;
		}
	}
}

/*
 * Stand-in for the Windows DLLs that 005's DllImports call (hhctrl.ocx, winmm.dll, user32.dll,
 * kernel32.dll), which these machines lack; mono's <dllmap> in WELBELIX.CommonLibrary.dll.config
 * sends the calls here (README). The help viewer, sound device and window manager are plain
 * stand-ins: each writes what it was asked on standard error and answers success.
 * GetVolumeInformation answers the serial of the file-system volume that holds the given root.
 */
#include <stdio.h>
#include <sys/statvfs.h>

/* HtmlHelp: data is the topic's name for HH_DISPLAY_TOPIC (0), a number or a query otherwise. */
int HtmlHelp(int owner, const char *helpFile, int command, const char *data)
{
	fprintf(stderr, "HtmlHelp: %s command %d%s%s\n", helpFile, command, command == 0 ? " topic " : "", command == 0 ? data : "");
	return 1;
}

/* PlaySound: the sound's system alias name. */
int PlaySound(const char *sound, void *module, unsigned int flags)
{
	fprintf(stderr, "PlaySound: %s\n", sound);
	return 1;
}

/* sndPlaySoundA: the sound's file name. */
int sndPlaySoundA(const char *sound, unsigned int flags)
{
	return PlaySound(sound, 0, flags);
}

int IsIconic(void *window)
{
	fprintf(stderr, "IsIconic: window %p\n", window);
	return 1;
}

int ShowWindowAsync(void *window, int command)
{
	fprintf(stderr, "ShowWindowAsync: window %p command %d\n", window, command);
	return 1;
}

int SetForegroundWindow(void *window)
{
	fprintf(stderr, "SetForegroundWindow: window %p\n", window);
	return 1;
}

/* A Windows drive root such as C:\ names no path here, so it stands for the root volume. */
int GetVolumeInformation(const char *root, char *volumeName, int volumeNameSize, int *serial, int maximumComponentLength, int fileSystemFlags, char *fileSystemName, int fileSystemNameSize)
{
	struct statvfs volume;
	if (statvfs(root, &volume) != 0 && statvfs("/", &volume) != 0)
		return 0;
	*serial = (int)volume.f_fsid;
	if (volumeNameSize > 0)
		volumeName[0] = '\0';
	if (fileSystemNameSize > 0)
		fileSystemName[0] = '\0';
	return 1;
}

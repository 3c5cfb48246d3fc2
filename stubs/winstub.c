/*
 * Stand-in for the Windows desktop API (user32.dll, dwmapi.dll) on a host without Windows.
 * Mono maps the program's P/Invoke calls here through the dllmap entries of
 * PrinovoWallpaper.exe.config. The "desktop" is the file SystemParametersInfo was handed last:
 * its path is written to $WINSTUB_DESKTOP (default $HOME/.winstub-desktop).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define SPI_SETDESKWALLPAPER 0x14

static void record_path(char *buf, size_t size)
{
	const char *file = getenv("WINSTUB_DESKTOP");
	const char *home = getenv("HOME");
	if (file && *file)
		snprintf(buf, size, "%s", file);
	else
		snprintf(buf, size, "%s/.winstub-desktop", home ? home : ".");
}

int SystemParametersInfo(int uAction, int uParam, const char *lpvParam, int fuWinIni)
{
	char path[4096];
	FILE *f;
	if (uAction != SPI_SETDESKWALLPAPER)
		return 0;
	record_path(path, sizeof path);
	f = fopen(path, "w");
	if (!f)
		return 0;
	fputs(lpvParam ? lpvParam : "", f);
	fclose(f);
	return 1;
}

int SendNotifyMessage(void *hWnd, unsigned int Msg, void *wParam, void *lParam)
{
	return 1;
}

/*
 * HRESULT DwmIsCompositionEnabled(BOOL *pfEnabled): composition is never on here. The program also
 * declares it with PreserveSig=false, which Mono calls with no argument and reads the result as the
 * answer; so pfEnabled keeps the false the caller gave it, and 0 is both S_OK and "not enabled".
 */
int DwmIsCompositionEnabled(int *pfEnabled)
{
	return 0;
}

int DwmExtendFrameIntoClientArea(void *hWnd, const void *pMargins)
{
	return 0;
}

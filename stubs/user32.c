/* Stand-in for the Windows desktop (user32.dll) on Linux under Mono: only SystemParametersInfo.
   SPI_SETDESKWALLPAPER records the full path of an existing picture file as the desktop's
   wallpaper in $XDG_CONFIG_HOME/wallpaper (~/.config/wallpaper when unset).
   Build: gcc -shared -fPIC -o stubs/libuser32.so stubs/user32.c */
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/stat.h>

#define SPI_SETDESKWALLPAPER 20

int SystemParametersInfo(int uAction, int uParam, const char *lpvParam, int fuWinIni)
{
    char full[PATH_MAX], dir[PATH_MAX], record[PATH_MAX];
    const char *config = getenv("XDG_CONFIG_HOME");
    if (uAction != SPI_SETDESKWALLPAPER || !lpvParam || !realpath(lpvParam, full)) return 0;
    if (config && *config)
        snprintf(dir, sizeof dir, "%s", config);
    else
        snprintf(dir, sizeof dir, "%s/.config", getenv("HOME"));
    mkdir(dir, 0700);
    snprintf(record, sizeof record, "%s/wallpaper", dir);
    FILE *f = fopen(record, "w");
    if (!f) return 0;
    fprintf(f, "%s\n", full);
    return fclose(f) == 0;
}

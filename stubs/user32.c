/* Stand-in for Windows' user32.dll: only SystemParametersInfo, which the program calls.
   SPI_SETDESKWALLPAPER (0x0014) with a readable picture makes it the wallpaper
   by writing its path as one line to ~/.wallpaper. */
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

int SystemParametersInfo(int action, int param, const char *path, int winIni)
{
    char file[4096];
    FILE *f;
    if (action != 0x0014 || !path || access(path, R_OK) != 0)
        return 0;
    snprintf(file, sizeof file, "%s/.wallpaper", getenv("HOME"));
    if (!(f = fopen(file, "w")))
        return 0;
    fprintf(f, "%s\n", path);
    return fclose(f) == 0;
}

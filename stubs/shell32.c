/* Stand-in for the Windows shell (shell32.dll) on Linux under Mono: only SHFileOperation, as
   Form1 declares it. FO_DELETE with FOF_ALLOWUNDO moves each file into the user's trash folder,
   $XDG_DATA_HOME/Trash/files (~/.local/share/Trash/files when unset); without it the file is
   deleted. Build: gcc -shared -fPIC -o stubs/libshell32.so stubs/shell32.c */
#include <errno.h>
#include <libgen.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define FO_DELETE 3
#define FOF_ALLOWUNDO 0x40

#pragma pack(push, 1)
typedef struct {
    void *hwnd;
    unsigned int wFunc;
    const char *pFrom;
    const char *pTo;
    short fFlags;
    int fAnyOperationsAborted;
    void *hNameMappings;
    const char *lpszProgressTitle;
} SHFILEOPSTRUCT;
#pragma pack(pop)

static int make_dirs(char *path)
{
    for (char *p = path + 1; *p; p++) {
        if (*p != '/') continue;
        *p = '\0';
        if (mkdir(path, 0700) != 0 && errno != EEXIST) return -1;
        *p = '/';
    }
    return mkdir(path, 0700) != 0 && errno != EEXIST ? -1 : 0;
}

/* rename() cannot cross file systems; then the file is copied and the original removed. */
static int move_file(const char *from, const char *to)
{
    if (rename(from, to) == 0) return 0;
    if (errno != EXDEV) return -1;
    FILE *in = fopen(from, "rb"), *out = in ? fopen(to, "wb") : NULL;
    char buf[65536];
    size_t n;
    int failed = !in || !out;
    while (!failed && (n = fread(buf, 1, sizeof buf, in)) > 0)
        failed = fwrite(buf, 1, n, out) != n;
    if (in) fclose(in);
    if (out && fclose(out) != 0) failed = 1;
    return failed ? -1 : unlink(from);
}

static int recycle(const char *name)
{
    char trash[PATH_MAX], target[PATH_MAX], copy[PATH_MAX];
    const char *data = getenv("XDG_DATA_HOME");
    if (data && *data)
        snprintf(trash, sizeof trash, "%s/Trash/files", data);
    else
        snprintf(trash, sizeof trash, "%s/.local/share/Trash/files", getenv("HOME"));
    if (make_dirs(trash) != 0) return -1;
    snprintf(copy, sizeof copy, "%s", name);
    snprintf(target, sizeof target, "%s/%s", trash, basename(copy));
    return move_file(name, target);
}

int SHFileOperation(SHFILEOPSTRUCT *op)
{
    int failed = 0;
    if (op->wFunc != FO_DELETE || !op->pFrom) return 1;
    /* pFrom holds names ended by one null each; an empty name ends the list. */
    for (const char *name = op->pFrom; *name; name += strlen(name) + 1) {
        int r = (op->fFlags & FOF_ALLOWUNDO) ? recycle(name) : unlink(name);
        if (r != 0) failed = 1;
    }
    return failed;
}

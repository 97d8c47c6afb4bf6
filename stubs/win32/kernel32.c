/* Stand-in for Windows' kernel32.dll under Mono (libkernel32.so): FindFirstFile,
 * FindNextFile and FindClose, as moveQueue's RecurseDirectory calls them, listing
 * a real folder. Not used on Windows. */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <fcntl.h>
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define FILE_ATTRIBUTE_DIRECTORY 0x10
#define FILE_ATTRIBUTE_NORMAL 0x80
#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)

typedef struct { uint32_t low, high; } FILETIME;

/* Windows' WIN32_FIND_DATA, with the names as UTF-8 as Mono marshals them */
typedef struct {
    uint32_t dwFileAttributes;
    FILETIME ftCreationTime, ftLastAccessTime, ftLastWriteTime;
    uint32_t nFileSizeHigh, nFileSizeLow, dwReserved0, dwReserved1;
    char cFileName[260];
    char cAlternateFileName[14];
} WIN32_FIND_DATA;

typedef struct {
    DIR *dir;
    char folder[PATH_MAX];
    char pattern[PATH_MAX];
} search;

/* '*' and '?' without regard to case, as Windows matches names */
static int matches(const char *pattern, const char *name)
{
    if (*pattern == '\0') return *name == '\0';
    if (*pattern == '*')
    {
        for (;; name++)
        {
            if (matches(pattern + 1, name)) return 1;
            if (*name == '\0') return 0;
        }
    }
    if (*name == '\0') return 0;
    if (*pattern != '?' && tolower((unsigned char)*pattern) != tolower((unsigned char)*name)) return 0;
    return matches(pattern + 1, name + 1);
}

static FILETIME toFileTime(int64_t seconds, int64_t nanoseconds)
{
    /* 100 ns steps since 1601-01-01 */
    uint64_t ticks = (uint64_t)(seconds * 10000000 + nanoseconds / 100 + 116444736000000000LL);
    FILETIME ft = { (uint32_t)ticks, (uint32_t)(ticks >> 32) };
    return ft;
}

static int nextMatch(search *s, WIN32_FIND_DATA *data)
{
    struct dirent *entry;
    while ((entry = readdir(s->dir)) != NULL)
    {
        if (!matches(s->pattern, entry->d_name)) continue;

        char full[PATH_MAX * 2];
        struct statx st;
        snprintf(full, sizeof full, "%s/%s", s->folder, entry->d_name);
        if (statx(AT_FDCWD, full, 0, STATX_BASIC_STATS | STATX_BTIME, &st) != 0
            && statx(AT_FDCWD, full, AT_SYMLINK_NOFOLLOW, STATX_BASIC_STATS | STATX_BTIME, &st) != 0)
            continue;

        memset(data, 0, sizeof *data);
        data->dwFileAttributes = S_ISDIR(st.stx_mode) ? FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_NORMAL;
        struct statx_timestamp created = (st.stx_mask & STATX_BTIME) && st.stx_btime.tv_sec != 0 ? st.stx_btime : st.stx_ctime;
        data->ftCreationTime = toFileTime(created.tv_sec, created.tv_nsec);
        data->ftLastAccessTime = toFileTime(st.stx_atime.tv_sec, st.stx_atime.tv_nsec);
        data->ftLastWriteTime = toFileTime(st.stx_mtime.tv_sec, st.stx_mtime.tv_nsec);
        if (!S_ISDIR(st.stx_mode))
        {
            data->nFileSizeHigh = (uint32_t)(st.stx_size >> 32);
            data->nFileSizeLow = (uint32_t)st.stx_size;
        }
        strncpy(data->cFileName, entry->d_name, sizeof data->cFileName - 1);
        return 1;
    }
    return 0;
}

int FindNextFile(void *handle, WIN32_FIND_DATA *data)
{
    if (handle == NULL || handle == INVALID_HANDLE_VALUE) return 0;
    return nextMatch((search *)handle, data);
}

/* lpFileName is \\?\ + folder + \ + pattern, with Windows' separators */
void *FindFirstFile(const char *lpFileName, WIN32_FIND_DATA *data)
{
    search *s = calloc(1, sizeof *s);
    if (strncmp(lpFileName, "\\\\?\\", 4) == 0) lpFileName += 4;
    strncpy(s->folder, lpFileName, sizeof s->folder - 1);
    for (char *c = s->folder; *c; c++)
        if (*c == '\\') *c = '/';

    char *slash = strrchr(s->folder, '/');
    if (slash == NULL)
    {
        strncpy(s->pattern, s->folder, sizeof s->pattern - 1);
        strcpy(s->folder, ".");
    }
    else
    {
        strncpy(s->pattern, slash + 1, sizeof s->pattern - 1);
        if (slash == s->folder) slash++;
        *slash = '\0';
    }
    if (strcmp(s->pattern, "*.*") == 0) strcpy(s->pattern, "*");

    s->dir = opendir(s->folder);
    if (s->dir == NULL || !nextMatch(s, data))
    {
        if (s->dir != NULL) closedir(s->dir);
        free(s);
        return INVALID_HANDLE_VALUE;
    }
    return s;
}

int FindClose(void *handle)
{
    if (handle == NULL || handle == INVALID_HANDLE_VALUE) return 0;
    closedir(((search *)handle)->dir);
    free(handle);
    return 1;
}

/* Stand-in for Mono's old MONO_IOMAP=all, which this Mono no longer has: an LD_PRELOAD library
 * that turns the backslashes of Windows paths into slashes before the file calls Mono makes, so
 * the program's "Folder\\File" paths work unchanged. Every other byte is passed on as it is. */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <fcntl.h>
#include <limits.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <unistd.h>
#include <utime.h>

static const char *map(const char *path, char *buf)
{
    if (path == NULL || strchr(path, '\\') == NULL || strlen(path) >= PATH_MAX) return path;
    char *p = strcpy(buf, path);
    for (; *p; p++) if (*p == '\\') *p = '/';
    return buf;
}

#define REAL(name) static __typeof__(name) *real; if (!real) real = dlsym(RTLD_NEXT, #name)

int open(const char *path, int flags, ...)
{
    char b[PATH_MAX]; mode_t mode = 0; va_list ap;
    REAL(open);
    if (flags & (O_CREAT | O_TMPFILE)) { va_start(ap, flags); mode = va_arg(ap, mode_t); va_end(ap); }
    return real(map(path, b), flags, mode);
}

int stat(const char *path, struct stat *st) { char b[PATH_MAX]; REAL(stat); return real(map(path, b), st); }
int lstat(const char *path, struct stat *st) { char b[PATH_MAX]; REAL(lstat); return real(map(path, b), st); }
int access(const char *path, int mode) { char b[PATH_MAX]; REAL(access); return real(map(path, b), mode); }
int mkdir(const char *path, mode_t mode) { char b[PATH_MAX]; REAL(mkdir); return real(map(path, b), mode); }
int rmdir(const char *path) { char b[PATH_MAX]; REAL(rmdir); return real(map(path, b)); }
int unlink(const char *path) { char b[PATH_MAX]; REAL(unlink); return real(map(path, b)); }
int remove(const char *path) { char b[PATH_MAX]; REAL(remove); return real(map(path, b)); }
int chdir(const char *path) { char b[PATH_MAX]; REAL(chdir); return real(map(path, b)); }
int chmod(const char *path, mode_t mode) { char b[PATH_MAX]; REAL(chmod); return real(map(path, b), mode); }
DIR *opendir(const char *path) { char b[PATH_MAX]; REAL(opendir); return real(map(path, b)); }
FILE *fopen(const char *path, const char *mode) { char b[PATH_MAX]; REAL(fopen); return real(map(path, b), mode); }
char *realpath(const char *path, char *out) { char b[PATH_MAX]; REAL(realpath); return real(map(path, b), out); }
ssize_t readlink(const char *path, char *out, size_t n) { char b[PATH_MAX]; REAL(readlink); return real(map(path, b), out, n); }
int utime(const char *path, const struct utimbuf *t) { char b[PATH_MAX]; REAL(utime); return real(map(path, b), t); }
int utimes(const char *path, const struct timeval t[2]) { char b[PATH_MAX]; REAL(utimes); return real(map(path, b), t); }
int rename(const char *from, const char *to)
{
    char b1[PATH_MAX], b2[PATH_MAX];
    REAL(rename);
    return real(map(from, b1), map(to, b2));
}
int link(const char *from, const char *to)
{
    char b1[PATH_MAX], b2[PATH_MAX];
    REAL(link);
    return real(map(from, b1), map(to, b2));
}

/*
 * Stand-in for the Windows kernel32 functions that Led Layout calls, for running it under Mono on
 * Linux: the INI profile calls GetPrivateProfileString and WritePrivateProfileString, and
 * LoadLibrary, GetProcAddress and FreeLibrary for loading dxf32.dll. Built into libkernel32.so next
 * to Ledt.exe. As on Windows, paths may use '\' as separator and name files without regard to case.
 */
#include <ctype.h>
#include <dirent.h>
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define PATH_LEN 4096

/* Turns a Windows-style path into the Linux path of the file, matching each part without regard
   to case where the exact name does not exist. */
static void map_path(const char *in, char *out)
{
    char tmp[PATH_LEN];
    struct stat st;
    char *part, *save;

    snprintf(tmp, sizeof tmp, "%s", in);
    for (char *c = tmp; *c; c++)
        if (*c == '\\')
            *c = '/';
    strcpy(out, tmp[0] == '/' ? "" : ".");
    for (part = strtok_r(tmp, "/", &save); part; part = strtok_r(NULL, "/", &save)) {
        size_t len = strlen(out);
        snprintf(out + len, PATH_LEN - len, "/%s", part);
        if (stat(out, &st) == 0)
            continue;
        out[len] = '\0';
        DIR *dir = opendir(len ? out : "/");
        struct dirent *ent;
        const char *name = part;
        while (dir && (ent = readdir(dir)) != NULL) {
            if (strcasecmp(ent->d_name, part) == 0) {
                name = ent->d_name;
                break;
            }
        }
        snprintf(out + len, PATH_LEN - len, "/%s", name);
        if (dir)
            closedir(dir);
    }
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s))
        s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = '\0';
    return s;
}

/* Reads the file into lines; returns the count, or 0 for a missing or empty file. */
static int read_lines(const char *path, char ***lines)
{
    FILE *f = fopen(path, "r");
    char buf[PATH_LEN];
    int n = 0, cap = 0;

    *lines = NULL;
    if (!f)
        return 0;
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = '\0';
        if (n == cap) {
            cap = cap ? cap * 2 : 16;
            *lines = realloc(*lines, cap * sizeof(char *));
        }
        (*lines)[n++] = strdup(buf);
    }
    fclose(f);
    return n;
}

static void free_lines(char **lines, int n)
{
    for (int i = 0; i < n; i++)
        free(lines[i]);
    free(lines);
}

/* Is this line "[section]"? */
static int is_section(const char *line, const char *section)
{
    char buf[PATH_LEN];
    char *s;
    snprintf(buf, sizeof buf, "%s", line);
    s = trim(buf);
    if (s[0] != '[' || s[strlen(s) - 1] != ']')
        return 0;
    s[strlen(s) - 1] = '\0';
    return section == NULL || strcasecmp(trim(s + 1), section) == 0;
}

/* The value of "key=value" when the line holds that key, else NULL; *buf keeps the text. */
static char *key_value(const char *line, const char *key, char *buf)
{
    char *eq;
    snprintf(buf, PATH_LEN, "%s", line);
    eq = strchr(buf, '=');
    if (!eq)
        return NULL;
    *eq = '\0';
    if (strcasecmp(trim(buf), key) != 0)
        return NULL;
    return trim(eq + 1);
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret,
                            int size, const char *file)
{
    char path[PATH_LEN], buf[PATH_LEN];
    char **lines;
    const char *value = def ? def : "";
    int n, in = 0, len;

    map_path(file, path);
    n = read_lines(path, &lines);
    for (int i = 0; i < n; i++) {
        if (is_section(lines[i], NULL)) {
            in = is_section(lines[i], section);
        } else if (in) {
            char *v = key_value(lines[i], key, buf);
            if (v) {
                value = v;
                break;
            }
        }
    }
    len = 0;
    if (size > 0) {
        len = (int)strlen(value);
        if (len > size - 1)
            len = size - 1;
        memcpy(ret, value, len);
        ret[len] = '\0';
    }
    free_lines(lines, n);
    return len;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value,
                              const char *file)
{
    char path[PATH_LEN], buf[PATH_LEN];
    char **lines;
    int n, in = 0, last = -1, found = -1;
    FILE *f;

    map_path(file, path);
    n = read_lines(path, &lines);
    for (int i = 0; i < n && found < 0; i++) {
        if (is_section(lines[i], NULL)) {
            if (in)
                break;
            in = is_section(lines[i], section);
            if (in)
                last = i;
        } else if (in) {
            if (key_value(lines[i], key, buf))
                found = i;
            else if (trim(strcpy(buf, lines[i]))[0])
                last = i;
        }
    }
    f = fopen(path, "w");
    if (!f) {
        free_lines(lines, n);
        return 0;
    }
    for (int i = 0; i < n; i++) {
        if (i == found)
            fprintf(f, "%s=%s\n", key, value);
        else
            fprintf(f, "%s\n", lines[i]);
        if (i == last && found < 0)
            fprintf(f, "%s=%s\n", key, value);
    }
    if (last < 0)
        fprintf(f, "[%s]\n%s=%s\n", section, key, value);
    fclose(f);
    free_lines(lines, n);
    return 1;
}

void *LoadLibrary(const char *file)
{
    char path[PATH_LEN];
    map_path(file, path);
    return dlopen(path, RTLD_NOW);
}

void *GetProcAddress(void *module, const char *name)
{
    return dlsym(module, name);
}

int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}

/*
 * Stand-in for the Windows kernel32 INI functions GetPrivateProfileString and
 * WritePrivateProfileString, for running under Mono on Linux (src/BLL/SIIniFile.cs and
 * src/BLL/GloabConfig.cs DllImport "kernel32").
 *
 * It does what those callers use: read one key with a default; write or replace one key,
 * creating the file or the section; delete a key when the value is NULL.
 * - Every '\' in a path becomes '/', because the C# code builds paths such as
 *   Application.StartupPath + "\\SysIni.ini".
 * - Section and key names match case-insensitively (ASCII), surrounding blanks ignored.
 * - A process-wide mutex serialises calls; other processes are not locked out.
 */
#define _DEFAULT_SOURCE
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static pthread_mutex_t ini_lock = PTHREAD_MUTEX_INITIALIZER;

/* Copy of the path with '\' turned into '/'. */
static char *fix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
    {
        if (*c == '\\')
        {
            *c = '/';
        }
    }
    return p;
}

/* Whole file, NUL-terminated; NULL when it cannot be read. */
static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    char *data = NULL;
    long len;
    if (!f)
    {
        return NULL;
    }
    if (fseek(f, 0, SEEK_END) == 0 && (len = ftell(f)) >= 0 && fseek(f, 0, SEEK_SET) == 0)
    {
        data = calloc(1, (size_t)len + 1);
        if (data && fread(data, 1, (size_t)len, f) != (size_t)len)
        {
            free(data);
            data = NULL;
        }
    }
    fclose(f);
    return data;
}

static const char *trim(const char *s, size_t *n)
{
    while (*n > 0 && (*s == ' ' || *s == '\t' || *s == '\r'))
    {
        s++;
        (*n)--;
    }
    while (*n > 0 && (s[*n - 1] == ' ' || s[*n - 1] == '\t' || s[*n - 1] == '\r'))
    {
        (*n)--;
    }
    return s;
}

/* The line at s: 1 for "[name]", 2 for "name=value", 0 otherwise; *next is where the next line starts. */
static int parse_line(const char *s, const char **next, const char **name, size_t *nlen, const char **val, size_t *vlen)
{
    const char *nl = strchr(s, '\n'), *eq;
    size_t n = nl ? (size_t)(nl - s) : strlen(s);
    *next = s + n + (nl ? 1 : 0);
    s = trim(s, &n);
    if (n > 0 && s[0] == '[')
    {
        const char *close = memchr(s, ']', n);
        *nlen = close ? (size_t)(close - s - 1) : n - 1;
        *name = trim(s + 1, nlen);
        return 1;
    }
    eq = memchr(s, '=', n);
    if (!eq || s[0] == ';')
    {
        return 0;
    }
    *nlen = (size_t)(eq - s);
    *name = trim(s, nlen);
    *vlen = n - *nlen - 1;
    *val = trim(eq + 1, vlen);
    return 2;
}

static int same(const char *s, size_t n, const char *want)
{
    return strlen(want) == n && strncasecmp(s, want, n) == 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buf, int size, const char *path)
{
    char *file, *data;
    const char *s, *next, *name, *val, *found = def ? def : "";
    size_t nlen, vlen, n = strlen(found);
    int in = 0, kind;
    if (!buf || size <= 0)
    {
        return 0;
    }
    pthread_mutex_lock(&ini_lock);
    file = fix_path(path);
    data = read_file(file);
    for (s = data; s && *s; s = next)
    {
        kind = parse_line(s, &next, &name, &nlen, &val, &vlen);
        if (kind == 1)
        {
            in = same(name, nlen, section);
        }
        else if (kind == 2 && in && same(name, nlen, key))
        {
            found = val;
            n = vlen;
            break;
        }
    }
    if (n > (size_t)size - 1)
    {
        n = (size_t)size - 1;
    }
    memcpy(buf, found, n);
    buf[n] = '\0';
    free(data);
    free(file);
    pthread_mutex_unlock(&ini_lock);
    return (int)n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value,
                               const char *path)
{
    char *file, *data, *text = NULL;
    const char *s, *next, *name, *val;
    size_t nlen, vlen, len = 0;
    int in = 0, seen = 0, done = 0, kind;
    long ok = 1;
    FILE *out, *f;
    pthread_mutex_lock(&ini_lock);
    file = fix_path(path);
    data = read_file(file);
    if (data || value)
    {
        out = open_memstream(&text, &len);
        for (s = data; s && *s; s = next)
        {
            kind = parse_line(s, &next, &name, &nlen, &val, &vlen);
            if (kind == 1)
            {
                if (in && value && !done)
                {
                    /* The key was not in its section: add it after the section's last line. */
                    fprintf(out, "%s=%s\r\n", key, value);
                    done = 1;
                }
                in = same(name, nlen, section);
                seen = seen || in;
            }
            else if (kind == 2 && in && same(name, nlen, key))
            {
                /* Replace the key, or drop it when the value is NULL. */
                if (value && !done)
                {
                    fprintf(out, "%s=%s\r\n", key, value);
                }
                done = 1;
                continue;
            }
            fwrite(s, 1, (size_t)(next - s), out);
            if (next[-1] != '\n')
            {
                fputs("\r\n", out);
            }
        }
        if (value && !done)
        {
            if (!seen)
            {
                fprintf(out, "[%s]\r\n", section);
            }
            fprintf(out, "%s=%s\r\n", key, value);
        }
        fclose(out);
        f = fopen(file, "wb");
        ok = f && fwrite(text, 1, len, f) == len;
        ok = (f && fclose(f) == 0) ? ok : 0;
        free(text);
    }
    free(data);
    free(file);
    pthread_mutex_unlock(&ini_lock);
    return ok;
}

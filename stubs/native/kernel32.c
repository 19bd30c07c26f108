/*
 * Stand-in for the Windows kernel32 INI functions WritePrivateProfileString and
 * GetPrivateProfileString, for running under Mono on Linux (see src/BLL/SIIniFile.cs and
 * src/BLL/GloabConfig.cs, which DllImport "kernel32").
 *
 * - Strings arrive as UTF-8 from Mono and are kept byte for byte.
 * - Every '\' in a path becomes '/' before the file is opened, because the C# code builds
 *   paths such as Application.StartupPath + "\\SysIni.ini".
 * - Section and key names match case-insensitively (ASCII), surrounding blanks ignored.
 * - Lines starting with ';' are comments. A value in matching quotes loses the quotes on read.
 * - A file that is changed is written back with "\r\n" line ends, or with "\n" if it used only
 *   bare "\n" before. Deleting from a missing file does not create it.
 * - Duplicate sections: the first one wins. Within it, the first key wins; when a key is
 *   replaced or deleted, later duplicates of it in that section are dropped as well. A replaced
 *   key keeps its spelling from the file; a new key is added after the section's last line.
 * - GetPrivateProfileString with a NULL section lists the section names, with a NULL key the
 *   key names of the section (each name NUL-terminated, one more NUL at the end), as Windows does.
 * - A process-wide mutex serialises calls; other processes are not locked out.
 */
#define _DEFAULT_SOURCE
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

enum { LINE_OTHER, LINE_SECTION, LINE_KEY };

typedef struct
{
    int kind;
    const char *name;   /* section or key name, trimmed */
    size_t nlen;
    const char *val;    /* value, trimmed (LINE_KEY only) */
    size_t vlen;
} line_t;

typedef struct
{
    char *p;
    size_t n, cap;
    int failed;
} buf_t;

static pthread_mutex_t ini_lock = PTHREAD_MUTEX_INITIALIZER;

static void buf_add(buf_t *b, const char *s, size_t n)
{
    if (b->failed)
    {
        return;
    }
    if (b->n + n + 1 > b->cap)
    {
        size_t cap = (b->n + n + 1) * 2;
        char *p = realloc(b->p, cap);
        if (!p)
        {
            b->failed = 1;
            return;
        }
        b->p = p;
        b->cap = cap;
    }
    memcpy(b->p + b->n, s, n);
    b->n += n;
    b->p[b->n] = '\0';
}

static void buf_str(buf_t *b, const char *s)
{
    buf_add(b, s, strlen(s));
}

static int is_blank(char c)
{
    return c == ' ' || c == '\t' || c == '\r';
}

static void trim(const char **s, size_t *n)
{
    while (*n > 0 && is_blank(**s))
    {
        (*s)++;
        (*n)--;
    }
    while (*n > 0 && is_blank((*s)[*n - 1]))
    {
        (*n)--;
    }
}

/* Does the name s[0..n) equal want (itself trimmed first), ignoring ASCII case? */
static int name_eq(const char *s, size_t n, const char *want)
{
    size_t wn = strlen(want);
    trim(&want, &wn);
    return n == wn && strncasecmp(s, want, n) == 0;
}

static void parse_line(const char *s, size_t n, line_t *l)
{
    const char *eq;
    memset(l, 0, sizeof *l);
    trim(&s, &n);
    if (n == 0 || s[0] == ';')
    {
        l->kind = LINE_OTHER;
    }
    else if (s[0] == '[')
    {
        const char *close = memchr(s, ']', n);
        l->kind = LINE_SECTION;
        l->name = s + 1;
        l->nlen = close ? (size_t)(close - s - 1) : n - 1;
        trim(&l->name, &l->nlen);
    }
    else if ((eq = memchr(s, '=', n)) != NULL)
    {
        l->kind = LINE_KEY;
        l->name = s;
        l->nlen = (size_t)(eq - s);
        l->val = eq + 1;
        l->vlen = n - l->nlen - 1;
        trim(&l->name, &l->nlen);
        trim(&l->val, &l->vlen);
    }
    else
    {
        l->kind = LINE_OTHER;
    }
}

/* Length of the line at s without its '\n'; *next is where the following line starts. */
static size_t next_line(const char *s, const char *end, const char **next)
{
    const char *nl = memchr(s, '\n', (size_t)(end - s));
    if (!nl)
    {
        *next = end;
        return (size_t)(end - s);
    }
    *next = nl + 1;
    return (size_t)(nl - s);
}

static char *fix_path(const char *path)
{
    char *p = strdup(path);
    char *c;
    for (c = p; c && *c; c++)
    {
        if (*c == '\\')
        {
            *c = '/';
        }
    }
    return p;
}

/* Whole file, NUL-terminated; NULL when it cannot be read. */
static char *read_file(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    buf_t b = { NULL, 0, 0, 0 };
    char chunk[4096];
    size_t got;
    if (!f)
    {
        return NULL;
    }
    buf_add(&b, "", 0);
    while ((got = fread(chunk, 1, sizeof chunk, f)) > 0)
    {
        buf_add(&b, chunk, got);
    }
    if (ferror(f) || b.failed)
    {
        fclose(f);
        free(b.p);
        return NULL;
    }
    fclose(f);
    *len = b.n;
    return b.p;
}

static int copy_out(char *buf, int size, const char *s, size_t n)
{
    if (n > (size_t)size - 1)
    {
        n = (size_t)size - 1;
    }
    memcpy(buf, s, n);
    buf[n] = '\0';
    return (int)n;
}

/* Appends a name for the NULL-section / NULL-key listing: names each followed by NUL. */
static void list_add(char *buf, int size, int *pos, int *full, const char *s, size_t n)
{
    size_t avail = (size_t)(size - 1 - *pos);
    if (*full)
    {
        return;
    }
    if (n + 1 > avail)
    {
        *full = 1;
        if (avail == 0)
        {
            return;
        }
        n = avail - 1;
    }
    memcpy(buf + *pos, s, n);
    *pos += (int)n;
    buf[(*pos)++] = '\0';
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buf, int size, const char *path)
{
    char *file, *data = NULL;
    size_t len = 0;
    int result = -1;
    if (!buf || size <= 0)
    {
        return 0;
    }
    pthread_mutex_lock(&ini_lock);
    file = path ? fix_path(path) : NULL;
    if (file)
    {
        data = read_file(file, &len);
    }
    if (section == NULL || key == NULL)
    {
        /* Windows lists the section names (section NULL) or the keys of a section (key NULL). */
        int pos = 0, full = 0, in = 0;
        const char *s = data, *end = data ? data + len : NULL, *next;
        while (data && s < end)
        {
            size_t n = next_line(s, end, &next);
            line_t l;
            parse_line(s, n, &l);
            if (l.kind == LINE_SECTION)
            {
                in = section && name_eq(l.name, l.nlen, section);
                if (!section)
                {
                    list_add(buf, size, &pos, &full, l.name, l.nlen);
                }
            }
            else if (l.kind == LINE_KEY && in)
            {
                list_add(buf, size, &pos, &full, l.name, l.nlen);
            }
            s = next;
        }
        buf[pos] = '\0';
        if (pos + 1 < size)
        {
            buf[pos + 1] = '\0';
        }
        result = pos;
    }
    else
    {
        int in = 0, seen = 0;
        const char *s = data, *end = data ? data + len : NULL, *next;
        while (data && s < end && result < 0)
        {
            size_t n = next_line(s, end, &next);
            line_t l;
            parse_line(s, n, &l);
            if (l.kind == LINE_SECTION)
            {
                in = !seen && name_eq(l.name, l.nlen, section);
                seen = seen || in;
            }
            else if (l.kind == LINE_KEY && in && name_eq(l.name, l.nlen, key))
            {
                const char *v = l.val;
                size_t vn = l.vlen;
                if (vn >= 2 && (v[0] == '"' || v[0] == '\'') && v[vn - 1] == v[0])
                {
                    v++;
                    vn -= 2;
                }
                result = copy_out(buf, size, v, vn);
            }
            s = next;
        }
        if (result < 0)
        {
            const char *d = def ? def : "";
            size_t dn = strlen(d);
            while (dn > 0 && d[dn - 1] == ' ')
            {
                dn--;
            }
            result = copy_out(buf, size, d, dn);
        }
    }
    free(data);
    free(file);
    pthread_mutex_unlock(&ini_lock);
    return result;
}

static int is_empty(const char *s, size_t n)
{
    trim(&s, &n);
    return n == 0;
}

static void add_pair(buf_t *out, const char *key, const char *value, const char *eol)
{
    buf_str(out, key);
    buf_str(out, "=");
    buf_str(out, value);
    buf_str(out, eol);
}

/* Emits the held-back blank lines [*pend, upto) unchanged. */
static void flush_pending(buf_t *out, const char **pend, const char *upto)
{
    if (*pend)
    {
        buf_add(out, *pend, (size_t)(upto - *pend));
        *pend = NULL;
    }
}

long WritePrivateProfileString(const char *section, const char *key, const char *value,
                               const char *path)
{
    char *file, *data;
    size_t len = 0;
    const char *eol = "\r\n";
    const char *s, *end, *next, *pend = NULL;
    buf_t out = { NULL, 0, 0, 0 };
    int in = 0, seen = 0, done = 0, changed = 0;
    long ok = 0;
    if (!section)
    {
        return (!key && !value) ? 1 : 0;   /* all NULL = "flush the cache": nothing to do */
    }
    if (!path)
    {
        return 0;
    }
    pthread_mutex_lock(&ini_lock);
    file = fix_path(path);
    data = file ? read_file(file, &len) : NULL;
    if (!file || (!data && (!key || !value)))
    {
        /* No file: deleting a key or section has nothing to do. */
        free(file);
        pthread_mutex_unlock(&ini_lock);
        return file ? 1 : 0;
    }
    if (data && strstr(data, "\n") && !strstr(data, "\r\n"))
    {
        eol = "\n";
    }
    buf_add(&out, "", 0);
    s = data;
    end = data ? data + len : NULL;
    while (data && s < end)
    {
        size_t n = next_line(s, end, &next);
        size_t content = (n > 0 && s[n - 1] == '\r') ? n - 1 : n;
        line_t l;
        parse_line(s, n, &l);
        if (l.kind == LINE_SECTION)
        {
            if (in && key && value && !done)
            {
                /* Leaving the section without finding the key: add it after its last line. */
                add_pair(&out, key, value, eol);
                done = changed = 1;
            }
            flush_pending(&out, &pend, s);
            in = !seen && name_eq(l.name, l.nlen, section);
            seen = seen || in;
            if (in && !key)
            {
                changed = 1;   /* deleting the whole section: drop its header */
                s = next;
                continue;
            }
        }
        else if (in && !key)
        {
            s = next;   /* deleting the whole section: drop its lines */
            continue;
        }
        else if (in && l.kind == LINE_KEY && name_eq(l.name, l.nlen, key))
        {
            flush_pending(&out, &pend, s);
            if (value && !done)
            {
                buf_add(&out, l.name, l.nlen);   /* keep the key's spelling from the file */
                buf_str(&out, "=");
                buf_str(&out, value);
                buf_str(&out, eol);
                done = 1;
            }
            changed = 1;
            s = next;
            continue;
        }
        else if (in && is_empty(s, n))
        {
            if (!pend)
            {
                pend = s;   /* blank lines at the end of the section: hold them back */
            }
            s = next;
            continue;
        }
        flush_pending(&out, &pend, s);
        buf_add(&out, s, content);
        buf_str(&out, eol);
        s = next;
    }
    if (in && key && value && !done)
    {
        add_pair(&out, key, value, eol);
        changed = 1;
    }
    flush_pending(&out, &pend, end);
    if (!seen && key && value)
    {
        buf_str(&out, "[");
        buf_str(&out, section);
        buf_str(&out, "]");
        buf_str(&out, eol);
        add_pair(&out, key, value, eol);
        changed = 1;
    }
    if (!changed)
    {
        ok = 1;
    }
    else if (!out.failed)
    {
        FILE *f = fopen(file, "wb");
        if (f)
        {
            size_t wrote = fwrite(out.p, 1, out.n, f);
            ok = (fclose(f) == 0 && wrote == out.n) ? 1 : 0;
        }
    }
    free(out.p);
    free(data);
    free(file);
    pthread_mutex_unlock(&ini_lock);
    return ok;
}

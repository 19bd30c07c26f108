/*
 * Stand-in for the vendor library EvmetorCloud.Util.dll (as DllImported by
 * src/BLL/ClientCloudUtil.cs), for running under Mono on Linux. The mw_rf_* card-reader
 * functions are not provided.
 *
 * All functions that the C# side declares as bool return an int: 1 = true, 0 = false.
 * Out buffers are (char *buf, int size): at most size-1 bytes plus a NUL are written.
 * Unless noted otherwise, a value that does not fit makes the call return 0 with buf = "".
 *
 * ENCODING used by Encrypt, UsrEncrypt and AlipayEncrypt (not a secret-key cipher, just
 * reversible, so that a test server can read what the client sent):
 *   for every byte b of the input string (UTF-8 as Mono passes it), write the two uppercase
 *   hexadecimal digits of (b XOR 0x5A). Output length = 2 * input bytes; empty in, empty out.
 *   Example: "AB" (0x41 0x42) -> 0x1B 0x18 -> "1B18".
 *   Decode: hex -> bytes -> XOR each byte with 0x5A -> UTF-8 string.
 *   AlipayEncrypt encodes "<partner>\t<billno>\t<amount>" this way.
 *
 * Session values (static, guarded by one mutex):
 *   SetShakehands(s) stores s; the tenant code becomes the text of s before its first tab
 *   (all of s if it has no tab). SetTenantCode sets the tenant code directly; the later call
 *   wins. RequestShakehands / RequestTenantCode return the stored values ("" if never set).
 *   RequestSessionKey returns "<userKey>|<checkCode>" once both SetUserKey and SetCheckCode
 *   have been called, "" before (still returning 1).
 *   SetOperatorCode / SetBranchCode only store their values.
 *   Set* with a NULL string return 0 and change nothing.
 *   SetUserData(name, value) keeps up to 64 name/value pairs (names case-sensitive; a NULL
 *   value removes the name); GetUserData returns 0 and "" for a missing name.
 *
 * PKV: the trimmed contents of /etc/machine-id, else the host name, cut to fit the buffer
 * (ClientCloudUtil passes 12 bytes, so the caller sees the first 11 characters).
 * GetEdition: 1. AppName: "cloud.pos.pro.Windows". AlipayVersion: "1.0".
 */
#define _DEFAULT_SOURCE
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define XOR_KEY 0x5A
#define MAX_USER_DATA 64

static pthread_mutex_t util_lock = PTHREAD_MUTEX_INITIALIZER;
static char *shakehands, *tenant_code, *operator_code, *branch_code, *user_key, *check_code;
static char *data_names[MAX_USER_DATA], *data_values[MAX_USER_DATA];

/* Copies s (NULL = "") into buf; returns 0 with buf = "" when it does not fit. */
static int put_out(char *buf, int size, const char *s)
{
    size_t n = strlen(s ? s : "");
    if (!buf || size <= 0)
    {
        return 0;
    }
    if (n >= (size_t)size)
    {
        buf[0] = '\0';
        return 0;
    }
    memcpy(buf, s ? s : "", n + 1);
    return 1;
}

static int put_out_locked(char *buf, int size, const char *s)
{
    int ok;
    pthread_mutex_lock(&util_lock);
    ok = put_out(buf, size, s);
    pthread_mutex_unlock(&util_lock);
    return ok;
}

/* Replaces *slot with a copy of the first n bytes of s. Call with the lock held. */
static int store(char **slot, const char *s, size_t n)
{
    char *copy = strndup(s, n);
    if (!copy)
    {
        return 0;
    }
    free(*slot);
    *slot = copy;
    return 1;
}

static int set_value(char **slot, const char *s)
{
    int ok;
    if (!s)
    {
        return 0;
    }
    pthread_mutex_lock(&util_lock);
    ok = store(slot, s, strlen(s));
    pthread_mutex_unlock(&util_lock);
    return ok;
}

static int encode(const char *data, char *buf, int size)
{
    static const char hex[] = "0123456789ABCDEF";
    size_t i, n;
    if (!buf || size <= 0)
    {
        return 0;
    }
    buf[0] = '\0';
    if (!data)
    {
        return 0;
    }
    n = strlen(data);
    if (n * 2 >= (size_t)size)
    {
        return 0;
    }
    for (i = 0; i < n; i++)
    {
        unsigned char b = (unsigned char)data[i] ^ XOR_KEY;
        buf[2 * i] = hex[b >> 4];
        buf[2 * i + 1] = hex[b & 0x0F];
    }
    buf[2 * n] = '\0';
    return 1;
}

int PKV(char *buf, int size)
{
    char id[256] = "";
    size_t n = 0;
    FILE *f = fopen("/etc/machine-id", "r");
    if (f)
    {
        n = fread(id, 1, sizeof id - 1, f);
        fclose(f);
    }
    id[n] = '\0';
    while (n > 0 && (id[n - 1] == '\n' || id[n - 1] == '\r' || id[n - 1] == ' ' || id[n - 1] == '\t'))
    {
        id[--n] = '\0';
    }
    if (n == 0 && gethostname(id, sizeof id - 1) != 0)
    {
        id[0] = '\0';
    }
    id[sizeof id - 1] = '\0';
    if (!buf || size <= 0 || id[0] == '\0')
    {
        return 0;
    }
    snprintf(buf, (size_t)size, "%s", id);   /* cut to fit, on purpose */
    return 1;
}

int AppName(char *buf, int size)
{
    return put_out(buf, size, "cloud.pos.pro.Windows");
}

int GetEdition(void)
{
    return 1;
}

int Encrypt(const char *data, char *buf, int size)
{
    return encode(data, buf, size);
}

int UsrEncrypt(const char *data, char *buf, int size)
{
    return encode(data, buf, size);
}

int SetShakehands(const char *value)
{
    int ok;
    const char *tab;
    if (!value)
    {
        return 0;
    }
    tab = strchr(value, '\t');
    pthread_mutex_lock(&util_lock);
    ok = store(&shakehands, value, strlen(value))
        && store(&tenant_code, value, tab ? (size_t)(tab - value) : strlen(value));
    pthread_mutex_unlock(&util_lock);
    return ok;
}

int SetTenantCode(const char *value)
{
    return set_value(&tenant_code, value);
}

int SetOperatorCode(const char *value)
{
    return set_value(&operator_code, value);
}

int SetBranchCode(const char *value)
{
    return set_value(&branch_code, value);
}

int SetUserKey(const char *value)
{
    return set_value(&user_key, value);
}

int SetCheckCode(const char *value)
{
    return set_value(&check_code, value);
}

int RequestShakehands(char *buf, int size)
{
    return put_out_locked(buf, size, shakehands);
}

int RequestTenantCode(char *buf, int size)
{
    return put_out_locked(buf, size, tenant_code);
}

int RequestSessionKey(char *buf, int size)
{
    int ok;
    pthread_mutex_lock(&util_lock);
    if (user_key && check_code)
    {
        size_t n = strlen(user_key) + strlen(check_code) + 2;
        char *key = malloc(n);
        ok = 0;
        if (key)
        {
            snprintf(key, n, "%s|%s", user_key, check_code);
            ok = put_out(buf, size, key);
            free(key);
        }
        else if (buf && size > 0)
        {
            buf[0] = '\0';
        }
    }
    else
    {
        ok = put_out(buf, size, "");
    }
    pthread_mutex_unlock(&util_lock);
    return ok;
}

int SetUserData(const char *name, const char *value)
{
    int i, slot = -1, ok = 0;
    if (!name)
    {
        return 0;
    }
    pthread_mutex_lock(&util_lock);
    for (i = 0; i < MAX_USER_DATA; i++)
    {
        if (data_names[i] && strcmp(data_names[i], name) == 0)
        {
            slot = i;
            break;
        }
        if (!data_names[i] && slot < 0)
        {
            slot = i;
        }
    }
    if (slot >= 0 && !value)
    {
        free(data_names[slot]);
        free(data_values[slot]);
        data_names[slot] = data_values[slot] = NULL;
        ok = 1;
    }
    else if (slot >= 0)
    {
        ok = store(&data_values[slot], value, strlen(value));
        if (ok && !data_names[slot])
        {
            ok = store(&data_names[slot], name, strlen(name));
            if (!ok)
            {
                free(data_values[slot]);
                data_values[slot] = NULL;
            }
        }
    }
    else
    {
        ok = !value;   /* table full: only a removal (of a missing name) succeeds */
    }
    pthread_mutex_unlock(&util_lock);
    return ok;
}

int GetUserData(const char *name, char *buf, int size)
{
    int i, ok = 0;
    if (buf && size > 0)
    {
        buf[0] = '\0';
    }
    if (!name)
    {
        return 0;
    }
    pthread_mutex_lock(&util_lock);
    for (i = 0; i < MAX_USER_DATA; i++)
    {
        if (data_names[i] && strcmp(data_names[i], name) == 0)
        {
            ok = put_out(buf, size, data_values[i]);
            break;
        }
    }
    pthread_mutex_unlock(&util_lock);
    return ok;
}

int AlipayVersion(char *buf, int size)
{
    return put_out(buf, size, "1.0");
}

int AlipayEncrypt(const char *partner, const char *billno, const char *amount, char *buf, int size)
{
    int ok;
    size_t n;
    char *text;
    if (buf && size > 0)
    {
        buf[0] = '\0';
    }
    if (!partner || !billno || !amount)
    {
        return 0;
    }
    n = strlen(partner) + strlen(billno) + strlen(amount) + 3;
    text = malloc(n);
    if (!text)
    {
        return 0;
    }
    snprintf(text, n, "%s\t%s\t%s", partner, billno, amount);
    ok = encode(text, buf, size);
    free(text);
    return ok;
}

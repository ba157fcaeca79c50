/* Stand-in for the two INI functions of Windows' kernel32.dll that Common.Ini imports
   (WritePrivateProfileStringA, GetPrivateProfileStringA), for running under Mono on Linux.
   Built into libkernel32.so by Common/Common.csproj; mapped by Common/Common.dll.config.
   Sections and keys match without regard to case; the first matching section is used. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

struct hit { int sec; const char *ins, *line, *next, *vb, *ve; };

static char *slurp(const char *path, long *len)
{
    FILE *f = fopen(path, "rb");
    char *s;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    *len = ftell(f);
    rewind(f);
    s = malloc(*len + 1);
    *len = (long)fread(s, 1, *len, f);
    s[*len] = 0;
    fclose(f);
    return s;
}

static void trim(const char **b, const char **e)
{
    while (*b < *e && isspace((unsigned char)**b)) (*b)++;
    while (*e > *b && isspace((unsigned char)(*e)[-1])) (*e)--;
}

static int same(const char *b, const char *e, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(e - b) == n && strncasecmp(b, name, n) == 0;
}

/* Finds the section and the key's line in it; ins is where a new key of the section goes. */
static struct hit scan(const char *s, const char *section, const char *key)
{
    struct hit h = {0};
    const char *p = s;
    while (*p) {
        const char *nl = strchr(p, '\n'), *next = nl ? nl + 1 : p + strlen(p);
        const char *b = p, *e = nl ? nl : next;
        trim(&b, &e);
        if (b < e && *b == '[') {
            const char *c = memchr(b, ']', e - b), *nb = b + 1, *ne = c ? c : e;
            if (h.sec) break;
            trim(&nb, &ne);
            if (same(nb, ne, section)) { h.sec = 1; h.ins = next; }
        } else if (h.sec && b < e && *b != ';') {
            const char *eq = memchr(b, '=', e - b), *kb = b, *ke = eq;
            h.ins = next;
            if (eq) {
                trim(&kb, &ke);
                if (same(kb, ke, key)) {
                    h.line = p; h.next = next; h.vb = eq + 1; h.ve = e;
                    trim(&h.vb, &h.ve);
                    return h;
                }
            }
        }
        p = next;
    }
    return h;
}

/* Copies the key's value (or def when the file, section or key is missing) into buf, cut to
   size-1 bytes without splitting a UTF-8 character; returns the length copied. */
int GetPrivateProfileStringA(const char *section, const char *key, const char *def, char *buf, int size, const char *path)
{
    long len, n;
    char *s = NULL;
    const char *vb = def ? def : "", *ve = NULL;
    struct hit h;
    if (size <= 0) return 0;
    if (section && key && path && (s = slurp(path, &len))) {
        h = scan(s, section, key);
        if (h.line) { vb = h.vb; ve = h.ve; }
    }
    if (!ve) ve = vb + strlen(vb);
    n = ve - vb;
    if (n > size - 1) {
        n = size - 1;
        while (n > 0 && (vb[n] & 0xC0) == 0x80) n--;
    }
    memcpy(buf, vb, n);
    buf[n] = 0;
    free(s);
    return (int)n;
}

/* Sets key=val in the section, creating the file and section as needed and keeping the key's
   place; a null val removes the key. Returns nonzero on success. */
long long WritePrivateProfileStringA(const char *section, const char *key, const char *val, const char *path)
{
    long len = 0;
    char *s;
    FILE *f;
    struct hit h;
    if (!section || !key || !path) return 0;
    if (!(s = slurp(path, &len))) s = calloc(1, 1);
    h = scan(s, section, key);
    if (!(f = fopen(path, "wb"))) { free(s); return 0; }
    if (h.line || h.sec) {
        const char *cut = h.line ? h.line : h.ins;
        fwrite(s, 1, cut - s, f);
        if (cut > s && cut[-1] != '\n') fputs("\r\n", f);
        if (val) fprintf(f, "%s=%s\r\n", key, val);
        fputs(h.line ? h.next : h.ins, f);
    } else {
        fputs(s, f);
        if (len && s[len - 1] != '\n') fputs("\r\n", f);
        if (val) fprintf(f, "[%s]\r\n%s=%s\r\n", section, key, val);
    }
    free(s);
    return fclose(f) == 0;
}

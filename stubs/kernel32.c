/* Stand-in for the Windows profile API (kernel32.dll's GetPrivateProfileStringW and
 * WritePrivateProfileStringW) under Mono, which maps kernel32.dll imports to its own process:
 * build it as libkernel32.so and give it in LD_PRELOAD. It works on the INI file itself:
 * "[section]" headers and "key=value" lines, names compared without case. A file that starts
 * with the UTF-16LE byte-order mark is read and written as UTF-16LE, any other as 8-bit text;
 * a missing file is created. Strings arrive as UTF-16, as Windows' W functions take them.
 * Build: cc -shared -fPIC -o libkernel32.so kernel32.c */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wch;

static size_t wlen(const wch *s) { size_t n = 0; while (s[n]) n++; return n; }
static wch low(wch c) { return (c >= 'A' && c <= 'Z') ? c + 32 : c; }
static int blank(wch c) { return c == ' ' || c == '\t'; }

/* The file as UTF-16 units; *bom tells whether it had the UTF-16LE mark. */
static wch *load(const wch *wname, size_t *n, int *bom, char *path)
{
    size_t i, len = wlen(wname), size = 0, cap = 4096, got;
    unsigned char *raw = malloc(cap);
    wch *buf;
    FILE *f;
    for (i = 0; i < len && i < 4095; i++) path[i] = (char)wname[i];
    path[i] = 0;
    f = fopen(path, "rb");
    if (f) {
        while ((got = fread(raw + size, 1, cap - size, f)) > 0) {
            size += got;
            if (size == cap) raw = realloc(raw, cap *= 2);
        }
        fclose(f);
    }
    *bom = size >= 2 && raw[0] == 0xFF && raw[1] == 0xFE;
    buf = malloc((size + 1) * sizeof(wch));
    if (*bom) {
        for (*n = 0, i = 2; i + 1 < size; i += 2) buf[(*n)++] = raw[i] | (raw[i + 1] << 8);
    } else {
        for (*n = 0; *n < size; (*n)++) buf[*n] = raw[*n];
    }
    free(raw);
    return buf;
}

/* Compares buf[a..b) without its blanks to name, without case. */
static int same(const wch *buf, size_t a, size_t b, const wch *name)
{
    size_t k, len = wlen(name);
    while (a < b && blank(buf[a])) a++;
    while (b > a && blank(buf[b - 1])) b--;
    if (b - a != len) return 0;
    for (k = 0; k < len; k++) if (low(buf[a + k]) != low(name[k])) return 0;
    return 1;
}

/* Finds the section and key: *val..*vend is the value (blanks trimmed) when the key is there,
 * *secend is where the section's last line ends (0 when the section is missing). */
static int find(const wch *buf, size_t n, const wch *sec, const wch *key,
                size_t *val, size_t *vend, size_t *secend)
{
    size_t s = 0, e, eq, end;
    int in = 0;
    *secend = 0;
    while (s < n) {
        for (e = s; e < n && buf[e] != '\n'; e++);
        end = e;
        if (end > s && buf[end - 1] == '\r') end--;
        for (eq = s; eq < end && blank(buf[eq]); eq++);
        if (eq < end && buf[eq] == '[') {
            size_t c = eq + 1;
            while (c < end && buf[c] != ']') c++;
            in = same(buf, eq + 1, c, sec);
        } else if (in) {
            size_t k = eq;
            while (k < end && buf[k] != '=') k++;
            if (k < end && same(buf, s, k, key)) {
                for (k++; k < end && blank(buf[k]); k++);
                while (end > k && blank(buf[end - 1])) end--;
                *val = k;
                *vend = end;
                return 1;
            }
        }
        s = e < n ? e + 1 : n;
        if (in) *secend = s;
    }
    return 0;
}

uint32_t GetPrivateProfileStringW(const wch *section, const wch *key, const wch *def,
                                  wch *out, uint32_t size, const wch *file)
{
    char path[4096];
    size_t n, val, vend, secend, len, i;
    int bom;
    wch *buf = load(file, &n, &bom, path);
    static const wch empty[] = { 0 };
    const wch *src = def ? def : empty;
    if (find(buf, n, section, key, &val, &vend, &secend)) {
        src = buf + val;
        len = vend - val;
    } else {
        len = def ? wlen(def) : 0;
    }
    if (size == 0) { free(buf); return 0; }
    if (len > size - 1) len = size - 1;
    for (i = 0; i < len; i++) out[i] = src[i];
    out[len] = 0;
    free(buf);
    errno = 0;
    return (uint32_t)len;
}

static void put(wch **o, size_t *on, const wch *s, size_t len)
{
    memcpy(*o + *on, s, len * sizeof(wch));
    *on += len;
}

int WritePrivateProfileStringW(const wch *section, const wch *key, const wch *value,
                               const wch *file)
{
    static const wch nl[] = { '\r', '\n' }, lb[] = { '[' }, rb[] = { ']', '\r', '\n' }, eq[] = { '=' };
    char path[4096];
    size_t n, val, vend, secend, on = 0, i;
    int bom;
    wch *buf = load(file, &n, &bom, path);
    size_t sl = wlen(section), kl = wlen(key), vl = wlen(value);
    wch *o = malloc((n + sl + kl + vl + 16) * sizeof(wch));
    FILE *f;
    if (find(buf, n, section, key, &val, &vend, &secend)) {
        put(&o, &on, buf, val);
        put(&o, &on, value, vl);
        put(&o, &on, buf + vend, n - vend);
    } else {
        size_t at = secend ? secend : n;
        put(&o, &on, buf, at);
        if (at > 0 && buf[at - 1] != '\n') put(&o, &on, nl, 2);
        if (!secend) {
            put(&o, &on, lb, 1);
            put(&o, &on, section, sl);
            put(&o, &on, rb, 3);
        }
        put(&o, &on, key, kl);
        put(&o, &on, eq, 1);
        put(&o, &on, value, vl);
        put(&o, &on, nl, 2);
        put(&o, &on, buf + at, n - at);
    }
    f = fopen(path, "wb");
    if (!f) { free(buf); free(o); return 0; }
    if (bom) fputc(0xFF, f), fputc(0xFE, f);
    for (i = 0; i < on; i++) {
        fputc(o[i] & 0xFF, f);
        if (bom) fputc(o[i] >> 8, f);
    }
    fclose(f);
    free(buf);
    free(o);
    errno = 0;
    return 1;
}

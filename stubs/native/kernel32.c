/* Stands in for kernel32.dll's GetPrivateProfileString and WritePrivateProfileString:
   ini files of [section] and key=value lines, with '\' read as a path separator. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static FILE *openpath(const char *path, const char *mode)
{
    char *p = strdup(path), *c;
    FILE *f;
    for (c = p; *c; c++)
        if (*c == '\\') *c = '/';
    f = fopen(p, mode);
    free(p);
    return f;
}

static char *readall(const char *path)
{
    FILE *f = openpath(path, "rb");
    char *b = NULL;
    size_t n = 0, r;
    for (;;) {
        b = realloc(b, n + 4097);
        if (!f || !(r = fread(b + n, 1, 4096, f))) break;
        n += r;
    }
    if (f) fclose(f);
    b[n] = 0;
    return b;
}

static void trim(const char **s, const char **e)
{
    while (*s < *e && strchr(" \t\r\n", **s)) (*s)++;
    while (*e > *s && strchr(" \t\r\n", (*e)[-1])) (*e)--;
}

static int same(const char *s, const char *e, const char *name)
{
    return strlen(name) == (size_t)(e - s) && !strncasecmp(s, name, e - s);
}

/* Finds key in section: ins is where a new key of the section goes (-1: no section),
   ls..le the key's line, vs..ve its value. Returns 1 when the key is there. */
static int locate(const char *b, const char *sec, const char *key, long *ins,
                  const char **ls, const char **le, const char **vs, const char **ve)
{
    const char *p = b, *e, *s, *t, *eq;
    int in = 0;
    *ins = -1;
    if (!strncmp(p, "\xEF\xBB\xBF", 3)) p += 3;
    for (; *p; p = e) {
        e = strchr(p, '\n');
        e = e ? e + 1 : p + strlen(p);
        s = p; t = e;
        trim(&s, &t);
        if (s < t && *s == '[') {
            if (in) break;
            eq = memchr(s, ']', t - s);
            s++;
            if (eq) t = eq;
            trim(&s, &t);
            if ((in = same(s, t, sec))) *ins = e - b;
        } else if (in && s < t) {
            *ins = e - b;
            if (*s != ';' && (eq = memchr(s, '=', t - s))) {
                *vs = eq + 1; *ve = t;
                t = eq;
                trim(&s, &t);
                trim(vs, ve);
                if (same(s, t, key)) { *ls = p; *le = e; return 1; }
            }
        }
    }
    return 0;
}

int GetPrivateProfileString(const char *sec, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    char *b = readall(path);
    const char *ls, *le, *vs = def ? def : "", *ve = vs + strlen(vs);
    long ins, n;
    if (size <= 0) { free(b); return 0; }
    if (!sec || !key || !locate(b, sec, key, &ins, &ls, &le, &vs, &ve)) {
        vs = def ? def : "";
        ve = vs + strlen(vs);
        while (ve > vs && ve[-1] == ' ') ve--;
    } else if (ve - vs >= 2 && (*vs == '"' || *vs == '\'') && ve[-1] == *vs) {
        vs++; ve--;
    }
    n = ve - vs;
    if (n > size - 1)
        for (n = size - 1; n > 0 && (vs[n] & 0xC0) == 0x80; n--);
    memcpy(ret, vs, n);
    ret[n] = 0;
    free(b);
    return n;
}

long WritePrivateProfileString(const char *sec, const char *key, const char *val, const char *path)
{
    char *b, *nb;
    const char *ls, *le, *vs, *ve;
    long ins, len;
    FILE *f;
    if (!sec || !key) return 0;
    b = readall(path);
    len = strlen(b);
    nb = malloc(len + strlen(sec) + strlen(key) + (val ? strlen(val) : 0) + 16);
    if (locate(b, sec, key, &ins, &ls, &le, &vs, &ve))
        sprintf(nb, "%.*s", (int)(ls - b), b);
    else if (val) {
        ls = le = b + (ins < 0 ? len : ins);
        sprintf(nb, "%.*s%s", (int)(ls - b), b, ls > b && ls[-1] != '\n' ? "\r\n" : "");
        if (ins < 0) sprintf(nb + strlen(nb), "[%s]\r\n", sec);
    } else {
        free(b); free(nb);
        return 1;
    }
    if (val) sprintf(nb + strlen(nb), "%s=%s\r\n", key, val);
    strcat(nb, le);
    f = openpath(path, "wb");
    if (f) { fputs(nb, f); fclose(f); }
    free(b); free(nb);
    return f != NULL;
}

/* Stands in for Windows' GDI+ reading of file names: '\' separates, so the file functions
   hand libgdiplus the name with '/' in its place; every other Gdip* call goes straight to it. */
#include <dlfcn.h>
#include <stdlib.h>

typedef unsigned short WCHAR;

static void *real(const char *name)
{
    static void *lib;
    if (!lib) lib = dlopen("libgdiplus.so.0", RTLD_NOW);
    return dlsym(lib, name);
}

static WCHAR *slashes(const WCHAR *s)
{
    size_t n = 0, i;
    WCHAR *d;
    if (!s) return NULL;
    while (s[n]) n++;
    d = malloc(2 * (n + 1));
    for (i = 0; i <= n; i++) d[i] = s[i] == '\\' ? '/' : s[i];
    return d;
}

#define FILE_CALL(call) { WCHAR *f = slashes(file); int r = call; free(f); return r; }

int GdipSaveImageToFile(void *image, const WCHAR *file, const void *clsid, const void *params)
FILE_CALL(((int (*)(void *, const WCHAR *, const void *, const void *))real("GdipSaveImageToFile"))(image, f, clsid, params))

int GdipCreateBitmapFromFile(const WCHAR *file, void **bitmap)
FILE_CALL(((int (*)(const WCHAR *, void **))real("GdipCreateBitmapFromFile"))(f, bitmap))

int GdipCreateBitmapFromFileICM(const WCHAR *file, void **bitmap)
FILE_CALL(((int (*)(const WCHAR *, void **))real("GdipCreateBitmapFromFileICM"))(f, bitmap))

int GdipLoadImageFromFile(const WCHAR *file, void **image)
FILE_CALL(((int (*)(const WCHAR *, void **))real("GdipLoadImageFromFile"))(f, image))

int GdipLoadImageFromFileICM(const WCHAR *file, void **image)
FILE_CALL(((int (*)(const WCHAR *, void **))real("GdipLoadImageFromFileICM"))(f, image))

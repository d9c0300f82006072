/* Stands in for Windows' GDI+ reading of file names: '\' separates, so the file functions
   hand libgdiplus the name with '/' in its place; every other Gdip* call goes straight to it.
   Windows' GDI+ also reads back the BMPs it writes; libgdiplus writes an indexed image as an
   8-bit BMP whose palette is shorter than its header promises and then cannot read it, so an
   indexed image saved as BMP is saved as a 24-bit copy. */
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

#define BMP_ENCODER 0x557CF400u     /* first field of the BMP encoder's CLSID */
#define INDEXED 0x10000               /* PixelFormatIndexed */
#define RGB24 0x21808                 /* PixelFormat24bppRGB */

static void *rgb24(void *image)
{
    unsigned w = 0, h = 0;
    void *copy = NULL, *g = NULL;
    ((int (*)(void *, unsigned *))real("GdipGetImageWidth"))(image, &w);
    ((int (*)(void *, unsigned *))real("GdipGetImageHeight"))(image, &h);
    if (((int (*)(int, int, int, int, void *, void **))real("GdipCreateBitmapFromScan0"))(w, h, 0, RGB24, NULL, &copy)) return NULL;
    ((int (*)(void *, void **))real("GdipGetImageGraphicsContext"))(copy, &g);
    ((int (*)(void *, void *, int, int, int, int))real("GdipDrawImageRectI"))(g, image, 0, 0, w, h);
    ((int (*)(void *))real("GdipDeleteGraphics"))(g);
    return copy;
}

int GdipSaveImageToFile(void *image, const WCHAR *file, const void *clsid, const void *params)
{
    int format = 0, r;
    void *copy = NULL;
    WCHAR *f = slashes(file);
    ((int (*)(void *, int *))real("GdipGetImagePixelFormat"))(image, &format);
    if (clsid && *(const unsigned *)clsid == BMP_ENCODER && (format & INDEXED) && (copy = rgb24(image))) image = copy;
    r = ((int (*)(void *, const WCHAR *, const void *, const void *))real("GdipSaveImageToFile"))(image, f, clsid, params);
    if (copy) ((int (*)(void *))real("GdipDisposeImage"))(copy);
    free(f);
    return r;
}

int GdipCreateBitmapFromFile(const WCHAR *file, void **bitmap)
FILE_CALL(((int (*)(const WCHAR *, void **))real("GdipCreateBitmapFromFile"))(f, bitmap))

int GdipCreateBitmapFromFileICM(const WCHAR *file, void **bitmap)
FILE_CALL(((int (*)(const WCHAR *, void **))real("GdipCreateBitmapFromFileICM"))(f, bitmap))

int GdipLoadImageFromFile(const WCHAR *file, void **image)
FILE_CALL(((int (*)(const WCHAR *, void **))real("GdipLoadImageFromFile"))(f, image))

int GdipLoadImageFromFileICM(const WCHAR *file, void **image)
FILE_CALL(((int (*)(const WCHAR *, void **))real("GdipLoadImageFromFileICM"))(f, image))

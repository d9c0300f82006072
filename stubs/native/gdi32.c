/* Stands in for gdi32.dll's CreateDC("DISPLAY"), DeleteDC and BitBlt: a GDI+ graphics on the X
   root window as the screen DC, and SRCCOPY copies of screen pixels into a destination graphics. */
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <stdlib.h>
#include <strings.h>

int GdipCreateFromXDrawable_linux(Drawable d, Display *dpy, void **graphics);
int GdipCreateBitmapFromScan0(int w, int h, int stride, int format, void *scan0, void **bitmap);
int GdipDrawImageRectI(void *graphics, void *image, int x, int y, int w, int h);
int GdipDisposeImage(void *image);
int GdipGetDC(void *graphics, void **hdc);
int GdipReleaseDC(void *graphics, void *hdc);
int GdipDeleteGraphics(void *graphics);

static Display *dpy;

void *CreateDC(const char *driver, const char *device, const char *output, void *init)
{
    void *g = NULL;
    if (!driver || strcasecmp(driver, "DISPLAY") || (!dpy && !(dpy = XOpenDisplay(NULL))))
        return NULL;
    return GdipCreateFromXDrawable_linux(DefaultRootWindow(dpy), dpy, &g) ? NULL : g;
}

int DeleteDC(void *hdc)
{
    return hdc && !GdipDeleteGraphics(hdc);
}

/* The source is the screen: the only source DCs are those of CreateDC("DISPLAY"). The
   destination is a GDI+ graphics handed out by GetHdc, released around the drawing. */
int BitBlt(void *dest, int x, int y, int w, int h, void *src, int sx, int sy, int rop)
{
    int x0 = sx < 0 ? 0 : sx, y0 = sy < 0 ? 0 : sy, x1, y1, i, j, ok;
    unsigned int *px;
    void *bmp, *hdc;
    XImage *im;
    if (!dpy || !dest || rop != 0x00CC0020) return 0;
    x1 = sx + w < DisplayWidth(dpy, DefaultScreen(dpy)) ? sx + w : DisplayWidth(dpy, DefaultScreen(dpy));
    y1 = sy + h < DisplayHeight(dpy, DefaultScreen(dpy)) ? sy + h : DisplayHeight(dpy, DefaultScreen(dpy));
    if (x1 <= x0 || y1 <= y0) return 1;
    XSync(dpy, False);
    if (!(im = XGetImage(dpy, DefaultRootWindow(dpy), x0, y0, x1 - x0, y1 - y0, AllPlanes, ZPixmap)))
        return 0;
    px = malloc(4 * (x1 - x0) * (y1 - y0));
    for (j = 0; j < y1 - y0; j++)
        for (i = 0; i < x1 - x0; i++)
            px[j * (x1 - x0) + i] = 0xFF000000 | XGetPixel(im, i, j);
    XDestroyImage(im);
    GdipReleaseDC(dest, dest);
    ok = !GdipCreateBitmapFromScan0(x1 - x0, y1 - y0, 4 * (x1 - x0), 0x26200A, px, &bmp);
    if (ok) {
        ok = !GdipDrawImageRectI(dest, bmp, x + x0 - sx, y + y0 - sy, x1 - x0, y1 - y0);
        GdipDisposeImage(bmp);
    }
    GdipGetDC(dest, &hdc);
    free(px);
    return ok;
}

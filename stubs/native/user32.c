/* Stands in for user32.dll's SetCapture: the window's Windows Forms control takes the mouse
   capture (Control.Capture) in the running Mono, so mouse input goes to it until released. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stddef.h>

void *SetCapture(void *hwnd)
{
    void *(*loaded)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
    void *(*klass)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
    void *(*method)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    void *(*invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    void *img, *cls, *control, *exc = NULL, *args[1] = { &hwnd };
    unsigned char on = 1;
    if (!loaded || !(img = loaded("System.Windows.Forms"))) return NULL;
    cls = klass(img, "System.Windows.Forms", "Control");
    control = invoke(method(cls, "FromHandle", 1), NULL, args, &exc);
    args[0] = &on;
    if (control && !exc) invoke(method(cls, "set_Capture", 1), control, args, &exc);
    return NULL;
}

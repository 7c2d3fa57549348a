/* Stand-in for the two Windows host calls MessageBoxTimeOut makes (user32.dll FindWindow and
 * PostMessage), which Mono does not have. It does the same on X11: FindWindow finds the top-level
 * window whose title is the given text, PostMessage(WM_CLOSE) asks that window to close as a window
 * manager would (WM_DELETE_WINDOW). Mapped to user32.dll with a dllmap in WELRONOR.exe.config.
 * Build: gcc -shared -fPIC -o libuser32.so user32.c -lX11 */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define WM_CLOSE 0x0010

static Display *display(void)
{
    static Display *dpy;
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    return dpy;
}

static int has_title(Display *dpy, Window w, const char *title)
{
    Atom utf8 = XInternAtom(dpy, "UTF8_STRING", False);
    Atom net_name = XInternAtom(dpy, "_NET_WM_NAME", False);
    Atom type;
    int format, same = 0;
    unsigned long count, after;
    unsigned char *data = NULL;
    char *name = NULL;
    if (XGetWindowProperty(dpy, w, net_name, 0, 1024, False, utf8, &type, &format, &count, &after, &data) == Success && data) {
        same = strcmp((char *)data, title) == 0;
        XFree(data);
    }
    if (!same && XFetchName(dpy, w, &name) && name) {
        same = strcmp(name, title) == 0;
        XFree(name);
    }
    return same;
}

static Window find(Display *dpy, Window w, const char *title, int depth)
{
    Window root, parent, *children = NULL, found = 0;
    unsigned int n, i;
    XWindowAttributes attributes;
    if (depth > 0 && XGetWindowAttributes(dpy, w, &attributes) && attributes.map_state == IsViewable && has_title(dpy, w, title))
        return w;
    if (depth > 2 || !XQueryTree(dpy, w, &root, &parent, &children, &n))
        return 0;
    for (i = 0; i < n && !found; i++)
        found = find(dpy, children[n - 1 - i], title, depth + 1);
    if (children)
        XFree(children);
    return found;
}

void *FindWindow(const char *class_name, const char *title)
{
    Display *dpy = display();
    (void)class_name;
    if (!dpy || !title)
        return NULL;
    return (void *)(uintptr_t)find(dpy, DefaultRootWindow(dpy), title, 0);
}

int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    Display *dpy = display();
    XEvent event;
    (void)wparam;
    (void)lparam;
    if (!dpy || !hwnd || msg != WM_CLOSE)
        return 0;
    memset(&event, 0, sizeof event);
    event.xclient.type = ClientMessage;
    event.xclient.window = (Window)(uintptr_t)hwnd;
    event.xclient.message_type = XInternAtom(dpy, "WM_PROTOCOLS", False);
    event.xclient.format = 32;
    event.xclient.data.l[0] = XInternAtom(dpy, "WM_DELETE_WINDOW", False);
    event.xclient.data.l[1] = CurrentTime;
    XSendEvent(dpy, event.xclient.window, False, NoEventMask, &event);
    XFlush(dpy);
    return 1;
}

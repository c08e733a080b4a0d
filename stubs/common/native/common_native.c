/* Stand-in for the Win32 entry points common.exe imports that Mono on Linux lacks
 * (user32: LockWorkStation, EnumWindows, GetWindowThreadProcessId, ShowWindow, SetForegroundWindow,
 * GetWindowLong, SetWindowLong, SetWindowPos; kernel32: SetProcessWorkingSetSize). Window handles are X11 window ids, as in
 * Mono's Windows Forms. dllmap.config maps the names here; build.sh builds it and adds the map. */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/extensions/XRes.h>
#include <malloc.h>
#include <stdint.h>
#include <stdlib.h>

static int ignore_error(Display *d, XErrorEvent *e) { (void)d; (void)e; return 0; }

static Display *display(void)
{
    static Display *d;
    if (!d && (d = XOpenDisplay(NULL)))
        XSetErrorHandler(ignore_error);
    return d;
}

typedef int (*EnumWindowsProc)(void *hWnd, void *lParam);

/* The window manager's client list (_NET_CLIENT_LIST): under a reparenting window manager the
 * children of the root are its frames, not the programs' windows. NULL when there is none. */
static Window *client_list(Display *d, unsigned long *n)
{
    Atom type;
    int format;
    unsigned long after;
    unsigned char *data = NULL;
    Atom list = XInternAtom(d, "_NET_CLIENT_LIST", True);
    if (list == None || XGetWindowProperty(d, DefaultRootWindow(d), list, 0, 4096, False, XA_WINDOW,
                                           &type, &format, n, &after, &data) != Success || !data)
        return NULL;
    return (Window *)data;
}

/* Calls proc for each top-level window until it returns 0. */
int EnumWindows(EnumWindowsProc proc, void *lParam)
{
    Display *d = display();
    Window root, parent, *children = NULL;
    unsigned int n = 0, i;
    unsigned long count;
    if (!d)
        return 0;
    if ((children = client_list(d, &count)))
        n = (unsigned int)count;
    else if (!XQueryTree(d, DefaultRootWindow(d), &root, &parent, &children, &n))
        return 0;
    for (i = 0; i < n; i++)
        if (!proc((void *)(uintptr_t)children[i], lParam))
            break;
    if (children)
        XFree(children);
    return 1;
}

/* The owning process from the window's _NET_WM_PID; the pid also stands for the thread id. */
unsigned int GetWindowThreadProcessId(void *hWnd, unsigned int *lpdwProcessId)
{
    Display *d = display();
    Atom type;
    int format;
    unsigned long count, after;
    unsigned char *data = NULL;
    unsigned int pid = 0;
    if (d && XGetWindowProperty(d, (Window)(uintptr_t)hWnd, XInternAtom(d, "_NET_WM_PID", True), 0, 1, False,
                                XA_CARDINAL, &type, &format, &count, &after, &data) == Success && data) {
        if (count == 1)
            pid = (unsigned int)*(unsigned long *)data;
        XFree(data);
    }
    /* Mono's Windows Forms sets no _NET_WM_PID: ask the server which client made the window. */
    XResClientIdSpec spec = { (XID)(uintptr_t)hWnd, XRES_CLIENT_ID_PID_MASK };
    XResClientIdValue *ids = NULL;
    long n = 0;
    if (d && !pid && XResQueryClientIds(d, 1, &spec, &n, &ids) == Success) {
        for (long i = 0; i < n; i++)
            if (XResGetClientPid(&ids[i]) > 0)
                pid = (unsigned int)XResGetClientPid(&ids[i]);
        XResClientIdsDestroy(n, ids);
    }
    if (lpdwProcessId)
        *lpdwProcessId = pid;
    return pid;
}

/* SW_HIDE 0 unmaps, SW_SHOWMINIMIZED 2 / SW_MINIMIZE 6 iconifies, the rest map and raise.
 * Returns whether the window was visible before. */
int ShowWindow(void *hWnd, int nCmdShow)
{
    Display *d = display();
    Window w = (Window)(uintptr_t)hWnd;
    XWindowAttributes a;
    int was_visible;
    if (!d || !XGetWindowAttributes(d, w, &a))
        return 0;
    was_visible = a.map_state == IsViewable;
    if (nCmdShow == 0)
        XUnmapWindow(d, w);
    else if (nCmdShow == 2 || nCmdShow == 6)
        XIconifyWindow(d, w, DefaultScreen(d));
    else
        XMapRaised(d, w);
    XFlush(d);
    return was_visible;
}

int SetForegroundWindow(void *hWnd)
{
    Display *d = display();
    Window w = (Window)(uintptr_t)hWnd;
    XWindowAttributes a;
    if (!d || !XGetWindowAttributes(d, w, &a) || a.map_state != IsViewable)
        return 0;
    XRaiseWindow(d, w);
    XSetInputFocus(d, w, RevertToParent, CurrentTime);
    { /* a window manager raises its frame when asked through _NET_ACTIVE_WINDOW */
        XEvent e = {0};
        e.xclient.type = ClientMessage;
        e.xclient.window = w;
        e.xclient.message_type = XInternAtom(d, "_NET_ACTIVE_WINDOW", False);
        e.xclient.format = 32;
        e.xclient.data.l[0] = 1;
        XSendEvent(d, DefaultRootWindow(d), False, SubstructureRedirectMask | SubstructureNotifyMask, &e);
    }
    XFlush(d);
    return 1;
}

/* Mono keeps window styles in managed code, so there is no style word to read or write: both
 * return 0, as a failed call does. */
int GetWindowLong(void *hWnd, int nIndex)
{
    (void)hWnd; (void)nIndex;
    return 0;
}

int SetWindowLong(void *hWnd, int nIndex, int dwNewLong)
{
    (void)hWnd; (void)nIndex; (void)dwNewLong;
    return 0;
}

/* Moves, sizes and raises as the flags allow (SWP_NOSIZE 1, SWP_NOMOVE 2, SWP_NOZORDER 4);
 * the frame itself belongs to Mono, so SWP_FRAMECHANGED needs nothing more. */
int SetWindowPos(void *hWnd, void *hWndInsertAfter, int X, int Y, int cx, int cy, unsigned int uFlags)
{
    Display *d = display();
    Window w = (Window)(uintptr_t)hWnd;
    XWindowAttributes a;
    if (!d || !XGetWindowAttributes(d, w, &a))
        return 0;
    if (!(uFlags & 2))
        XMoveWindow(d, w, X, Y);
    if (!(uFlags & 1) && cx > 0 && cy > 0)
        XResizeWindow(d, w, cx, cy);
    if (!(uFlags & 4) && hWndInsertAfter == NULL)
        XRaiseWindow(d, w);
    XFlush(d);
    return 1;
}

/* Locks the screen through the desktop's screensaver; false where there is none. */
int LockWorkStation(void)
{
    return system("xdg-screensaver lock >/dev/null 2>&1") == 0;
}

/* Hands freed heap memory back to the system. */
int SetProcessWorkingSetSize(void *hProcess, int minSize, int maxSize)
{
    (void)hProcess; (void)minSize; (void)maxSize;
    malloc_trim(0);
    return 1;
}

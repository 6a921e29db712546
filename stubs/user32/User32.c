/* Stand-in for the two Windows User32.dll calls the panel makes (PostMessage and
 * PeekMessage), over Xlib, for Mono's X11 driver on Linux.  Built as libUser32.so by
 * user32.targets.  Posted messages go to an in-process queue; the window is woken with
 * a _SWF_PostMessageAtom ClientMessage, which Mono delivers to its WndProc as `msg`. */
#include <X11/Xlib.h>
#include <pthread.h>
#include <stdint.h>
#include <string.h>

typedef struct { int x, y; } POINTAPI;
typedef struct {               /* same layout as the C# MSG struct (48 bytes on LP64) */
    intptr_t hwnd; int message; intptr_t wParam, lParam; int time; POINTAPI pt;
} MSG;
_Static_assert(sizeof(void *) != 8 || sizeof(MSG) == 48, "MSG must match the C# layout");

#define QMAX 1024
static MSG queue[QMAX];
static int count;
static Display *dpy;
static Atom post_atom;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

int PostMessage(intptr_t hwnd, int msg, int wParam, int lParam)
{
    int i, waiting = 0, ok = 0;
    pthread_mutex_lock(&lock);
    if (!dpy && (dpy = XOpenDisplay(NULL)))
        post_atom = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    if (dpy && count < QMAX) {
        for (i = 0; i < count; i++)
            if (queue[i].hwnd == hwnd && queue[i].message == msg) waiting = 1;
        memset(&queue[count], 0, sizeof(MSG));
        queue[count].hwnd = hwnd; queue[count].message = msg;
        queue[count].wParam = wParam; queue[count].lParam = lParam;
        count++;
        ok = 1;
        if (!waiting) {
            XEvent ev;
            memset(&ev, 0, sizeof ev);
            ev.xclient.type = ClientMessage;
            ev.xclient.window = (Window)hwnd;
            ev.xclient.message_type = post_atom;
            ev.xclient.format = 32;
            ev.xclient.data.l[0] = hwnd;   ev.xclient.data.l[1] = msg;
            ev.xclient.data.l[2] = wParam; ev.xclient.data.l[3] = lParam;
            ok = XSendEvent(dpy, (Window)hwnd, False, NoEventMask, &ev) != 0;
            XFlush(dpy);
            if (!ok) count--;      /* not delivered: do not leave it queued */
        }
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

int PeekMessage(MSG *out, intptr_t hwnd, int min, int max, int remove)
{
    int i, found = 0;
    pthread_mutex_lock(&lock);
    for (i = 0; i < count && !found; i++) {
        MSG *m = &queue[i];
        if ((hwnd == 0 || m->hwnd == hwnd) &&
            ((min == 0 && max == 0) || (m->message >= min && m->message <= max))) {
            found = 1;
            if (out) *out = *m;
            if (remove & 1)
                memmove(m, m + 1, (size_t)(--count - i) * sizeof(MSG));
        }
    }
    pthread_mutex_unlock(&lock);
    return found;
}

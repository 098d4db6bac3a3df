/* Stand-in for the Windows User32 calls that clipmon32 makes: the clipboard viewer chain and
 * system-wide hotkeys, done on X11. Mono loads it as libUser32.so for DllImport("User32.dll").
 * Each notice is posted as the ClientMessage that Mono's X11 driver turns into a window message. */
#include <X11/Xlibint.h>
#include <X11/keysym.h>
#include <X11/extensions/Xfixes.h>
#include <pthread.h>
#include <string.h>

#define WM_DRAWCLIPBOARD 0x308
#define WM_HOTKEY 0x312
#define MOD_ALT 0x1
#define MOD_CONTROL 0x2
#define MOD_SHIFT 0x4
#define MOD_WIN 0x8
#define SLOTS 64

typedef struct { long hwnd; int id, vk, modifiers, keycode; unsigned int mask; } hotkey;

static Display *dpy;
static Atom post_atom;
static int xfixes_event;
static long viewers[SLOTS];
static hotkey hotkeys[SLOTS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static XErrorHandler previous_handler;

/* A key another client holds or a window already destroyed must not end the program. */
static int on_error(Display *display, XErrorEvent *error)
{
    if (display == dpy || !previous_handler)
        return 0;
    return previous_handler(display, error);
}

static void post(long hwnd, long msg, long wparam, long lparam)
{
    XEvent ev;
    memset(&ev, 0, sizeof ev);
    ev.xclient.type = ClientMessage;
    ev.xclient.window = hwnd;
    ev.xclient.message_type = post_atom;
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = hwnd;
    ev.xclient.data.l[1] = msg;
    ev.xclient.data.l[2] = wparam;
    ev.xclient.data.l[3] = lparam;
    XSendEvent(dpy, hwnd, False, NoEventMask, &ev);
    XFlush(dpy);
}

static void *event_loop(void *unused)
{
    XEvent ev;
    int i;
    for (;;) {
        XNextEvent(dpy, &ev);
        pthread_mutex_lock(&lock);
        if (ev.type == xfixes_event + XFixesSelectionNotify) {
            /* On Windows the program's own clipboard change reaches its viewer while it is still
             * setting the clipboard, when it ignores the notice; here it would come too late, so
             * a change by the viewer's own program (the same X client) is not passed on. Nor is a
             * clipboard left with no owner, which holds nothing to read. */
            Window owner = ((XFixesSelectionNotifyEvent *)&ev)->owner;
            for (i = 0; i < SLOTS; i++)
                if (viewers[i] && owner != None && (owner & ~dpy->resource_mask) != (viewers[i] & ~dpy->resource_mask))
                    post(viewers[i], WM_DRAWCLIPBOARD, 0, 0);
        } else if (ev.type == KeyPress) {
            unsigned int mask = ev.xkey.state & (Mod1Mask | ControlMask | ShiftMask | Mod4Mask);
            for (i = 0; i < SLOTS; i++)
                if (hotkeys[i].hwnd && hotkeys[i].keycode == (int)ev.xkey.keycode && hotkeys[i].mask == mask)
                    post(hotkeys[i].hwnd, WM_HOTKEY, hotkeys[i].id, (long)hotkeys[i].vk << 16 | hotkeys[i].modifiers);
        }
        pthread_mutex_unlock(&lock);
    }
    return unused;
}

/* Opens this library's own connection and its event thread on first use; called under lock. */
static int connected(void)
{
    pthread_t thread;
    int error_base;
    if (dpy)
        return 1;
    XInitThreads();
    if (!(dpy = XOpenDisplay(NULL)))
        return 0;
    previous_handler = XSetErrorHandler(on_error);
    post_atom = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    if (XFixesQueryExtension(dpy, &xfixes_event, &error_base))
        XFixesSelectSelectionInput(dpy, DefaultRootWindow(dpy), XInternAtom(dpy, "CLIPBOARD", False),
                                   XFixesSetSelectionOwnerNotifyMask);
    XFlush(dpy);
    pthread_create(&thread, NULL, event_loop, NULL);
    return 1;
}

static int add(long *slots, long hwnd)
{
    int i;
    for (i = 0; i < SLOTS; i++)
        if (!slots[i]) {
            slots[i] = hwnd;
            return 1;
        }
    return 0;
}

int SetClipboardViewer(int hwnd)
{
    pthread_mutex_lock(&lock);
    if (connected())
        add(viewers, (unsigned int)hwnd);
    pthread_mutex_unlock(&lock);
    return 0; /* there is no next viewer */
}

int ChangeClipboardChain(long hwnd, long next)
{
    int i;
    pthread_mutex_lock(&lock);
    for (i = 0; i < SLOTS; i++)
        if (viewers[i] == hwnd)
            viewers[i] = 0;
    pthread_mutex_unlock(&lock);
    return 1;
}

/* The only window a notice could be passed on to is the next viewer, and there is none. */
long SendMessage(long hwnd, int msg, long wparam, long lparam)
{
    return 0;
}

static KeySym keysym_of(int vk)
{
    if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9') return XK_0 + (vk - '0');
    if (vk >= 0x70 && vk <= 0x7B) return XK_F1 + (vk - 0x70);
    if (vk == 0xBC) return XK_comma;
    if (vk == 0xBE) return XK_period;
    return NoSymbol;
}

int RegisterHotKey(long hwnd, int id, int modifiers, int vk)
{
    int i, done = 0;
    KeySym sym = keysym_of(vk);
    pthread_mutex_lock(&lock);
    if (sym != NoSymbol && connected()) {
        for (i = 0; i < SLOTS && hotkeys[i].hwnd; i++);
        if (i < SLOTS && (hotkeys[i].keycode = XKeysymToKeycode(dpy, sym))) {
            hotkeys[i].hwnd = hwnd;
            hotkeys[i].id = id;
            hotkeys[i].vk = vk;
            hotkeys[i].modifiers = modifiers;
            hotkeys[i].mask = (modifiers & MOD_ALT ? Mod1Mask : 0) | (modifiers & MOD_CONTROL ? ControlMask : 0)
                            | (modifiers & MOD_SHIFT ? ShiftMask : 0) | (modifiers & MOD_WIN ? Mod4Mask : 0);
            XGrabKey(dpy, hotkeys[i].keycode, hotkeys[i].mask, DefaultRootWindow(dpy), False, GrabModeAsync, GrabModeAsync);
            XFlush(dpy);
            done = 1;
        }
    }
    pthread_mutex_unlock(&lock);
    return done;
}

int UnregisterHotKey(long hwnd, int id)
{
    int i, done = 0;
    pthread_mutex_lock(&lock);
    for (i = 0; i < SLOTS; i++)
        if (hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) {
            XUngrabKey(dpy, hotkeys[i].keycode, hotkeys[i].mask, DefaultRootWindow(dpy));
            XFlush(dpy);
            memset(&hotkeys[i], 0, sizeof hotkeys[i]);
            done = 1;
        }
    pthread_mutex_unlock(&lock);
    return done;
}

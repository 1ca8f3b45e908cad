/*
 * Stand-in for the two user32.dll functions that GlobalHotKey calls, RegisterHotKey and
 * UnregisterHotKey, for Mono on Linux, where there is no user32. It is not Windows: it grabs the
 * key on the X11 root window through a second display connection, and a thread that hears the
 * grabbed key sends WM_HOTKEY to the window as a message that Mono's X11 driver posts to it.
 * Built as libuser32.so by src/ViewerParts.csproj; Mono finds it for "user32.dll".
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>

#define WM_HOTKEY 0x0312
#define MAX_HOTKEYS 256

struct hotkey { Window hwnd; int id; KeyCode code; unsigned int mods; };

static Display *dpy;
static Atom post_atom;
static unsigned int numlock_mask;
static struct hotkey hotkeys[MAX_HOTKEYS];
static int count;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* Windows virtual-key code (Keys without modifier bits) to X keysym; 0 when there is none. */
static KeySym keysym_of(int key)
{
    if (key >= 0x30 && key <= 0x39) return XK_0 + (key - 0x30);
    if (key >= 0x41 && key <= 0x5A) return XK_a + (key - 0x41);
    if (key >= 0x60 && key <= 0x69) return XK_KP_0 + (key - 0x60);
    if (key >= 0x70 && key <= 0x87) return XK_F1 + (key - 0x70);
    return 0;
}

/* MOD_KEY bits Alt=1, Ctrl=2, Shift=4 to X modifier masks. */
static unsigned int mask_of(int mods)
{
    return (mods & 1 ? Mod1Mask : 0) | (mods & 2 ? ControlMask : 0) | (mods & 4 ? ShiftMask : 0);
}

/* The grab is made also with NumLock and CapsLock on, so that their state does not matter. */
static void grab(const struct hotkey *h, int on)
{
    unsigned int extra[4] = { 0, LockMask, numlock_mask, numlock_mask | LockMask };
    for (int i = 0; i < 4; i++)
    {
        if (on)
            XGrabKey(dpy, h->code, h->mods | extra[i], DefaultRootWindow(dpy), False, GrabModeAsync, GrabModeAsync);
        else
            XUngrabKey(dpy, h->code, h->mods | extra[i], DefaultRootWindow(dpy));
    }
    XSync(dpy, False);
}

static void deliver(const XKeyEvent *key)
{
    unsigned int mods = key->state & (ControlMask | ShiftMask | Mod1Mask);
    for (int i = 0; i < count; i++)
    {
        if (hotkeys[i].code != key->keycode || hotkeys[i].mods != mods) continue;
        XEvent msg = { 0 };
        msg.xclient.type = ClientMessage;
        msg.xclient.window = hotkeys[i].hwnd;
        msg.xclient.message_type = post_atom;
        msg.xclient.format = 32;
        msg.xclient.data.l[0] = (long)hotkeys[i].hwnd;
        msg.xclient.data.l[1] = WM_HOTKEY;
        msg.xclient.data.l[2] = hotkeys[i].id;
        XSendEvent(dpy, hotkeys[i].hwnd, False, NoEventMask, &msg);
        XFlush(dpy);
    }
}

static void *listen_keys(void *unused)
{
    struct pollfd fd = { ConnectionNumber(dpy), POLLIN, 0 };
    for (;;)
    {
        poll(&fd, 1, 100);
        pthread_mutex_lock(&lock);
        while (XPending(dpy))
        {
            XEvent ev;
            XNextEvent(dpy, &ev);
            if (ev.type == KeyPress) deliver(&ev.xkey);
        }
        pthread_mutex_unlock(&lock);
    }
    return unused;
}

/* Opens the display connection and starts the listening thread on first use. */
static int open_display(void)
{
    if (dpy) return 1;
    XInitThreads();
    dpy = XOpenDisplay(NULL);
    if (!dpy) return 0;
    post_atom = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    KeyCode numlock = XKeysymToKeycode(dpy, XK_Num_Lock);
    XModifierKeymap *map = XGetModifierMapping(dpy);
    for (int i = 0; i < 8 * map->max_keypermod; i++)
        if (numlock && map->modifiermap[i] == numlock) numlock_mask = 1u << (i / map->max_keypermod);
    XFreeModifiermap(map);
    pthread_t thread;
    pthread_create(&thread, NULL, listen_keys, NULL);
    pthread_detach(thread);
    return 1;
}

int RegisterHotKey(intptr_t hWnd, int id, int modifiers, int key)
{
    int result = 0;
    pthread_mutex_lock(&lock);
    KeySym sym = open_display() ? keysym_of(key) : 0;
    struct hotkey h = { (Window)hWnd, id, sym ? XKeysymToKeycode(dpy, sym) : 0, mask_of(modifiers) };
    int taken = 0;
    for (int i = 0; i < count; i++)
        taken |= hotkeys[i].code == h.code && hotkeys[i].mods == h.mods;
    if (h.code && !taken && count < MAX_HOTKEYS)
    {
        hotkeys[count++] = h;
        grab(&h, 1);
        result = 1;
    }
    pthread_mutex_unlock(&lock);
    return result;
}

int UnregisterHotKey(intptr_t hWnd, int id)
{
    int result = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < count; i++)
    {
        if (hotkeys[i].hwnd != (Window)hWnd || hotkeys[i].id != id) continue;
        grab(&hotkeys[i], 0);
        hotkeys[i] = hotkeys[--count];
        result = 1;
        break;
    }
    pthread_mutex_unlock(&lock);
    return result;
}

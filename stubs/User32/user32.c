/* Stand-in for Windows' user32.dll, for the calls the plug-in makes (EnableWindow, ShowWindow,
   SetFocus, PostMessage). The windows are the host's WinForms windows, so each call is handed to
   the handler that the host program registers (User32Host in stubs/AutoCAD); with no handler
   registered, every window handle is unknown and the calls fail as Windows' do for an invalid
   window. */

#include <stdint.h>

#define USER32_ENABLEWINDOW 1
#define USER32_SHOWWINDOW 2
#define USER32_SETFOCUS 3
#define USER32_POSTMESSAGE 4

typedef intptr_t (*user32_handler)(int function, intptr_t hwnd, intptr_t arg, intptr_t wparam, intptr_t lparam);

static user32_handler g_handler;

void user32_set_handler(user32_handler handler)
{
    g_handler = handler;
}

/* Returns nonzero if the window was disabled before the call. */
int EnableWindow(intptr_t hwnd, int enable)
{
    return g_handler ? (int)g_handler(USER32_ENABLEWINDOW, hwnd, enable, 0, 0) : 0;
}

/* Returns nonzero if the window was visible before the call. */
int ShowWindow(intptr_t hwnd, int showCmd)
{
    return g_handler ? (int)g_handler(USER32_SHOWWINDOW, hwnd, showCmd, 0, 0) : 0;
}

/* Returns the window that had the focus before, or 0. */
intptr_t SetFocus(intptr_t hwnd)
{
    return g_handler ? g_handler(USER32_SETFOCUS, hwnd, 0, 0, 0) : 0;
}

/* Queues the message for the window's own thread and returns at once: nonzero when queued, 0 for
   a handle that is no window. */
int PostMessage(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
    return g_handler ? (int)g_handler(USER32_POSTMESSAGE, hwnd, msg, wparam, lparam) : 0;
}

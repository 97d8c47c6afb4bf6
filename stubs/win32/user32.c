/* Stand-in for Windows' user32.dll under Mono (libuser32.so). No window manager is
 * rebuilt: these calls answer as a lone, foreground window of this process would.
 * Not used on Windows. */
#define _GNU_SOURCE
#include <stdint.h>
#include <string.h>
#include <unistd.h>

typedef struct { int32_t length, flags, showCmd, minX, minY, maxX, maxY, left, top, right, bottom; } WINDOWPLACEMENT;

int SetProcessDPIAware(void) { return 1; }

int SetForegroundWindow(void *hWnd) { return hWnd != NULL; }

/* a key press that reaches a window of ours means it is in front */
void *GetForegroundWindow(void) { return (void *)1; }

int GetWindowThreadProcessId(void *hWnd, int32_t *lpdwProcessId)
{
    *lpdwProcessId = getpid();
    return gettid();
}

int GetWindowPlacement(void *hWnd, WINDOWPLACEMENT *placement)
{
    memset(placement, 0, sizeof *placement);
    placement->length = sizeof *placement;
    placement->showCmd = 1; /* SW_SHOWNORMAL */
    return 1;
}

int SetWindowPlacement(void *hWnd, const WINDOWPLACEMENT *placement) { return 1; }

/* the rich edit control's messages (RichTextBoxNative): Mono's control has no such effects */
intptr_t SendMessage(void *hWnd, uint32_t msg, uintptr_t wParam, void *lParam) { return 0; }

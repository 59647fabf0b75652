/* Stands for Windows' user32.dll: the four entry points MyPhotoIndex.Utilities.Win32Interop
 * declares, for Mono on a machine without user32. Mono's own Windows Forms draws and places the
 * windows; there is no window DC here, so GetWindowDC returns none and the callers skip their
 * extra border and icon painting. */
#include <stdint.h>

int ShowWindow(void *hWnd, int nCmdShow) { return 1; }

int SetWindowPos(int hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, unsigned int uFlags)
{
    return 1;
}

void *GetWindowDC(void *hWnd) { return 0; }

int ReleaseDC(void *hWnd, void *hDC) { return 0; }

/*
 * Stand-in for the two USER32.DLL calls TSCP makes (Windows). A window under Mono has no Windows
 * window menu, so there is none to get and nothing to remove.
 */
#include <stddef.h>

void *GetSystemMenu(void *hWnd, unsigned int bRevert)
{
    (void)hWnd;
    (void)bRevert;
    return NULL;
}

unsigned int RemoveMenu(void *hMenu, unsigned int nPosition, unsigned int wFlags)
{
    (void)hMenu;
    (void)nPosition;
    (void)wFlags;
    return 0;
}

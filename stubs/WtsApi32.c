/*
 * Stand-in for the WtsApi32.dll calls TSCP makes (Windows). There are no Windows sessions here,
 * so registering for their notifications, and unregistering, succeeds and none is ever sent.
 */
int WTSRegisterSessionNotification(void *hWnd, int dwFlags)
{
    (void)hWnd;
    (void)dwFlags;
    return 1;
}

int WTSUnRegisterSessionNotification(void *hWnd)
{
    (void)hWnd;
    return 1;
}

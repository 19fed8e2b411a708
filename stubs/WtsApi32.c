/*
 * Stand-in for the WtsApi32.dll call TSCP makes (Windows). There are no Windows sessions here,
 * so registering for their notifications succeeds and none is ever sent.
 */
int WTSRegisterSessionNotification(void *hWnd, int dwFlags)
{
    (void)hWnd;
    (void)dwFlags;
    return 1;
}

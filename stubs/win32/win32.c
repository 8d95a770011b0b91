/*
 * Stand-in for the Windows API calls the program imports, for running under Mono on Linux.
 * The build compiles this one file into libuser32.dll.so and libkernel32.dll.so beside the exe.
 * Each call answers as Windows does when nothing happens: PostMessage succeeds, the device
 * notification handle is non-zero, OpenThread gives no handle, and TerminateThread and
 * CloseHandle fail, so the managed Abort ends the monitor thread.
 */
int PostMessage(void *hWnd, int msg, void *wParam, void *lParam)
{
    return 1;
}

void *RegisterDeviceNotification(void *recipient, void *notificationFilter, int flags)
{
    return (void *)1;
}

void *OpenThread(int desiredAccess, int inheritHandle, int threadId)
{
    return 0;
}

int TerminateThread(void *hThread, unsigned int exitCode)
{
    return 0;
}

int CloseHandle(void *hObject)
{
    return 0;
}

/*
 * Stand-in for the one Windows function the debug monitor imports from user32.dll,
 * LockWindowUpdate, which Mono has no entry point for. Built with gcc into libuser32.so next to
 * the program (Mono finds it there for DllImport("user32.dll")). Nothing here stops a window
 * repainting; it answers success (nonzero), as Windows does.
 */
int LockWindowUpdate(int hwndLock)
{
    (void)hwndLock;
    return 1;
}

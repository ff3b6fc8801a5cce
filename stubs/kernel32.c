/*
 * Stand-in for kernel32.dll away from Windows: the three console functions that night2
 * (002_Night2Win/src/program.cs) calls, for the standard handles, on a POSIX terminal.
 * A terminal there always shows escape sequences, so the mode is only kept and reported.
 * Built into libkernel32.so beside night2.exe; night2.exe.config maps kernel32.dll to it.
 */
#include <stdint.h>
#include <unistd.h>

#define STD_INPUT_HANDLE  (-10)
#define STD_ERROR_HANDLE  (-12)
#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)

/* ENABLE_PROCESSED_OUTPUT | ENABLE_WRAP_AT_EOL_OUTPUT, a console's usual output mode. */
static unsigned int console_mode = 0x0003;

/* The handle of a standard device is its file descriptor: -10 input, -11 output, -12 error. */
void *GetStdHandle(int nStdHandle)
{
    if (nStdHandle > STD_INPUT_HANDLE || nStdHandle < STD_ERROR_HANDLE)
        return INVALID_HANDLE_VALUE;
    return (void *)(intptr_t)(STD_INPUT_HANDLE - nStdHandle);
}

/* Fails, as on Windows, when the handle is not a console (here: not a terminal). */
int GetConsoleMode(void *hConsoleHandle, unsigned int *lpMode)
{
    if (!isatty((int)(intptr_t)hConsoleHandle))
        return 0;
    *lpMode = console_mode;
    return 1;
}

int SetConsoleMode(void *hConsoleHandle, unsigned int dwMode)
{
    if (!isatty((int)(intptr_t)hConsoleHandle))
        return 0;
    console_mode = dwMode;
    return 1;
}

/* Stand-in support for stubs/pump.py, not part of the program.
 * A pseudo-terminal has no modem lines, so the kernel refuses the ioctls that set and read
 * them (ENOTTY), and Mono's SerialPort.Open fails on them. Loaded with LD_PRELOAD, this lets
 * TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC succeed when the kernel answers ENOTTY; every other
 * call, and every call on a real serial port, goes through unchanged.
 * Build: gcc -shared -fPIC -o ptyioctl.so ptyioctl.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return result;
}

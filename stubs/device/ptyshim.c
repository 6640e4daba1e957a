/* Stand-in for a real serial line: lets Mono's SerialPort open a pseudo-terminal by making the
   modem-control ioctls, which a pty does not support, succeed there. Used through LD_PRELOAD. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == -1 && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        const char *name = ttyname(fd);
        if (name && strncmp(name, "/dev/pts/", 9) == 0) {
            /* A live line: carrier, DSR and CTS up. */
            if (request == TIOCMGET)
                *(int *)arg = TIOCM_CAR | TIOCM_DSR | TIOCM_CTS;
            result = 0;
        }
    }
    return result;
}

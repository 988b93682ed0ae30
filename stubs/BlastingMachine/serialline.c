/* Stand-in for the modem-control lines of an RS-232 cable (LD_PRELOAD shim, used with the blasting machine stand-in).
   A pseudo-terminal has no modem lines: Mono's SerialPort reads and sets them (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC)
   on Open and for CtsHolding, and the kernel answers ENOTTY. Here those calls on a terminal without modem lines
   answer as a cable to a ready machine would: CTS, DSR and DCD on, RTS/DTR as last set. Every other call goes to libc. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int mLines = TIOCM_RTS | TIOCM_DTR;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, request, arg);
    if (r == -1 && errno == ENOTTY && arg && isatty(fd)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        int *p = (int *)arg;
        if (request == TIOCMGET) *p = mLines | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;
        else if (request == TIOCMSET) mLines = *p;
        else if (request == TIOCMBIS) mLines |= *p;
        else mLines &= ~*p;
        errno = 0;
        return 0;
    }
    return r;
}

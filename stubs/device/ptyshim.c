/*
 * Stand-in for the USB driver's modem lines. Not part of the program.
 *
 * Mono's SerialPort.Open sets DTR and RTS through ioctl TIOCMGET / TIOCMSET / TIOCMBIS /
 * TIOCMBIC (libMonoPosixHelper.so set_signal, get_signals). The STM32 VCP driver accepts them;
 * a pty refuses them with ENOTTY, so the open fails. Loaded with LD_PRELOAD, this library wraps
 * ioctl: those four requests that a terminal refuses with ENOTTY succeed instead, on lines kept
 * here per descriptor (DTR/RTS as set, CTS/DSR/CD always on, as a plugged-in VCP reports).
 * Every other call goes to the real ioctl unchanged.
 *
 * Build: gcc -shared -fPIC -O2 -o libptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

#define MAX_FD 1024

static int (*real_ioctl)(int, unsigned long, ...);
static int set_lines[MAX_FD];

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);

    if (real_ioctl == 0)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    int ret = real_ioctl(fd, request, arg);
    if (ret != -1 || errno != ENOTTY)
        return ret;
    if (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC)
        return ret;

    struct termios t;
    if (fd < 0 || fd >= MAX_FD || real_ioctl(fd, TCGETS, &t) != 0)
    {
        errno = ENOTTY;
        return -1;
    }

    int *bits = (int *)arg;
    int mine = TIOCM_DTR | TIOCM_RTS;
    switch (request)
    {
    case TIOCMGET:
        *bits = (set_lines[fd] & mine) | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        break;
    case TIOCMSET:
        set_lines[fd] = *bits & mine;
        break;
    case TIOCMBIS:
        set_lines[fd] |= *bits & mine;
        break;
    case TIOCMBIC:
        set_lines[fd] &= ~*bits;
        break;
    }
    errno = 0;
    return 0;
}

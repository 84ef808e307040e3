/* Stand-in for a serial driver's modem-control lines on a pseudo-terminal. Mono's SerialPort
 * raises DTR and RTS when it opens a port; a pseudo-terminal (socat's pty pairs, which stand in
 * for the serial cables) has no such lines and answers ENOTTY, so Open() throws. Given in
 * LD_PRELOAD, this ioctl() lets TIOCMBIS, TIOCMBIC, TIOCMSET and TIOCMGET succeed where the
 * real call fails with ENOTTY; every other call goes through unchanged.
 * Build: cc -shared -fPIC -o libserial.so serial.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int rc;
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    rc = real(fd, request, arg);
    if (rc == -1 && errno == ENOTTY &&
        (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMSET || request == TIOCMGET)) {
        if (request == TIOCMGET) *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return rc;
}

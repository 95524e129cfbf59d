/*
 * Stand-in for the Windows system libraries (user32, uxtheme, wininet, kernel32, gdi32, iphlpapi) that the
 * program P/Invokes, so that it runs under Mono on Linux. Mono maps those library names to this file's
 * libwin32.so through the dllmap entries in <assembly>.config (dllmap.xslt beside this file).
 *
 * Each entry point has the Windows signature (BOOL is a 32-bit int, strings are UTF-8 for the ...A entry points,
 * as Mono marshals CharSet.Ansi, and UTF-16 where Windows takes only wide strings). Where Linux does the same
 * work cheaply, the function does it; otherwise it returns what Windows documents for "nothing done / failed".
 * Mono reads errno as the last error of a call declared with SetLastError, so errors go there.
 */
#include <arpa/inet.h>
#include <dlfcn.h>
#include <errno.h>
#include <netinet/in.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

typedef int32_t BOOL;
typedef uint32_t DWORD;
typedef uint16_t WCHAR;
typedef void *HWND;
typedef void *HDC;
typedef uint32_t IPAddr;

#define EXPORT __attribute__((visibility("default")))

#define NO_ERROR 0
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_NOT_SUPPORTED 50
#define ERROR_BAD_NET_NAME 67
#define ERROR_INVALID_PARAMETER 87
#define ERROR_BUFFER_OVERFLOW 111
#define ERROR_INVALID_WINDOW_HANDLE 1400
#define E_NOTIMPL ((int32_t)0x80004001)

/* Windows handles (HWND, HDC) have no counterpart here: Mono's windows are X11 windows that its own
   connection manages, so calls on a window report an invalid window handle. */
static BOOL fail_window(void)
{
    errno = ERROR_INVALID_WINDOW_HANDLE;
    return 0;
}

/* ---- uxtheme ---- */

/* No theme engine: the visual style is left as Mono draws it. */
EXPORT int32_t SetWindowTheme(HWND hwnd, const WCHAR *subAppName, const WCHAR *subIdList)
{
    return E_NOTIMPL;
}

/* ---- kernel32 ---- */

/* The tick count GetLastInputInfo reports: milliseconds since boot, on the clock Mono's Environment.TickCount
   reads (checked). */
static DWORD GetTickCount(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC_COARSE, &ts);
    return (DWORD)((uint64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000);
}

/* Linux file systems have no 8.3 names, so the short path of an existing file is its path, as on a Windows
   volume without short names. Returns the length copied, or the size needed (with the NUL) when the buffer is
   too small, or 0 when the file doesn't exist. */
EXPORT DWORD GetShortPathNameA(const char *longPath, char *shortPath, DWORD cchBuffer)
{
    struct stat st;
    size_t len;
    if (!longPath) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    if (stat(longPath, &st) != 0) {
        errno = ERROR_FILE_NOT_FOUND;
        return 0;
    }
    len = strlen(longPath);
    if (!shortPath || cchBuffer <= len)
        return (DWORD)len + 1;
    memmove(shortPath, longPath, len + 1);
    return (DWORD)len;
}

/* ---- user32 ---- */

/* X11 hands every program real pixels, which is the state this call asks for. */
EXPORT BOOL SetProcessDPIAware(void)
{
    return 1;
}

EXPORT BOOL AnimateWindow(HWND hwnd, DWORD time, DWORD flags)
{
    return fail_window();
}

EXPORT intptr_t SendMessageA(HWND hwnd, uint32_t msg, uintptr_t wParam, intptr_t lParam)
{
    fail_window();
    return 0;
}

EXPORT intptr_t SendMessageW(HWND hwnd, uint32_t msg, uintptr_t wParam, intptr_t lParam)
{
    return SendMessageA(hwnd, msg, wParam, lParam);
}

EXPORT BOOL SetForegroundWindow(HWND hwnd)
{
    return fail_window();
}

EXPORT HWND SetParent(HWND child, HWND newParent)
{
    fail_window();
    return NULL;
}

EXPORT BOOL MoveWindow(HWND hwnd, int32_t x, int32_t y, int32_t width, int32_t height, BOOL repaint)
{
    return fail_window();
}

/* Inserting keys takes the XTest extension and a map from scan codes to X11 key codes, which this stand-in
   doesn't carry: no input is inserted. */
EXPORT uint32_t SendInput(uint32_t count, const void *inputs, int32_t size)
{
    errno = ERROR_NOT_SUPPORTED;
    return 0;
}

/* The time of the last input comes from the X11 screen saver extension (libXss), loaded when there, on a
   display connection of its own. */
typedef struct {
    unsigned long window;
    int state, kind;
    unsigned long tilOrSince, idle, eventMask;
} XScreenSaverInfo;

typedef struct {
    uint32_t cbSize;
    DWORD dwTime;
} LASTINPUTINFO;

static pthread_mutex_t screenSaverLock = PTHREAD_MUTEX_INITIALIZER;
static int screenSaverState; /* 0 not tried, 1 open, -1 not available */
static void *display;
static unsigned long rootWindow;
static XScreenSaverInfo *screenSaverInfo;
static int (*queryScreenSaverInfo)(void *, unsigned long, XScreenSaverInfo *);

static int open_screen_saver(void)
{
    void *x11, *xss;
    void *(*openDisplay)(const char *);
    unsigned long (*defaultRootWindow)(void *);
    int (*queryExtension)(void *, int *, int *);
    XScreenSaverInfo *(*allocInfo)(void);
    int eventBase, errorBase;
    if (screenSaverState)
        return screenSaverState > 0;
    screenSaverState = -1;
    x11 = dlopen("libX11.so.6", RTLD_LAZY);
    xss = dlopen("libXss.so.1", RTLD_LAZY);
    if (!x11 || !xss)
        return 0;
    openDisplay = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
    defaultRootWindow = (unsigned long (*)(void *))dlsym(x11, "XDefaultRootWindow");
    queryExtension = (int (*)(void *, int *, int *))dlsym(xss, "XScreenSaverQueryExtension");
    allocInfo = (XScreenSaverInfo *(*)(void))dlsym(xss, "XScreenSaverAllocInfo");
    queryScreenSaverInfo = (int (*)(void *, unsigned long, XScreenSaverInfo *))dlsym(xss, "XScreenSaverQueryInfo");
    if (!openDisplay || !defaultRootWindow || !queryExtension || !allocInfo || !queryScreenSaverInfo
        || !(display = openDisplay(NULL)) || !queryExtension(display, &eventBase, &errorBase)
        || !(screenSaverInfo = allocInfo()))
        return 0;
    rootWindow = defaultRootWindow(display);
    screenSaverState = 1;
    return 1;
}

/* dwTime is the tick count of the last keyboard or mouse input. */
EXPORT BOOL GetLastInputInfo(LASTINPUTINFO *info)
{
    BOOL ok;
    if (!info || info->cbSize != sizeof *info) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    pthread_mutex_lock(&screenSaverLock);
    ok = open_screen_saver() && queryScreenSaverInfo(display, rootWindow, screenSaverInfo);
    if (ok)
        info->dwTime = GetTickCount() - (DWORD)screenSaverInfo->idle;
    pthread_mutex_unlock(&screenSaverLock);
    if (!ok)
        errno = ERROR_NOT_SUPPORTED;
    return ok;
}

/* ---- wininet ---- */

#define INTERNET_CONNECTION_LAN 0x02

/* Connected when the kernel has a default route (IPv4 or IPv6) on an interface that is up. */
EXPORT BOOL InternetGetConnectedState(DWORD *flags, DWORD reserved)
{
    char line[256], iface[64], dest[40];
    unsigned int routeFlags, prefix;
    BOOL connected = 0;
    FILE *f = fopen("/proc/net/route", "r");
    if (f) {
        while (!connected && fgets(line, sizeof line, f))
            connected = sscanf(line, "%63s %39s %*s %x", iface, dest, &routeFlags) == 3
                && strcmp(dest, "00000000") == 0 && (routeFlags & 1);
        fclose(f);
    }
    f = connected ? NULL : fopen("/proc/net/ipv6_route", "r");
    if (f) {
        while (!connected && fgets(line, sizeof line, f))
            connected = sscanf(line, "%39s %x %*s %*s %*s %*s %*s %*s %x %63s", dest, &prefix, &routeFlags, iface) == 4
                && prefix == 0 && (routeFlags & 1) && strcmp(iface, "lo") != 0;
        fclose(f);
    }
    if (flags)
        *flags = connected ? INTERNET_CONNECTION_LAN : 0;
    return connected;
}

/* ---- gdi32 ---- */

EXPORT HDC CreateDCA(const char *driver, const char *device, const char *output, const void *devMode)
{
    return NULL;
}

/* 0 is what Windows returns for a device context it doesn't know. */
EXPORT int32_t GetDeviceCaps(HDC hdc, int32_t index)
{
    return 0;
}

/* ---- iphlpapi ---- */

/* Looks up a completed entry for ip (network byte order) in the kernel's ARP table. */
static int arp_lookup(IPAddr ip, unsigned char mac[6])
{
    char line[256], address[64];
    unsigned int flags, m[6];
    struct in_addr parsed;
    int found = 0, i;
    FILE *f = fopen("/proc/net/arp", "r");
    if (!f)
        return 0;
    while (!found && fgets(line, sizeof line, f))
        found = sscanf(line, "%63s %*s %x %x:%x:%x:%x:%x:%x", address, &flags, &m[0], &m[1], &m[2], &m[3], &m[4],
                       &m[5]) == 8
            && (flags & 2) && inet_pton(AF_INET, address, &parsed) == 1 && parsed.s_addr == ip;
    fclose(f);
    for (i = 0; found && i < 6; i++)
        mac[i] = (unsigned char)m[i];
    return found;
}

/* The MAC address of destIp on the local network. When the ARP table doesn't hold it, a datagram to the discard
   port makes the kernel send the ARP request, and the table is read again for up to 3 seconds. */
EXPORT DWORD SendARP(IPAddr destIp, IPAddr srcIp, void *macAddr, DWORD *phyAddrLen)
{
    unsigned char mac[6];
    struct sockaddr_in to;
    struct timespec pause = { 0, 100000000 };
    int found, tries, s;
    if (!macAddr || !phyAddrLen)
        return ERROR_INVALID_PARAMETER;
    if (*phyAddrLen < sizeof mac)
        return ERROR_BUFFER_OVERFLOW;
    found = arp_lookup(destIp, mac);
    if (!found && (s = socket(AF_INET, SOCK_DGRAM, 0)) >= 0) {
        memset(&to, 0, sizeof to);
        to.sin_family = AF_INET;
        to.sin_port = htons(9);
        to.sin_addr.s_addr = destIp;
        if (sendto(s, "", 1, 0, (struct sockaddr *)&to, sizeof to) == 1)
            for (tries = 0; !found && tries < 30; tries++) {
                nanosleep(&pause, NULL);
                found = arp_lookup(destIp, mac);
            }
        close(s);
    }
    if (!found)
        return ERROR_BAD_NET_NAME;
    memcpy(macAddr, mac, sizeof mac);
    *phyAddrLen = sizeof mac;
    return NO_ERROR;
}

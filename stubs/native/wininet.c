/*
 * Stand-in for the Windows wininet function InternetGetConnectedState, for running under Mono
 * on Linux (see src/BLL/FuncHelper.cs, which DllImports "winInet.dll").
 *
 * Reports a LAN connection (flags = INTERNET_CONNECTION_LAN = 2, returns TRUE) when any network
 * interface other than loopback is up; otherwise flags = 0 and returns FALSE. It does not check
 * that the internet can actually be reached.
 */
#define _DEFAULT_SOURCE
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

#define INTERNET_CONNECTION_LAN 2

int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *list, *ifa;
    int up = 0;
    (void)reserved;
    if (getifaddrs(&list) == 0)
    {
        for (ifa = list; ifa != NULL; ifa = ifa->ifa_next)
        {
            if ((ifa->ifa_flags & IFF_UP) && !(ifa->ifa_flags & IFF_LOOPBACK))
            {
                up = 1;
                break;
            }
        }
        freeifaddrs(list);
    }
    if (flags)
    {
        *flags = up ? INTERNET_CONNECTION_LAN : 0;
    }
    return up;
}

/* Stand-in for Internet Explorer (iexplore.exe) and Firefox (firefox.exe): stubs/windows.sh builds it
   under both names, so that proxychange finds, ends and starts a running process of that name. It
   does nothing but stay running until it is ended. */
#include <unistd.h>

int main(void)
{
    for (;;)
        pause();
}

/* Stand-in for the youhua optimisation service, another program that the client's home panel
   wakes through UIPlus.ProcessApp and checks for by process name. It only stays running. */
#include <unistd.h>

int main(void)
{
    for (;;)
        pause();
}

/* Stand-in for Windows' user32.dll BlockInput, the keyboard and mouse lock: this machine has no
   user32, so the lock is kept as a state and reported on standard error. */
#include <stdio.h>

static int blocked;

int BlockInput(int fBlockIt)
{
    blocked = fBlockIt != 0;
    fprintf(stderr, "user32 stand-in: input %s\n", blocked ? "blocked" : "released");
    return 1;
}

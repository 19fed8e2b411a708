/*
 * Stand-in for CFG_Test.dll, the touch sensor's vendor DLL (a device), so that
 * TouchScreenSwitchUtility's sensor calls run off the tablet. Only the calls it makes are here.
 *
 * Enable_CFG turns the touch sensor off and Disable_CFG turns it on; Get_CFGStatus gives 0 while
 * touch is on and -1 while it is off. The state outlives the program, as the sensor's does: it is
 * kept in the state file named by CFG_TEST_STATE (else CFG_Test.state in the working folder),
 * touch on without a file. Lines of the file:
 *   touch=1                1 on, 0 off
 *   answer=0               the sensor does not answer: Get_CFGStatus gives 1, the others fail
 *                          with -1
 */
#include <stdio.h>
#include <stdlib.h>

typedef struct
{
    int touch;
    int answer;
} State;

static const char *state_path(void)
{
    const char *path = getenv("CFG_TEST_STATE");
    return (path != NULL && *path != '\0') ? path : "CFG_Test.state";
}

static State read_state(void)
{
    State s = { 1, 1 };
    char line[64];
    FILE *f = fopen(state_path(), "r");

    if (f == NULL)
    {
        return s;
    }
    while (fgets(line, sizeof line, f) != NULL)
    {
        sscanf(line, "touch=%d", &s.touch);
        sscanf(line, "answer=%d", &s.answer);
    }
    fclose(f);
    return s;
}

static int set_touch(int touch)
{
    FILE *f;

    if (!read_state().answer || (f = fopen(state_path(), "w")) == NULL)
    {
        return -1;
    }
    fprintf(f, "touch=%d\n", touch);
    return fclose(f) == 0 ? 0 : -1;
}

int Enable_CFG(void)
{
    return set_touch(0);
}

int Disable_CFG(void)
{
    return set_touch(1);
}

int Get_CFGStatus(void)
{
    State s = read_state();

    if (!s.answer)
    {
        return 1;
    }
    return s.touch ? 0 : -1;
}

/*
 * Stand-in for Elan_ApCommand.dll, the touch controller's vendor DLL (a device), so that TSCP
 * runs off the tablet. Only the calls TSCP makes are here.
 *
 * The live level (1 to 5) and mode (0 normal, 1 special) are kept in memory, starting from the
 * values saved in the state file, which stands for the controller's ROM. Its path comes from
 * ELAN_APCOMMAND_STATE (else Elan_ApCommand.state in the working folder); without a file the
 * controller holds level 3 and mode 0. Lines of the file:
 *   level=3
 *   mode=0
 *   version=01 30 12 00    firmware version bytes 0 to 3, in hex
 *   answer=0               the panel does not answer: every call fails with -1
 * The file is read again at every call, so answer= and version= take effect at once.
 */
#include <stdio.h>
#include <stdlib.h>

typedef struct
{
    int level;
    int mode;
    int answer;
    unsigned int version[4];
} State;

static int loaded;
static int live_level;
static int live_mode;

static const char *state_path(void)
{
    const char *path = getenv("ELAN_APCOMMAND_STATE");
    return (path != NULL && *path != '\0') ? path : "Elan_ApCommand.state";
}

/* Reads the state file; what it does not say keeps its default. */
static State read_state(void)
{
    State s = { 3, 0, 1, { 0x01, 0x30, 0x12, 0x00 } };
    char line[128];
    FILE *f = fopen(state_path(), "r");

    if (f == NULL)
    {
        return s;
    }
    while (fgets(line, sizeof line, f) != NULL)
    {
        sscanf(line, "level=%d", &s.level);
        sscanf(line, "mode=%d", &s.mode);
        sscanf(line, "answer=%d", &s.answer);
        sscanf(line, "version=%x %x %x %x", &s.version[0], &s.version[1], &s.version[2], &s.version[3]);
    }
    fclose(f);
    return s;
}

/* Takes the saved values as the live ones at the first call; returns the state file's values. */
static State controller(void)
{
    State s = read_state();

    if (!loaded)
    {
        live_level = s.level;
        live_mode = s.mode;
        loaded = 1;
    }
    return s;
}

int Elan_Get_FWCurVersion(unsigned char *version)
{
    State s = controller();
    int i;

    if (!s.answer)
    {
        return -1;
    }
    for (i = 0; i < 4; i++)
    {
        version[i] = (unsigned char)s.version[i];
    }
    return 0;
}

int ReadLevelStatus(void)
{
    return controller().answer ? live_level : -1;
}

int ReadModeStatus(void)
{
    return controller().answer ? live_mode : -1;
}

int Elan_SetAlgLevel(unsigned short value)
{
    if (!controller().answer || value < 1 || value > 5)
    {
        return -1;
    }
    live_level = value;
    return 0;
}

static int set_mode(int mode)
{
    if (!controller().answer)
    {
        return -1;
    }
    live_mode = mode;
    return 0;
}

int EnterHDMIMode(unsigned short ph1)
{
    (void)ph1;
    return set_mode(1);
}

int EnterNormalMode(unsigned short ph1)
{
    (void)ph1;
    return set_mode(0);
}

/* Writes the live values to the state file, as to the controller's ROM. */
int Elan_Save_Pa_CFGToRom(void)
{
    State s = controller();
    FILE *f;

    if (!s.answer || (f = fopen(state_path(), "w")) == NULL)
    {
        return -1;
    }
    fprintf(f, "level=%d\nmode=%d\nversion=%02x %02x %02x %02x\n", live_level, live_mode,
            s.version[0], s.version[1], s.version[2], s.version[3]);
    return fclose(f) == 0 ? 0 : -1;
}

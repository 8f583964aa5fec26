/* Stand-in for the network dongle client library (Nrclient.dll), as the licence code calls it:
   SetIniPathName takes the client configuration file (0 when it can be read), and NetRockey
   finds no dongle server, so every call answers ERR_NO_ROCKEY. It grants nothing. */

#include <stdio.h>

#define ERR_SUCCESS 0
#define ERR_NO_ROCKEY 3
#define ERR_OPEN_FILE 24 /* the stand-in's own code for an unreadable file */

static char g_iniPath[4096];

unsigned int SetIniPathName(const char *fileName)
{
    FILE *f;
    g_iniPath[0] = 0;
    if (fileName == NULL)
    {
        return ERR_OPEN_FILE;
    }
    f = fopen(fileName, "r");
    if (f == NULL)
    {
        return ERR_OPEN_FILE;
    }
    fclose(f);
    snprintf(g_iniPath, sizeof(g_iniPath), "%s", fileName);
    return ERR_SUCCESS;
}

unsigned int NetRockey(unsigned short function, unsigned short *handle, unsigned int *lp1,
                       unsigned int *lp2, unsigned short *p1, unsigned short *p2,
                       unsigned short *p3, unsigned short *p4, unsigned char *buffer)
{
    (void)function; (void)handle; (void)lp1; (void)lp2;
    (void)p1; (void)p2; (void)p3; (void)p4; (void)buffer;
    return ERR_NO_ROCKEY;
}

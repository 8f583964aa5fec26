/* Stand-in for the Rockey4ND licence dongle library (Rockey4ND.dll), as the licence code calls
   it: no dongle is attached to this machine, so every call answers ERR_NO_ROCKEY and the
   licence check goes on as it does without a dongle. It grants nothing. */

#define ERR_NO_ROCKEY 3

unsigned int Rockey(unsigned short function, unsigned short *handle, unsigned int *lp1,
                    unsigned int *lp2, unsigned short *p1, unsigned short *p2,
                    unsigned short *p3, unsigned short *p4, unsigned char *buffer)
{
    (void)function; (void)handle; (void)lp1; (void)lp2;
    (void)p1; (void)p2; (void)p3; (void)p4; (void)buffer;
    return ERR_NO_ROCKEY;
}

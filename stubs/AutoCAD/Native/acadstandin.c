/* Stand-in for the CAD system's native entry points that the plug-in imports (acad.exe:
   acedGetVar, acedSetVar, acedTrans; acdb16.dll: the coordinate conversions). Each hands its
   arguments to the host stand-in's managed code (NativeEntryPoints.cs), which registers itself
   with acadstandin_register when the host starts. Pelretec.dll.config maps the imported library
   and entry names onto this library. */
#include <stddef.h>

typedef int (*var_fn)(const char *name, void *resbuf);
typedef int (*trans_fn)(const double *point, void *from, void *to, int disp, double *result);
typedef int (*coord_fn)(int kind, const double *p, double *q, const double *norm, int vec);
typedef int (*ucsmatrix_fn)(double *matrix, void *db);
typedef int (*dyndim_fn)(void *dimension, int set, int value);

static var_fn s_getvar, s_setvar;
static trans_fn s_trans;
static coord_fn s_coord;
static ucsmatrix_fn s_ucsmatrix;
static dyndim_fn s_dyndim;

void acadstandin_register(var_fn getvar, var_fn setvar, trans_fn trans, coord_fn coord, ucsmatrix_fn ucsmatrix, dyndim_fn dyndim)
{
    s_dyndim = dyndim;
    s_getvar = getvar;
    s_setvar = setvar;
    s_trans = trans;
    s_coord = coord;
    s_ucsmatrix = ucsmatrix;
}

/* -5001 is RTERROR: the host has not started. */
int acedGetVar(const char *name, void *resbuf) { return s_getvar ? s_getvar(name, resbuf) : -5001; }
int acedSetVar(const char *name, void *resbuf) { return s_setvar ? s_setvar(name, resbuf) : -5001; }
int acedTrans(const double *point, void *from, void *to, int disp, double *result)
{
    return s_trans ? s_trans(point, from, to, disp, result) : -5001;
}

/* The conversions, by kind: 0 ECS->UCS, 1 ECS->WCS, 2 WCS->ECS, 3 UCS->ECS, 4 WCS->UCS, 5 UCS->WCS. */
static unsigned char coord(int kind, const double *p, double *q, const double *norm, unsigned char vec)
{
    return s_coord ? (unsigned char)(s_coord(kind, p, q, norm, vec) != 0) : 0;
}

unsigned char acdbEcs2Ucs(const double *p, double *q, const double *norm, unsigned char vec) { return coord(0, p, q, norm, vec); }
unsigned char acdbEcs2Wcs(const double *p, double *q, const double *norm, unsigned char vec) { return coord(1, p, q, norm, vec); }
unsigned char acdbWcs2Ecs(const double *p, double *q, const double *norm, unsigned char vec) { return coord(2, p, q, norm, vec); }
unsigned char acdbUcs2Ecs(const double *p, double *q, const double *norm, unsigned char vec) { return coord(3, p, q, norm, vec); }
unsigned char acdbWcs2Ucs(const double *p, double *q, unsigned char vec) { return coord(4, p, q, NULL, vec); }
unsigned char acdbUcs2Wcs(const double *p, double *q, unsigned char vec) { return coord(5, p, q, NULL, vec); }
unsigned char acdbUcsMatrix(double *matrix, void *db) { return s_ucsmatrix ? (unsigned char)(s_ucsmatrix(matrix, db) != 0) : 0; }

/* AcDbDimension::isDynamicDimension and setDynamicDimension. */
unsigned char isDynamicDimension(void *dimension) { return s_dyndim ? (unsigned char)(s_dyndim(dimension, 0, 0) != 0) : 0; }
void setDynamicDimension(void *dimension, unsigned char value) { if (s_dyndim) s_dyndim(dimension, 1, value); }

/* Stand-in for the CAD-side drafting module DraftProfileDll.dll (hidden-line profiles of the
   model for plan drawings, called through 032's PlanAPI): the entry points a drawing's set-up and
   finish call. The settings are kept as given (UTF-16 text); the host stand-in shows no view, so
   zooming to the drawing's extents has nothing to change. Pelretec.dll.config maps the library
   name onto this one. */
#include <stddef.h>

typedef unsigned short wchar16;

static wchar16 s_hlrPath[1024];
static wchar16 s_modelApp[256], s_draftApp[256];
static wchar16 s_hiddenLayer[256], s_hiddenLayerDescription[1024];

static void keep(wchar16 *to, size_t size, const wchar16 *from)
{
    size_t i = 0;
    if (from != NULL)
        for (; i + 1 < size && from[i] != 0; i++)
            to[i] = from[i];
    to[i] = 0;
}

void planSetHlrAPIPath(const wchar16 *path) { keep(s_hlrPath, 1024, path); }

void planSetXDataAppName(const wchar16 *model, const wchar16 *draft)
{
    keep(s_modelApp, 256, model);
    keep(s_draftApp, 256, draft);
}

void planSetHiddenLineLayerInfo(const wchar16 *name, const wchar16 *description)
{
    keep(s_hiddenLayer, 256, name);
    keep(s_hiddenLayerDescription, 1024, description);
}

void planZoomExtents(void) { }

/* The profile itself: the host stand-in's managed code (DraftProfileEntryPoints.cs) does the
   work on the drawing and registers itself with draftprofilestandin_register when the host
   starts; the settings above, the view and the splice planes set here are handed to it with
   each profile. */
typedef void (*create_fn)(int hideLines, const wchar16 *modelApp, const wchar16 *draftApp, const wchar16 *hiddenLayer,
                          const wchar16 *hiddenLayerDescription, const double *view, int planeCount, const double *planes);
typedef int (*info_fn)(const wchar16 *draftApp);
typedef void (*entity_fn)(int index, long long *oldId, wchar16 *xdata, int *hide, int *silenced);
typedef void (*regapp_fn)(const wchar16 *app);

static create_fn s_create;
static info_fn s_info;
static entity_fn s_entity;
static regapp_fn s_regapp;
static int s_count;

static double s_view[4];
#define MAXPLANES 64
static double s_planes[MAXPLANES * 6];
static int s_planeCount;

void draftprofilestandin_register(create_fn create, info_fn info, entity_fn entity, regapp_fn regapp)
{
    s_create = create;
    s_info = info;
    s_entity = entity;
    s_regapp = regapp;
}

void planSetViewDirection(double x, double y, double z, double distance)
{
    s_view[0] = x;
    s_view[1] = y;
    s_view[2] = z;
    s_view[3] = distance;
}

/* A plane is its normal and a point on it; a profile takes the planes added since the last one. */
void planAddSplicePlan(double dirX, double dirY, double dirZ, double x, double y, double z)
{
    double *p;
    if (s_planeCount == MAXPLANES)
        return;
    p = s_planes + 6 * s_planeCount++;
    p[0] = dirX; p[1] = dirY; p[2] = dirZ;
    p[3] = x; p[4] = y; p[5] = z;
}

void planRegisterDraftXDataApp(void) { if (s_regapp) s_regapp(s_draftApp); }

/* The profile of the model's entities; its entities are then the ones the entity info gives. */
void planProfileCreate(int hideLines)
{
    s_count = 0;
    if (s_create)
    {
        s_create(hideLines, s_modelApp, s_draftApp, s_hiddenLayer, s_hiddenLayerDescription, s_view, s_planeCount, s_planes);
        s_count = s_info ? s_info(NULL) : 0;
    }
    s_planeCount = 0;
}

/* The entity info of all profiles in the drawing (the entities carrying the draft data). */
void planCreateProfileInfo(void) { s_count = s_info ? s_info(s_draftApp) : 0; }

int planGetProfileEntityInfoCount(void) { return s_count; }

void planGetProfileEntityInfo(int index, long long *oldId, wchar16 *xdata, int *hide, int *silenced)
{
    if (s_entity && index >= 0 && index < s_count)
        s_entity(index, oldId, xdata, hide, silenced);
}

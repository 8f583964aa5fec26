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

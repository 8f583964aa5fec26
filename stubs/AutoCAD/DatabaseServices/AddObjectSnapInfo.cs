// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.DatabaseServices.AddObjectSnapInfo):
// a custom object snap's handler for one kind of entity.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public delegate void AddObjectSnapInfo(ObjectSnapContext context, ObjectSnapInfo result);
}

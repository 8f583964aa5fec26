/*
 * Render modes with implicit values 0 to 15; OptimizedWireframe is 0 and the default.
 */
namespace Pelretec.Graphics.Interface.GraphicsInterface 
{
    public enum RenderMode 
    {
        OptimizedWireframe, 
        Hidden, 
        Flat, 
        Gouraud, 
        FlatWithEdges, 
        GouraudWithEdges, 
        WireframeWithHiddenEdges, 
        Wireframe,
        FlatWithWireframe,
        GouraudWithWireframe,
        /// <summary>
        /// The Vtk and Hardware members follow the ten earlier ones, so they take values 10 to 15.
        /// </summary>
        VtkFlat,
        VtkFlatWithEdges,
        HardwareHidden,
        HardwareHiddenLine,
        HardwareShaded,
        HardwareShadedWithEdges,
    }
}

using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Transaction.Plan.API
{
    /// <summary>
    /// The drawing side of the plan (drafting) module: profiles, hidden lines, symbols and layers in
    /// the CAD drawing. PlanAPI implements it; the draft module gets it with the "GetPlanAPI"
    /// message.
    /// </summary>
    public interface IPlanAPI
    {
        /// <summary>
        /// True while the drawing takes plan data (the draft extended-data application is active).
        /// </summary>
        bool PlanStatus { get; set; }

        Pelretec.Graphics.Interface.DatabaseServices.LineWeight SingleLineWeight { set; }

        void apiWriteMessage(string strMessage);
        void apiSetViewDirection(GeDirection3d viewDirection, double dbViewDistance);
        void apiZoomExtents();
        void apiAddSplicePlan(GeDirection3d planeDirection, GePoint3d ptPos);
        void apiCreateProfile(bool bCreateHideLine);
        void GetProfileEntitys(List<long> listExclude, out Dictionary<object, PlanObject> mapNodeToPlanObject);
        bool apiObtainArea(ref double minX, ref double minY, ref double minZ, ref double maxX, ref double maxY, ref double maxZ);
        void apiSetCurrentEntitys(List<long> listEntitySet);
        void apiTransformBy(GeTransformation3d trans);
        void CreateTubeCenterLine(PlanObject planObj, TubeData tubeData);
        void CreateSymbol(object pipeComponent, List<List<GePoint3d>> externLines, bool bIsDoubleLine, Pelretec.Graphics.GeometricModel.Color color);
        void SetToLayer(object obj, string strLayerName, bool bByType);
        void SetHandworkInformation(string strXML);
        string GetHandworkInformation();
    }
}

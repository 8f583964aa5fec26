using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Transaction.Plan
{
    /// <summary>
    /// 绘图外观工厂: makes the profile (hidden-line drawing) of the model seen along a view
    /// direction, cut by the given slice planes (none: a plain projection), as one PlanObject per
    /// model object. PlanManager gets it from the module that answers "GetDraftProfileFactory".
    /// </summary>
    public interface IDraftProfileFactory
    {
        Dictionary<object, PlanObject> CreateProfile(GeDirection3d viewDirection, List<GeAxis3d> listSlicePlane);
    }
}

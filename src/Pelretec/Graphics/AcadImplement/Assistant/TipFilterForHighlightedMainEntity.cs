/*
 * Sets the cursor tooltip to the object id of the first entity in the first picked subentity path.
 * The tooltip is left untouched when nothing is picked or the path has no ids.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.GraphicsInterface;
using System.Windows.Forms;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
	public class TipFilterForHighlightedMainEntity : InputPointFilter
	{
		public override void Filter(object sender,PointFilterEventArgs e)
		{
            // Each of the four checks returns early, so an empty pick or an empty path never
            // reaches the array indexing below.
            FullSubentityPath[] paths = e.Context.GetPickedEntities();
            if(paths == null)
                return;
            if(paths.Length <= 0)
                return;
            ObjectId[] ids = paths[0].GetObjectIds();
            if(ids == null)
                return;
            if(ids.Length <= 0)
                return;
            e.Result.ToolTipText = ids[0].ToString();
		}
	}
}

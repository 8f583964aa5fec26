/*
 * Provides a DrawJig in which every override does nothing. No dynamic dimensions are offered,
 * dimension changes are ignored, the sampler always reports NoChange, WorldDraw draws nothing yet
 * returns true, and Dispose releases nothing.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsInterface;
using System;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    public class GeneralJig : DrawJig, IDisposable
    {
        #region IDisposable 成员

        public virtual void Dispose()
        {
        }

        #endregion

        #region DrawJig虚函数重定义
        protected override DynamicDimensionDataCollection GetDynamicDimensionData(double dimScale)
        {
            // A null collection means the jig offers no dynamic dimension input.
            return null;
        }
        protected override void OnDimensionValueChanged(DynamicDimensionChangedEventArgs e)
        {
        }
        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            return SamplerStatus.NoChange;
        }
        protected override bool WorldDraw(WorldDraw draw)
        {
            return true;
        }
        #endregion
    }
}

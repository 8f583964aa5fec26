/*
 * Holds the object-snap mask setting; it starts as ops_PPOINT and can be replaced through the
 * ObjectSnapMasks property.
 */
namespace Pelretec.FrameWork.Config
{
    using Pelretec.Graphics.EditorInput;
    using System;

    [Serializable]
    public class PointSnapFilterConfig
    {
        private Pelretec.Graphics.EditorInput.ObjectSnapMasks m_ObjectSnapMasks = Pelretec.Graphics.EditorInput.ObjectSnapMasks.ops_PPOINT;

        public Pelretec.Graphics.EditorInput.ObjectSnapMasks ObjectSnapMasks
        {
            get
            {
                return this.m_ObjectSnapMasks;
            }
            set
            {
                this.m_ObjectSnapMasks = value;
            }
        }

    }
}

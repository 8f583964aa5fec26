/*
 * Bolt whose type name is fixed to the bolt constant and whose count comes from an optional
 * catalogue standard bolt.
 */
using System;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.Design.Pipe
{
    public class FirstBolt : Bolt
    {
        #region Item 成员

        public override string Type
        {
            // Assignments are ignored, so the type always reads as the bolt constant.
            set
            {
            }
            get
            {
                return Pelretec.FrameWork.PdmsTypeManager.BOLT;
            }
        }

        #endregion 
        
        private StandardBolt m_StandardBolt;

        public override int Count
        {
            get
            {
                // With no standard bolt set, the base count is returned; otherwise the standard's
                // Noff value is used.
                return this.StandardBolt != null ? this.StandardBolt.Noff : base.Count;
            }
        }

        public virtual StandardBolt StandardBolt
        {
            set { m_StandardBolt = value; }
            get { return m_StandardBolt; }
        }
    }
}

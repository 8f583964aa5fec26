/*
 * Chains dimension strategies. Each Perform call tries the main list in order and stops at the
 * first strategy that returns true, then runs every strategy in the second list regardless of the
 * outcome, ignoring their results. The return value reports only whether a main strategy handled
 * the component, so an empty main list gives false. Add and AddHead append to or prepend to the
 * main list, and AddForPre and AddHeadForPre do the same for the second list; because the factory
 * builds with AddHead, the last strategy added is tried first.
 */
using System.Collections.Generic;
using Pelretec.Design;
using Pelretec.Draft.Isometric;

namespace Pelretec.Draft.Transaction
{
    internal class CompositeDimensionStrategy : IIsoDimensionStrategy   
    {
        private IList<IIsoDimensionStrategy> m_PreDimPreStrategy = new List<IIsoDimensionStrategy>();
        private IList<IIsoDimensionStrategy> m_DimStrategys = new List<IIsoDimensionStrategy>();
        #region IIsoDimensionStrategy 成员
        public virtual bool Perform(DesignComponent comp, DimensionPointContainer container, IList<Graphics.GeometricModel.GmPPoint> realPoints, IList<Graphics.GeometricProcessor.GePoint3d> dimPoints)
        {
            bool isComponentPerformed = false;
            foreach (IIsoDimensionStrategy strategy in m_DimStrategys)
            {                
                if(strategy.Perform(comp, container, realPoints ,dimPoints)) 
                {
                    isComponentPerformed = true;
                    break;
                }
            }

            // These run after the main strategy, so they see the container as the handling
            // strategy left it, and they run even when no main strategy handled the component.
            foreach (IIsoDimensionStrategy strategy in m_PreDimPreStrategy)
            {
                strategy.Perform(comp, container, realPoints, dimPoints);
            }
            return isComponentPerformed;
        }

        public virtual bool Perform(IsoPipeComponent comp, DimensionPointContainer container, IList<Graphics.GeometricModel.GmPPoint> realPoints, IList<Graphics.GeometricProcessor.GePoint3d> dimPoints)
        {
            bool isComponentPerformed = false;
            foreach (IIsoDimensionStrategy strategy in m_DimStrategys)
            {
                if (strategy.Perform(comp, container, realPoints, dimPoints))
                {
                    isComponentPerformed = true;
                    break;
                }
            }

            foreach (IIsoDimensionStrategy strategy in m_PreDimPreStrategy)
            {
                strategy.Perform(comp, container, realPoints, dimPoints);
            }
           
            return isComponentPerformed;
        }


        public void Add(IIsoDimensionStrategy strategy)
        {
            m_DimStrategys.Add(strategy);
        }

        public void AddHead(IIsoDimensionStrategy strategy)
        {
            m_DimStrategys.Insert(0, strategy);
        }

        public void AddHeadForPre(IIsoDimensionStrategy strategy)
        {
            m_PreDimPreStrategy.Insert(0, strategy);
        }

        public void AddForPre(IIsoDimensionStrategy strategy)
        {
            m_PreDimPreStrategy.Add(strategy);
        }
        #endregion
    }
}

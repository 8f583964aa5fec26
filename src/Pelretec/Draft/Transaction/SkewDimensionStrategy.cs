/*
 * Builds dimension-point chains for skewed pipe runs. Perform adds a point at the branch head, at
 * the branch tail and wherever a component's axis direction changes. AddSkewPoint then checks the
 * segment from the container's last real point: an axis-aligned segment starts a new container,
 * while a skewed one gets a slope line along the longest tube between the last two recorded
 * components. The isometric overload records those components through AddSkewPipeComponent before
 * adding each point, so m_prePipecomponent and m_curPipeComponent carry state between calls and
 * rely on components arriving in branch order.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Draft.Isometric;

namespace Pelretec.Draft.Transaction
{
    internal class SkewDimensionStrategy:IIsoDimensionStrategy
    {
        /// <summary>
        /// The previous and current recorded components with tubes; the slope-line search runs
        /// between them.
        /// </summary>
        private IsoPipeComponentWithTube m_prePipecomponent = null;  //初始化PipeComponent对象
        private IsoPipeComponentWithTube m_curPipeComponent = null;
        private double m_dLimit = 0.09;
        //心曲线长度偏斜量限制
        #region 10500-支管信号板主体修改
        public SkewDimensionStrategy(double dLimit)
        {
            this.m_dLimit = dLimit;
        }
        #endregion        
        //处理fittingtype为BUTT,TEE,GATE等有斜接策略
        private void HandleDirChangePoint(DimensionPointContainer container, IList<GePoint3d> dimPoints, IList<GmPPoint> realPoints) 

        {
            // Directions within this tolerance passed to IsParallelTo count as parallel.
            double deviation = 0.01 ;

            //管件及后续管件的GePoint3d
            GeAxis3d cOld_pPoint =  realPoints[1].Axis ;

            GeDirection3d cOld_Direction = cOld_pPoint.Direction;

            GeAxis3d cNew_pPoint = realPoints[2].Axis;

            GeDirection3d cDirection = cNew_pPoint.Direction;
            // The axes at index 1 and 2 are compared; on a bend the point added is the one at
            // index 0.
            if(!cOld_Direction.IsParallelTo(cDirection,deviation))
            {
                this.AddSkewPoint(container, dimPoints[0], realPoints[0].Axis.Location);
            }
            
        }

        #region 10500-支管信号板主体修改
        //添加偏斜的基于管件的标注线
        private void AddSkewPipeComponent(IsoPipeComponent comp)
        {
            if (comp is IsoPipeComponentWithTube)
            {                
                // Shifts the pair so the former current becomes previous; a component without a
                // tube leaves both fields untouched.
                m_prePipecomponent = m_curPipeComponent ;
                m_curPipeComponent = comp as IsoPipeComponentWithTube;
             
            }
        }
        #endregion
        
        //添加偏斜的标注点
        private void AddSkewPoint(DimensionPointContainer container, GePoint3d dimPoint, GePoint3d realPoint)
        {
            double deviation = 0.01 ;
            // RealPre is the container's last real point, so delta is the run from it to the new
            // point.
            GePoint3d pre_realpoint = container.RealPre ;

            GeVector3d delta_realpoint = realPoint - pre_realpoint ;

            // A near-zero run, or one parallel to a coordinate axis, needs no slope line and
            // starts a new container; for example a delta of (0,0,500) is parallel to Z.
            if ((delta_realpoint.Magnitude < deviation) || (delta_realpoint.IsParallelTo(GeVector3d.XAxis,deviation))
                || (delta_realpoint.IsParallelTo(GeVector3d.YAxis, deviation)) || (delta_realpoint.IsParallelTo(GeVector3d.ZAxis, deviation)))
                container.StartNewContainer();
            else
            {
                // With no previous recorded component no slope line is drawn, though the point is
                // still added below.
                if (m_prePipecomponent != null)
                {
                    IsoBranch branch = m_prePipecomponent.Owner as IsoBranch;
                    IsoTube maxTube = m_prePipecomponent.Tube;
                    IsoPipeComponentWithTube tubecomponent = m_prePipecomponent;
                        double maxLength = maxTube.Length;
                        
                        // Next is called in the loop condition, so skipping an invalid tube with
                        // continue still advances. The previous component's own tube is the
                        // starting candidate without an IsValide check.
                        while((tubecomponent = branch.Next(tubecomponent))!= m_curPipeComponent)
                        {
                            IsoTube tube = tubecomponent.Tube;
                            if (tube.IsValide() == false)
                                continue;
                            double axisLength = tube.Length;

                            if (axisLength > maxLength)
                            {
                                maxLength = axisLength;
                                maxTube = tube;
                            }
                        }

                        // The line takes the longest tube's virtual arrive and leave points first,
                        // then its real arrive and leave points.
                        DimensionPointContainer.Line line = new DimensionPointContainer.Line(
                                    maxTube.GetVirtualArrivePoint().Axis.Location,
                                    maxTube.GetVirtualLeavePoint().Axis.Location,
                                    maxTube.GetArrivePoint().Axis.Location,
                                    maxTube.GetLeavePoint().Axis.Location
                                    );
                        container.AddSlopLine(line);

                }
                
            }
            // The point is always added, so after an axis-aligned segment it becomes the first
            // point of the new container.
            container.AddContinue(dimPoint, realPoint);
        }

        #region IBaseDimPointStrategy 成员

        public virtual bool Perform(Pelretec.Design.DesignComponent comp, DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            // This overload never calls AddSkewPipeComponent, so slope lines drawn from here rely
            // only on components recorded by the isometric overload.
            switch (comp.Type.ToUpper())
            {
                case "BRANCHHEAD":
                    container.StartNewContainer();
                    // The head's point at index 1 opens the first chain.
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    break;
                
                case "BRANCHTAIL":
                    this.AddSkewPoint(container, dimPoints[0], realPoints[0].Axis.Location);
                    break;
                default:
                    {
                        HandleDirChangePoint(container, dimPoints, realPoints);
                        break;
                    }
               
           }
            return true;
  
        }

        public virtual bool Perform(IsoPipeComponent comp, DimensionPointContainer container, IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints)
        {
            switch (comp.Type.ToUpper())
            {
                case "BRANCHHEAD":
                    container.StartNewContainer();
                    this.AddSkewPipeComponent(comp);
                    container.AddContinue(dimPoints[1], realPoints[1].Axis.Location);
                    break;
                    
                case "BRANCHTAIL":
                    this.AddSkewPipeComponent(comp);
                    this.AddSkewPoint(container, dimPoints[0], realPoints[0].Axis.Location);
                    break;
                    #region 10500-支管信号板主体修改
                default:
                    {
                        double deviation = 0.01;
                        GeAxis3d cOld_pPoint = realPoints[1].Axis;
                        GeDirection3d cOld_Direction = cOld_pPoint.Direction;
                        GeAxis3d cNew_pPoint = realPoints[2].Axis;
                        GeDirection3d cDirection = cNew_pPoint.Direction;
                        if (!cOld_Direction.IsParallelTo(cDirection, deviation))
                        {
                            // Recording first makes this component m_curPipeComponent, so the tube
                            // search runs from the previous bend up to this one.
                            this.AddSkewPipeComponent(comp);
                            this.AddSkewPoint(container, dimPoints[0], realPoints[0].Axis.Location);
                        }
                    }
                    break;
                    #endregion
            }
            return true;
        }
        #endregion
    }
}

/*
 * Defines the fitting node kinds that attach to structural sections and panes; each reports a
 * fixed type code and places itself by composing a local matrix with its owner's matrix. Fitting
 * and ComFitting place along a section: first the local offset and rotation, then the named PLine
 * axis, then a Z shift, then the owner chain. PanelFitting and ComPanelFitting use the pane's
 * alignment offset and Pos instead. SubFitting children build their own frame from ZDirection and
 * find their design component through their grandparent. The combined kinds gather each child's
 * geometry in their own frame, and TransformBy turns a world edit into a change of the stored
 * point by conjugating it with the placement matrix.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Color = Pelretec.Graphics.GeometricModel.Color;
using Pelretec.PropertyEditor.Attributes;
using System.ComponentModel;

namespace Pelretec.Design.StructDomain
{
    /// <summary>
    /// 基于管道的构件,比如：吊架,支吊架,标牌,管夹等，就这些东西而言，真正的尺寸没那么重要，重要的
    /// 是在什么样的管道支座上，所以当这些东西影响到了管道的时候1.参考的管道变化了,吊架的方向也要跟着
    /// 特变化；2.管道修改的时候自动寻找标识吊架的结构钢截面作为支座;3.App(E000068)影响到模型(E000008)
    /// 模型修改后，App自动做适应性修改
    /// </summary>
    #region 固定件
    [Serializable]
    public class Fitting : StructFitting
    {
        /// <summary>
        /// Of these fields, only m_dbZDistance and m_strPosLine take part in placement here; the
        /// rest are stored and exposed as they are.
        /// </summary>
        protected string m_strObject;
        protected string m_strPosLine;
        protected string m_strSize;
        protected double m_dbZDistance;

        protected string m_strProfile;
        protected string  m_strConfig;
        protected GeDirection3d m_vFlowDirection;

        /// <summary>
        /// Scales the two lengths, the local offset and the Z shift, by the transform's scale
        /// factor; for example, factor 2 turns a ZDistance of 150 into 300. PosLine and Bangle stay
        /// unchanged.
        /// </summary>
        protected override void ScaleData(GeTransformation3d trans)
        {
            m_ptDelPosition *= trans.ScaleFactor;
            m_dbZDistance   *= trans.ScaleFactor;
        }

        /// <summary>
        /// The setter discards its value, so Type always reads "FITT".
        /// </summary>
        public override string Type
        {
            get
            {
                return "FITT";
            }
            set
            {
            }
        }

        /// <summary>
        /// Looked up with GetOrignPLine on the owning section in both GetTransform and TransformBy;
        /// a name that finds no PLine makes both skip the axis step.
        /// </summary>
        [Description("使用的Pline作为标识,用来表示对齐的方式,该值必须设置为Pline点集中包含的标识")]
        [Category("方位")]
        [DisplayName("对齐方式")]
        [RedrawWhenChanged]
        [TypeConverter(typeof(PlineConverter))]
        public virtual string PosLine
        {
            get
            {
                return m_strPosLine;
            }
            set
            {
                m_strPosLine = value;
            }
        }

        /// <summary>
        /// Applied as a translation along Z after the PLine axis step, and scaled by ScaleData.
        /// </summary>
        [Description("以父节点的起点为开始点，朝向终点的方向上移动的距离")]
        [Category("方位")]
        [DisplayName("移动距离")]
        [RedrawWhenChanged]
        public virtual double ZDistance
        {
            get
            {
                return m_dbZDistance;
            }
            set
            {
                m_dbZDistance = value;
            }
        }

        [Browsable(false)]
        public virtual string Config
        {
            get
            {
                return m_strConfig;
            }
            set
            {
                m_strConfig = value;
            }
        }

        [Browsable(false)]
        public virtual GeDirection3d FlowDirection
        {
            get
            {
                return m_vFlowDirection;
            }
            set
            {
                m_vFlowDirection = value;
            }
        }

        [Browsable(false)]
        public virtual string Object
        {
            get
            {
                return m_strObject;
            }
            set
            {
                m_strObject = value;
            }
        }


        [Browsable(false)]
        public virtual string Profile
        {
            get
            {
                return m_strProfile;
            }
            set
            {
                m_strProfile = value;
            }
        }
        

        [Browsable(false)]
        public virtual string Size
        {
            get
            {
                return m_strSize;
            }
            set
            {
                m_strSize = value;
            }
        }
        
        /// <summary>
        /// Delegates to the owning StructSection, so it needs GetOwnerDesignComponent to return
        /// one.
        /// </summary>
        public virtual IList<string> GetPLines()
        {
            return GetStructSection().GetPLines();
        }

        /// <summary>
        /// Uses an `as` cast, so the result is null when the owning design component is not a
        /// StructSection.
        /// </summary>
        protected StructSection GetStructSection()
        {
            return GetOwnerDesignComponent() as StructSection;
        }

        //以下这个方法用来获得在type这个执行具体应用的节点上获得Component相对于type的变换矩阵
        //如果type等于自身节点的类型，那么变换矩阵为单位矩阵
        public override GeTransformation3d GetTransform(Type type)
        {
            // Asking for the node's own type returns identity; callers rely on this to stop the
            // owner chain at this level.
            GeTransformation3d trans = GeTransformation3d.Identity;
            if (GetType() != type)
            {
                //1.首先在自身的坐标系进行局部的变换;其次进行相对参考对象的变换
                trans = GeTransformation3d.Rotation(GeAxis3d.OZ,Bangle / 180.0 * Math.PI) *
                    GeTransformation3d.Translation(DelPosition.ToVector());

                // So far a local point v maps to Rot(Bangle)·(v + DelPosition), with Bangle in
                // degrees (90 becomes π/2 radians). The PLine's axis frame, when found, is applied
                // outside that.
                GmPPoint pObj = GetStructSection().GetOrignPLine(PosLine);
                if (pObj != null)
                {
                    trans = GeTransformation3d.Transformation(pObj.Axis) * trans;
                }

				// Prepended after the PLine frame, so the shift runs along the Z of the frame the
				// PLine axis lives in, not along the rotated local axes. The full chain is Owner ·
				// T(Z·ZDistance) · PLineAxis · Rot(Bangle) · T(DelPosition).
				trans = GeTransformation3d.Translation(GeVector3d.ZAxis * ZDistance) * trans;

                // The owner's transform toward the same type is prepended; the recursion ends at
                // the ancestor whose type equals the argument, or at a node with no
                // DesignNodeObject owner.
                DesignNodeObject deoNode = Owner as DesignNodeObject;
                if (deoNode != null)
                {
                    trans = deoNode.GetTransform(type) * trans;
                }
            }
            return trans;
        }

        public override void TransformBy(GeTransformation3d trans)
        {
            // Rebuilt in the same order as GetTransform but without the final T(DelPosition), so
            // matrix is the frame in which DelPosition is expressed.
            GeTransformation3d matrix = GeTransformation3d.Identity;
            DesignNodeObject deoNode = Owner as DesignNodeObject;
            //m值求解说明： m * v = matrix * [trans * (matrix^1) * v]

            //求得支撑件的相对于长度计算点的坐标系(修改支架和吊架的时候用的上)
            if (deoNode != null)
            {
                // In these GetTransform overrides, GetType() never equals null, so no level stops
                // at identity and the whole chain is returned.
                matrix =  deoNode.GetTransform(null);
            }
            matrix *=    GeTransformation3d.Translation(GeVector3d.ZAxis * ZDistance);

            GmPPoint pObj = GetStructSection().GetOrignPLine(PosLine);
            if (pObj != null)
            {
                matrix *= GeTransformation3d.Transformation(pObj.Axis);
            }
            matrix *= GeTransformation3d.Rotation(GeAxis3d.OZ, Bangle / 180.0 * Math.PI);

            // Conjugating trans by matrix expresses a world edit in the local frame; for example,
            // with matrix a pure Z shift, a world move by (10,0,0) moves DelPosition by (10,0,0).
            // Only the point changes: a rotation in trans moves DelPosition but leaves Bangle and
            // PosLine as they were.
            DelPosition = matrix.Inverted() * trans * matrix * DelPosition;
        }
    }
    #endregion

    #region 联合固定件
    [Serializable]
    public class ComFitting : StructFitting
    {
        /// <summary>
        /// These are the same placement fields as in Fitting, used the same way by GetTransform and
        /// ScaleData.
        /// </summary>
        protected string m_strPosLine;
        protected double m_dbZDistance;

        /// <summary>
        /// The setter discards its value, so Type always reads "CMFI".
        /// </summary>
        public override string Type
        {
            get
            {
                return "CMFI";
            }
            set
            {
            }
        }

        protected override void ScaleData(GeTransformation3d trans)
        {
            m_ptDelPosition *= trans.ScaleFactor;
            m_dbZDistance   *= trans.ScaleFactor;
        }

        [RedrawWhenChanged]
        [Category("方位")]
        [TypeConverter(typeof(PlineConverter))]
        [DisplayName("对齐方式")]
        [Description("使用的Pline作为标识,用来表示对齐的方式,该值必须设置为Pline点集中包含的标识")]
        public virtual string PosLine
        {
            get
            {
                return m_strPosLine;
            }
            set
            {
                m_strPosLine = value;
            }
        }

        [Category("方位")]
        [DisplayName("移动距离")]
        [RedrawWhenChanged]
        [Description("以父节点的起点为开始点，朝向终点的方向上移动的距离")]
        public virtual double ZDistance
        {
            get
            {
                return m_dbZDistance;
            }
            set
            {
                m_dbZDistance = value;
            }
        }

        public virtual IList<string> GetPLines()
        {
            return GetStructSection().GetPLines();
        }

        [Browsable(false)]
        public virtual double LoHeight
        {
            get
            {
                // Reads the direct Owner, not GetOwnerDesignComponent; any other owner, or none,
                // gives 0.0. SubFitting.LoHeight forwards to this.
                NodeObject pOwner = Owner;
                if (pOwner is StructSection)
                {
                    return (pOwner as StructSection).Height;
                }
                return 0.0;
            }
        }

        protected StructSection GetStructSection()
        {
            return GetOwnerDesignComponent() as StructSection;
        }

        public override GeTransformation3d GetTransform(Type type)
        {
            // Same composition as Fitting: Owner · T(Z·ZDistance) · PLineAxis · Rot(Bangle) ·
            // T(DelPosition).
            GeTransformation3d trans = GeTransformation3d.Identity;
            if (GetType() != type)
            {
                //1.首先在自身的坐标系进行局部的变换;其次进行相对参考对象的变换
                trans = GeTransformation3d.Rotation(GeAxis3d.OZ,Bangle / 180.0 * Math.PI) *
                    GeTransformation3d.Translation(DelPosition.ToVector());

                GmPPoint pObj = GetStructSection().GetOrignPLine(PosLine);
                if (pObj != null)
                {
                    trans = GeTransformation3d.Transformation(pObj.Axis) * trans;
                }

				trans = GeTransformation3d.Translation(GeVector3d.ZAxis * ZDistance) * trans;

                DesignNodeObject deoNode = Owner as DesignNodeObject;
                if (deoNode != null)
                {
                    trans = deoNode.GetTransform(type) * trans;
                }
            }
            return trans;
        }

        public override GmEntity CreateNEntity()
        {
            // Collects child geometry and this node's own geometry into one GmSet; IsPlus is set
            // to false before anything is added.
            GmSet pSet = new GmSet();
            pSet.IsPlus = false;
            // Only SubFitting children contribute; other child kinds, and children whose
            // CreateNEntity returns null, are skipped.
            foreach (NodeObject pNode in SubObjects)
            {
                if (pNode is SubFitting)
                {
                    SubFitting subFitting = pNode as SubFitting;
                    GmEntity pEntity = subFitting.CreateNEntity();
                    if (pEntity != null)
                    {
                        // Passing this class's type stops the chain here: the child computes its
                        // own frame, then this node's GetTransform returns identity. Children
                        // therefore land in this fitting's local coordinates, matching the base
                        // geometry.
                        pEntity.TransformBy(subFitting.GetTransform(this.GetType()));
                        pSet.Add(pEntity);
                    }
                }
            }

            // The base geometry is added last, after all children.
            pSet.Add(base.CreateNEntity());
            return pSet;
        }
    }
    #endregion

    #region 子固定件
    [Serializable]
    public class SubFitting : StructFitting
    {
        /// <summary>
        /// Stored and exposed as Arrive; the placement code in this class does not use it.
        /// </summary>
        protected int m_dbArrive;
        /// <summary>
        /// The local Z axis from which GetTransform builds the child frame.
        /// </summary>
        protected GeDirection3d m_vZDirection;

        public override string Type
        {
            get
            {
                return "SBFI";
            }
            set
            {
            }
        }

        public virtual int Arrive
        {
            get
            {
                return m_dbArrive;
            }
            set
            {
                m_dbArrive = value;
            }
        }

        public virtual GeDirection3d ZDirection
        {
            get
            {
                return m_vZDirection;
            }
            set
            {
                m_vZDirection = value;
            }
        }

        public virtual double LoHeight
        {
            get
            {
                // Forwards the combined parent's LoHeight, checking ComPanelFitting before
                // ComFitting; any other owner gives 0.0.
                NodeObject pOwner = Owner;
                if (pOwner is ComPanelFitting)
                {
                    return (pOwner as ComPanelFitting).LoHeight;
                }
                else if (pOwner is ComFitting)
                {
                    return (pOwner as ComFitting).LoHeight;
                }
                return 0.0;
            }
        }

        public override GeTransformation3d GetTransform(Type type)
        {
            GeTransformation3d trans = GeTransformation3d.Identity;
            if (GetType() != type)
            {
                //1.首先在自身的坐标系进行局部的变换
                GeDirection3d zDir = ZDirection;
                // yDir defaults to DX; the branches below choose a second direction for the frame.
                GeDirection3d yDir = GeDirection3d.DX;
                // DY × zDir is zero when zDir is parallel to DY, so both parallel cases get a
                // fixed answer instead: DX for −DY and −DX for +DY.
                if (zDir.IsOppositeTo(GeDirection3d.DY)) // ZDir == DY.Negate
                {
                    yDir = GeDirection3d.DX;
                }
                else if (ZDirection.IsEqualTo(GeDirection3d.DY))//ZDir == DY
                {
                    yDir = -GeDirection3d.DX;
                }
                else if (zDir.IsEqualTo(GeDirection3d.DY) == false)
                {
                    // General case, reached whenever zDir is not parallel to DY; for example, zDir
                    // = DZ gives DY × DZ = DX, and zDir = DX gives −DZ.
                    yDir = GeDirection3d.DY.Crossed(zDir);
                }

                // The frame is built from DelPosition, zDir and yDir and related to WCS; unlike in
                // Fitting, DelPosition enters here as the frame's origin rather than as a separate
                // translation.
                trans =  GeTransformation3d.Transformation(
                    new GeGeneralCoordinateSystem3d(DelPosition, zDir, yDir),
                    GeGeneralCoordinateSystem3d.WCS);
                
                // Post-multiplied, so the Bangle rotation about local OZ acts before the frame
                // mapping and spins the child inside its own frame.
                trans *= GeTransformation3d.Rotation(GeAxis3d.OZ, Bangle / 180.0 * Math.PI);

                // When the argument is the combined parent's type, as in its CreateNEntity, this
                // step adds identity.
                DesignNodeObject deoNode = Owner as DesignNodeObject;
                if (deoNode != null)
                {
                    trans = deoNode.GetTransform(type) * trans;
                }
            }
            return trans;
        }

        public override DesignComponentWithCata GetOwnerDesignComponent()
        {
            // Skips the direct owner (the combined fitting) and returns the grandparent as a
            // DesignComponentWithCata; the result is null when there is no owner or the
            // grandparent is another type.
            NodeObject pParent = Owner;
            if (pParent == null)
            {
                return null;
            }
            return pParent.Owner as DesignComponentWithCata;
        }
    }
    #endregion

    #region 顶角固定件
    [Serializable]
    public class PanelFitting : StructFitting
    {
        /// <summary>
        /// The single store behind both PaneAlignment and Sjust.
        /// </summary>
        protected string m_strSjust;

        public override string Type
        {
            get
            {
                // The setter discards its value, so Type always reads "PFIT".
                return "PFIT";
            }
            set
            {
            }
        }

        [RedrawWhenChanged]
        [Category("属性")]
        [DisplayName("对齐方式")]
        [NoCopy]
        [Description("对齐方式")]
        public virtual PaneAlignment PaneAlignment
        {
            get
            {
                // Converted on every read and write through Pane's static helpers, so
                // PaneAlignment and Sjust always reflect the same string.
                return Pane.ConvertStringToAlignment(m_strSjust);
            }
            set
            {
                m_strSjust = Pane.ConvertAlignmentToString(value);
            }
        }

        [Browsable(false)]
        public virtual string Sjust
        {
            get
            {
                return m_strSjust;
            }
            set
            {
                m_strSjust = value;
            }
        }

        /// <summary>
        /// 获得当前构件的Pane对象
        /// </summary>
        protected Pane GetPane()
        {
            return GetOwnerDesignComponent() as Pane;
        }

        public override GeTransformation3d GetTransform(Type type)
        {
            //1.继承父节点的矩阵,并且转化到自身的坐标系中
            if (GetType() != type)
            {
                // Requires GetOwnerDesignComponent to be a Pane; the alignment offset comes from
                // Sjust and the pane's Height.
                Pane pane = GetPane();
                GeTransformation3d trans = 
                    (pane.GetFittOffsetBySjust(Sjust, pane.Height)) * 
                    GeTransformation3d.Rotation(GeAxis3d.OZ, Bangle / 180.0 * Math.PI);
                // The result is Owner · T(Pos) · SjustOffset · Rot(Bangle), so Pos is applied
                // outside the offset and rotation, whereas Fitting applies DelPosition innermost.
                trans = 
                    GeTransformation3d.Translation(Pos.ToVector()) * trans;

                DesignNodeObject deoNode = Owner as DesignNodeObject;
                if (deoNode != null)
                {
                    trans = deoNode.GetTransform(type) * trans;
                }

                return trans;
            }
            // Returns identity when asked for its own type, which ends the owner chain here.
            return GeTransformation3d.Identity;
        }

        public override void TransformBy(GeTransformation3d trans)
        {
            GeTransformation3d matrix = GeTransformation3d.Identity;
            DesignNodeObject deoNode = Owner as DesignNodeObject;
            //m值求解说明： m * v = matrix * [trans * (matrix^1) * v]

            //求得支撑件的相对于长度计算点的坐标系(修改支架和吊架的时候用的上)
            if (deoNode != null)
            {
                // The full owner chain, obtained as in Fitting.TransformBy.
                matrix =  deoNode.GetTransform(null);
            }
            // Only the owner chain forms the frame, because Pos sits outside the sjust offset and
            // rotation; Pos, not DelPosition, takes the conjugated edit.
            Pos = matrix.Inverted() * trans * matrix * Pos;
        }
        
        /// <summary>
        /// Overridden only to change editor visibility: Pos is shown and DelPosition hidden, since
        /// this class places itself by Pos, while the values still come from the base.
        /// </summary>
        [Browsable(true)]
        public override GePoint3d Pos
        {
            get
            {
                return base.Pos;
            }
            set
            {
                base.Pos = value;
            }
        }

        [Browsable(false)]
        public override GePoint3d DelPosition
        {
            get
            {
                return base.DelPosition;
            }
            set
            {
                base.DelPosition = value;
            }
        }
    }
    #endregion

    #region 联合顶角固定件
    [Serializable]
    public class ComPanelFitting : StructFitting
    {
        /// <summary>
        /// Sjust feeds GetTransform; m_strCfrarray is stored and exposed only.
        /// </summary>
        protected string m_strSjust;
        protected string m_strCfrarray;

        public override string Type
        {
            get
            {
                // The setter discards its value, so Type always reads "CMPF".
                return "CMPF";
            }
            set
            {
            }
        }

        public virtual string Sjust
        {
            get
            {
                return m_strSjust;
            }
            set
            {
                m_strSjust = value;
            }
        }

        public virtual string Cfrarray
        {
            get
            {
                return m_strCfrarray;
            }
            set
            {
                m_strCfrarray = value;
            }
        }

        public virtual double LoHeight
        {
            get
            {
                // Uses the direct Owner's Height when it is a Pane, else 0.0, whereas GetTransform
                // finds its pane through GetOwnerDesignComponent.
                NodeObject pOwner = Owner;
                if (pOwner is Pane)
                {
                    return (pOwner as Pane).Height;
                }
                return 0.0;
            }
        }

        /// <summary>
        /// 获得当前构件的Pane对象
        /// </summary>
        protected Pane GetPane()
        {
            return GetOwnerDesignComponent() as Pane;
        }

        public override GeTransformation3d GetTransform(Type type)
        {
            //1.继承父节点的矩阵,并且转化到自身的坐标系中
            if (GetType() != type)
            {
                // Same composition as PanelFitting: Owner · T(Pos) · SjustOffset · Rot(Bangle).
                Pane pane = GetPane();
                GeTransformation3d trans =
                    (pane.GetFittOffsetBySjust(Sjust, pane.Height)) *
                    GeTransformation3d.Rotation(GeAxis3d.OZ, Bangle / 180.0 * Math.PI);
                trans =
                    GeTransformation3d.Translation(Pos.ToVector()) * trans;

                DesignNodeObject deoNode = Owner as DesignNodeObject;
                if (deoNode != null)
                {
                    trans = deoNode.GetTransform(type) * trans;
                }

                return trans;
            }
            return GeTransformation3d.Identity;
        }

        public override GmEntity CreateNEntity()
        {
            // Assembled the same way as ComFitting.CreateNEntity: SubFitting children placed in
            // this node's frame, then the base geometry.
            GmSet pSet = new GmSet();
            pSet.IsPlus = false;
            foreach (NodeObject pNode in SubObjects)
            {
                if (pNode is SubFitting)
                {
                    SubFitting subFitting = pNode as SubFitting;
                    GmEntity pEntity = subFitting.CreateNEntity();
                    if (pEntity != null)
                    {
                        pEntity.TransformBy(subFitting.GetTransform(this.GetType()));
                        pSet.Add(pEntity);
                    }
                }
            }
            pSet.Add(base.CreateNEntity());
            return pSet;
        }
    }
    #endregion

    [Serializable]
    public class GenFixing : StructFitting
    {
        /// <summary>
        /// All three fields are stored and exposed only; this class adds no placement or geometry
        /// logic.
        /// </summary>
        protected GeDirection3d m_vCutplane;
        protected double m_dbCutback;
        protected string m_strCfrarray;

        public override string Type
        {
            get
            {
                // The setter discards its value, so Type always reads "FIXING".
                return "FIXING";
            }
            set
            {
            }
        }

        public virtual string Cfrarray
        {
            get
            {
                return m_strCfrarray;
            }
            set
            {
                m_strCfrarray = value;
            }
        }

        public virtual double Cutback
        {
            get
            {
                return m_dbCutback;
            }
            set
            {
                m_dbCutback = value;
            }
        }

        public virtual GeDirection3d Cutplane
        {
            get
            {
                return m_vCutplane;
            }
            set
            {
                m_vCutplane = value;
            }
        }
    }
}

/*
 * Puts a design component in the model using a catalogue entry that Spref points to. GetScom looks
 * up Spref through the catalogue module, either directly or through an Spco, and is called again
 * on each use. The catalogue's data set supplies the design parameters (entries whose Purpose is
 * "DESP"). Its geometry set supplies the shapes, and its port set supplies the key points, each
 * built by GeometryFactory in this component's context. Key points start in the catalogue's local
 * frame: GetOrignPoint leaves them there, while GetPoint and GetPointSetFromCata move them to
 * world coordinates. SetCoorSystem works the other way, solving for Pos, DirY and DirZ so that a
 * chosen key point lands on a given point and direction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.Factory;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.Converters;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Graphics;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using RalriNo;
using Pelretec.PropertyEditor.Attributes;

namespace Pelretec.Design
{
    public abstract class DesignComponentWithCata :
        DesignComponent
    {
        /// <summary>
        /// Catalogue reference; changing it through the Spref setter also clears the cached m_Spco.
        /// </summary>
        protected ObjectId m_strSpref = null;
        /// <summary>
        /// Parameter values where slot i holds the parameter numbered i+1; InitDesparam rebuilds it
        /// and pads gaps with 0.0.
        /// </summary>
        protected StdArrayList m_strDesparamArray = null;
        /// <summary>
        /// Cache filled lazily by GetSpco.
        /// </summary>
        protected Spco m_Spco = null;
        protected bool m_bBuilt = false;
        protected ObjectId m_strIspec = null;
        protected bool m_bShop = true;

        protected DesignComponentWithCata()
        {
        }

        /// <summary>
        /// Builds the parameter titles in the same slot order as m_strDesparamArray. For each DESP
        /// entry, the list is padded with "" up to its Number, and the title goes into slot
        /// Number-1. Example: entries numbered 3 then 1 first give ["", "", T3], then T1 fills slot
        /// 0, giving [T1, "", T3]. An entry with a null Dtitle keeps "". Exceptions, including a
        /// sub-object that is not Data, are logged and the list built so far is returned.
        /// </summary>
        private IList<string> GetDesiParamDesc()
        {
            IList<string> desiParamDescs = new List<string>();
            try
            {
                CatalogueComponent catalogueComponent = GetScom();
                if (catalogueComponent == null)
                    return desiParamDescs;
                DataSet dataSet = catalogueComponent.DataSet;
                if (dataSet == null)
                    return desiParamDescs;
                foreach (NodeObject obj in dataSet.SubObjects)
                {
                    Data data = (Data)obj;
                    if (data.Purpose == "DESP")
                    {
                        int nIndex = data.Number;
                        if (desiParamDescs.Count < nIndex)
                        {
                            for (int i = desiParamDescs.Count; i < nIndex; i++)
                                desiParamDescs.Add("");
                        }
                        if (data.Dtitle != null)
                            desiParamDescs[nIndex - 1] = data.Dtitle;
                    }
                }
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
            return desiParamDescs;
        }

        //初始化设计参数
        public virtual void InitDesparam()
        {
            // The list is replaced on every call, so a missing catalogue or data set leaves it
            // empty rather than keeping old values.
            m_strDesparamArray = new StdArrayList();
            CatalogueComponent catalogComponent = GetScom();
            if (catalogComponent == null)
                return;
            DataSet dataSet = catalogComponent.DataSet;
            if (dataSet == null)
                return;
            foreach (NodeObject nodeObj in dataSet.SubObjects)
            {
                Data data = (Data)nodeObj;
                if (data.Purpose != "DESP")
                    continue;
                int index = data.Number;
                // Padding happens outside the try, so a parameter whose expression fails still
                // reserves its slot with 0.0.
                if (m_strDesparamArray.Count < index)
                {
                    for (int i = m_strDesparamArray.Count; i < index; i++)
                    {
                        m_strDesparamArray.Add(0.0);
                    }
                }
                try
                {
                    // Dproperty is an expression evaluated in this component's context. A failure
                    // is logged and the loop moves on to the next entry.
                    double dvalue = (double)ExpParser.ParseExp(data.Dproperty, GetContext());
                    m_strDesparamArray[index - 1] = dvalue;
                }
                catch (System.Exception e)
                {
                    ErrorManager.Error(e);
                }
            }
        }

        public void SetDesparamByDkey(string Dkey, object value)
        {
            CatalogueComponent catalogComponent = GetScom();
            if (catalogComponent == null)
                return;
            DataSet dataSet = catalogComponent.DataSet;
            if (dataSet == null)
                return;
            int index = -1;
            // The loop does not stop at a match, so with duplicate DKey values the last matching
            // entry wins.
            foreach (NodeObject nodeObj in dataSet.SubObjects)
            {
                Data data = (Data)nodeObj;
                if (data.Purpose != "DESP")
                    continue;
                if (data.DKey == Dkey)
                {
                    index = data.Number - 1;
                }
            }
            // When no catalogue key matches, a name of the form DESP plus one to three digits
            // gives the slot directly, for example "DESP12" gives slot 11.
            if (index < 0)
            {
                System.Text.RegularExpressions.Regex myRegex =
                    new System.Text.RegularExpressions.Regex("^DESP\\d{1,3}$");
                if (myRegex.IsMatch(Dkey))
                {
                    index = System.Int32.Parse(Dkey.Substring(4)) - 1;
                }
            }
            if (index < 0 || index > m_strDesparamArray.Count - 1)
            {
                return;
            }
            else
            {
                m_strDesparamArray[index] =
                    System.Convert.ToDouble(
                        StringOperations.EncodeString(value.ToString()));
                return;
            }
        }

        /// <summary>
        /// Finds the slot the same way as SetDesparamByDkey. It returns 0 for a missing catalogue,
        /// an unknown key or a slot past the end, so a caller cannot tell these apart from a stored
        /// zero.
        /// </summary>
        public double GetDesparamByDkey(string Dkey)
        {
            CatalogueComponent catalogComponent = GetScom();
            if (catalogComponent == null)
                return 0;
            DataSet dataSet = catalogComponent.DataSet;
            if (dataSet == null)
                return 0;
            int index = -1;
            foreach (NodeObject nodeObj in dataSet.SubObjects)
            {
                Data data = (Data)nodeObj;
                if (data.Purpose != "DESP")
                    continue;
                if (data.DKey == Dkey)
                {
                    index = data.Number - 1;
                }
            }
            if (index < 0)
            {
                System.Text.RegularExpressions.Regex myRegex =
                    new System.Text.RegularExpressions.Regex("^DESP\\d{1,3}$");
                if (myRegex.IsMatch(Dkey))
                {
                    index = System.Int32.Parse(Dkey.Substring(4)) - 1;
                }
            }
            if (index < 0 || index > m_strDesparamArray.Count - 1)
            {
                return 0;
            }
            else
            {
                return (double)m_strDesparamArray[index];
            }
        }

        //是否统计
        [DisplayName("统计标记")]
        [Description("该值为TRUE表示参与材料统计,为FALSE表示不参与材料统计")]
        [Category("属性")]
        public virtual bool Shop
        {
            get { return m_bShop; }
            set { m_bShop = value; }
        }

        [Description("该值为TRUE表示为现场制,为FALSE表示预制")]
        [Browsable(false)]
        [Category("属性")]
        [DisplayName("现场制标记")]
        public virtual bool Built
        {
            get { return m_bBuilt; }
            set { m_bBuilt = value; }
        }

        /// <summary>
        /// Returns the live list itself, so changes made through it change this component's
        /// parameters.
        /// </summary>
        [Browsable(false)]
        public virtual StdArrayList Desparam
        {
            get { return m_strDesparamArray; }
            set { m_strDesparamArray = value; }
        }

        /// <summary>
        /// Builds an editor, then listens on the context's DesiParamEvent with a
        /// CheckDesiParamService while CreateEntity rebuilds the geometry. The built geometry is
        /// thrown away. Afterwards, any title whose 1-based number the service did not collect is
        /// blanked. The handler is removed right after CreateEntity, so later geometry builds are
        /// not recorded.
        /// </summary>
        public virtual DesiParamEditor GetDesiParamEditorOnlyForUse()
        {
            DesiParamEditor desiParamEditor = DesiParamEditor;
            IList<string> descs = desiParamEditor.DesiDescs ;
            CheckDesiParamService svr = new CheckDesiParamService();
            BaseContextHandleStrategy context = GetContext();
            context.DesiParamEvent += svr.CallDesiParam;
            CreateEntity();
            context.DesiParamEvent -= svr.CallDesiParam;
            for (int i = 0; i < descs.Count; ++i)
            {
                if (!svr.List.Contains(i + 1))
                {
                    descs[i] = "";
                }
            }
            return desiParamEditor;
        }

        //设计参数
        [DisplayName("设计参数")]
        [NoCopy]
        [Category("属性")]
        [Description("设计参数")]
        [TypeConverter(typeof(DesignParamDoubelArrayListConverter))]
        public virtual DesiParamEditor DesiParamEditor
        {
            // Each read builds a new editor from the current titles and the live Desparam list.
            get
            {
                IList<string> desiParamDescs = GetDesiParamDesc();
                return new DesiParamEditor(desiParamDescs, Desparam);
            }
            set
            {
                // The values are copied into a new list, so the component does not share the list
                // object held by the editor; a null list clears the parameters.
                StdArrayList tempList = value.DesiParams;
                if (tempList != null)
                {
                    StdArrayList designParam = new StdArrayList();
                    foreach (object obj in tempList)
                        designParam.Add(obj);
                    Desparam = designParam;
                }
                else
                {
                    Desparam = null;
                }
            }
        }

        [ReferenceType(PelretecEnum.PDSC, "SPEC", PelretecEnum.PSpecification)]
        [DisplayName("保温等级引用")]
        [Description("此引用指向元件等级库的一个等级,用来表示保温等级")]
        [Category("引用属性")]
        public virtual ObjectId ISpec
        {
            get { return m_strIspec; }
            set { m_strIspec = value; }
        }

        [Category("引用属性")]
        [DisplayName("规范引用")]
        [Description("指向等级库中的一个规范引用")]
        public virtual ObjectId Spref
        {
            get { return m_strSpref; }
            set
            {
                // Clearing m_Spco makes GetSpco look up the new reference on its next call.
                m_strSpref = value;
                m_Spco = null;
            }
        }

        /// <summary>
        /// The catalogue module is opened through the owner's owner. The result is null until the
        /// component is attached at least two levels deep.
        /// </summary>
        protected PersistAccessor GetSpcoAccessor()
        {
            if (Accessor != null && Accessor.Owner != null && Accessor.Owner.Owner != null)
            {
                return Accessor.Owner.Owner.OpenModule(Module.CataModule).Accessor;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The result is cached only when the lookup returns an Spco. Any other result leaves the
        /// cache null, so the next call looks it up again.
        /// </summary>
        public virtual Spco GetSpco()
        {
            if (m_Spco == null)
            {
                if (Spref == null)
                {
                    return null;
                }
                else
                {
                    m_Spco = GetSpcoAccessor().Get(Spref) as Spco;
                }
            }
            return m_Spco;
        }

        /// <summary>
        /// Not cached: each call looks up Spref again. The reference may point to an Spco, in which
        /// case its CatalogueComponent is used, or to a CatalogueComponent directly; any other type
        /// gives null.
        /// </summary>
        public virtual CatalogueComponent GetScom()
        {
            if (Spref == null)
            {
                return null;
            }
            NodeObject tempObj = GetSpcoAccessor().Get(Spref);
            if (tempObj == null)
            {
                return null;
            }
            Spco tempSpco = tempObj as Spco;
            if (tempSpco != null)
            {
                return tempSpco.CatalogueComponent;
            }
            else
            {
                return tempObj as CatalogueComponent;
            }
        }

        /// <summary>
        /// This context is the one passed to ExpParser and GeometryFactory throughout this class.
        /// </summary>
        protected override BaseContextHandleStrategy CreateContext()
        {
            return new ContextHandleStrategyForDesignComponent();
        }

        /// <summary>
        /// Merges every solid into the first one by union. A solid the union rejects stays as its
        /// own entity; a merged solid is deleted because its volume now lives in the first solid.
        /// Non-solid entities are added as they are. Example: solid A, then solid B that unions,
        /// then curve C gives [A∪B, C]. A failing primitive is logged and skipped.
        /// </summary>
        public override IGrEntity CreateEntity(Pelretec.Graphics.GeometricModel.RepresentationFilter filter)
        {
            CatalogueComponent catalogComponent = GetScom();
            if (catalogComponent == null)
                return null;
            GeometrySet geometrySet = catalogComponent.GeometrySet;
            if (geometrySet == null)
                return null;
            EntityList entityList = new EntityList();
            CfSolid3d baseSolid = null;
            foreach (NodeObject subNode in geometrySet.SubObjects)
            {
                GTPrimitive gtPrimitive = (GTPrimitive)subNode;
                try
                {
                    CfEntity entity =
                        GeometryFactory.CreateEntity(gtPrimitive,
                                                     catalogComponent.PortSet,
                                                     GetContext(),
                                                     filter);
                    if (entity != null)
                    {
                        if (entity is CfSolid3d)
                        {
                            CfSolid3d solid = entity as CfSolid3d;
                            if (baseSolid == null)
                            {
                                baseSolid = solid;
                                entityList.Add(baseSolid);
                            }
                            else
                            {
                                if (!baseSolid.BooleanOperation(GeBooleanOperationType.GE_BOOLEAN_TYPE_UNION,
                                                               solid))
                                {
                                    entityList.Add(solid);
                                }
                                else
                                {
                                    solid.Delete();
                                }
                            }
                        }
                        else
                        {
                            entityList.Add(entity);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    ErrorManager.Error(e);
                }
            }
            return entityList;
        }

        /// <summary>
        /// Geometric-model build with no filter and no union: each non-null primitive result goes
        /// into the GmSet in catalogue order.
        /// </summary>
        public override GmEntity CreateEntity()
        {
            CatalogueComponent catalogComponent = GetScom();
            if (catalogComponent == null)
                return null;
            GeometrySet geometrySet = catalogComponent.GeometrySet;
            if (geometrySet == null)
                return null;
            GmSet gmSet = new GmSet();
            foreach (NodeObject subNode in geometrySet.SubObjects)
            {
                GTPrimitive gtPrimitive = (GTPrimitive)subNode;
                try
                {
                    GmEntity entity =
                        GeometryFactory.CreateEntity(gtPrimitive,
                                                     catalogComponent.PortSet,
                                                     GetContext());
                    if (entity != null)
                    {
                        gmSet.Add(entity);
                    }
                }
                catch (System.Exception e)
                {
                    ErrorManager.Error(e);
                }
            }
            return gmSet;
        }

        /// <summary>
        /// Works out which axis to flip from the directions of key points 1 and 2 in the catalogue
        /// frame. If the two are parallel, it flips DirY when they are perpendicular to Y and DirZ
        /// otherwise. If not, it uses the normal of their plane: a normal along Z flips DirZ, any
        /// other flips DirY. Example: X and -X flip DirY; X and Y give the normal Z, so DirZ flips.
        /// Nothing changes when either point is missing.
        /// </summary>
        protected override void AdjustForMirror(GeTransformation3d trans, GeTransformation3d oldTrans)
        {
            GmPPoint westPoint = GetOrignPoint(1);
            GmPPoint eastPoint = GetOrignPoint(2);
            if (westPoint == null || eastPoint == null)
                return;
            GeAxis3d axis = westPoint.Axis;
            GeDirection3d dir1 = axis.Direction;
            GeDirection3d dir2 = eastPoint.Axis.Direction;
            if (dir1.IsParallelTo(dir2))
            {
                if (dir1.IsPerpendicularTo(GeDirection3d.DY))
                {
                    DirY = -DirY;
                }
                else
                {
                    DirZ = -DirZ;
                }
            }
            else
            {
                GeDirection3d dir = dir1.Crossed(dir2);
                if (dir.IsParallelTo(GeDirection3d.DZ))
                {
                    DirZ = -DirZ;
                }
                else
                {
                    DirY = -DirY;
                }
            }
        }

        public virtual int GetPointCount()
        {
            CatalogueComponent catalogComponent = GetScom();
            if (catalogComponent == null)
                return 0;
            GTPortSet portSet = catalogComponent.PortSet;
            if (portSet == null)
                return 0;
            // The count is the number of port set sub-objects, which does not include the point 0
            // that GetPointSet may add in front.
            return portSet.SubObjects.Count;
        }

        protected virtual string GetPointDesc(int nIndex)
        {
            return (GetNavigationName() + "的关键点" + nIndex.ToString());
        }

        /// <summary>
        /// Returns the key point still in the catalogue's local frame, with no transform applied;
        /// its description comes from the point's own Number. On an exception the error is logged
        /// and whatever point was built so far is returned.
        /// </summary>
        public GmPPoint GetOrignPoint(int nIndex)
        {
            GmPPoint point = null;
            try
            {
                CatalogueComponent catalogComponent = GetScom();
                if (catalogComponent == null)
                    return null;
                GTPortSet portSet = catalogComponent.PortSet;
                if (portSet == null)
                    return null;
                GTPPoint gtPoint = portSet[nIndex];
                if (gtPoint == null)
                    return null;
                point = GeometryFactory.CreatePoint(gtPoint, portSet, GetContext());
                if (point != null)
                    point.Description = GetPointDesc(point.Number);
                return point;
            }
            catch (System.Exception e)
            {
                ErrorManager.Error(e);
                return point;
            }
        }

        /// <summary>
        /// Each catalogue point is moved into world space with GetTransform(null) before it is
        /// added. A failure ends the loop, and the points gathered so far are returned.
        /// </summary>
        protected virtual IList<GmPPoint> GetPointSetFromCata()
        {
            IList<GmPPoint> pointSet = new List<GmPPoint>();
            try
            {
                CatalogueComponent catalogComponent = GetScom();
                if (catalogComponent == null)
                    return pointSet;
                GTPortSet portSet = catalogComponent.PortSet;
                if (portSet == null)
                    return pointSet;
                foreach (NodeObject nodeObj in portSet.SubObjects)
                {
                    GTPPoint gtPoint = (GTPPoint)nodeObj;
                    GmPPoint point = GeometryFactory.CreatePoint(gtPoint, portSet, GetContext());
                    if (point != null)
                    {
                        point.Axis = point.Axis.Transformed(GetTransform(null));
                        point.Description = GetPointDesc(point.Number);
                        pointSet.Add(point);
                    }
                }
            }
            catch (System.Exception e)
            {
                ErrorManager.Error(e);
            }
            return pointSet;
        }

        public override IList<GmPPoint> GetSnapPointSet()
        {
            return GetPointSet();
        }

        /// <summary>
        /// The GetPoint(0) result, when not null, is put in front of the catalogue points. Snap and
        /// connect queries return this same list.
        /// </summary>
        public override IList<GmPPoint> GetPointSet()
        {
            IList<GmPPoint> pointSet = GetPointSetFromCata();
            GmPPoint point = GetPoint(0);
            if (point != null)
                pointSet.Insert(0, point);
            return pointSet;
        }

        public override IList<GmPPoint> GetConnectPointSet()
        {
            return GetPointSet();
        }

        /// <summary>
        /// The same point as GetOrignPoint, moved into world space; its description uses the
        /// requested index rather than the point's Number.
        /// </summary>
        public override GmPPoint GetPoint(int nIndex)
        {
            GmPPoint point = GetOrignPoint(nIndex);
            if (point == null)
                return null;
            point.Axis = point.Axis.Transformed(GetTransform(null));
            point.Description = GetPointDesc(nIndex);
            return point;
        }

        /// <summary>
        /// Places the component so that key point nIndex, in its catalogue frame, lands on the
        /// frame made from point and dir. Throws when that key point is missing.
        /// </summary>
        public override void SetCoorSystem(int nIndex,
            GePoint3d point, GeDirection3d dir)
        {
            GmPPoint gmPoint = GetOrignPoint(nIndex);
            if (gmPoint == null)
            {
                throw new System.Exception("元件中不存在第" + nIndex.ToString() + "个关键点，很可能是元件引用为空！");
            }
            GeTransformation3d trans1 = GeTransformation3d.Identity;
            trans1.SetTransformation(new GeGeneralCoordinateSystem3d(gmPoint.Axis),
                                     GeGeneralCoordinateSystem3d.WCS);

            GeTransformation3d trans2 = GeTransformation3d.Identity;
            trans2.SetTransformation(new GeGeneralCoordinateSystem3d(point, dir),
                                     GeGeneralCoordinateSystem3d.WCS);

            // When the owner is not a DesignNodeObject, identity is used, so the target frame is
            // taken as world coordinates.
            GeTransformation3d transOld = GeTransformation3d.Identity;
            if (Owner != null)
            {
                DesignNodeObject ownerDesignNode = Owner as DesignNodeObject;
                if (ownerDesignNode != null)
                    transOld = ownerDesignNode.GetTransform(null);
            }
            // The owner's inverse transform is applied last, so Pos and the directions are stored
            // relative to the owner.
            GeTransformation3d trans = transOld.Inverted() * trans2 * trans1.Inverted();
            Pos = new GePoint3d(trans.TranslationPart);

            GeMatrix3d mat = trans.VectorialPart;
            // DirY and DirZ come from rows 1 and 2 of the vectorial part.
            DirY = new GeDirection3d(mat[1]);
            DirZ = new GeDirection3d(mat[2]);
        }
    }
}

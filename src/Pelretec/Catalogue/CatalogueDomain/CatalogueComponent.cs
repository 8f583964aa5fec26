/*
 * A catalogue component node that finds its parameter, geometry and port sets through Accessor
 * using ObjectId references. It evaluates design parameters and primitives with its own context
 * and draws them into the model space. Update first erases everything drawn earlier. It then draws
 * each geometry primitive, either flat or body by body depending on a piping setting, and each
 * port if port display is on. Drawn entities are kept in a static map keyed by element full name
 * and shared by every instance, which the Erase, SetColor and Highlight methods look up.
 * GetDesiParam and GetBoreList derive number lists from the data and port sets, and bores are
 * cached per instance.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Pelretec.Catalogue.CatalogueDomain
{
    using Pelretec.FrameWork;
    using Pelretec.FrameWork.BaseType;
    using Pelretec.FrameWork.Config;
    using Pelretec.Graphics.GeometricModel;
    using Pelretec.Graphics.Interface;
    using Pelretec.Graphics.CADExtensions.DatabaseServices;
    using Pelretec.Graphics.AcadImplement.Assistant;
    using RalriNo;
    using Pelretec.Converters;
    using Pelretec.Catalogue.CatalogueDomain.GM;
    using Pelretec.Catalogue.CatalogueDomain.PT;

    public class CatalogueComponent : NodeObject, IDraw
    {
        protected string m_strDescription;
        protected string m_strGType;
        protected StdArrayList m_paramList;
        protected ObjectId m_strDtref;
        protected ObjectId m_strGmref;
        protected ObjectId m_strPtref;

        private List<double> m_Bores;

        public CatalogueComponent()
        {
            // Assigned through the virtual Type property, so subclasses that override it with a
            // fixed getter and an empty setter, such as Component and StruProfile, ignore this
            // value.
            Type = "SCOM";
        }
 
        protected override BaseContextHandleStrategy CreateContext()
        {
            return new ContextHandleStrategyForCata();
        }
        #region 属性

        [Description("描述")]
        [Category("基本属性")]
        [DisplayName("描述")]
        public virtual string Description
        {
            get{return m_strDescription;}
            set{m_strDescription = value;}
        } 

        [Description("参数定义集"),DisplayName("参数定义集")]
        [Category("属性")]
        public virtual ObjectId Dtref
        {
            get{return m_strDtref;}
            // Clearing the cached DataSet makes the next DataSet read look the set up again from
            // the new reference.
            set { m_strDtref = value; m_DataSet = null; }
        }

        [Category("属性")]
        [Description("型集"), DisplayName("型集")]
        public virtual ObjectId Gmref
        {
            get { return m_strGmref; }
            // Clearing the cached GeometrySet makes the next read resolve the new reference.
            set { m_strGmref = value; m_GeometrySet = null; }
        }

        [Description("点集"),DisplayName("点集")]
        [Category("属性")]
        public virtual ObjectId Ptref
        {
            get{return m_strPtref;}
            // Clearing the cached PortSet makes the next read resolve the new reference.
            set { m_strPtref = value; m_PortSet = null; }
        }


        [Description("元件类型"), DisplayName("元件类型"), Category("属性")]
        public virtual string GType
        {
            get
            {
                return m_strGType;
            }
            set
            {
                m_strGType = value;
            }
        }
        [TypeConverter(typeof(PDMSDoubelArrayListConverter))]
        [DisplayName("元件参数"),Description("元件参数"), Category("属性")]
        public virtual StdArrayList Param
        {
            get 
            { 
                return m_paramList; 
            }
            set { m_paramList = value; }
        }
        /// <summary>
        /// Builds a list of DESP values indexed by each Data entry's 1-based Number. The list is
        /// padded with 0.0 up to that Number, and the entry's Dproperty expression, evaluated
        /// against this component's context, is stored at Number-1. For example, entries numbered 3
        /// then 1 give [value1, 0.0, value3], and numbers never seen stay 0.0. Returns null when no
        /// DataSet resolves.
        /// </summary>
        public virtual StdArrayList GetDesiParam()
        {
            DataSet ds = DataSet;
            if (ds == null)
            {
                return null;
            }
            StdArrayList array = new StdArrayList();
            foreach (Data d in ds.SubObjects)
            {
                if (d.Purpose == "DESP")
                {
                    int num = d.Number;
                    if (array.Count < num)
                    {
                        for (int i = array.Count; i < num; i++)
                        {
                            array.Add(0.0);
                        }
                    }
                    // A parse or conversion failure is logged and leaves that slot at its padded
                    // 0.0 or earlier value. A Number below 1 makes the index assignment throw,
                    // which is caught and logged here too.
                    try
                    {
                        double f = (double) ExpParser.ParseExp(d.Dproperty, GetContext());
                        array[num - 1] = f;
                        continue;
                    }
                    catch (Exception ex)
                    {
                        ErrorManager.Error(ex);
                        continue;
                    }
                }
            }
            return array;
        }
        #endregion

        #region 长参引用 Properties

        protected GTPortSet m_PortSet;

        [Browsable(false)]
        public virtual GTPortSet PortSet
        {
            // A resolved set is cached in m_PortSet, but a null result is not cached, so the
            // lookup is retried on the next read. That happens when there is no Accessor or the id
            // does not resolve to a GTPortSet.
            get
            {
                if (m_PortSet != null)
                {
                    return m_PortSet;
                }
                if (Ptref == null)
                {
                    return null;
                }
                if (Accessor != null)
                {
                    m_PortSet = Accessor.Get(Ptref) as GTPortSet;
                }

                return m_PortSet;
            }
            set { m_PortSet = value; }
        }


        protected GeometrySet m_GeometrySet;
        [Browsable(false)]
        public virtual GeometrySet GeometrySet
        {
            // Cached the same way as PortSet: only a non-null result is kept, so a failed lookup
            // repeats on each read.
            get
            {
                if (m_GeometrySet != null)
                {
                    return m_GeometrySet;
                }
                if (Gmref == null)
                {
                    return null;
                }
                if (Accessor != null)
                {
                    m_GeometrySet = Accessor.Get(Gmref) as GeometrySet;
                }

                return m_GeometrySet;
            }
            set { m_GeometrySet = value; }
        }

        protected DataSet m_DataSet;
        [Browsable(false)]
        public virtual DataSet DataSet
        {
            get
            {
                if (m_DataSet != null)
                {
                    return m_DataSet;
                }
                // Without a reference or an Accessor nothing is looked up and nothing is cached.
                if (Dtref == null || Accessor == null)
                {
                    return null;
                }
                m_DataSet = Accessor.Get(Dtref) as DataSet;
                return m_DataSet;
            }
            set { m_DataSet = value; }
        }


        #endregion

        #region IDraw
        



        public virtual IList<IDraw> GetLink()
        {
            return null;
        } 
        #endregion

        public virtual IGrEntity Create(IGraphicSpace space)
        {
            return null;
        }

        /// <summary>
        /// Turns every geometry primitive into an entity through the geometry factory, using the
        /// current PortSet and context, and wraps the set with the given filter. Primitives that
        /// fail are logged and skipped. Returns null when no geometry set resolves.
        /// </summary>
        public virtual IGrEntity GetGraphicRepresentation(IPrimitiveFilter thePrimitiveFilter)
        {
            GmSet gmSet = new GmSet();
            
            GeometrySet geoSet = this.GeometrySet;
            if (geoSet == null)
            {
                return null;
            }
            foreach (GTPrimitive gtPrimitive in geoSet.SubObjects)
            {
                try
                {
                    GmEntity gmEntity =
                        Factory.GeometryFactory.CreateEntity(gtPrimitive, PortSet, GetContext());
                    gmSet.Add(gmEntity);
                }
                catch (Exception e)
                {
                    ErrorManager.Error(e);
                }
            }

            return new GrDesignComponentPortion(gmSet,thePrimitiveFilter);

        }
        /// <summary>
        /// 在空间中显示对象了
        /// </summary>
        /// <param name="space">空间对象服务</param>
        public virtual void Show(IGraphicSpace space)
        {
            // The space argument is not used; drawing always goes to the model space through
            // Update.
            Update();
        }




        #region 显示

        private static Regex m_RegForParams = new Regex(@"-?\d+(\.\d+)?");

        public void Update()
        {
            // Erase runs first so the static map is emptied before redrawing. ShowPort adds with
            // Dictionary.Add, which throws on a key left over from an earlier draw.
            Erase();
            ShowGeometrySet();
            ShowPortSet();
        }

       
        
        /// <summary>
        /// Static, so every CatalogueComponent instance shares it. Entries are keyed by primitive
        /// or port full name, and Erase on any instance deletes all tracked entities.
        /// </summary>
        private static Dictionary<string, IGrEntity> ElementEntityMap = new Dictionary<string, IGrEntity>();

        //显示元件几何模型
        private void ShowGeometrySet()
        {
            GeometrySet geoSet = this.GeometrySet;
            if (geoSet == null)
            {
                return;
            }
            
            foreach (GTPrimitive gtPrimitive in geoSet.SubObjects)
            {
                try
                {
                   
                    // In the recursive mode each nested GTBody is drawn and tracked as its own
                    // entity, which is why Highlight colours descendants in the same mode.
                    if (!GraphicsSettings.CurrentGraphicsSettings.ForPiping.ShowNegtiveAsPositive)
                    {
                        ShowPrimitive(gtPrimitive);
                    }
                    else
                    {
                        ShowPrimitiveRecursively(gtPrimitive);
                    }
                }
                catch (Exception e)
                {
                    ErrorManager.Error(e);
                }
            }
        }

        private void ShowPrimitive(GTPrimitive aGtPrimitive)
        {
            try
            {
                Show(CreatePrimitive(aGtPrimitive), GetGraphicParam(aGtPrimitive));
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
        }
        private void ShowPrimitiveRecursively(GTPrimitive aGtPrimitive)
        {
            GTBody body = aGtPrimitive as GTBody;
            if (body != null)
            {
                ShowBodyRecursively(body);
                return;
            }


            // Non-body primitives are drawn whole, the same as in the flat mode.
            ShowPrimitive(aGtPrimitive);
        }
        /// <summary>
        /// Draws this body without its children, then recurses into child GTBody nodes.
        /// StruSpVertice children and non-body children are skipped, so each remaining body in the
        /// tree is drawn once.
        /// </summary>
        private void ShowBodyRecursively(GTBody aGtBody)
        {
            ShallowlyShowBody(aGtBody);

            foreach (NodeObject item in aGtBody.SubObjects)
            {
                GTBody closure = item as GTBody;
                if (closure == null)
                {
                    continue;
                }
                if (item is StruSpVertice)
                {
                    continue;
                }

                ShowBodyRecursively(closure);
            }
        }
        
        private void ShallowlyShowBody(GTBody aGtBody)
        {
            try
            {
                GmBody body = ShallowlyCreateBody(aGtBody);
                if (body != null)
                {
                    Show(body, GetGraphicParam(aGtBody));
                }
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
        }
        private GmEntity CreatePrimitive(GTPrimitive aGtPrimitive)
        {
            return Factory.GeometryFactory.CreateEntity(aGtPrimitive, PortSet, GetContext());
        }
        
        /// <summary>
        /// 只是创建一个表示，没有Markbody自己没有子对象的临时对象
        /// </summary>
        /// <param name="aGtBody"></param>
        /// <returns></returns>
        private GmBody ShallowlyCreateBody(GTBody aGtBody)
        {
            try
            {
                GmBody result = CreatePrimitive(aGtBody) as GmBody;
                if (result == null)
                {
                    // A primitive that the factory does not turn into a GmBody yields null, and
                    // ShallowlyShowBody then draws nothing.
                    return null;
                }
                // Clearing the children keeps nested bodies out of this entity, since
                // ShowBodyRecursively draws each child body separately; without this they would be
                // drawn twice.
                result.Children.Clear();
                return result;
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
                return null;
            }
        }
        private static GraphicParam GetGraphicParam(GTPrimitive aGtPrimitive)
        {
            GraphicParam param = new GraphicParam();
            // The full name is both the map key used by later Erase and SetColor calls and the
            // XData text stored on the drawn entity.
            string id = aGtPrimitive.GetFullName();
            param.Id = id;
            param.Color = DefaultColor;
            param.XData = id;

            return param;
        }

        private void Show(GmEntity entity, GraphicParam param)
        {
            GSRepresentation repr = GlobalConfig.Instance.GraphicsSettings.Representation;
            // Combines the four configured filters, pipe level, obstruction, positive/negative and
            // representation mode, so an entity must pass all of them.
            IPrimitiveFilter primitiveFilter =
                new AndPrimitiveFilter(
                    new AndPrimitiveFilter(repr.PipeLevelFilter, repr.ObstructionFilter),
                    new AndPrimitiveFilter(repr.PositiveNegativeFilter, repr.RepresentationModeFilter));
                        
            IGrEntity grEntity = GrEntity.ConvertFrom(entity, primitiveFilter);

            // A null conversion means nothing is drawn and nothing is tracked.
            if (grEntity == null)
            {
                return;
            }

            if (param != null)
            {
                grEntity.Transform(param.Transform);
                grEntity.Color = param.Color;
                //当几何体对象添加到数据库的时候必须要数据库要求
                PELRETECObjectData aDesignData = new PELRETECObjectData();
                aDesignData.IdDesc = param.XData;
                grEntity.DesignData = aDesignData;
                // The indexer replaces an earlier entry with the same id instead of throwing.
                ElementEntityMap[param.Id] = grEntity;
            }
            // Added even when param is null, but such an entity is not recorded in the map and so
            // cannot be found by Erase or SetColor.
            grEntity.AddToModelSpace();
        }
        #endregion

        #region 显示连接点
        private void ShowPortSet()
        {
            // When the point-display setting is off, no port entities are drawn or added to the
            // map.
            if (!GraphicsSettings.CurrentGraphicsSettings.PlinesAndPpoints.PpointsDisplay)
            {
                return;
            }

            if (PortSet == null)
            {
                return;
            }
            foreach (GTPPoint gtPort in PortSet.SubObjects)
            {
                ShowPort(gtPort);
            }
        }
        /// <summary>
        /// Falls back to the configured highlight colour when none is given. SetColor ignores ports
        /// that were never drawn.
        /// </summary>
        private void HighlightPortSet(Color color)
        {
            if (!GraphicsSettings.CurrentGraphicsSettings.PlinesAndPpoints.PpointsDisplay)
            {
                return;
            }
            if (color == null)
            {
                color = HighlightColor;
            }
            foreach (GTPPoint gtPort in PortSet.SubObjects)
            {
                SetColor(gtPort, color);
            }
        }
        private void ShowPort(GTPPoint aGtPort)
        {
            try
            {
                GmPPoint gmPort = Factory.GeometryFactory.CreatePoint(aGtPort, PortSet, GetContext());
                Ppoint gmPpoint = null;

                // With numbering on, the port's Number becomes the label; otherwise the label is
                // null. The length comes from the settings in both cases.
                if (GraphicsSettings.CurrentGraphicsSettings.PlinesAndPpoints.PpointsNumbers)
                {
                    gmPpoint = new Ppoint(gmPort.Axis,
                                          GraphicsSettings.CurrentGraphicsSettings.PlinesAndPpoints.PpointsLength,
                                          gmPort.Number.ToString());
                }
                else
                {
                    gmPpoint = new Ppoint(gmPort.Axis,
                                          GraphicsSettings.CurrentGraphicsSettings.PlinesAndPpoints.PpointsLength,
                                          null);
                }

                gmPpoint.AddToModelSpace();

                // Dictionary.Add throws if this full name is already a key; the catch below logs
                // it, and by then the point is already in the model space.
                ElementEntityMap.Add(aGtPort.GetFullName(), gmPpoint);


            }
            catch(Exception e)
            {
                ErrorManager.Error(e);
            }
        }
        
        #endregion

        /// <summary>
        /// Deletes every entity in the shared map, including those drawn by other instances.
        /// </summary>
        public void Erase()
        {
            foreach (IGrEntity grEntity in ElementEntityMap.Values)
            {
                grEntity.Delete();
            }
            ElementEntityMap.Clear();
        }

        public void Erase(NodeObject aElement)
        {
            // Looks up by full name, matching the keys used when entries are drawn by Show.
            Erase(aElement.GetFullName());
        }

        public void Erase(string aElementId)
        {
            // Unknown ids are ignored.
            IGrEntity entry = null;
            if (ElementEntityMap.TryGetValue(aElementId, out entry))
            {
                entry.Delete();
                ElementEntityMap.Remove(aElementId);
            }
        }
        public void SetColor(Color theColor)
        {
            foreach (IGrEntity item in ElementEntityMap.Values)
            {
            }
        }
        public void SetColor(NodeObject aElement, Color theColor)
        {
            SetColor(aElement.GetFullName(), theColor);
        }
        public void SetColor(string aElementId, Color color)
        {
            IGrEntity grEntity = null;

            // Only entities drawn by Show or ShowPort can be recoloured; an id that was never
            // drawn is ignored.
            if (ElementEntityMap.TryGetValue(aElementId, out grEntity))
            {
                grEntity.Color = color;
            }
        }
        /// <summary>
        /// Depth-first: colours the element, then every descendant, each looked up by its full
        /// name.
        /// </summary>
        public void SetColorRecursively(NodeObject aElement, Color color)
        {
            SetColor(aElement, color);
            foreach (NodeObject item in aElement.SubObjects)
            {
                SetColorRecursively(item, color);
            }
        }

        public void Highlight(NodeObject aElement, Color color)
        {

            SetColor(DefaultColor);

            // A null colour falls back to the configured highlight colour.
            if (color == null)
            {
                color = HighlightColor;
            }

            // Matches ShowGeometrySet: in the recursive mode each descendant body was tracked
            // under its own full name, so descendants are coloured too.
            if (!GraphicsSettings.CurrentGraphicsSettings.ForPiping.ShowNegtiveAsPositive)
            {

                SetColor(aElement, color);
            }
            else
            {
                SetColorRecursively(aElement, color);
            }
        }

        /// <summary>
        /// Unlike Update(), this sends each primitive's entity to the given space with a
        /// GraphicParam whose Id is the primitive's Id string rather than its full name. Nothing is
        /// recorded in the static map, and a failing primitive is logged and skipped.
        /// </summary>
        public virtual void Update(IGraphicSpace space)
        {
            GeometrySet geoSet = this.GeometrySet;
            if (geoSet == null)
            {
                return;
            }
            foreach (GTPrimitive gtPrimitive in geoSet.SubObjects)
            {
                try
                {
                    GraphicParam paramObj = new GraphicParam();
                    paramObj.Id = gtPrimitive.Id.ToString();

                    GmEntity gmEntity = Factory.GeometryFactory.CreateEntity(gtPrimitive, PortSet, m_Context);

                    space.Update(gmEntity, paramObj);
                    
                }
                catch (Exception e)
                {
                    ErrorManager.Error(e);
                }
            }
        }


        
        #region IDraw 成员


        //将文件系统中的元件信息创建在Geometry空间中
        public GmSet CreateEntity()
        {
            GeometrySet geoSet = this.GeometrySet;
            if (geoSet == null)
            {
                return null;
            }

            // Primitives that fail in the factory are logged and left out, so the set can be
            // smaller than geoSet.SubObjects, or empty.
            GmSet result = new GmSet();
            foreach (GTPrimitive gtPrimitive in geoSet.SubObjects)
            {
                try
                {

                    GmEntity gmEntity = Factory.GeometryFactory.CreateEntity(gtPrimitive, PortSet, GetContext());
                    result.Add(gmEntity);

                }
                catch (Exception e)
                {
                    ErrorManager.Error(e);
                }
            }

            return result;
        }



        public virtual void Erase(IGraphicSpace space)
        {
            // The space argument is not used; this clears the shared map as Erase() does.
            Erase();
        }

        public virtual void Highlight(IGraphicSpace space, Color color)
        {
            SetColor(color);
        }
        #endregion
        /// <summary>
        /// Read from the global colour configuration on every access, so a configuration change
        /// applies to the next draw or highlight.
        /// </summary>
        private static Color HighlightColor
        {
            get
            {
                return GlobalConfig.Instance.ColorConfig.HighlightColor;
            }
        }

        private static Color DefaultColor
        {
            get
            {
                return GlobalConfig.Instance.ColorConfig.DefaultColor;
            }
        }
        /// <summary>
        /// 获取口径列表
        /// </summary>
        /// <returns></returns>
        public virtual List<double> GetBoreList()
        {
            // Returns the cached list when there is one. Otherwise it collects ports whose Pbore
            // is not blank and not the text 0, keeping the first port per Number and ordering them
            // by Number through the SortedList. Each port is then evaluated by the geometry
            // factory to read its Bore. For example, ports numbered 2, 1, a second 2, and 3 with
            // Pbore 0 give the bores of port 1 and then the first port 2.
            try
            {
                if (m_Bores != null)
                {
                    return m_Bores;
                }
                GTPortSet aPortSet = PortSet;
                if (aPortSet == null || aPortSet.SubObjects.Count == 0)
                {
                    return null;
                }
                SortedList<int, GTPPoint> sortedList = new SortedList<int, GTPPoint>();
                foreach (NodeObject node in aPortSet.SubObjects)
                {
                    GTPPoint gtPpoint = node as GTPPoint;
                    if (gtPpoint == null)
                    {
                        continue;
                    }
                    // The comparison is on trimmed text, so only exactly 0 is skipped; a value
                    // written as 0.0 is kept.
                    if (gtPpoint.Pbore == null || gtPpoint.Pbore.Trim() == "0" || gtPpoint.Pbore.Trim() == string.Empty)
                    {
                        continue;
                    }
                    if (sortedList.ContainsKey(gtPpoint.Number))
                    {
                        continue;
                    }
                    sortedList.Add(gtPpoint.Number, gtPpoint);
                }
                m_Bores = new List<double>();
                foreach (GTPPoint item in sortedList.Values)
                {
                    GmPPoint gmPpoint = Factory.GeometryFactory.CreatePoint(item, aPortSet, GetContext());
                    if (gmPpoint == null)
                    {
                        continue;
                    }
                    double temItem = gmPpoint.Bore;
                    m_Bores.Add(temItem);
                }
                // An empty result is stored as null, so nothing is cached and the next call
                // rebuilds the list.
                if (m_Bores.Count == 0)
                {
                    m_Bores = null;
                }
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }

            return m_Bores;
        }

    }
}

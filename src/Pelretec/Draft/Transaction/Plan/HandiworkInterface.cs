/*
 * Records the data a plan drawing needs to map model geometry into each viewport and to find the
 * viewport that contains a drawing point, plus the set of silenced node ids for each viewport. It
 * round-trips through XML. Create builds one ViewInfo per PlanEntity from its scale, entity point,
 * view point and view direction, then calls InitializeData, which derives each viewport's
 * projection, translation and hit-test rectangle. The derived values are get-only properties
 * backed by private fields, so XmlSerializer skips them and FromXml must call InitializeData
 * again. The graphic space is a private field, so it is supplied only through the constructor or
 * SetGraphicSpace.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pelretec.Draft.Layout;
using System.IO;
using Pelretec.FrameWork;
using System.Xml.Serialization;
using System.Drawing;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Draft.DraftCommon;
using Pelretec.Draft.Transaction.Plan;
using Pelretec.Draft.Transaction;

namespace Pelretec.Draft.Transaction.Plan
{
    /// <summary>
    /// 操作图元接口 -- 用于在图纸中拾取操作需要修改的图元
    /// </summary>
    [Serializable]
    public class HandiworkInterface
    {
        #region -- 建模显示不包含Ids的集合 ⇒

        /// <summary>
        /// 操作的对象Id的集合
        /// </summary>
        public class ObjectIdSet
        {
            /// <summary>
            /// 环境Id列表
            /// </summary>
            public List<uint> DbIds
            {
                get
                {
                    return m_listDbIds;
                }
            }

            /// <summary>
            /// Parallel to m_listUserIds: entry i is an environment id and m_listUserIds[i] holds
            /// the object ids recorded under it. Example: adding (7,10), (7,11) and (9,4) gives
            /// DbIds [7,9] and UserIdList ["10,11","4"].
            /// </summary>
            private List<uint> m_listDbIds = new List<uint>();
            private List<List<uint>> m_listUserIds = new List<List<uint>>();

            /// <summary>
            /// 对象Ids列表
            /// </summary>
            public string[] UserIdList
            {
                get
                {
                    // Each inner list becomes one comma-joined string. A comma is written before
                    // every value and the leading one is removed afterwards, so an empty inner
                    // list yields an empty string.
                    string[] ss = new string[m_listUserIds.Count];
                    for (int i = 0; i < m_listUserIds.Count; i++)
                    {
                        List<uint> list = m_listUserIds[i];
                        StringBuilder sb = new StringBuilder();
                        foreach (uint u in list)
                        {
                            sb.Append(',');
                            sb.Append(u);
                        }

                        string s = sb.ToString();
                        if (s.StartsWith(","))
                        {
                            s = s.Substring(1);
                        }
                        ss[i] = s;
                    }
                    return ss;
                }
                set
                {
                    // Only the object-id lists are replaced; DbIds is left as it is. The two
                    // properties therefore pair up by index only when both come from the same
                    // source, as they do in XML deserialization.
                    m_listUserIds.Clear();
                    if (value == null)
                    {
                        return;
                    }
                    // Each string becomes one inner list in the same order. A token that
                    // uint.Parse rejects throws out of the setter, after the earlier lists have
                    // already been added.
                    foreach (string s in value)
                    {
                        string[] sb = s.Split(',');
                        List<uint> list = new List<uint>();
                        m_listUserIds.Add(list);
                        foreach (string ss in sb )
                        {
                            list.Add(uint.Parse( ss));
                        }
                    }
                }
            }

            /// <summary>
            /// 添加Id
            /// </summary>
            /// <param name="id">Id</param>
            public void Add(ObjectId id)
            {
                // Null ids are ignored rather than stored.
                if (ObjectId.IsNull(id))
                {
                    return;
                }

                uint dbid = id.EnvId;

                // An environment id seen for the first time is appended together with a new empty
                // object list, which keeps both lists the same length.
                int index = FindIndex(m_listDbIds, dbid);
                if (index < 0)
                {
                    m_listDbIds.Add(dbid);
                    index = m_listDbIds.Count - 1;
                    List<uint> list = new List<uint>();
                    m_listUserIds.Add(list);
                }
                List<uint> userIds = m_listUserIds[index];
                // Object ids are appended without a duplicate check, so adding the same id twice
                // stores it twice and ToObjectIdList returns it twice.
                userIds.Add(id.ObjId);
            }
            /// <summary>
            /// 是否存在
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            public bool Contains(ObjectId id)
            {
                if (ObjectId.IsNull(id))
                {
                    return false;
                }
                // The id is found only if its environment id is recorded and its object id is in
                // that environment's list.
                int index = FindIndex(m_listDbIds, id.EnvId);
                if (index < 0)
                {
                    return false;
                }
                List<uint> userIds = m_listUserIds[index];
                return userIds.Contains(id.ObjId);
            }
            /// <summary>
            /// 将集合转换成 `ObjectId` 列表
            /// </summary>
            /// <returns>'ObjectId' 列表</returns>
            public List<ObjectId> ToObjectIdList()
            {
                List<ObjectId> ret = new List<ObjectId>();
                // The loop runs over the object-id lists and indexes DbIds by the same position,
                // so it depends on the two lists staying parallel. Output is grouped by
                // environment in first-seen order.
                for (int i = 0; i < m_listUserIds.Count; i++)
                {
                    uint dbid = m_listDbIds[i];
                    List<uint> list = m_listUserIds[i];
                    foreach (uint u in list)
                    {
                        ret.Add(new ObjectId(dbid, u));
                    }
                }
                return ret;
            }

            /// <summary>
            /// Returns the position of the first element equal to dimValue, or -1. The Contains
            /// pre-check only returns -1 early; the linear scan gives the same result as
            /// List.IndexOf.
            /// </summary>
            private static int FindIndex(List<uint> dimList, uint dimValue)
            {
                if (!dimList.Contains(dimValue))
                {
                    return -1;
                }
                int index = 0;
                foreach (uint dim in dimList)
                {
                    if (dim == dimValue)
                    {
                        return index;
                    }
                    index++;
                }
                return -1;
            }
        }
        #endregion  ⇐

        /// <summary>
        /// 视口信息
        /// </summary>
        public class ViewInfo
        {
            #region -- 视口  ⇒

            /// <summary>
            /// 建模显示不包含的Id的集合
            /// </summary>
            public ObjectIdSet DraftModelIdsSilenced
            {
                get
                {
                    return m_setModelSilencedIds;
                }
                set
                {
                    m_setModelSilencedIds = value;
                }
            }

            private ObjectIdSet m_setModelSilencedIds = new ObjectIdSet();

            /// <summary>
            /// 视图方向
            /// </summary>
            public double[] ViewDirXYZ
            {
                get
                {
                    return m_dirViewArray;
                }
                set
                {
                    m_dirViewArray = value;
                }
            }
            /// <summary>
            /// Starts as the zero vector; it must be filled with a real direction before
            /// InitializeData builds GeDirection3d from it.
            /// </summary>
            private double[] m_dirViewArray = new double[3];

            /// <summary>
            /// 缩放比例
            /// </summary>
            public double Scale
            {
                get
                {
                    return m_dScale;
                }
                set
                {
                    m_dScale = value;
                }
            }
            /// <summary>
            /// Default scale is 1; Create overwrites it with the view proxy's model scale.
            /// </summary>
            private double m_dScale = 1.0;

            /// <summary>
            /// 宽度
            /// </summary>
            public double Width
            {
                get
                {
                    return m_dWidth;
                }
                set
                {
                    m_dWidth = value;
                }
            }
            private double m_dWidth;

            /// <summary>
            /// 高度
            /// </summary>
            public double Height
            {
                get
                {
                    return m_dHeight;

                }
                set
                {
                    m_dHeight = value;
                }

            }
            private double m_dHeight;

            /// <summary>
            /// 图纸单元坐标系的左下脚点（坐标的y值经过变换，原图像坐标系的y值变换为-y ）
            /// </summary>
            public Pelretec.Draft.DraftCommon.Point LeftBottom
            {
                get
                {
                    return m_posLeftBottom;
                }
                set
                {
                    m_posLeftBottom = value;
                }
            }
            private Pelretec.Draft.DraftCommon.Point m_posLeftBottom;

            /// <summary>
            /// 图纸单元坐标系的左下脚点（坐标的y值经过变换，原图像坐标系的y值变换为-y）
            /// </summary>
            public Pelretec.Draft.DraftCommon.Point LeftButtomFinally
            {
                get
                {
                    return m_posLeftBottomFinally;
                }
                set
                {
                    m_posLeftBottomFinally = value;
                }
            }
            private Pelretec.Draft.DraftCommon.Point m_posLeftBottomFinally;

            /// <summary>
            /// 初始化数据（对属性比例、比例单元点、图纸单元的长和宽进行计算相应的数据）
            /// </summary>
            public void InitializeData()
            {
                // Must run before ViewDirection, ProjectInfo, Translation, ModelToView or
                // PointInView are used. Until then those fields are unset, and the ModelToView
                // calls through ProjectInfo would hit a null reference.
                m_dirView = new GeDirection3d(ViewDirXYZ[0], ViewDirXYZ[1], ViewDirXYZ[2]);
                
                m_projectionInfo = new ProjectionInfo();
                // The projection is set up from direction and scale and then computed;
                // CalculateTransform must follow SetProject for Transform to reflect them.
                m_projectionInfo.SetProject(m_dirView, Scale);
                m_projectionInfo.CalculateTransform();

                GePoint3d origin = new GePoint3d(LeftBottom.X, LeftBottom.Y, 0);
                GePoint3d translate = new GePoint3d(LeftButtomFinally.X, LeftButtomFinally.Y, 0);
                // The translation is built from the stored LeftBottom and LeftButtomFinally points
                // in the z=0 plane.
                m_geTransformationDistance = GeTransformation3d.Translation(origin, translate);
                int left = (int)LeftButtomFinally.X;
                // Top is the stored bottom Y because Y is stored negated. The rectangle is
                // built in image coordinates, where Y points down. Coordinates are cut to int, so
                // fractions are dropped.
                int top = (int)LeftButtomFinally.Y;

                // Width and height are also truncated. Example: a final corner (12.7,-40.2) with
                // width 300.9 and height 200 gives Rectangle(12,-40,300,200).
                m_rectOfView = new Rectangle(left, top, (int)Width, (int)Height);
            }

            /// <summary>
            /// 视口内的图形方向
            /// </summary>
            public GeDirection3d ViewDirection
            {
                get
                {
                    return m_dirView;
                }
            }
            GeDirection3d m_dirView;

            /// <summary>
            /// 投影信息
            /// </summary>
            public ProjectionInfo ProjectInfo
            {
                get
                {
                    return m_projectionInfo;
                }
            }
            ProjectionInfo m_projectionInfo;

            /// <summary>
            /// 视口内的图形平移矩阵
            /// </summary>
            public Pelretec.Graphics.GeometricProcessor.GeTransformation3d Translation
            {
                get
                {
                    return m_geTransformationDistance;
                }
            }
            GeTransformation3d m_geTransformationDistance;

            /// <summary>
            /// 将模型空间中点转换到视口空间中
            /// </summary>
            /// <param name="pt">点</param>
            /// <returns>转换后的点</returns>
            public Pelretec.Graphics.GeometricProcessor.GePoint3d ModelToView(
                Pelretec.Graphics.GeometricProcessor.GePoint3d pt
            )
            {

                // Projection comes before translation; both are applied to the point that is
                // returned.
                pt.Transform(ProjectInfo.Transform);
                pt.Transform(Translation);
                return pt;
            }

            /// <summary>
            /// 将模型空间中向量转换到视口空间中
            /// </summary>
            /// <param name="dir">方向</param>
            /// <returns>转换后的向量</returns>
            public Pelretec.Graphics.GeometricProcessor.GeDirection3d ModelToView(
                Pelretec.Graphics.GeometricProcessor.GeDirection3d dir
            )
            {
                // Same order as for points: projection first, then translation.
                dir.Transform(ProjectInfo.Transform);
                dir.Transform(Translation);
                return dir;
            }

            /// <summary>
            /// 将模型空间中的物体转换到视口空间中（经过视图放射转换及平移转换）
            /// </summary>
            /// <param name="entity">物体</param>
            /// <returns>转换后的物体</returns>
            public Pelretec.Graphics.GeometricModel.GmEntity ModelToView(
                Pelretec.Graphics.GeometricModel.GmEntity entity
            )
            {
                // A null entity is passed straight back without touching the transforms.
                if (entity == null)
                {
                    return entity;
                }
                entity.TransformBy(ProjectInfo.Transform);

                entity.TransformBy(Translation);
                return entity;
            }

            /// <summary>
            /// 将模型空间中的坐标系转换到视口空间中
            /// </summary>
            /// <param name="axis3d">坐标系</param>
            /// <returns>转换后的坐标系</returns>
            public GeAxis3d ModelToView(GeAxis3d axis3d)
            {
                // The axis goes through the same projection-then-translation order as points and
                // directions.
                axis3d.Transform(ProjectInfo.Transform);
                axis3d.Transform(Translation);
                return axis3d;
            }
            /// <summary>
            /// The hit-test rectangle produced by InitializeData; it stays empty until that runs.
            /// </summary>
            Rectangle m_rectOfView;

            /// <summary>
            /// 判断某个点是否在视口中
            /// </summary>
            /// <param name="pt">点</param>
            /// <returns>若在逻辑上的视口中，返回真</returns>
            public bool PointInView(GePoint3d pt)
            {
                // Coordinates are truncated toward zero, and Rectangle.Contains includes the left
                // and top edges but excludes the right and bottom ones. With
                // Rectangle(12,-40,300,200), the point (311.9,-40) becomes (311,-40) and lies
                // inside, while (312,-40) lies outside.
                System.Drawing.Point point = new System.Drawing.Point((int)pt.X, (int)pt.Y);
                return m_rectOfView.Contains(point);
            }
            #endregion  ⇐
        }



        #region -- 属性  ⇒

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName
        {
            get
            {
                return m_strProjectName;
            }
            set
            {
                m_strProjectName = value;
            }
        }
        private string m_strProjectName;

        /// <summary>
        /// 项目类型
        /// </summary>
        public Pelretec.FrameWork.ProjectType ProjectType
        {
            get
            {
                return m_eProjectType;
            }
            set
            {
                m_eProjectType = value;
            }
        }
        private Pelretec.FrameWork.ProjectType m_eProjectType;

        /// <summary>
        /// 视口信息的集合
        /// </summary>
        public List<ViewInfo> ViewInfos
        {
            get
            {
                return m_listViewInfo;
            }
        }
        /// <summary>
        /// Get-only, but XmlSerializer can still fill an existing list during deserialization, so
        /// entries come back without replacing the list.
        /// </summary>
        List<ViewInfo> m_listViewInfo = new List<ViewInfo>();
        #endregion ⇐



        #region -- 方法  ⇒

        /// <summary>
        /// 构造函数
        /// </summary>
        protected HandiworkInterface()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="iGS">图形空间</param>
        protected HandiworkInterface(IGraphicSpace iGS)
        {
            m_iGraphicSpace = iGS;
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="iGS"></param>
        /// <param name="planEntitys"></param>
        /// <returns></returns>
        public static HandiworkInterface Create(IGraphicSpace iGS, List<PlanEntity> planEntitys)
        {
            HandiworkInterface hi = new HandiworkInterface(iGS);

            // A null list returns an instance with no project name or type and no viewports.
            if (planEntitys == null)
            {
                return hi;
            }

            // Project name and type are filled only when an active project exists; otherwise they
            // stay at their defaults.
            Project proj = Application.Instance().ActiveProject;
            if (proj != null)
            {
                hi.ProjectName = proj.Name;
                hi.ProjectType = proj.Type;
            }

            ViewInfo vi;
            GeDirection3d dir;
            PlanObject pLaP;
            NodeObject node;
            foreach (PlanEntity pe in planEntitys)
            {
                if (pe == null)
                    continue;

                vi = new ViewInfo();
                // Each PlanEntity is assumed to have a ViewProxy with model properties and a View;
                // a missing one throws out of Create.
                vi.Scale = pe.ViewProxy.ModelPropery.Scale;
                vi.LeftBottom = pe.EntityPoint;
                // LeftBottom comes from the entity's point and LeftButtomFinally from its view's
                // point. The translation and hit rectangle are derived from these two points.
                vi.LeftButtomFinally = pe.View.Point;

                dir = pe.ViewProxy.GetViewDirection();
                vi.ViewDirXYZ[0] = dir.X;
                vi.ViewDirXYZ[1] = dir.Y;
                vi.ViewDirXYZ[2] = dir.Z;

                // Only nodes whose node or tube is visible and also silenced are recorded. If a
                // visible entry's PelretecNode is not a NodeObject, node is null and this throws.
                foreach (object o in pe.MapNodeToPlanObjects.Keys)
                {
                    // Each key is looked up again in the same map, so every value visited belongs
                    // to that key.
                    pLaP = pe.MapNodeToPlanObjects[o];
                    if (pLaP.NodeVisible || pLaP.TubeVisible)
                    {
                        node = pLaP.PelretecNode as NodeObject;
                        if (pLaP.NodeSlienced || pLaP.TubeSlienced)
                        {
                            vi.DraftModelIdsSilenced.Add(node.Id);
                        }
                    }
                }


                // Viewports are kept in the order of planEntitys; FindViewInfo depends on this
                // order.
                hi.ViewInfos.Add(vi);
            }
            // Derived projection, translation and rectangle data are computed only after all
            // viewports are in the list.
            hi.InitializeData();
            return hi;
        }

        /// <summary>
        /// 对象转为xml串
        /// </summary>
        /// <returns>xml串</returns>
        public string ToXml()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                StringWriter sw = new StringWriter(sb);
                // The whole object graph goes through XmlSerializer, but only public read/write
                // properties and public collections reach the XML.
                XmlSerializer xs = new XmlSerializer(typeof(HandiworkInterface));
                xs.Serialize(sw, this);
                sw.Close();
                sw.Dispose();
                return sb.ToString();
            }
            catch (System.Exception err)
            {
                // Any serialization failure is logged, and an empty string is returned instead of
                // an exception.
                ErrorManager.Error(err);
                return string.Empty;
            }
        }

        /// <summary>
        /// 从xml串转换出对象
        /// </summary>
        /// <param name="strXml">xml串</param>
        /// <returns>对象</returns>
        public static HandiworkInterface FromXml(string strXml)
        {
            try
            {
                StringReader sr = new StringReader(strXml);
                XmlSerializer xs = new XmlSerializer(typeof(HandiworkInterface));
                // If the XML parses to something other than this type, the as-cast yields null.
                // The following InitializeData call then throws inside the try, and the method
                // returns null.
                HandiworkInterface entity = xs.Deserialize(sr) as HandiworkInterface;
                sr.Dispose();
                // Rebuilds each viewport's derived data, because the XML holds only the raw
                // direction, scale, points and size. The result still has no graphic space until
                // SetGraphicSpace is called.
                entity.InitializeData();
                return entity;
            }
            catch (System.Exception err)
            {
                // Any parse or initialization failure is logged, and null is returned instead of
                // an exception.
                ErrorManager.Error(err);
                return null;
            }
        }



        /// <summary>
        /// 获取图形空间
        /// </summary>
        /// <returns></returns>
        public IGraphicSpace GetGraphicSpace()
        {
            // Null when the instance came from the parameterless constructor or from FromXml and
            // SetGraphicSpace has not been called.
            return m_iGraphicSpace;
        }

        /// <summary>
        /// 设置图形空间
        /// </summary>
        /// <param name="iGS"></param>
        public void SetGraphicSpace(
            IGraphicSpace iGS
        )
        {
            if (iGS == null)
            {
                // Null is rejected here, unlike the constructor, which stores whatever it is
                // given.
                throw new System.ArgumentNullException("图形空间");
            }
            m_iGraphicSpace = iGS;
        }
        /// <summary>
        /// 根据点获取视口信息
        /// </summary>
        /// <param name="pt">GePoint3d</param>
        /// <returns>视口</returns>
        public ViewInfo FindViewInfo(GePoint3d pt)
        {

            // Viewports are tested in list order and the first whose rectangle contains the point
            // wins, so overlapping viewports resolve to the earlier one. The result is null if
            // none matches.
            foreach (ViewInfo viewInfo in ViewInfos)
            {
                if (viewInfo.PointInView(pt))
                {
                    return viewInfo;
                }
            }
            return null;
        }


        #endregion⇐
        #region  IPrivate members
        /// <summary>
        /// 初始化数据，引用内部数据库单元
        /// </summary>
        private void InitializeData()
        {
            // Each viewport's derived data is rebuilt from its current stored properties,
            // replacing any earlier values.
            foreach (ViewInfo viewInfo in ViewInfos)
            {
                viewInfo.InitializeData();
            }
        }
        #endregion
        /// <summary>
        /// Not a public property, so it is never written to XML; it comes only from the constructor
        /// or SetGraphicSpace.
        /// </summary>
        IGraphicSpace m_iGraphicSpace;
    }

}

/*
 * Connects one CAD drawing database to the element model. It keeps a map from element full names
 * to the drawing entities that draw them, and builds that map at construction by scanning every
 * block table record for entities that carry the application's extended data. Drawing calls (Show,
 * Update, Erase, Highlight, ClearAll, SaveAs) first ask a continuous-orbit monitor whether
 * graphics may be touched, then add, replace or erase entities and keep the map in step. The
 * highlighted element is stored as a full name in the registered application record, so the next
 * load can find the current element again. Dimension, layer and text style records are created or
 * looked up here, and dimension styles are first defined in an in-memory cache before they reach
 * the drawing.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface;

using Pelretec.Graphics.DraftProfile;

using Pelretec.Graphics.CadFacade.ApplicationServices;
using Pelretec.Graphics.CadFacade.DatabaseServices;

using Pelretec.Graphics.CADExtensions.DatabaseServices;


using Pelretec.FrameWork;
using Pelretec.Msg;

namespace Pelretec.Graphics
{
    /**/
    /*
	CLASS TYPE:				public class
	SCOPE:					Represents the CAD document and the CAD model space
	PUBLIC INHERITANCE:		IGraphicSpace
	PROTECTED INHERITANCE:	none
	PRIVATE INHERITANCE:	none
	PURPOSE:				1. Represents the unique CAD document.
							2. Get and the unique CAD model space.
    */
    public class GraphicSpace : IGraphicSpace {

        /**/
        /*
        CLASS TYPE:				private class
	    SCOPE:					Represents Text Style
	    INHERITANCE:			Style
    	PURPOSE:				1. Encapsulates the CAD Text Style Table Record.
        */
        private class TextStyle : Style
        {
            /// <summary>
            /// FileName
            /// </summary>
            protected string m_strFileName;

            /// <summary>
            /// FileName
            /// </summary>
            public string FileName
            {
                // Font file name copied unchanged into the text style record's FileName by
                // NewTextStyleTableRecord.
                get
                {
                    return m_strFileName;
                }
                set
                {
                    m_strFileName = value;
                }
            }

            /// <summary>
            /// BigFontFileName
            /// </summary>
            protected string m_strBigFontFileName;
            /// <summary>
            /// BigFontFileName
            /// </summary>
            public string BigFontFileName
            {
                // Big-font file name copied unchanged into the text style record's
                // BigFontFileName.
                get
                {
                    return m_strBigFontFileName;
                }
                set
                {
                    m_strBigFontFileName = value;
                }
            }

            /// <summary>
            /// TextHeight
            /// </summary>
            protected double m_dTextHeight;
            /// <summary>
            /// TextHeight
            /// </summary>
            public double TextHeight
            {
                // Becomes the record's TextSize; the WidthFactor field below starts at 1.0 and
                // becomes its XScale, so a style built only from a name gets width factor 1.0.
                get
                {
                    return m_dTextHeight;
                }
                set
                {
                    m_dTextHeight = value;
                }
            }

            /// <summary>
            /// XWidth
            /// </summary>
            public double WidthFactor = 1.0;
        }


        /**/
        /*
        CLASS TYPE:				private class
	    SCOPE:					Represents Layer
	    INHERITANCE:			Style
    	PURPOSE:				1. Encapsulates the CAD Layer Table Record.
        */
        private class Layer : Style
        {

            /// <summary>
            /// color
            /// </summary>
            protected Color m_color = new Pelretec.Graphics.GeometricModel.Color(255, 255, 255, ColorMethod.ByColor);
            /// <summary>
            /// Color
            /// </summary>
            public Color Color
            {
                // Starts as RGB 255,255,255 with ColorMethod.ByColor, so a layer created only from
                // a name gets that explicit color.
                get
                {
                    return m_color;
                }
                set
                {
                    m_color = value;
                }
            }


            /// <summary>
            /// LineWeight
            /// </summary>
            protected LineWeight m_lineWeight = LineWeight.ByLayer;
            /// <summary>
            /// LineWeight
            /// </summary>
            public LineWeight LineWeight
            {
                // Starts as LineWeight.ByLayer and is copied into the layer record by
                // NewLayerTableRecord.
                get
                {
                    return m_lineWeight;
                }
                set
                {
                    m_lineWeight = value;
                }
            }
        }


        /// <summary>
        /// 图形文档对象
        /// </summary>
        private IGrDocument m_Document;

        /// <summary>
        /// 当前活动的操作上下文
        /// </summary>
        public AbstractGraphicSpaceContext ActiveContext;


        /// <summary>
        /// 操作上下文栈
        /// </summary>
        private List<AbstractGraphicSpaceContext> Contexts = new List<AbstractGraphicSpaceContext>();


        /// <summary>
        /// 动态连续观察监控器
        /// </summary>
        private ThreeDimensionContinuousOrbitMonitor ThreeDimensionContinuousOrbitMonitor;


        /// <summary>
		/// 存储元素完整名与图形对象之间的对应关系
		/// </summary>
		internal Dictionary<string, IGrEntity> ElementEntityMap = new Dictionary<string, IGrEntity>();

        /// <summary>
        /// 标注样式名与标注样式之间的对应关系
        /// </summary>
        private Dictionary<string, Style> m_mapNameDimStyle = new Dictionary<string, Style>();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="theHostDocument">宿主文档</param>
        public GraphicSpace(GrDocument theHostDocument)
        {
            // The host database must be stored before Initialize, which reads HostDatabase to find
            // the registered application record and to load entities.
            m_HostDatabase = theHostDocument.WrappedDocument.Database;
            m_Document = theHostDocument;
            // Initialize runs before any context exists, so nothing it calls may use
            // ActiveContext.
            this.Initialize(theHostDocument);
            // The default context is always the first entry of the stack, and it becomes the
            // active one.
            this.Contexts.Add(new DefaultGraphicSpaceContext(this));
            this.ActiveContext = this.Contexts[0];
        }


        /// <summary>
        /// 得到文档对象
        /// </summary>
        public IGrDocument Document
        {
            get
            {
                // Set once in the constructor and never replaced.
                return m_Document;
            }
        }


        /// <summary>
        /// 重新装载（实现已存在 CAD 数据的重用）
        /// </summary>
        public void ReLoad()
        {
            // Rebuilds the element-to-entity map from the current drawing; see LoadFrom for how
            // entries found earlier are treated.
            this.LoadFrom(this.HostDatabase);
        }


        /// <summary>
        /// 用数据库初始化相应的元素图形对应关系
        /// </summary>
        /// <param name="theHostDocument">宿主文档</param>
        private void Initialize(GrDocument theHostDocument)
        {
            // The monitor must exist before anything else runs, because the orbit switch below,
            // the CurrentElement setter and every GraphicOperationsAllowed check read it.
            this.ThreeDimensionContinuousOrbitMonitor = 
            new ThreeDimensionContinuousOrbitMonitor(theHostDocument);

            this.Turn3DContinuousOrbitMonitorOn = true;


            // Progress message shown in the editor while the drawing is scanned; a matching
            // message is written at the end of Initialize.
            theHostDocument.Editor.WriteMessage("\nPdmax正在读取信息并创建工作空间...\n");

            // Static counter shared by all instances; it goes up with each construction and is
            // never lowered here, so every space after the first in the process sees a count above
            // 1.
            ++ModelSpaceCount;
            // Finds or creates the registered application record; its id is later used to store
            // and read the highlighted element's full name.
            this.m_RegAppRecordId = GraphicSpace.GetRegAppTableRecordForModelObject(this.HostDatabase);

            #region Set the element highlighted

             // The map must be filled before the highlighted element is resolved, so that element
             // lookups see the existing entities.
             LoadFrom(this.HostDatabase);
             // Reads the full name saved by an earlier SetHighlightElement; this is null when no
             // name is stored or when its project or module is not open.
             this.CurrentElement = this.GetHighlightElement();
             if (this.CurrentElement != null )
             {
                 // Makes the restored element the active object of its own module.
                 this.CurrentElement.GetModule().ActiveObject = this.CurrentElement;

                 //the cad model space count is bigger than 1, we tell the fact to the users
                 if (GraphicSpace.ModelSpaceCount > 1 )
                 {
                     //tell the user the element to be opened is already opened
                     Message message = new Message(PelretecEnum.PELRETEC_GRAPHICS, PelretecEnum.GR_ALREADY_OPENED_ELEMENT);
                     // Example: with a second graphic space the count is 2, so the user is told
                     // that the element is already open.
                     message.AddParam(this.CurrentElement);
                     message.Invoke();
                 }
             }


            #endregion

            // Closing progress message, written even when no highlighted element was found.
            theHostDocument.Editor.WriteMessage("创建完毕。\n");
        }


        #region Graphic Operations

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity">图形实体</param>
        /// <param name="param">图形参数</param>
        public void Update(GmEntity entity, GraphicParam param)
        {

            try
            {
                // When the orbit monitor blocks graphics, the update is dropped without any
                // message.
                if (!this.GraphicOperationsAllowed)
                {
                    return;
                }
                // Only elements that already have entities in this space are redrawn; an unmapped
                // id is ignored and not shown for the first time.
                if (this.ElementEntityMap.ContainsKey(param.Id))
                {
                    // Any exception raised while showing is caught and discarded here, so a failed
                    // update is silent.
                    Show(entity, param);
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="entity">图形实体</param>
        /// <param name="param">图形参数</param>
        public void Show(GmEntity entity, GraphicParam param)
        {
            if (!this.GraphicOperationsAllowed)
            {
                return;
            }
            // Hands model geometry to the active context, which decides how it becomes drawing
            // entities.
            this.ActiveContext.Show(entity, param);
        }


        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="entity">图形实体</param>
        /// <param name="param">图形参数</param>
        public void Show(IGrEntity entity, GraphicParam param)
		{
            if (!this.GraphicOperationsAllowed)
            {
                return;
            }


            // Exceptions from erasing, tagging or adding are passed to ErrorManager and not
            // rethrown.
            try
            {
                ///先擦除该id对应的图形
                Erase(param.Id);
                

                // Set the XDATA for cad entity
				if (param.XData != null)
				{
                    // Tags the entity with the caller's id description so that LoadFrom and
                    // GetElementForEntity can map it back to its element later.
                    PELRETECObjectData xdata = new PELRETECObjectData();
					xdata.IdDesc = param.XData;
					entity.DesignData = xdata;
				}
				// Registers the entity in the map before it is added to model space; a null or
				// empty id leaves the entity unmapped but still added.
				AddOrSetEntity(param.Id, entity);
                entity.AddToModelSpace();
			}
			catch(Exception e)
			{
				// Failures are reported through ErrorManager; the map may already hold the new
				// entity if adding it to model space failed.
				ErrorManager.Error(e);
			}
		}


        /// <summary>
		/// Erases the graphical entity having the specified identifier.
		/// </summary>
		/// <param name="aElementId">The element ID.</param>
		public void Erase(string aElementId)
		{

            if (!this.GraphicOperationsAllowed)
            {
                return;
            }
			try
			{
				// Null or empty ids are ignored without error.
				if(string.IsNullOrEmpty(aElementId))
				{
					return;
				}
				// Looks only at the direct map; ids of parent elements whose entities belong to
				// their children are not erased by this call.
				IGrEntity entityToBeErased = GetEntityForLeafElement(aElementId);
				if(entityToBeErased != null)
				{
					// The entity is flagged as erased rather than deleted, and its map entry is
					// removed so later lookups return null.
					entityToBeErased.IsErased = true;
					ElementEntityMap.Remove(aElementId);
				}
			}
			catch(Exception e)
			{
				ErrorManager.Error(e);
			}
		}

        /// <summary>
		/// 高亮
		/// </summary>
		/// <param name="aElementId">EntityId</param>
		/// <param name="color">Pelretec.Graphics.Color</param>
		public void Highlight(string aElementId, Pelretec.Graphics.GeometricModel.Color color)
		{

            if (!this.GraphicOperationsAllowed)
            {
                return;
            }

			try
			{
				// Only directly mapped ids are found; unmapped ids do nothing.
				IGrEntity entityToBeHighlighted = GetEntityForLeafElement(aElementId);
				if(entityToBeHighlighted != null)
				{
					// Overwrites the entity's color; the previous color is not kept, so undoing a
					// highlight needs another call with the original color.
					entityToBeHighlighted.Color = color;
				}
			}
			catch(Exception e)
			{
				ErrorManager.Error(e);
			}
		}

        /// <summary>
        /// Creates the 2d profile for multiple 3D elements.
        /// </summary>
        /// <param name="viewDirection">The view direction.</param>
        /// <param name="list">The list.</param>
        /// <returns></returns>
        public IList<ProfileEntityInfo> CreateProfile(GeDirection3d viewDirection, IList<IObjectId> list)
        {
            // The view direction and object ids are passed straight to the profile service.
            ProfileService profileService = new ProfileService();
            profileService.CreateProfile(list, viewDirection);
            // Always returns null; whatever the service produced is not passed back through this
            // method.
            return null;
        }

        /// <summary>
        /// 清除所有图素
        /// </summary>
        /// <param name="eraseEntities">是否清除其代表的数据库实体</param>
        public void ClearAll(bool eraseEntities)
        {
            try
            {
                if (!this.GraphicOperationsAllowed)
                {
                    return;
                }

                // Without erasing, only the map is emptied; the entities stay in the drawing but
                // can no longer be found by element id until ReLoad.
                if (!eraseEntities)
                {
                    this.ElementEntityMap.Clear();
                    return;
                }

                //搜索模型空间及其所有布局中的带有指定数据库数据的对象,然后擦除之
                foreach (CfBlockTableRecord blockTableRecord in this.HostDatabase.BlockTable)
                {
                    // Walks every block table record, which takes in model space, the layouts and
                    // any other blocks in the drawing.
                    CfBlockTableRecord.Enumerator blockTableRecordIter = blockTableRecord.GetEnumerator();
                    while (blockTableRecordIter.MoveNext())
                    {
                        // Any entity that carries this application's extended data is treated as
                        // drawn by this space.
                        IDBObjectExtendedData pelretecData = blockTableRecordIter.Current.GetXDataForApplication(
                        PELRETECObjectData.ApplicationName);
                        if (pelretecData != null)
                        {
                            //一定是图形
                            pelretecData.Dispose();
                            // The extended data wrapper is disposed before the entity is flagged,
                            // and the entity is erased whichever element it belonged to.
                            blockTableRecordIter.Current.IsErased = true;
                        }
                    }
                }
                // Clearing after the loop keeps the map in step with the erased entities; if the
                // loop throws, the map keeps its entries.
                this.ElementEntityMap.Clear();
            }
            catch (Exception e)
            {
                ErrorManager.Error(e);
            }
        }
        #endregion


        /// <summary>
        /// 设置是否打开动态连续观察监视器
        /// </summary>
        public bool Turn3DContinuousOrbitMonitorOn
        {
            get
            {
                // Reads through to the monitor created in Initialize; using this before Initialize
                // would dereference a null monitor.
                return this.ThreeDimensionContinuousOrbitMonitor.TurnedOn;
            }
            set
            {
                this.ThreeDimensionContinuousOrbitMonitor.TurnedOn = value;
            }
        }

        /// <summary>
        /// 是否允许绘图操作
        /// </summary>
        public bool GraphicOperationsAllowed
        {
            get
            {
                // The gate checked by Show, Update, Erase, Highlight, ClearAll and SaveAs.
                return this.ThreeDimensionContinuousOrbitMonitor.GraphicOperationsAllowed;
            }
        }

        

        /// <summary>
        /// Set the current element
        /// </summary>
        /// <param name="obj">the IDraw object corresponding to the current element</param>
        public void SetCurrentElement(IDraw obj)
        {
            // Uses the monitor's CanOperateGraphics, not GraphicOperationsAllowed, to decide
            // whether the current element may change.
            if (!this.ThreeDimensionContinuousOrbitMonitor.CanOperateGraphics)
            {
                return;
            }
            // Anything that is not a NodeObject becomes null and so clears the current element.
            this.CurrentElement = obj as NodeObject;
        }


        /// <summary>
        /// 激活当前元素
        /// </summary>
        public void ActivateCurrentElement()
        {
            if (this.CurrentElement != null)
            {
                // A message is sent only when the current element differs from the application's
                // active object, so repeated calls for the same element do nothing.
                if (this.CurrentElement != Application.Instance().ActiveObject)
                {
                    Message  message = new Message(PelretecEnum.PELRETEC_GRAPHICS, PelretecEnum.GR_ACTIVATE_ELEMENT);
                    message.AddParam( this.CurrentElement);
                    message.Invoke();
                }
            }
        }


        /// <summary>
		/// 设置具有高亮度显示的节点，该节点对应节点对象
		/// </summary>
		/// <param name="obj">元素对象</param>
		public void SetHighlightElement(IDraw obj)
		{
			NodeObject node = obj as NodeObject;
			if (node != null)
			{
                // Stores the node's full name in the drawing; a non-NodeObject argument leaves the
                // stored name unchanged.
                SetHighlightElement(this.m_RegAppRecordId, node.GetFullName());
			}
		}


		/// <summary>
		/// 得到当前具有高亮度显示的节点, 该值由SetHighlightElement的参数obj指定
		/// </summary>
		public NodeObject GetHighlightElement()
		{
			// Reads back the full name stored on the registered application record and resolves it
			// to a node; any missing part gives null.
			return GraphicSpace.GetElementByFullName( GraphicSpace.GetElementFullNameForModelObject(this.m_RegAppRecordId));
		}


        /// <summary>
        /// 设置具有高亮度显示的节点，该节点对应节点对象
        /// </summary>
        /// <param name="appId">注册应用</param>
        /// <param name="strFullName">节点对象元素全名</param>
        private static void SetHighlightElement(IObjectId appId, string strFullName)
        {
            try
            {
                // The extended data is created under the application name, so
                // GetElementFullNameForModelObject can read it back from the same record.
                IDBObjectExtendedData xdata = Pelretec.Graphics.Interface.ApplicationServices.Application.Instance.DBObjectFactory.CreateExtendedData(PELRETECObjectData.ApplicationName);
                xdata.AddString(strFullName);
                CfRegAppTableRecord regAppTableRecord = new CfRegAppTableRecord(appId);
                // The new data is assigned to the registered application record; the full name is
                // its only value.
                regAppTableRecord.ExtendedData = xdata;
                // Disposed only after it has been assigned to the record.
                xdata.Dispose();
            }
            catch (Exception e)
            {
                // Failures are passed to ErrorManager, and the previously stored name stays in
                // place.
                ErrorManager.Error(e);
            }
        }



        /// <summary>
		/// 当前有效节点，该节点对应节点对象
		/// </summary>
		private NodeObject m_CurrentElement;


		/// <summary>
		/// 当前激活节点属性
		/// </summary>
		private NodeObject CurrentElement
		{
			set
			{
				this.m_CurrentElement = value;

                // Keeps the monitor's current element in step with this one; both must change
                // together.
                this.ThreeDimensionContinuousOrbitMonitor.CurrentElement = value;                
			}
			get
			{
				return this.m_CurrentElement;
			}
		}




		/// <summary>
        /// 装载
        /// </summary>
        /// <param name="db"></param>
		private void LoadFrom(CfDatabase db)
		{
			try
			{
                // Records ids first seen during this pass, so the first entity for an id starts a
                // fresh set and later ones join it.
                HashSet<string> loadedIds = new HashSet<string>();
                // Scans every block table record, not just model space.
                foreach (CfBlockTableRecord blockTableRecord in db.BlockTable)
				{
                    CfBlockTableRecord.Enumerator entitiesIter = blockTableRecord.GetEnumerator();
                    while (entitiesIter.MoveNext())
					{
                        CfEntity childEntity = entitiesIter.Current;
						if(childEntity != null)
						{
							// A fresh data reader is used for each entity so that no id from an
							// earlier entity carries over.
							PELRETECObjectData ext = new PELRETECObjectData();
                            // Entities without this application's data are skipped.
                            if (ext.ReadFrom(childEntity))
							{
								string elementId = ext.IdDesc;

                                Pelretec.Graphics.Interface.IGrEntity grEntity = null;
                                // Example: entities A1 and A2 tagged "x" and B1 tagged "y" give x
                                // mapped to a set of A1 and A2, and y to a set holding B1.
                                if (loadedIds.Add(elementId))
                                {
                                    grEntity = new GrEntitySet();
                                    // Assigning through the indexer replaces any entry left from
                                    // an earlier load, so a reload rebuilds sets for the ids it
                                    // finds; ids not found keep their old entries.
                                    this.ElementEntityMap[elementId] = grEntity;
                                }
                                else
                                {
                                    // This entry was created earlier in the same pass, so it is a
                                    // GrEntitySet and the cast below succeeds.
                                    grEntity = this.ElementEntityMap[elementId];
                                }
                                (grEntity as GrEntitySet).Items.Add(new GrEntity(childEntity));
								
                            }
						}
					}
				}
			}
            catch(Exception)
			{

			}
		}

        /// <summary>
        /// 另存为指定文件
        /// </summary>
        /// <param name="strFilePathName"></param>
        public void SaveAs(string strFilePathName)
        {
            if (!this.GraphicOperationsAllowed)
            {
                return;
            }

            // Writes the host database to the given path; nothing happens when graphics are
            // blocked.
            this.HostDatabase.SaveAs(strFilePathName);
        }


        /// <summary>
        /// Gets the regapp table record for model object.
        /// </summary>
        /// <param name="db">The DB.</param>
        /// <returns></returns>
        private static IObjectId GetRegAppTableRecordForModelObject(CfDatabase db)
        {
            CfRegAppTable table = db.RegAppTable;
            // Reuses the existing record for the application name, so repeated constructions on
            // one drawing share one record.
            if (table.Has(PELRETECObjectData.ApplicationName))
            {
                return table[PELRETECObjectData.ApplicationName];
            }
            CfRegAppTableRecord tableRecord = new CfRegAppTableRecord();
            tableRecord.Name = PELRETECObjectData.ApplicationName;
            // Adds a new record named after the application and returns its id.
            return table.Add(tableRecord);
        }


        /// <summary>
        /// 是否存在该样式
        /// </summary>
        /// <param name="strName">样式名</param>
        /// <returns>是否存在</returns>
        public bool HasTextStyle(string strName)
        {
            return this.HostDatabase.TextStyleTable.Has(strName);
        }

        /// <summary>
        /// 是否存在该层
        /// </summary>
        /// <param name="strName">层名</param>
        /// <returns>是否存在</returns>
        public bool HasLayer(string strName)
        {
            return this.HostDatabase.LayerTable.Has(strName);
        }

        /// <summary>
        /// 是否存在该样式
        /// </summary>
        /// <param name="strName">样式名</param>
        /// <returns>是否存在</returns>
        public bool HasDimStyle(string strName)
        {
            // Checks only the in-memory dimension style cache, not the drawing's table, unlike the
            // text style and layer checks above.
            return this.m_mapNameDimStyle.ContainsKey( strName );
        }

        /// <summary>
        /// 当前字型样式
        /// </summary>
        public string CurrentTextStyle
        {
            get
            {
                // Opens the current text style record by id and returns its name.
                return new CfTextStyleTableRecord(this.HostDatabase.CurrentTextStyleId).Name;
            }
            set
            {
                // Looks up the style id by name in the drawing table; the name must already exist
                // there.
                this.HostDatabase.CurrentTextStyleId = this.HostDatabase.TextStyleTable[value];
            }
        }

        /// <summary>
        /// 当前图层
        /// </summary>
        public string CurrentLayer
        {
            get
            {
                return new CfLayerTableRecord(this.HostDatabase.CurrentLayerId).Name;
            }
            set
            {
                // Looks up the layer id by name; GetLayerTableRecord uses this setter after making
                // sure the layer exists.
                this.HostDatabase.CurrentLayerId = this.HostDatabase.LayerTable[value];
            }
        }


        /// <summary>
        /// 打开指定名称的标注样式
        /// 不存在时bCreateNewWhenNotExist=true时为新建
        /// </summary>
        /// <param name="strName">名称</param>
        /// <param name="bCreateNewWhenNotExist">不存在时是否要求其为新建</param>
        /// <returns>创建的标注样式</returns>
        public DimStyle OpenDimStyle(string strName, bool bCreateNewWhenNotExist)
        {
            // Lookup in the cache only; a style present in the drawing but never opened here is
            // not found.
            Style style = this.TryGetStyle(this.m_mapNameDimStyle, strName);
            if (style == null)
            {
                if (bCreateNewWhenNotExist)
                {
                    // The new style exists only in the cache; it reaches the drawing when
                    // SetCurrentDimStyle makes it current.
                    style = new DimStyle();
                    style.Name = strName;
                    this.m_mapNameDimStyle.Add(strName, style);
                }
            }
            // Null when the name is not cached and creation was not asked for.
            return style as DimStyle;
        }

        /// <summary>
        /// 当前标注样式
        /// </summary>
        public string CurrentDimStyle
        {
            get
            {
                // Reads the name from the drawing's current dimension style, not from the cache.
                return new CfDimStyleTableRecord(this.HostDatabase.CurrentDimensionStyleId).Name;
            }
            set
            {
                // Has no effect unless the name was first put into the cache through OpenDimStyle.
                this.SetCurrentDimStyle(value);
            }
        }

        /// <summary>
        /// 从容器中获取指定名称的样式
        /// </summary>
        /// <param name="container">所属容器</param>
        /// <param name="strName">名称</param>
        /// <returns>获取的Style</returns>
        protected Style TryGetStyle(Dictionary<string, Style> container, string strName)
        {
            Style style = null;
            // TryGetValue leaves style null when the name is missing; a null name throws
            // ArgumentNullException.
            container.TryGetValue(strName, out style);
            return style;
        }

        /// <summary>
        /// 从容器中移除样式
        /// </summary>
        /// <param name="container">所属容器</param>
        /// <param name="strName">名称</param>
        protected void RemoveStyle(Dictionary<string, Style> container, string strName)
        {
            container.Remove(strName);
        }

        /// <summary>
        /// 从容器中移除全部样式
        /// </summary>
        /// <param name="container">所属容器</param>
        protected void RemoveStyleAll(Dictionary<string, Style> container)
        {
            container.Clear();
        }


        /// <summary>
        /// 设置当前标注样式
        /// </summary>
        /// <param name="strName">名称</param>
        /// <returns>应用的标注样式,无效时为null</returns>
        private DimStyle SetCurrentDimStyle(string strName)
        {
            // Passing false means only cached styles can be made current.
            DimStyle dimStyle = this.OpenDimStyle(strName, false);
            if (dimStyle != null)
            {
                try
                {
                    IObjectId styleId = null;
                    CfDimStyleTable dimStyleTable = this.HostDatabase.DimStyleTable;
                    // A cached style missing from the drawing is built into a new record and
                    // added; an existing record of that name is used as it is.
                    if (!dimStyleTable.Has(strName))
                    {
                        CfDimStyleTableRecord record = this.NewDimStyleTableRecord(dimStyle);
                        styleId = dimStyleTable.Add(record);
                        // Also applies the new record's settings as the database's dimension
                        // variables.
                        this.HostDatabase.DimstyleData = record;
                    }
                    else
                    {
                        styleId = dimStyleTable[strName];
                    }
                    // Any exception here is swallowed, but the cached style is still returned, so
                    // a non-null result does not prove the style became current.
                    this.HostDatabase.CurrentDimensionStyleId = styleId;
                }
                catch (Exception)
                {

                }
            }
            return dimStyle;
        }


        /// <summary>
        /// 新建标注样式数据库记录对象
        /// </summary>
        /// <param name="dimStyle">标注样式</param>
        /// <returns>数据库记录对象</returns>
        private CfDimStyleTableRecord NewDimStyleTableRecord(DimStyle dimStyle)
        {
            CfDimStyleTableRecord record = new CfDimStyleTableRecord();
            record.Name = dimStyle.Name;
            // The new style's text style is whatever text style is current at the moment it is
            // built.
            record.Dimtxsty = this.HostDatabase.CurrentTextStyleId;
            // Extension, offset and center-mark sizes are fixed at 1.5 whatever the cached style
            // holds.
            record.Dimdle = 1.5;
            record.Dimexe = 1.5;
            record.Dimexo = 1.5;
            record.Dimasz = dimStyle.Dimasz;
            record.Dimcen = 1.5;
            record.Dimgap = dimStyle.DimGap;
            // Heights below 0.01 are not copied and the record keeps its default; for example
            // 0.005 leaves Dimtxt untouched while 2.5 sets it.
            if (dimStyle.DimTextHeight >= 0.01)
            {
                record.Dimtxt = dimStyle.DimTextHeight;
            }
            // The enum's numeric value becomes the vertical text placement code.
            record.Dimtad = Convert.ToInt32(dimStyle.DimTextStyle);
            // ISO keeps text horizontal only outside the extension lines, ALIGNED aligns it both
            // inside and outside; any other value leaves the record's defaults.
            if (dimStyle.DimTextAgint == DimTextAgint.ISO)
            {
                record.Dimtih = false;
                record.Dimtoh = true;
            }
            else if (dimStyle.DimTextAgint == DimTextAgint.ALIGNED)
            {
                record.Dimtih = false;
                record.Dimtoh = false;
            }
            record.Dimatfit = Convert.ToInt32(dimStyle.EnumTextAndArray);
            // Text is not forced between extension lines and arrows outside them are not
            // suppressed, for every style built here.
            record.Dimtix = false;
            record.Dimsoxd = false;
            record.Dimtmove = Convert.ToInt32(dimStyle.EnumTextMove);
            record.Dimlfac = dimStyle.Dimlfac;
            record.Dimdec = dimStyle.DimDec;
            return record;
        }

        /// <summary>
        /// 新建图层数据库记录对象
        /// </summary>
        /// <param name="layer">层</param>
        /// <returns>新建的图层数据库记录对象</returns>
        private CfLayerTableRecord NewLayerTableRecord(Layer layer)
        {
            CfLayerTableRecord record = new CfLayerTableRecord();
            record.Name = layer.Name;
            // Copies the layer's color and line weight, by default the white color and ByLayer
            // weight.
            record.Color = layer.Color;
            record.LineWeight = layer.LineWeight;
            return record;
        }

        /// <summary>
        /// 新建字型样式数据库记录对象
        /// </summary>
        /// <param name="textStyle">字型样式</param>
        /// <returns>新建字型样式数据库记录对象</returns>
        private CfTextStyleTableRecord NewTextStyleTableRecord(TextStyle textStyle)
        {
            CfTextStyleTableRecord record = new CfTextStyleTableRecord();
            record.Name = textStyle.Name;
            record.BigFontFileName = textStyle.BigFontFileName;
            record.FileName = textStyle.FileName;
            record.TextSize = textStyle.TextHeight;
            // The width factor is written as the horizontal scale of the text style.
            record.XScale = textStyle.WidthFactor;
            return record;
        }

        /// <summary>
        /// 新建标注样式数据库记录对象
        /// </summary>
        /// <param name="name">标注样式名</param>
        /// <returns>新建标注样式数据库记录对象</returns>
        public IDimStyleTableRecord NewDimStyleTableRecord(string name)
        {
            // Builds a record with the DimStyle's default values; the record is returned without
            // being added to the drawing.
            DimStyle dimStyle = new DimStyle();
            dimStyle.Name = name;
            return this.NewDimStyleTableRecord(dimStyle);
        }

        /// <summary>
        /// 新建图层数据库记录对象
        /// </summary>
        /// <param name="name">层名</param>
        /// <returns>新建的图层数据库记录对象</returns>
        private ILayerTableRecord NewLayerTableRecord(string name)
        {
            // A layer created only from a name gets the default color and line weight.
            Layer layer = new Layer();
            layer.Name = name;
            return this.NewLayerTableRecord(layer);
        }

        /// <summary>
        /// 新建字型样式数据库记录对象
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>新建字型样式数据库记录对象</returns>
        private ITextStyleTableRecord NewTextStyleTableRecord(string name)
        {
            TextStyle textStyle = new TextStyle();
            textStyle.Name = name;
            return this.NewTextStyleTableRecord(textStyle);
        }

        /// <summary>
        /// 添加标注样式数据库记录对象
        /// </summary>
        /// <param name="aDimStyleTableRecord">标注样式数据库记录对象</param>
        /// <returns>添加的标注样式数据库记录对象标识</returns>
        public IObjectId AddDimStyleTableRecord(IDimStyleTableRecord aDimStyleTableRecord)
        {
            // The cast gives null for a record that is not a CfDimStyleTableRecord, and that null
            // is what gets added.
            return this.HostDatabase.DimStyleTable.Add(aDimStyleTableRecord as CfDimStyleTableRecord);
        }

        /// <summary>
        /// 添加图层数据库记录对象
        /// </summary>
        /// <param name="aLayerTableRecord">图层数据库记录对象</param>
        /// <returns>添加的图层数据库记录对象标识</returns>
        private IObjectId AddLayerTableRecord(ILayerTableRecord aLayerTableRecord)
        {
            return this.HostDatabase.LayerTable.Add(aLayerTableRecord as CfLayerTableRecord);
        }

        /// <summary>
        /// 添加字型样式数据库记录对象
        /// </summary>
        /// <param name="aTextStyleTableRecord">字型样式数据库记录对象</param>
        /// <returns>添加的字型样式数据库记录对象标识</returns>
        private IObjectId AddTextStyleTableRecord(ITextStyleTableRecord aTextStyleTableRecord)
        {
            return this.HostDatabase.TextStyleTable.Add(aTextStyleTableRecord as CfTextStyleTableRecord);
        }

        /// <summary>
        /// 获取指定名称的标注样式数据库记录对象
        /// </summary>
        /// <param name="strName">标注样式名</param>
        /// <param name="bCreateNewWhenNotExist">不存在时是否新建标注样式数据库记录对象</param>
        /// <returns>标注样式数据库记录对象</returns>
        public IDimStyleTableRecord GetDimStyleTableRecord(string strName, bool bCreateNewWhenNotExist)
        {
            // The existence test uses the drawing's dimension style table.
            if (this.HostDatabase.DimStyleTable.Has(strName))
            {
                // Returns a wrapper opened on the existing record; the creation flag plays no part
                // then.
                return new CfDimStyleTableRecord(this.HostDatabase.DimStyleTable[strName]);
            }
            if (bCreateNewWhenNotExist)
            {
                IDimStyleTableRecord record = this.NewDimStyleTableRecord(strName);
                // The new record is added to the drawing before it is returned, but it is not made
                // current and not put into the cache.
                this.AddDimStyleTableRecord(record);
                return record;
            }
            return null;
        }

        /// <summary>
        /// 获取指定名称的图层数据库记录对象
        /// </summary>
        /// <param name="strName">图层名</param>
        /// <param name="bCreateNewWhenNotExist">不存在时是否新建图层数据库记录对象</param>
        /// <returns>图层数据库记录对象</returns>
        public ILayerTableRecord GetLayerTableRecord(string strName, bool bCreateNewWhenNotExist)
        {
            // Both branches that return a record also make that layer current.
            if (this.HasLayer(strName))
            {
                this.CurrentLayer = strName;
                return new CfLayerTableRecord(this.HostDatabase.LayerTable[strName]);
            }
            if (bCreateNewWhenNotExist)
            {
                ILayerTableRecord record = this.NewLayerTableRecord(strName);
                // The record is added before CurrentLayer is set, because the setter looks the
                // name up in the table.
                this.AddLayerTableRecord(record);
                this.CurrentLayer = strName;
                // Switched on so the new layer's line weight is visible; the setting is never
                // switched off here.
                if (!this.HostDatabase.LineWeightDisplay)
                {
                    this.HostDatabase.LineWeightDisplay = true;
                }
                return record;
            }
            // Null when the layer is missing and creation was not asked for; the current layer is
            // then unchanged.
            return null;
        }

        /// <summary>
        /// 获取指定名称的字型样式数据库记录对象
        /// </summary>
        /// <param name="strName">名称</param>
        /// <param name="bCreateNewWhenNotExist">不存在时是否新建字型样式</param>
        /// <returns>字型样式数据库记录对象</returns>
        public ITextStyleTableRecord GetTextStyleTableRecord(string strName, bool bCreateNewWhenNotExist)
        {
            if (this.HasTextStyle(strName))
            {
                // Unlike the layer lookup, finding or creating a text style does not change the
                // current text style.
                return new CfTextStyleTableRecord(this.HostDatabase.TextStyleTable[strName]);
            }
            if (bCreateNewWhenNotExist)
            {
                ITextStyleTableRecord record = this.NewTextStyleTableRecord(strName);
                // The new record is added to the drawing before it is returned.
                this.AddTextStyleTableRecord(record);
                return record;
            }
            return null;
        }


        IDatabase IGraphicSpace.HostDatabase
        {
            get
            {
                // Exposes the concrete host database through the interface type.
                return this.HostDatabase;
            }
        }


        #region Element-Entity Operations


        /// <summary>
		/// 获取与指定的节点对应的Entity
		/// </summary>
		/// <param name="aElementId">节点名</param>
		/// <returns>与指定的节点对应的Entity</returns>
		public IGrEntity GetEntityForElement(string aElementId)
		{
			// A directly mapped id returns its own entity or set at once.
			IGrEntity result = this.GetEntityForLeafElement(aElementId);
			if(result != null)
			{
				return result;
			}

			// Parent elements are resolved through the design domain module of the active project;
			// if it cannot be opened, the result is null.
			Module module = Pelretec.FrameWork.Application.Instance().ActiveProject.OpenModule(
				PelretecEnumConverter.ToString(PelretecEnum.PELRETEC_MOD_DESIGNDOMAIN)
				);
			if (module == null)
			{
				return null;
			}
			string curNodeID = aElementId;
			// The full name is split on the U+0007 character; its last part is the node id, and an
			// id without it is used whole.
			int index = aElementId.LastIndexOf('\u0007');
			if (index != -1)
			{
				curNodeID = aElementId.Substring(index + 1);
			}
			NodeObject curNodeObject = module.Accessor.Get(new ObjectId(curNodeID));
			if (curNodeObject == null)
			{
				return null;
			}
			
			GrEntitySet entityset = new GrEntitySet();
			// Collects the entities of mapped descendants into one set.
			GetEntityForNonLeafElement(curNodeObject, ref entityset);
			// A parent with no mapped descendants gives null instead of an empty set.
			if (entityset.Items.Count == 0)
			{
				return null;
			}
			return entityset;
		}

		/// <summary>
		/// 获取与指定的叶子节点(目前只考虑模型叶子节点)对应的Entity
		/// </summary>
		/// <param name="aElementId">节点名</param>
		/// <returns>与指定的节点对应的Entity</returns>
        public IGrEntity GetEntityForLeafElement(string aElementId)
		{
            IGrEntity obj = null;
            // Only an exact match on the full id counts; no parent or prefix lookup is done.
            if (this.ElementEntityMap.TryGetValue(aElementId, out obj))
            {
                return obj;
            }
			return null;
		}


		/// <summary>
		/// 获取与指定的非叶子节点对应的Entity
		/// </summary>
		/// <param name="aElement">节点名</param>
		/// <param name="theEntitySet">与指定的节点对应的Entity</param>
		private void GetEntityForNonLeafElement(NodeObject aElement, ref GrEntitySet theEntitySet)
		{
			IGrEntity entity;
			// Depth-first walk over the sub-objects.
			foreach (NodeObject element in aElement.SubObjects)
			{
				entity = GetEntityForLeafElement(element.GetFullName());
				// A mapped child is taken whole and its own children are not visited, so each
				// entity is added once.
				if (entity != null)
				{
					theEntitySet.Items.Add(entity);
				}
				else
				{
					// Unmapped children are searched further down until mapped descendants or
					// leaves are reached.
					GetEntityForNonLeafElement(element, ref theEntitySet);
				}
			}
		}


		/// <summary>
		/// 设置指定节点对应的Entity
		/// </summary>
		/// <param name="aElementId">节点名</param>
		/// <param name="aEntity">实体名</param>
        internal void AddOrSetEntity(string aElementId, IGrEntity aEntity)
		{
			// Null or empty ids are ignored.
			if (!string.IsNullOrEmpty(aElementId))
			{
				// Replaces any earlier entity for the id without erasing it; Show calls Erase
				// first so the old entity does not stay visible.
				this.ElementEntityMap[aElementId] = aEntity;
			}
		}


        #region Extension Functions

        /// <summary>
        /// 得到关联图形对象的节点全名
        /// </summary>
        /// <param name="id">图形对象标识</param>
        /// <returns>节点全名</returns>
        public static string GetElementFullNameForModelObject(IObjectId id)
        {
            PELRETECObjectData xdata = new PELRETECObjectData();
            // Null when the object has no readable application data.
            if (xdata.ReadFrom(id))
            {
                return xdata.IdDesc;
            }
            return null;
        }

        /// <summary>
        /// 得到关联图样对象的节点全名
        /// </summary>
        /// <param name="id">图形对象标识</param>
        /// <returns>节点全名</returns>
        public static string GetElementFullNameForDraftObject(IObjectId id)
        {
            // Same lookup as for model objects, but it reads the drafting data kind.
            PelretecDraftingObjectData xdata = new PelretecDraftingObjectData();
            if (xdata.ReadFrom(id))
            {
                return xdata.IdDesc;
            }
            return null;
        }

        /// <summary>
        /// Gets the element by element full name.
        /// </summary>
        /// <param name="aElementFullName">Full name of the element.</param>
        /// <returns></returns>
        public static NodeObject GetElementByFullName(string aElementFullName)
        {
            // Null or empty names resolve to no element.
            if (aElementFullName == null || aElementFullName.Length == 0)
            {
                return null;
            }
            NodeObject node = null;

            string[] words = aElementFullName.Split(new char[] { '\u0007' });

            if (words.Length <= 1)
            {
                words = aElementFullName.Split(new char[] { '\u0007' });
            }

            try
            {
                // The name must have at least four U+0007-separated parts: project type, project
                // name, module name and element id; extra parts are ignored.
                if (words.Length >= 4)
                {
                    // A type name that does not parse throws, and the catch below turns that into
                    // a null result.
                    ProjectType openedProjectType = (ProjectType)Enum.Parse(typeof(ProjectType), words[0]);
                    string openedProjectName = words[1];
                    string openedModuleName = words[2];
                    string openedElementID = words[3];
                    // The element is resolved only when its project and module are already
                    // reported as open.
                    if (Pelretec.FrameWork.Application.Instance().IsProjectOpened(openedProjectName, openedProjectType))
                    {
                        Project project = Pelretec.FrameWork.Application.Instance().OpenProject(openedProjectName, openedProjectType);
                        if (project.IsModuleOpened(openedModuleName))
                        {
                            Module module = project.OpenModule(openedModuleName);
                            node = module.Accessor.Get(new ObjectId(openedElementID));
                        }
                    }
                }
            }
            catch (System.Exception)
            {

            }

            // Null when any step fails or the element is not found in the module.
            return node;
        }

        /// <summary>
        /// Gets the element for entity.
        /// </summary>
        /// <param name="aGrEntity">A gr entity.</param>
        /// <returns></returns>
        public static NodeObject GetElementForEntity(IGrEntity aGrEntity)
        {
            if (aGrEntity == null)
            {
                return null;
            }

            // The element is found from the full name stored in the entity's design data.
            IDesignComponentData designData = aGrEntity.DesignData;
            if (designData == null)
            {
                return null;
            }

            return GraphicSpace.GetElementByFullName(designData.IdDesc);
        }

        #endregion


        IDraw IGraphicSpace.GetElementForEntity(IGrEntity aGrEntity)
        {
            // An element that is not an IDraw gives null here.
            return GraphicSpace.GetElementForEntity(aGrEntity) as IDraw;
        }

        #endregion

		/// <summary>
		/// 当前模型空间的宿主数据库
		/// </summary>
		public CfDatabase HostDatabase
		{
			get
			{
				// Assigned once in the constructor from the host document's wrapped database.
				return m_HostDatabase;
			}
		}

		/// <summary>
		/// 当前模型空间的宿主数据库
		/// </summary>
		private CfDatabase m_HostDatabase;

		/// <summary>
		/// 当前注册应用
		/// </summary>
		private IObjectId m_RegAppRecordId;
		/// <summary>
		/// 模型空间计数
		/// </summary>
		private static int ModelSpaceCount;

    }

    
}

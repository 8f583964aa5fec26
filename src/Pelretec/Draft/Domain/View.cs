/*
 * Represents a drawing view that projects part of a 3D model along a view direction, cuts it with
 * section planes and shows the result inside a rectangular frame. Show and Update call CreateView.
 * CreateView draws the frame, writes the cached DWG bytes in ViewFileData to a per-view file, and
 * inserts that file's entities as a block. It then clones those entities, moves them into place
 * and shows them as one list. UpdateView rebuilds the file from the model and then caches its
 * bytes, so each later display reuses that snapshot. The referenced ID list and representation
 * ruleset are loaded lazily and dropped whenever their ids change.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.IO;

using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.Tools;

using Pelretec.Draft.Domain.Service;

namespace Pelretec.Draft.Domain
{
	/// <summary>
	/// 图
	/// </summary>
	public class View: HasXYPosDraftDraw, IScaleable, IStretchable
	{
		public View()
		{
		}
		
		#region define Attributes

		// 视方向
		private GeDirection3d m_Direction = GeDirection3d.DZ;

		// 投影中心位置，三维投影或斜投影时，用于决定视图方向
		private GePoint3d m_Thposition = GePoint3d.Origin;

		// 图框位置
		private GePoint3d m_FrPosition = GePoint3d.Origin;

		// 视图定位中心点
		private GePoint3d m_OnPosition = GePoint3d.Origin;

		// 视图放大系数
		private double m_dVscale = 1.0;

		// 比例
		private StdArrayList m_dVratio = new StdArrayList();
		// 图幅大小
		private StdArrayList m_Size = new StdArrayList();
		// 视角
		private double m_dAdegrees;
		// 透视
		private double m_dPerspective;
		// 弧精度	
		private double m_dArctolerance;
		// 视图类型
		private string m_strVtype;
		/// <summary>
		/// 模型局部
		/// </summary>
		private ObjectId m_Idlname;
		/// <summary>
		/// Lazily loaded cache of the object named by m_Idlname. Setting Idlname clears it so the
		/// next IdListRef read reloads it.
		/// </summary>
		private IDList m_IdListRef;
		/// <summary>
		// 表达规则集
		/// </summary>
		private ObjectId m_Rrsf;
		/// <summary>
		/// Lazily loaded cache of the ruleset named by m_Rrsf. Setting Rrsf clears it.
		/// </summary>
		private RepresentationRuleset m_RepresentationRuleset;
		/// <summary>
		/// 填充规则集
		/// </summary>
		private ObjectId m_Hrsf;
		/// <summary>
		/// 色彩规则集
		/// </summary>
		private ObjectId m_Crsf;
		/// <summary>
		/// 剖裁规则集
		/// </summary>
		private string m_strRcode;
		/// <summary>
		/// 图层值编码
		/// </summary>
		private int m_nNlpen;
		/// <summary>
		/// 是否显示图框
		/// </summary>
		private bool m_Lframe;
		/// <summary>
		/// 是否隐藏
		/// </summary>
		private bool m_Lvisibility;
		/// <summary>
		/// 相切容差
		/// </summary>
		private double m_dVgaplength;
		/// <summary>
		/// 放缩方式
		/// </summary>
		private string m_strSmode;
		private string m_strTitle;
		private string m_strFunction;
		private string m_strIdlx;
		/// <summary>
		/// 激光效果：随机出坡口，弧线，笔划编号间隔，StartA,StartB,stepA,stepB,S,E,随机起笔长度，随机落笔长度，起落笔长度系数
		/// </summary>
		private string m_strDflgta;
		/// <summary>
		/// 激光效果：站号，主量:分量，管段号,X轴正向，X轴长度，线数
		/// </summary>
		private string m_strDfltb;
		private ObjectId m_Vnref;
		private string m_strVCompDate;
		private ObjectId m_VCompStamp;
		/// <summary>
		/// L＝长图
		/// </summary>
		private string m_strSpPurpose;
		/// <summary>
		/// E-编辑P-保护S－印章保护U-解锁
		/// </summary>
		private string m_strACLock;
		#endregion

		#region define Properties

		/// <summary>
		/// Always reports "VIEW" whatever is assigned. The setter discards the value.
		/// </summary>
		public override string Type
		{
			get
			{
				return "VIEW";
			}
			set
			{
			}
		}

        /// <summary>
        /// 视方向
        /// </summary>
        public GeDirection3d Direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }

        /// <summary>
        /// 投影中心位置，三维投影或斜投影时，用于决定视图方向
        /// </summary>
        public GePoint3d Thposition
        {
            get { return m_Thposition; }
            set { m_Thposition = value; }
        }

        /// <summary>
        /// 图框位置
        /// </summary>
        public GePoint3d FrPosition
        {
            get { return m_FrPosition; }
            set { m_FrPosition = value; }
        }

        /// <summary>
        /// 图上参考点
        /// </summary>
        [Browsable(false)]
        [NoCopy]
        public StdArrayList OnPosition
      	{
      		// Builds a new X, Y, Z list on each read, so editing the returned list does not move
      		// the view's reference point.
      		get{ 
      			StdArrayList list = new StdArrayList();
      			list.Add(m_OnPosition.X);
      			list.Add(m_OnPosition.Y);
      			list.Add(m_OnPosition.Z);
      			return list;
			}
			set{
				// Needs at least three elements that are boxed doubles. An unboxing cast of a
				// boxed int throws, so [10.0, 20.0, 0.0] works and [10, 20, 0] does not.
				m_OnPosition.SetCoord((double)value[0], (double)value[1], (double)value[2]);
			}
      	}
		/// <summary>
		/// Same reference point as OnPosition, exposed as a point. CreateView uses it as the target
		/// for the projected Thposition.
		/// </summary>
		public GePoint3d	OnRealPosition
		{
			get{
				return m_OnPosition;
			}
			set{
				m_OnPosition = value;
			}
		}
		
		/// <summary>
		/// 图缩放比例
		/// </summary>
		public double Vscale
		{
			// Used twice in CreateView: once as the projection scale and once as a scaling of the
			// file entities about the origin.
			get{ return m_dVscale;}
			set{m_dVscale = value;}
		}
		
		/// <summary>
		/// 细节比列
		/// </summary>
		public StdArrayList Vratio
		{
			// Returns the live list, so callers that edit it change the view's stored ratios
			// directly.
			get{ return m_dVratio;}
			set{m_dVratio = value;}
		}
		
		/// <summary>
		/// 视角
		/// </summary>
		public double Adegrees
		{
			get{ return m_dAdegrees;}
			set{m_dAdegrees = value;}
		}
		
		/// <summary>
		/// 透视
		/// </summary>
		public double Perspective
		{
			get { return m_dPerspective;}
			set{m_dPerspective = value;}
		}
		
		/// <summary>
		/// 弧精度	
		/// </summary>
		public double Arctolerance
		{
			get { return m_dArctolerance; }
			set{m_dArctolerance = value;}
		}
		
		/// <summary>
		/// 视图类型
		/// </summary>
		public string Vtype
		{
			get { return m_strVtype; }
			set{m_strVtype = value;}
		}

        /// <summary>
        /// 模型局部
        /// </summary>
		public ObjectId Idlname
		{						
			get{ return m_Idlname;}
			set{
				m_Idlname = value;
				// Drops the cached list so IdListRef resolves the new id on its next read.
				m_IdListRef = null;
			}
		}

		[Browsable(false)]
		public IDList IdListRef
		{
			get{
				// Loads only when nothing is cached and an accessor exists. If the lookup is not
				// an IDList, the result is null and the lookup repeats on every read.
				if(m_IdListRef == null && Accessor != null)
				{
					m_IdListRef = Accessor.Get(Idlname) as IDList;
				}
				return m_IdListRef;
			}
			set{
				m_IdListRef = value;
			}
		}

		/// <summary>
		/// 图纸大小
		/// </summary>
		[Category("属性"), DisplayName("图纸大小"), Description("图纸大小")]
		public StdArrayList Size
		{
			get { return m_Size; }
			set{m_Size = value;}
		}
		
		/// <summary>
		// 表达规则集
		/// </summary>
		[Category("属性"), DisplayName("规则引用"), Description("规则引用(Ruleset Reference)")]
		public ObjectId Rrsf
		{
			get { return m_Rrsf; }
			set{
				m_Rrsf = value;
				// Drops the cached ruleset so the new id is resolved on the next read.
				m_RepresentationRuleset = null;
			}
		}

		[Browsable(false)]
		public RepresentationRuleset RepresentationRuleset
		{
			get{
				// Same lazy pattern as IdListRef: without an accessor, or when the object is not a
				// RepresentationRuleset, null is returned and nothing is cached.
				if(m_RepresentationRuleset == null && Accessor != null)
				{
					m_RepresentationRuleset = Accessor.Get(Rrsf) as RepresentationRuleset;
				}
				return m_RepresentationRuleset;
			}
			set{
				m_RepresentationRuleset = value;
			}
		}
		
		/// <summary>
		/// 填充规则集
		/// </summary>
		[Category("属性"), DisplayName("填充规则引用"), Description("填充规则引用(Hatching ruleset Reference)")]
		public ObjectId Hrsf
		{
			get { return m_Hrsf; }
			set{m_Hrsf = value;}
		}
		
		/// <summary>
		/// 色彩规则集
		/// </summary>
		public ObjectId Crsf
		{
			get { return m_Crsf; }
			set{m_Crsf = value;}
		}
		
		/// <summary>
		/// 剖裁规则集
		/// </summary>
		public string Rcode
		{
			get { return m_strRcode; }
			set{m_strRcode = value;}
		}
		
		/// <summary>
		/// 图层值编码
		/// </summary>
		public int Nlpen
		{
			get { return m_nNlpen; }
			set{m_nNlpen = value;}
		}
		
		/// <summary>
		/// 是否显示图框
		/// </summary>
		public bool Lframe
		{
			get { return m_Lframe; }
			set{m_Lframe = value;}
		}
		
		/// <summary>
		/// 是否隐藏
		/// </summary>
		public bool Lvisibility
		{
			get { return m_Lvisibility; }
			set{m_Lvisibility = value;}
		}
		
		/// <summary>
		/// 相切容差
		/// </summary>
		public double Vgaplength
		{
			get { return m_dVgaplength; }
			set{m_dVgaplength = value;}
		}
		
		/// <summary>
		/// 放缩方式
		/// </summary>
		public string Smode
		{
			get { return m_strSmode; }
			set{m_strSmode = value;}
		}
		public string Title
		{
			get { return m_strTitle; }
			set{m_strTitle = value;}
		}
		public string Function
		{
			get { return m_strFunction; }
			set{m_strFunction = value;}
		}
		public string Idlx
		{
			get { return m_strIdlx; }
			set{m_strIdlx = value;}
		}
		/// <summary>
		/// 激光效果：随机出坡口，弧线，笔划编号间隔，StartA,StartB,stepA,stepB,S,E,随机起笔长度，随机落笔长度，起落笔长度系数
		/// </summary>
		public string Dflgta
		{
			get { return m_strDflgta; }
			set{m_strDflgta = value;}
		}
		/// <summary>
		/// 激光效果：站号，主量:分量，管段号,X轴正向，X轴长度，线数
		/// </summary>
		public string Dfltb
		{
			get { return m_strDfltb; }
			set{m_strDfltb = value;}
		}
		
		public ObjectId Vnref
		{
			get { return m_Vnref; }
			set{m_Vnref = value;}
		}
		public string VCompDate
		{
			get { return m_strVCompDate; }
			set{m_strVCompDate = value;}
		}
		public ObjectId VCompStamp
		{
			get { return m_VCompStamp; }
			set{m_VCompStamp = value;}
		}
		/// <summary>
		/// L＝长图
		/// </summary>
		public string SpPurpose
		{
			get { return m_strSpPurpose; }
			set{m_strSpPurpose = value;}
		}
		/// <summary>
		/// E-编辑P-保护S－印章保护U-解锁
		/// </summary>
		public string ACLock
		{
			get { return m_strACLock; }
			set{m_strACLock = value;}
		}
		#endregion

		#region define methods

        /// <summary>
        /// 图框
        /// </summary>
        /// <returns></returns>
		private IGrEntity CreateFrame()
		{
			// Builds a closed rectangle centred on the origin, with Size[0] as width and Size[1]
			// as height. For example, Size [420.0, 297.0] gives corners (-210, -148.5) and (210,
			// 148.5).
			CfLightweightPolyline2d poly = new CfLightweightPolyline2d();
			
			double dx = 0;
			double dy = 0;
			// A null or short Size list leaves the missing dimension at 0, so an empty list yields
			// a degenerate rectangle at the origin.
			if(Size != null)
			{
				if(Size.Count > 0)
					dx = (double)Size[0];
				if(Size.Count > 1)
					dy = (double)Size[1];
			}
			
			poly.AddVertexAt(0, new GePoint3d(- dx / 2, - dy / 2, 0));
			poly.AddVertexAt(1, new GePoint3d(dx / 2, - dy / 2, 0));
			poly.AddVertexAt(2, new GePoint3d(dx / 2, dy / 2, 0));
			poly.AddVertexAt(3, new GePoint3d(- dx / 2, dy / 2, 0));
			// Closing the polyline adds the edge from the fourth corner back to the first.
			poly.Closed = true;

			return poly;
		}

        /// <summary>
        /// 更新视图
        /// </summary>
        /// <param name="gr"></param>
        public override void Update(IGraphicSpace gr)
		{
			// The base class is updated first, then the frame and section entities are redrawn.
			base.Update(gr);
			CreateView(gr);
		}
		
		public override void Show(IGraphicSpace gr)
		{
			// Shows the base drawing, then rebuilds and shows the frame and section entities.
			base.Show(gr);
            CreateView(gr);
		}
		
		public override void Erase(IGraphicSpace gr)
		{
			base.Erase(gr);
			gr.Erase(GetFullName() + "\u0007VIEW");
		}

        /// <summary>
        /// 创建视图
        /// </summary>
        /// <param name="gr"></param>
		private void CreateView(IGraphicSpace gr)
		{
			//视图变换矩阵
			GeTransformation3d tr = GetTransform(null);

            //1.创建视口
			IGrEntity entity = CreateFrame();

            // The frame is built around the origin, so the view transform alone places it on the
            // sheet.
            entity.Transform(tr);

			// The same parameter object is later given an id suffix and cleared XData for the
			// entity list. The frame is therefore shown before those changes.
			GraphicParam param = GetGraphicParam();
			gr.Show(entity, param);

            //2.创建视图实体
            ProjectionInfo projInfo = new ProjectionInfo();
            // Projects along the reverse of Direction, with Vscale applied inside the projection.
            projInfo.SetProject(-Direction, Vscale);
            projInfo.CalculateTransform();

            //取得剖面经视方向投影后的图上定位点位置
            GePoint3d p = projInfo.Transform * Thposition;

            //计算投影后的图上定位点与截取距离的矢量: projInfo.Transform * (Thposition - OnPosition)
            //trPos = trOn*trPos - trOn*Thposition = trOn*(trPos - Thposition) = trOn*(OnPosition - Thposition)
            GePoint3d p1 = OnRealPosition;
            // This translation moves the projected Thposition onto OnRealPosition. If the
            // projection maps Thposition to (5, 5, 0) and OnRealPosition is (0, 0, 0), the shift
            // is (-5, -5, 0). It is combined with the view transform and the Vscale scaling before
            // the entities are moved.
            GeTransformation3d trHead = GeTransformation3d.Translation(p1 - p);

            //剖面实体
            IList<CfEntity> entities = CreateProfileEntities(gr);

            //平移到视图正确的图上定位位置
            Transform(tr * trHead * GeTransformation3d.Scaling(GePoint3d.Origin, Vscale), entities);

            //显示实体，统一的属性将从视图继承
            EntityList list = new EntityList();
            // Collects the transformed clones so they can be shown as one list under one id.
            foreach (CfEntity en in entities)
            {
                list.Add(en);
            }
            // The suffix gives the list its own id, separate from the frame, and Erase uses the
            // matching name to remove it.
            param.Id += "\u0007VIEW";
            param.XData = null;
            gr.Show(list, param);
		}

        /// <summary>
        /// 获得视图矩阵
        /// </summary>
        public GeTransformation3d GetViewTransform()
        {
            //视图矩阵的计算，参考函数CreateView(IGraphicSpace gr)
            //计算矩阵时,影响剖面定位的参数均为属性中所示参数，所以可以不显示
            ProjectionInfo projInfo = new ProjectionInfo();
            // Uses the same projection as CreateView but returns a matrix that first shifts
            // Thposition to the origin. It includes neither the frame's view transform nor the
            // OnRealPosition offset.
            projInfo.SetProject(-Direction, Vscale);
            projInfo.CalculateTransform();

            //取得剖面经视方向投影后的图上定位点位置
            return projInfo.Transform * GeTransformation3d.Translation(-Thposition.ToVector());
        }

        /// <summary>
        /// 创建剖面实体
        /// </summary>
        /// <param name="gr"></param>
        /// <returns></returns>
        private IList<CfEntity> CreateProfileEntities(IGraphicSpace gr)
        {
            //先生成dwg文件，再在文件中查找剖切面映射关系
            string strFile = GetViewFilePath();
            // The model is rebuilt only when no bytes are cached. Otherwise the stored snapshot is
            // reused, even if the model has changed since.
            if (ViewFileData == null)
            {
                UpdateView();
            }
            // The file is rewritten from the cache on every display. If the cached bytes are
            // empty, WriteViewFile writes nothing and any older file at that path is read instead.
            WriteViewFile(strFile);
            return CreateEntitiesFromFile(strFile, null);
        }

        /// <summary>
        /// 创建视图实体
        /// </summary>
        /// <param name="strFileName"></param>
		private void CreateViewFileFromModel(string strFileName)
		{
			// The section is drawn in a separate model document, and its saved DWG becomes the
			// view's snapshot.
			IGrDocument doc = Application.DocumentManager.CreateModelDocument();
			IGraphicSpace gr = doc.GraphicSpace;

            //添加图元信息
            CreateProfileFromModel(gr);

            // 最后，关闭并保存DWG
            doc.CloseAndSave(strFileName);
		}
		
		private void GetRest(){}

        /// <summary>
        /// 创建剖面实体
        /// </summary>
        /// <param name="gr"></param>
		private void CreateProfileFromModel(IGraphicSpace gr)
		{
            //取得模型局部
			IDList list = IdListRef;
			// Without an ID list nothing is drawn, and the caller still saves the empty document.
			if (list == null) return;
            List<NodeObject> Objects = list.GetAddEntries();

            //1.创建模型图
            ModelShowService modelShow = new ModelShowService(Objects, list.GetRemoveEntries(), RepresentationRuleset, gr);
            // Draws the added entries, minus the removed entries, under the view's representation
            // ruleset. This must happen before AddDic so the tagging pass finds the drawn
            // entities.
            modelShow.Run();

            //图元添加标识
            AddDic(gr);

            //平面列表
            List<GePlane> planes = GetPlanes();

            //剪切模型
            ProfileService service = new ProfileService(CfDatabase.CurrentDatabase, gr, Direction, planes);
            // Cuts the drawn model with the planes from GetPlanes, looking along Direction.
            service.CreateProfile();
        }

        /// <summary>
        /// 获得模型局部中加入的对象列表
        /// </summary>
        /// <returns></returns>
        private IList<DesignComponent> GetModelObjects()
        {
            // Flattens the added entries of the ID list into design components. It returns an
            // empty list when there is no ID list.
            IList<DesignComponent> drawList = new List<DesignComponent>();
            //取得模型局部
            IDList list = IdListRef;
            if (list == null) return drawList;
            
            List<NodeObject> Objects = list.GetAddEntries();
            foreach (NodeObject node in Objects)
            {
                GetModelObjects(node, drawList);
            }
            return drawList;
        }

        /// <summary>
        /// 获得模型对象
        /// </summary>
        /// <param name="node"></param>
        /// <param name="drawList"></param>
        private void GetModelObjects(NodeObject node, IList<DesignComponent> drawList)
        {
            // For a branch, all sub-objects are collected, and then the tube of the branch head is
            // collected separately.
            if (node is Branch)
            {
                Branch branch = node as Branch;
                foreach (NodeObject child in branch.SubObjects)
                {
                    GetModelObjects(child, drawList);
                }

                //管头图元不会出现在pipe则
                GetModelObjects(branch.GetBranchHead().Tube, drawList);
            }
            else if (node is DesignComponent)
            {
                drawList.Add(node as DesignComponent);
                // A tube component contributes both itself and its tube, so both appear in the
                // list.
                if (node is ITubeComponent)
                {
                    drawList.Add((node as ITubeComponent).Tube);
                }
            }
            else
            {
                // Any other node is only a container, so its sub-objects are searched recursively.
                foreach (NodeObject child in node.SubObjects)
                {
                    GetModelObjects(child, drawList);
                }
            }
        }

        /// <summary>
        /// 增加标识
        /// </summary>
        private void AddDic(IGraphicSpace gr)
        {
            CfDatabase dataBase = gr.HostDatabase as CfDatabase;
            CfBlockTableRecord record = dataBase.ModelSpace;
            CfBlockTableRecord.Enumerator enumerator = record.GetEnumerator();
            string fullId = AddtionalId();
            while (enumerator.MoveNext())
            {
                CfEntity ent = enumerator.Current;
                ent.XData += fullId;
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        private string AddtionalId()
        {
            return string.Format("\u0007{0}", Id);
        }

        /// <summary>
        /// 获得所有平面
        /// </summary>
        /// <returns></returns>
		private List<GePlane> GetPlanes()
		{
			// Collects cutting planes only from ViewSection children. Each one refers, through
			// Plrf, to a flat, perpendicular or step plane, and other kinds are skipped.
			List<GePlane> planes = new List<GePlane>();
			foreach(NodeObject node in SubObjects)
			{
				if(node is ViewSection)
				{
					ViewSection section = (ViewSection)node;
					NodeObject planeObj = node.Accessor.Get(section.Plrf);
					if (planeObj is FlatPlane)
					{
						FlatPlane flatPlane = (FlatPlane)planeObj;
						// A flat plane keeps its own position and normal.
						GePlane plane = new GePlane(flatPlane.Position, new GeVector3d(flatPlane.Normal));
						planes.Add(plane);
					}
					else if(planeObj is PerpendicularPlane)
					{
						PerpendicularPlane plane = (PerpendicularPlane)planeObj;
						// A perpendicular plane uses its position with the view direction as its
						// normal.
						GePlane gePlane = new GePlane(plane.Position, new GeVector3d(Direction));
						planes.Add(gePlane);
					}
					else if (planeObj is StepPlane)
					{
						// A step plane becomes one limited plane per usable segment between
						// consecutive WPos points. Each such plane contains the step direction.
						StepPlane plane = (StepPlane)planeObj;
						GePoint3d p1 = GePoint3d.Origin;
						GeDirection3d dirNormal = plane.Direction;
						bool bFirst = false;

						foreach (NodeObject subObj in plane.SubObjects)
						{
							if (subObj is WPos)
							{
								WPos pos = (WPos)subObj;
								if (!bFirst)
								{
									p1 = pos.Position;
									bFirst = true;
								}
								else
								{
									GePoint3d p2 = pos.Position;
                                    // Comparing squared distance against 1 keeps only segments
                                    // longer than 1 unit. Points (0,0,0), (0,0.5,0), (10,0.5,0)
                                    // skip the first segment (0.25) and keep the second (100).
                                    if (p2.SquareDistanceTo(p1) > 1)
                                    {
                                        // A segment parallel to the step direction cannot span a
                                        // plane with it, so it is skipped.
                                        GeDirection3d dir = (p2 - p1).Direction;
                                        //与法线不共面则增加该平面
                                        if (!dir.IsParallelTo(dirNormal))
                                        {
                                            //求面法线
                                            GeDirection3d dirX = dirNormal.Crossed(dir);
                                            // The normal is the cross product of the step
                                            // direction and the segment. The segment's two ends
                                            // bound the plane.
                                            GeLimitedPlane planeX = new GeLimitedPlane(p1, p2, dirX, dirNormal);

                                            planes.Add(planeX);
                                        }
                                    }
									// The start point advances even when the segment was skipped,
									// so a short gap is never merged into the next segment.
									p1 = p2;
								}
							}
						}
					}
				}
			}
			return planes;
		}

        /// <summary>
        /// 创建dwg中的实体
        /// </summary>
        /// <param name="strFile"></param>
        /// <param name="gr"></param>
        /// <returns></returns>
        private IList<CfEntity> CreateEntitiesFromFile(string strFile, IGraphicSpace gr)
        {
            // Inserts the file as a block named after the file and returns clones of the block's
            // entities, with layer, line type and line type scale copied explicitly. On any error
            // the problem is logged, and whatever was cloned so far is returned.
            List<CfEntity> entities = new List<CfEntity>();
            string sName = Path.GetFileNameWithoutExtension(strFile);
            CfDatabase currentDB = CfDatabase.CurrentDatabase;
            CfBlockTable bt = currentDB.BlockTable;
            try
            {
                // Appends "A" until the name is free. If "3_17" exists, the result is "3_17A",
                // then "3_17AA".
                while (bt.Has(sName))
                {
                    sName += "A";
                }

                CfDatabase db = new CfDatabase(false, true);
                db.ReadDwgFile(strFile, System.IO.FileShare.Read, true, null);
                IObjectId bRId = currentDB.Insert(sName, db, true);
                // The side database is only needed for the insert, so it is disposed right
                // afterwards.
                db.Dispose();

                CfBlockTableRecord ms = currentDB.ModelSpace;

                CfBlockTableRecord br = new CfBlockTableRecord(bRId);
                CfBlockTableRecord.Enumerator enumerator = br.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    CfEntity e = enumerator.Current;
                    CfEntity clone = e.Clone() as CfEntity;
                    clone.LayerId = e.LayerId;
                    clone.LineTypeId = e.LineTypeId;
                    clone.LineTypeScale = e.LineTypeScale;
                    entities.Add(clone);
                }

                // The inserted block definition is removed once its entities have been cloned.
                br.Delete();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            return entities;
        }
        
        /// <summary>
        /// 变换
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="entities"></param>
        private void Transform(GeTransformation3d trans, IList<CfEntity> entities)
        {
            // A null list is ignored. Each entity is transformed in place.
            if (entities == null)
                return;
            foreach (IGrEntity grEntity in entities)
            {
                grEntity.Transform(trans);
            }
        }
        #endregion 

        /// <summary>
        /// 更新视图
        /// </summary>
        public void UpdateView()
        {
            // The file must be saved before it is read back, so the cached bytes match the
            // regenerated drawing.
            string strFile = GetViewFilePath();
            CreateViewFileFromModel(strFile);
            ReadViewFile(strFile);
        }

        /// <summary>
        /// 修改视图
        /// </summary>
        public void ModifyView()
        {
            // Writes the cached snapshot to disk, then loads its entities into a new paper
            // document's model space for editing.
            string strFile = GetViewFilePath();
            WriteViewFile(strFile);

            IGrDocument  doc = Application.DocumentManager.CreatePaperDocument();
            IGraphicSpace gr = doc.GraphicSpace;

            IList<CfEntity> entities = CreateEntitiesFromFile(strFile, gr);
            foreach (CfEntity entity in entities)
            {
                entity.AddToModelSpace();
            }
            // The document is reloaded after the entities are added.
            gr.ReLoad();
        }

        /// <summary>
        /// 保存视图文件
        /// </summary>
        /// <param name="document"></param>
        public void SaveView(IGrDocument document)
        {
            // Saves an edited document over the view's file and re-caches it. Later displays then
            // use the edited drawing.
            string strFile = GetViewFilePath();
            document.CloseAndSave(strFile);
            ReadViewFile(strFile);
        }

        /// <summary>
        /// 视图文件路径
        /// </summary>
        /// <returns></returns>
        private string GetViewFilePath()
        {
            // Requires Accessor, its Owner and that owner's Owner to be set, because the folder is
            // named after the grandparent. For EnvId 3 and ObjId 17, the file is "3_17.dwg".
            string dir = Application.Instance().PelretecPath + "\\Config\\PADD\\" + Accessor.Owner.Owner.Name;
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return dir + string.Format("\\{0}_{1}.dwg", Id.EnvId, Id.ObjId);
        }


        #region 二进制文件转换

        public byte[] ViewFileData
        {
            get {
                // After ReadViewFile the cache holds compressed bytes, but WriteViewFile also
                // accepts uncompressed data.
                return m_BinaryBytes;
            }
            set {
                m_BinaryBytes = value;
            }
        }
        private byte[] m_BinaryBytes;

        /// <summary>
        /// 二进制实体转化为文件
        /// </summary>
        [Browsable(false)]
        private void WriteViewFile(string strFileName)
        {
            try
            {
                byte[] byteArr;
                // Compressed data is expanded before writing. Other data is written as it is.
                if (PelretecZip.IsCompressed(ViewFileData))
                {
                    byteArr = PelretecZip.Decompress(ViewFileData);
                }
                else
                {
                    byteArr = ViewFileData;
                }
                // With null or empty data nothing is written and an existing file is left
                // untouched.
                if (byteArr != null && byteArr.Length > 0)
                {
                    // FileMode.Create replaces any existing file at the path.
                    using (FileStream fileStream = new FileStream(strFileName, FileMode.Create))
                    {
                        fileStream.Write(byteArr, 0, byteArr.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 文件转化为二进制实体
        /// </summary>
        private void ReadViewFile(string strFileName)
        {
            try
            {
                // If the file is missing, the cached bytes keep their previous value.
                if (File.Exists(strFileName))
                {
                    ViewFileData = PelretecZip.Compress(strFileName);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
        #endregion

        #region IStretchable

        public void Scale(GePoint3d basePoint, double dScale) { }

        public void Scale(GeTransformation3d tr) { }

        public void Stretch(GmPPoint ptResult){}

        public void Lengthen(GmPPoint ptResult){}
        #endregion
	}
}

/*
 * Defines node types for section views, labels, libraries and sheets in a drawing tree. Each class
 * reports a fixed four-letter Type code and ignores any value assigned to Type. ViewSection gives,
 * as its delete link, the node that Plrf resolves to, and can also register that node with a
 * relation object. Sheet draws a closed rectangular border sized from its Size list. Its self
 * transform shifts it right past the earlier arrangeable siblings under the same owner, so sheets
 * line up in a row. Show and Update draw that border first and then hand over to the base class.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Draft.Domain;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.CadFacade.DatabaseServices;

namespace Pelretec.Draft.Domain
{
    /// <summary>
	/// 剖视图
	/// </summary>
	public class ViewSection : NodeObject, IDeleteLinkObject
    {
        #region 属性
        /// <summary>
        /// The getter always returns "VSEC" and the empty setter discards assignments, so the code
        /// stays the same after loading or copying.
        /// </summary>
        public override string Type
        {
            get
            {
                return "VSEC";
            }
            set
            {
            }
        }

        #region 参数
        /// <summary>
		/// 投影模式 1-正常 2-折断
		/// </summary>
        private string m_strPMode;
        /// <summary>
        /// The value is kept as the raw string given, with no check against the listed modes.
        /// </summary>
        public string PMode
        {
            get
            {
                return this.m_strPMode;
            }
            set
            {
                this.m_strPMode = value;
            }
        }

        /// <summary>
		/// 形状类型 1-普通 2-转换 3-镜像 4-修改
		/// </summary>
        private string m_strClMode;
        public string ClMode
        {
            get
            {
                return this.m_strClMode;
            }
            set
            {
                this.m_strClMode = value;
            }
        }

        /// <summary>
		/// 参考图区指针
		/// </summary>
        private ObjectId m_Plrf;
        /// <summary>
        /// This is the reference that GetDeleteLinks looks up to find the node deleted along with
        /// this section.
        /// </summary>
        public ObjectId Plrf
        {
            get
            {
                return this.m_Plrf;
            }
            set
            {
                this.m_Plrf = value;
            }
        }

        /// <summary>
		/// 图区名字
		/// </summary>
        private ObjectId m_Idlname;
        public ObjectId Idlname
        {
            get
            {
                return this.m_Idlname;
            }
            set
            {
                this.m_Idlname = value;
            }
        }
        #endregion

        #endregion

        #region 实现接口

        /// <summary>
        /// 获得删除时相关关联的节点列表
        /// </summary>
        /// <returns></returns>
        public IList<NodeObject> GetDeleteLinks()
        {
            // With a null relation, the linked node is only collected and is not registered for
            // deletion anywhere.
            return this.GetDeleteLinks(null);
        }

        /// <summary>
        /// 获得删除时相关关联的节点列表(按多重关系)
        /// </summary>
        /// <returns></returns>
        public IList<NodeObject> GetDeleteLinks(MultiOperaRealtion relation)
        {
            // The list holds at most one node, the one Plrf points to.
            List<NodeObject> links = new List<NodeObject>();

            // Plrf must resolve through this node's Accessor. A missing node gives an empty list.
            NodeObject refNode = this.Accessor.Get(this.Plrf);
            // If Plrf does not resolve through this node's Accessor, nothing is added and an empty
            // list is returned, not null.
            if (refNode != null)
            {
                if (relation != null)
                {
                    // The relation is told about the node before it is added to the list, so both
                    // see the same node.
                    relation.Delete(refNode);
                }
                links.Add(refNode);
            }

            return links;
        }
        #endregion
    }

    /// <summary>
	/// 符号标签
	/// </summary>
	public class SymbolicLabel : NodeObject
    {
        #region 属性
        /// <summary>
        /// Like the other label and library types here, this class adds nothing but its fixed
        /// "SLAB" code.
        /// </summary>
        public override string Type
        {
            get
            {
                return "SLAB";
            }
            set
            {
            }
        }
        #endregion
    }

    /// <summary>
	/// 一般标签
	/// </summary>
	public class GeneralLabel : NodeObject
    {
        #region 属性
        public override string Type
        {
            get
            {
                return "GLAB";
            }
            set
            {
            }
        }
        #endregion
    }

    /// <summary>
    /// 图库
    /// </summary>
    public class Library : NodeObject
    {
        #region 属性
        public override string Type
        {
            get
            {
                return "LIBY";
            }
            set
            {
            }
        }
        #endregion
    }

    /// <summary>
    /// 图区类
    /// </summary>
    public class Sheet : DraftNodeObject, IDraw, IArrangDraftDraw
    {
        #region 属性
        /// <summary>
        /// The fixed "SHEE" code is returned whatever was assigned.
        /// </summary>
        public override string Type
        {
            get
            {
                return "SHEE";
            }
            set
            {
            }
        }

        #region 参数
        /// <summary>
        /// 图框标题
        /// </summary>
        private string m_strTitle;
        public string Title
        {
            get
            {
                return this.m_strTitle;
            }
            set
            {
                this.m_strTitle = value;
            }
        }

        /// <summary>
        /// 输出标记
        /// </summary>
        private string m_strIdlx;
        public string Idlx
        {
            get
            {
                return this.m_strIdlx;
            }
            set
            {
                this.m_strIdlx = value;
            }
        }

        /// <summary>
        /// 导出 各版号的输出 0-不填 1-文件类型
        /// </summary>
        private int m_nExfile;
        public int Exfile
        {
            get
            {
                return this.m_nExfile;
            }
            set
            {
                this.m_nExfile = value;
            }
        }

        /// <summary>
        /// 批准者姓名
        /// </summary>
        private double m_dArno;
        public double Arno
        {
            get
            {
                return this.m_dArno;
            }
            set
            {
                this.m_dArno = value;
            }
        }

        /// <summary>
        /// 审核者名字
        /// </summary>
        private double m_dPvno;
        public double Pvno
        {
            get
            {
                return this.m_dPvno;
            }
            set
            {
                this.m_dPvno = value;
            }
        }

        /// <summary>
        /// 版口图片名字
        /// </summary>
        private string m_Acpicture;
        public string Acpicture
        {
            get
            {
                return this.m_Acpicture;
            }
            set
            {
                this.m_Acpicture = value;
            }
        }

        /// <summary>
		/// 出图比例
		/// </summary>
		private double m_dACScale;
		public double ACScale
		{
			get
			{
				return this.m_dACScale;
			}
			set
			{
				this.m_dACScale = value;
			}
		}


        /// <summary>
        /// 图纸背景图层
        /// </summary>
        private string m_strBsalyer;
        public string Bsalyer
        {
            get
            {
                return this.m_strBsalyer;
            }
            set
            {
                this.m_strBsalyer = value;
            }
        }

        /// <summary>
        /// 图区名字
        /// </summary>
        private ObjectId m_Idlname;
        public ObjectId Idlname
        {
            get
            {
                return this.m_Idlname;
            }
            set
            {
                this.m_Idlname = value;
            }
        }

        /// <summary>
        /// 图纸区绘图单元参考
        /// </summary>
        private ObjectId m_Darref;
        public ObjectId Darref
        {
            get
            {
                return this.m_Darref;
            }
            set
            {
                this.m_Darref = value;
            }
        }

        /// <summary>
        /// 图纸连接关系
        /// </summary>
        private ObjectId m_Linkref;
        public ObjectId Linkref
        {
            get
            {
                return this.m_Linkref;
            }
            set
            {
                this.m_Linkref = value;
            }
        }

        /// <summary>
        /// 出图日期
        /// </summary>
        private string m_strAcdate;
        public string Acdate
        {
            get
            {
                return m_strAcdate;
            }
            set
            {
                m_strAcdate = value;
            }
        }

        /// <summary>
        /// 出图时间
        /// </summary>
        private string m_strAclock;
        public string Aclock
        {
            get
            {
                return m_strAclock;
            }
            set
            {
                m_strAclock = value;
            }
        }


        /// <summary>
        /// 图号附加参数
        /// </summary>
        private StdArrayList m_Adprfarray;
        /// <summary>
        /// m_Adprfarray has no initial value, so this getter returns null until a list is set.
        /// </summary>
        public StdArrayList Adprfarray
        {
            get
            {
                return m_Adprfarray;
            }
            set
            {
                this.m_Adprfarray = value;
            }
        }
        #endregion

        #endregion

        #region IDraw 成员
        /// <summary>
        /// Always returns null, so callers must handle the missing link list.
        /// </summary>
        public virtual IList<IDraw> GetLink()
        {
            return null;
        }

        /// <summary>
        /// show 绘制亦可以
        /// </summary>
        public override void Show(IGraphicSpace gr)
        {
            // The border is drawn before the base class draws, so both steps run for each Show.
            this.ShowSheet(gr);
            base.Show(gr);
        }

        /// <summary>
        /// show 绘制亦可以
        /// </summary>
        public override void Update(IGraphicSpace gr)
        {
            // Update draws the border again before the base update, matching Show.
            this.ShowSheet(gr);
            base.Update(gr);
        }
        /// <summary>
        /// 显示图区边框
        /// </summary>
        private void ShowSheet(IGraphicSpace gr)
        {
            // The border is built in the sheet's own coordinates with one corner at the origin and
            // is only then moved into place.
            CfLightweightPolyline2d border = new CfLightweightPolyline2d();

            // GetRealSize is used here rather than GetSize, so the border leaves out the 10-unit
            // layout padding. Example: Size holding 420 and 297 gives corners (0,0), (420,0),
            // (420,297) and (0,297).
            Size s = this.GetRealSize();
            double interval = s.X;
            double dheight = s.Y;

            border.AddVertexAt(0, new GePoint3d(0, 0, 0));
            border.AddVertexAt(1, new GePoint3d(interval, 0, 0));
            border.AddVertexAt(2, new GePoint3d(interval, dheight, 0));
            border.AddVertexAt(3, new GePoint3d(0, dheight, 0));
            // Closing the polyline adds the edge from the last vertex back to the first, so four
            // vertices make all four sides.
            border.Closed = true;

            // GetTransform moves the border from local coordinates to its place on the drawing.
            border.Transform(this.GetTransform());

            gr.Show(border, this.GetGraphicParam());
        }
        #endregion

        #region IArrangDraftDraw 成员

        /// <summary>
        /// Sheets are laid out left to right. Each one moves right by the summed GetSize widths of
        /// the arrangeable siblings before it. Example: two earlier sheets 100 wide give 220.
        /// </summary>
        protected override GeTransformation3d GetSelfTransform()
        {
            // The order of the owner's SubObjects decides where this sheet goes in the row.
            NodeObject parent = this.Owner;
            double interval = 0;

            // Owner must not be null. Non-arrangeable siblings add no width.
            foreach (NodeObject node in parent.SubObjects)
            {
                //获得自身之前的数据
                if (node.Id == this.Id)
                {
                    // Matching by Id stops the sum at this sheet. If no sibling has this Id, the
                    // widths of all arrangeable siblings are added.
                    break;
                }
                //获得间隔位置
                if (node is IArrangDraftDraw)
                {
                    // GetSize includes the 10-unit padding, so there is a gap between neighbouring
                    // sheets. Example: earlier widths 100 and 200 give an offset of 110 + 210 =
                    // 320.
                    Size s = (node as IArrangDraftDraw).GetSize();
                    interval += s.X;
                }
            }

            //里头可能有其他类型的符号
            return GeTransformation3d.Translation(new GeVector3d(interval, 0, 0));
        }

        /// <summary>
        /// Layout size used when sheets are arranged. It is the real size widened by 10, with the
        /// height unchanged.
        /// </summary>
        public Size GetSize()
        {
            Size s = this.GetRealSize();

            //统一加长一些
            s.X += 10;

            // Each call returns a new Size object, so adding the padding does not change the
            // stored Size list.
            return s;
        }

        /// <summary>
        /// Width is Size[0] and height is Size[1]. A missing or short list gives 0 for each missing
        /// value.
        /// </summary>
        private Size GetRealSize()
        {
            //获得本图区的大小
            double interval = 0;
            double dheight = 0;

            // The Size list can be null or short. Width and height are each read only when their
            // index exists.
            if (this.Size != null)
            {
                if (this.Size.Count > 0)
                {
                    // The unboxing cast needs the element to be a boxed double. A boxed int or
                    // other type throws InvalidCastException.
                    interval = (double)this.Size[0];
                }
            }
            if (this.Size != null)
            {
                if (this.Size.Count > 1)
                {
                    dheight = (double)this.Size[1];
                }
            }

            // A missing width or height stays 0. An empty Size list therefore gives a zero-size
            // border at the origin.
            return new Size(interval, dheight);
        }
        #endregion
    }
}

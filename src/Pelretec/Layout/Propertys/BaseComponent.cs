/*
 * Provides the property-grid side of layout components on a drawing sheet. PaperSize links a paper
 * type to its size in both directions. Property wraps one Control and converts between the
 * control's top-left, Y-down location and a draft location measured from the bottom-left of the
 * enclosing ComponentPaintAera. It also raises one static size-or-location event that every
 * instance shares. PropertyForPaper keeps the sheet size and margins and asks its ComponentPaper
 * to refresh after each layout change. PropertyForComponent and PropertyForContianer expose the
 * control's layout values and set its background colour from ComponentConfig.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Pelretec.Layout.Propertys.Attributes;
using Pelretec.Layout.Propertys.Converters;
using Pelretec.Layout.Component;
using Pelretec.FrameWork;

namespace Pelretec.Layout.Propertys
{
    #region 纸张

    public class PaperSize
    {
        /// <summary>
        /// The ordinals 0 to 4 index PAPERSIZE directly. Other (5) has no table entry and marks any
        /// size that matches no standard sheet.
        /// </summary>
        public enum PaperType
        {
            A0, A1, A2, A3, A4, Other,
        };

        #region 静态成员

        /// <summary>
        /// These are the ISO A-series dimensions in millimetres. A0 to A3 are stored landscape
        /// (width greater than height), while A4 is stored portrait.
        /// </summary>
        private static readonly Size[] PAPERSIZE =
        {
                new Size(1189,841),
                new Size(841,594),
                new Size(594,420),
                new Size(420,297),
                new Size(210,297),
            };

        #endregion 静态成员

        #region 实例成员

        PaperType m_eType;

        Size m_Size;

        public PaperType TypeName
        {
            get
            {
                return m_eType;
            }
            set
            {
                SetFromType(value);
            }
        }

        public Size Size
        {
            get
            {
                return m_Size;
            }
            set
            {
                SetFromSize(value);
            }
        }

        public PaperSize(PaperType eType)
        {
            SetFromType(eType);
        }

        /// <summary>
        /// For Other, index 5 is skipped because the table has only five entries. The previous
        /// m_Size is kept, so switching to Other never changes the size.
        /// </summary>
        public void SetFromType(PaperType eType)
        {
            m_eType = eType;
            int i = (int)eType;
            if (i != 5)
            {
                m_Size = PAPERSIZE[i];
            }
        }

        /// <summary>
        /// Matching is exact and depends on orientation. (420,297) becomes A3, but (297,420) finds
        /// no entry and stays Other, while the given size is still stored.
        /// </summary>
        public void SetFromSize(Size size)
        {
            m_Size = size;
            m_eType = PaperType.Other;
            for (int i = 0; i < PAPERSIZE.Length; i++)
            {
                if (PAPERSIZE[i] == size)
                {
                    m_eType = (PaperType)i;
                    break;
                }
            }
        }

        public void SetFromSize(int nWidth, int nHeight)
        {
            SetFromSize(new Size(nWidth, nHeight));
        }

        #endregion 实例成员
    }

    #endregion

    /// <summary>
    /// 组件元素属性（布局和接口）
    /// </summary>
    public abstract class Property
    {
        #region 尺寸或位置改变时执行的方法的集合

        /// <summary>
        /// 尺寸或位置改变时执行的方法
        /// </summary>
        /// <param name="control"></param>
        public delegate void SizeOrLocationChanged(Control control);

        /// <summary>
        /// One static delegate serves every Property instance. A handler added once is therefore
        /// called for changes on any component, and add/remove are serialized by locking
        /// typeof(Property).
        /// </summary>
        private static SizeOrLocationChanged d;
        /// <summary>
        /// 注册尺寸位置改变时执行的方法
        /// </summary>
        public static event SizeOrLocationChanged OnSizeOrLocationChanged
        {
            add
            {
                lock (typeof(Property))
                {
                    d += value;
                }
            }
            remove
            {
                lock (typeof(Property))
                {
                    d -= value;
                }
            }
        }

        /// <summary>
        /// 执行当前注册的方法
        /// </summary>
        protected void InvokeSizeOrLocationChanged()
        {
            // The instance's own Control is passed, so handlers can tell which component moved or
            // resized.
            if (d != null)
            {
                d(Control);
            }
        }
        #endregion

        #region 成员变量
        private Control m_theControl;
        /// <summary>
        /// 此属性所属的组件
        /// </summary>
        [Browsable(false)]
        public Control Control
        {
            get { return m_theControl; }
        }

        private string m_strKey;
        /// <summary>
        /// 实体的标识
        /// </summary>
        [Browsable(false)]
        public string Key
        {
            get
            {
                // The key is created lazily as a new GUID on first read and then kept. Assigning
                // null makes the next read generate a fresh one.
                if (m_strKey == null)
                {
                    m_strKey = System.Guid.NewGuid().ToString();
                }
                return m_strKey;
            }
            set { m_strKey = value; }
        }

        /// <summary>
        /// 获得或设置是否在Update()执行中
        /// </summary>
        [NoSerialize()]
        [Browsable(false)]
        public bool Updating
        {
            get { return m_bUpdating; }
            set { m_bUpdating = value; }
        }
        private bool m_bUpdating;

        #region 实例成员
        #region 方法

        /// <summary>
        /// 从Control获得在CAD文件的Location信息
        /// </summary>
        /// <returns></returns>
        public Point GetDraftLocation()
        {
            if (Control == null)
            {
                return Point.Empty;
            }

            // Control.Location is relative to its direct parent only, so the offsets of each
            // ancestor are added until the paint area is reached. The paint area's own offset is
            // not added.
            Point draftLocation = Control.Location;

            Control control = Control.Parent;

            //排除ComponentPaintAera一下的这些组件对轴线定位的影响
            while (!(control is ComponentPaintAera))
            {
                draftLocation.X += control.Location.X;
                draftLocation.Y += control.Location.Y;

                control = control.Parent;
            }

            ComponentPaintAera paintaera = (ComponentPaintAera)control;

            //获得PaperSize
            Size paperSize = paintaera.Property.GetDraftSize();
            // This flips Y to a bottom-left origin measured to the control's bottom edge. Example:
            // a control at (10,20) inside a container at (30,40) sums to (40,60). With a paint
            // area 500 high and a control 100 high, Y = 500 - 60 - 100 = 340, giving (40,340).
            draftLocation.Y = paperSize.Height - draftLocation.Y - GetDraftSize().Height;

            return draftLocation;
        }

        /// <summary>
        /// 设置Location
        /// </summary>
        /// <param name="draftLocation"></param>
        public void SetDraftLocation(Point draftLocation)
        {
            // This is the inverse of GetDraftLocation. The paint area is reached through
            // GetPaper().PaintAera rather than by walking the parent chain.
            Point pt = draftLocation;
            ComponentPaper paper = GetPaper();
            Size paperSize = paper.PaintAera.Property.GetDraftSize();
            Size size = GetDraftSize();
            // First Y is flipped back to top-down coordinates within the paint area, then the
            // ancestor offsets are subtracted. Reversing the earlier example, (40,340) becomes Y =
            // 500 - 100 - 340 = 60, then (40,60) minus (30,40) gives (10,20).
            pt.Y = paperSize.Height - size.Height - pt.Y;

            Control parent = Control.Parent;

            while (!(parent is ComponentPaintAera))
            {
                pt.X -= parent.Location.X;
                pt.Y -= parent.Location.Y;

                parent = parent.Parent;
            }
            Control.Location = pt;
        }

        /// <summary>
        ///  从Control获得在CAD文件的Size信息
        /// </summary>
        /// <returns></returns>
        public Size GetDraftSize()
        {
            if (Control == null)
            {
                return System.Drawing.Size.Empty;
            }

            // The draft size is the control's pixel size, unscaled. Both location conversions use
            // it for the Y flip.
            return Control.Size;
        }

        /// <summary>
        /// 得到对应的Paper
        /// </summary>
        /// <returns></returns>
        protected ComponentPaper GetPaper()
        {
            if (Control == null)
            {
                return null;
            }

            // A paper's property resolves to the paper itself. Any other control walks up to the
            // nearest ComponentPaper ancestor and gets null if there is none.
            if (Control is ComponentPaper)
            {
                return Control as ComponentPaper;
            }

            Control parent = Control.Parent;
            while (parent != null && !(parent is ComponentPaper))
            {
                parent = parent.Parent;
            }

            return parent as ComponentPaper;
        }


        /// <summary>
        /// 获得当前图纸下所有视图
        /// </summary>
        public List<PropertyForViewOfModel> GetModelViewPropertyList()
        {
            List<PropertyForViewOfModel> models = new List<PropertyForViewOfModel>();

            ComponentPaper paper = GetPaper();

            FindModelView(models, paper);

            return models;
        }

        private void FindModelView(List<PropertyForViewOfModel> models, Control control)
        {
            // This is a depth-first search. It stops descending at a ComponentViewOfModel, so
            // views nested inside another view are not collected.
            if (control is ComponentViewOfModel)
            {
                ComponentViewOfModel view = (ComponentViewOfModel)control;
                models.Add(view.Property as PropertyForViewOfModel);
                return;
            }
            else if (control.Controls.Count > 0)
            {
                foreach (Control ctrl in control.Controls)
                {
                    FindModelView(models, ctrl);
                }
            }
        }
        #endregion

        #region 接口方法属性定义
        #region 图纸信息
        /// <summary>
        /// 当前组件是否显示提示信息
        /// </summary>
        [DisplayName("显示提示信息")]
        [Category("组件信息")]
        [Description("是否显示提示信息")]
        [DefaultValue(true)]
        public bool ShowInformation
        {
            get
            {
                return m_bShowText;
            }
            set
            {
                m_bShowText = value;
                // Passing false repaints only this control, not its children, so the information
                // text is redrawn at once.
                Control.Invalidate(false);
            }
        }
        private bool m_bShowText = true;

        /// <summary>
        /// 组件的类型
        /// </summary>
        [Description("当前选中的组件的名称")]
        [Category("组件信息")]
        [DisplayName("组件类型")]
        public string ComponentTypeName
        {
            get
            {
                // A DisplayNameAttribute on the control's type, including one inherited from a
                // base type, wins. Without one, the control's Text is shown.
                Type theType = Control.GetType();
                object[] obs = theType.GetCustomAttributes(typeof(DisplayNameAttribute), true);
                if (obs.Length > 0)
                {
                    DisplayNameAttribute name = (DisplayNameAttribute)obs[0];
                    return name.DisplayName;
                }
                return Control.Text;
            }
        }
        #endregion
        #endregion
        #endregion
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="control">此属性所属于的元素</param>
        public Property(Control control)
        {
            m_theControl = control;
        }
        #endregion
    }

    /// <summary>
    /// 图纸基本信息
    /// </summary>
    [DefaultProperty("PaperTypeName")]
    public class PropertyForPaper : Property
    {
        #region Begin 成员定义 (<Blockname=memberDefine>)
        /// <summary>
        /// A new paper starts as A2. m_eExtrenSize is stored separately and does not affect the
        /// sheet size.
        /// </summary>
        private PaperSize m_paperSize = new PaperSize(PaperSize.PaperType.A2);
        private PaperSize.PaperType m_eExtrenSize = PaperSize.PaperType.A2;

        #endregion End (<Blockname=memberDefine>)

        #region 成员变量
        private ComponentPaper m_paper;


        /// <summary>
        /// The default margins are 30 on the left and 15 on the other sides. Each margin setter
        /// triggers a paper refresh.
        /// </summary>
        private int m_nSpaceLeft = 30;
        private int m_nSpaceTop = 15;
        private int m_nSpaceRight = 15;
        private int m_nSpaceBottom = 15;
        private string m_strPaperBackTemplete;
        private bool m_bOnlyShowTemplate;
        #endregion
        #region 属性
        #region 布局

        /// <summary>
        /// 指定图纸的大小
        /// </summary>
        [DisplayName("图纸大小")]
        [Category("尺寸")]
        public Size PaperMMSize
        {
            get
            {
                return m_paperSize.Size;
            }
            set
            {
                // Setting the size also recomputes the paper type through SetFromSize, so the type
                // shown in the grid follows the size.
                m_paperSize.Size = value;
                UpdataPaperProperty();
            }
        }

        /// <summary>
        /// 指定图纸的型号
        /// </summary>
        [DisplayName("图纸型号")]
        [NoSerialize]
        [Category("尺寸")]
        public PaperSize.PaperType PaperTypeName
        {
            get
            {
                return m_paperSize.TypeName;
            }
            set
            {
                // Choosing Other leaves the current size as it is (see SetFromType), but the paper
                // is still refreshed.
                m_paperSize.TypeName = value;
                UpdataPaperProperty();
            }
        }

        /// <summary>
        /// 绘图区域底边距
        /// </summary>
        [DisplayName("下")]
        [Category("页边距")]
        public int SpaceBottom
        {
            get
            {
                return m_nSpaceBottom;
            }
            set
            {
                m_nSpaceBottom = value;
                UpdataPaperProperty();
            }
        }

        /// <summary>
        /// 绘图区域右边距
        /// </summary>
        [DisplayName("右")]
        [Category("页边距")]
        public int SpaceRight
        {
            get
            {
                return m_nSpaceRight;
            }
            set
            {
                m_nSpaceRight = value;
                UpdataPaperProperty();
            }
        }

        /// <summary>
        /// 绘图区域顶边距
        /// </summary>
        [DisplayName("上")]
        [Category("页边距")]
        public int SpaceTop
        {
            get
            {
                return m_nSpaceTop;
            }
            set
            {
                m_nSpaceTop = value;
                UpdataPaperProperty();
            }
        }

        /// <summary>
        /// 绘图区域左边距
        /// </summary>
        [DisplayName("左")]
        [Category("页边距")]
        public int SpaceLeft
        {
            get
            {
                return m_nSpaceLeft;
            }
            set
            {
                m_nSpaceLeft = value;
                UpdataPaperProperty();
            }
        }
        #endregion

        #region 选项
        /// <summary>
        /// 指定图纸的的图框模板
        /// </summary>
        [Description("指定该图纸的图框模板。\n“图框模板”是一个AutoCAD的dwg文件，里面应包含基点在坐标原点的图框背景的图块。")]
        [Category("选项")]
        [DisplayName("图框模板")]
        [Editor(typeof(DWGPathEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PathProperty]
        public string PaperBackTemplete
        {
            set
            {
                // A null or empty value clears the template without any file check. Otherwise the
                // value is first turned into a full path by PathConvert.GetFullpath, and a missing
                // file throws before the field changes, leaving the old template in place.
                if (value != null && value != string.Empty)
                {
                    value = PathConvert.GetFullpath(value);
                    if (!System.IO.File.Exists(value))
                    {
                        throw new System.IO.FileNotFoundException();
                    }
                }
                m_strPaperBackTemplete = value;
            }
            get
            {
                return m_strPaperBackTemplete;
            }
        }

        /// <summary>
        /// 是否只显示图框模板属性
        /// </summary>
        [Description("指定图框模板后,只显示图框模板")]
        [Category("选项")]
        [DisplayName("只显示图框模板")]
        public bool OnlyShowTemplate
        {
            get { return m_bOnlyShowTemplate; }
            // This value is only stored. Unlike the layout setters, changing it does not refresh
            // the paper.
            set { m_bOnlyShowTemplate = value; }
        }

        /// <summary>
        /// 附录的图纸类型
        /// </summary>
        [Description("附录图纸型号。")]
        [Category("选项")]
        [DisplayName("附录图纸")]
        [DefaultValue(typeof(PaperSize.PaperType), "A2")]
        public PaperSize.PaperType ExternPaperSize
        {
            set
            {
                m_eExtrenSize = value;
            }
            get
            {
                return m_eExtrenSize;
            }
        }
        #endregion
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="paper">需要修改的Paper</param>
        public PropertyForPaper(ComponentPaper paper)
            : base(paper)
        {
            m_paper = paper;
            // The paper's background colour comes from the shared configuration when the property
            // object is created.
            m_paper.BackColor = ComponentConfig.Instance.PaperBackgroundColor;
        }




        #endregion


        #region 方法
        /// <summary>
        /// 更新属性数据
        /// </summary>
        private void UpdataPaperProperty()
        {
            // Every layout setter of PropertyForPaper ends here, so the ComponentPaper rebuilds
            // from the new size or margins straight away.
            m_paper.UpdateProperty();
        }

        #endregion
    }

    public class PropertyForComponent : Property
    {
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="control"></param>
        public PropertyForComponent(Control control)
            : base(control)
        {
            // Derived constructors run after this one, so a subclass can overwrite this background
            // colour.
            control.BackColor = ComponentConfig.Instance.ViewBackgroundColor;
        }

        [Category("布局")]
        [Description("组件的大小(宽，高)")]
        [DisplayName("大小")]
        public virtual Size Size
        {
            get
            {
                return this.Control.Size;
            }
            set
            {
                this.Control.Size = value;
                // The shared static event fires after the control has been resized, so handlers
                // see the new size.
                InvokeSizeOrLocationChanged();
            }
        }

        [Description("组件的左下角相对绘图区域左下角的坐标")]
        [Category("布局")]
        [DisplayName("位置")]
        public Point Location
        {
            get
            {
                // This reads and writes draft coordinates (bottom-left origin within the paint
                // area), not Control.Location.
                return GetDraftLocation();
            }
            set
            {
                SetDraftLocation(value);
                // The event fires after SetDraftLocation has moved the control. Margin, Dock and
                // Anchor below pass straight through to the control and raise no event.
                InvokeSizeOrLocationChanged();
            }
        }

        [Category("布局")]
        [Description("指定此组件与另一组件相邻边之间的距离")]
        [DisplayName("对齐")]
        public Padding Margin
        {
            get
            {
                return this.Control.Margin;
            }
            set
            {
                this.Control.Margin = value;
            }
        }

        [Description("要绑定到的父容器的边框")]
        [DisplayName("停靠")]
        [Category("布局")]
        public DockStyle Dock
        {
            get
            {
                return this.Control.Dock;
            }
            set
            {
                this.Control.Dock = value;
            }
        }

        [Category("布局")]
        [Description("定义某个组件绑定到的容器的边缘。当组件锚定到某个边缘时，指定边缘与组件最接近的边缘之间的距离将保持不变。与此属性只在Dock属性值为None时有效。")]
        [DisplayName("锚定")]
        public AnchorStyles Anchor
        {
            get
            {
                return this.Control.Anchor;
            }
            set
            {
                this.Control.Anchor = value;
            }
        }
    }

    /// <summary>
    /// 容器的属性
    /// </summary>
    public class PropertyForContianer : PropertyForComponent
    {
        public PropertyForContianer(Control control)
            : base(control)
        {
            // This runs after the PropertyForComponent constructor, so containers end up with the
            // container colour instead of the view colour.
            control.BackColor = ComponentConfig.Instance.ContianerBackgroundColor;
        }
    }
}

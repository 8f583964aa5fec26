/*
 * Defines plan-drawing annotation records and the ID list records that go with them. Note only
 * holds text and pen settings, but ViewNote computes its own placement. When its Ddname resolves
 * to a design node, it takes that node's point or position, maps it through the enclosing VIEW's
 * transform and uses the result as a translation. Otherwise it uses Xyposition. IDList resolves
 * the ids held by its AddEntry and RemoveEntry children against the design module, so resolution
 * depends on that module opening and on each id still existing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design;

namespace Pelretec.Draft.Domain
{
    /// <summary>
    /// 和平面图中的注释对应
    /// </summary>
    public class Note : HasXYPosDraftDraw
    {
        /// <summary>
        /// Fixed type code; the setter discards the value, so serialised input cannot change it.
        /// </summary>
        public override string Type
        {
            get
            {
                return "NOTE";
            }
            set
            {

            }
        }
        /// <summary>
        /// Nlpen, Font, Fpen and Tpen carry DisplayName, Description and Category attributes, so a
        /// property grid shows them together under one category. The properties after them carry no
        /// such attributes and appear with their plain names.
        /// </summary>
        private int m_nNlpen;
        [DisplayName("注释风格")]
        [Description("注释风格(Note line pen)")]
        [Category("属性")]
        public int Nlpen
        {
            get { return m_nNlpen; }
            set { m_nNlpen = value; }
        }
        private int m_nFont;
        [Description("字体")]
        [DisplayName("字体")]
        [Category("属性")]
        public int Font
        {
            get { return m_nFont; }
            set { m_nFont = value; }
        }

        private int m_nFpen;
        [DisplayName("填充模式")]
        [Category("属性")]
        [Description("阴影风格(Hatch Pattern)")]
        public int Fpen
        {
            get { return m_nFpen; }
            set { m_nFpen = value; }
        }

        private int m_nTpen;
        [Category("属性")]
        [Description("文本颜色")]
        [DisplayName("文本颜色")]
        public int Tpen
        {
            get { return m_nTpen; }
            set { m_nTpen = value; }
        }

        /// <summary>
        /// Justification starts as an empty string, while Alignment, SpPurpose, Function and ACDSTY
        /// start as null, so callers reading the string properties must handle both.
        /// </summary>
        private string m_strJustification = "";
        public string Justification
        {
            get { return m_strJustification; }
            set { m_strJustification = value; }
        }


        /// <summary>
        /// Lvisibility defaults to true; Blnk, the other flag, defaults to false.
        /// </summary>
        private bool m_bLvisibility = true;
        public bool Lvisibility
        {
            get { return m_bLvisibility; }
            set { m_bLvisibility = value; }
        }

        private String m_strAlignment;
        public String Alignment
        {
            get { return m_strAlignment; }
            set { m_strAlignment = value; }
        }

        /// <summary>
        /// The sizing and spacing values default to 0.0 until they are set.
        /// </summary>
        private double m_dCheight;
        public double Cheight
        {
            get { return m_dCheight; }
            set { m_dCheight = value; }
        }

        private double m_dCspacing;
        public double Cspacing
        {
            get { return m_dCspacing; }
            set { m_dCspacing = value; }
        }

        private double m_dLspacing;
        public double Lspacing
        {
            get { return m_dLspacing; }
            set { m_dLspacing = value; }
        }
        private bool m_bBlnk;
        public bool Blnk
        {
            get { return m_bBlnk; }
            set { m_bBlnk = value; }
        }

        private double m_dBmargin;
        public double Bmargin
        {
            get { return m_dBmargin; }
            set { m_dBmargin = value; }
        }

        private String m_strSpPurpose;
        public String SpPurpose
        {
            get { return m_strSpPurpose; }
            set { m_strSpPurpose = value; }
        }

        private String m_strFunction;
        public String Function
        {
            get { return m_strFunction; }
            set { m_strFunction = value; }
        }

        private String m_strACDSTY;
        public String ACDSTY
        {
            get { return m_strACDSTY; }
            set { m_strACDSTY = value; }
        }

        private double m_dAdegrees;

        /// <summary>
        /// 角度
        /// </summary>
        public double Adegrees
        {
            get { return m_dAdegrees; }
            set { m_dAdegrees = value; }
        }
    }

    /// <summary>
    /// 和平面图中的第二部分对应
    /// </summary>
    public class ViewNote : Note
    {
        /// <summary>
        /// Fixed as "VNOT", overriding the "NOTE" code of the base class.
        /// </summary>
        public override string Type
        {
            get
            {
                return "VNOT";
            }
            set
            {

            }
        }

        /// <summary>
        /// 绘图原点
        /// </summary>
        private Graphics.GeometricProcessor.GePoint3d m_ptPosition;
        /// <summary>
        /// GetSelfTransform below never reads Position; placement comes from Xyposition or from the
        /// linked design node.
        /// </summary>
        public Graphics.GeometricProcessor.GePoint3d Position
        {
            get { return m_ptPosition; }
            set { m_ptPosition = value; }
        }

        /// <summary>
        /// 指向相关联的design 中对应的物模型
        /// </summary>
        private Pelretec.FrameWork.ObjectId m_Ddname;
        /// <summary>
        /// Ddname is resolved again through GetRefNode every time the transform is read or written,
        /// so changing it relinks the note at once.
        /// </summary>
        public Pelretec.FrameWork.ObjectId Ddname
        {
            get { return m_Ddname; }
            set { m_Ddname = value; }
        }


        /// <summary>
        /// Index of the referenced component's point used for placement; values below 1 are treated
        /// as 0.
        /// </summary>
        private int m_nNppt;
        public int Nppt
        {
            get { return m_nNppt; }
            set { m_nNppt = value; }
        }
        /// <summary>
        /// Of the placement fields, only Nppt feeds the transform code here; Pkey, Pkdistance and
        /// Ppdirection do not affect it.
        /// </summary>
        private string m_strPkey;
        public string Pkey
        {
            get { return m_strPkey; }
            set { m_strPkey = value; }
        }
        private double m_dPkdistance;
        public double Pkdistance
        {
            get { return m_dPkdistance; }
            set { m_dPkdistance = value; }
        }
        private double m_dPpdirection;
        public double Ppdirection
        {
            get { return m_dPpdirection; }
            set { m_dPpdirection = value; }
        }


        #region 变换矩阵
        /// <summary>
        /// 位置不用在设置了吧～
        /// </summary>
        /// <returns></returns>
        protected override Graphics.GeometricProcessor.GeTransformation3d GetSelfTransform()
        {
            // When Ddname resolves to a design node, the note follows that node in view
            // coordinates; otherwise it uses Xyposition.
            Graphics.GeometricProcessor.GeTransformation3d form = Graphics.GeometricProcessor.GeTransformation3d.Identity;
            // The cast means a node that resolves but is not a DesignNodeObject is treated as
            // unlinked, and the Xyposition branch is used.
            Design.DesignNodeObject relNode = GetRefNode() as Design.DesignNodeObject;
            if (relNode!=null)
            {
                // Assumes a VIEW ancestor exists whenever a reference node is found.
                View view = GetHiberarchyNode("VIEW") as View;
                //如果存在点的话，点的位置应该优先于NBY
                Graphics.GeometricProcessor.GeTransformation3d viewTransform = view.GetViewTransform();
                // Normalises the requested point index, for example Nppt = -3 becomes 0, while
                // Nppt = 2 stays 2 and asks for point 2.
                int nPpt = Nppt;
                if (nPpt < 1)
                {
                    nPpt = 0;
                }

                // Both branches below overwrite this origin, so it serves only as an initial
                // value.
                GePoint3d relPos=GePoint3d.Origin;
                if (relNode is IPPointComponent)
                {
                    IPPointComponent ppt = relNode as IPPointComponent;

                    // Falls back to point 0, then point 1, when the requested point is missing.
                    GmPPoint tmpPoint = ppt.GetPoint(nPpt);
                    if (tmpPoint == null)
                    {
                        tmpPoint = ppt.GetPoint(0);
                        if (tmpPoint == null)
                        {
                            tmpPoint = ppt.GetPoint(1);
                        }
                    }

                    relPos=tmpPoint.Axis.Location;
                }
                else
                {
                    // Components without indexed points are placed at their own position.
                    relPos=relNode.GetPos();
                }

                // Maps the design-space point into view coordinates; if the view transform were a
                // pure shift by (10,0,0), relPos (5,5,0) would become (15,5,0).
                GePoint3d locPos = viewTransform*relPos;
                // Only a translation is returned; no rotation from the view or from Adegrees is
                // built into the note's transform here.
                return Graphics.GeometricProcessor.GeTransformation3d.Translation(locPos.ToVector());
            }
            // In the unlinked case Xyposition is used as is, without passing through any view
            // transform.
            return Graphics.GeometricProcessor.GeTransformation3d.Translation (Xyposition.ToVector());
        }

        /// <summary>
        /// Moving the note only stores the translation when it is unlinked; linked notes keep
        /// following their design node, so the new position is dropped.
        /// </summary>
        protected override void SetSelfTransform(Graphics.GeometricProcessor.GeTransformation3d form)
        {
            // Uses the same linked test as GetSelfTransform, so reading and writing agree on
            // whether the note follows a design node.
            Design.DesignNodeObject relNode = GetRefNode() as Design.DesignNodeObject;
            if (relNode == null)
            {
                // Only TranslationPart is stored; any rotation or scale in the incoming transform
                // is discarded.
                Xyposition = new Graphics.GeometricProcessor.GePoint3d(form.TranslationPart);
            }
        }

        /// <summary>
        /// 引用到design 的设计数据节点
        /// </summary>
        /// <returns></returns>
        private FrameWork.NodeObject GetRefNode()
        {
            // Returns null when the design module cannot be opened, which makes the note fall back
            // to its own Xyposition.
            FrameWork.Module module = GetModule().Owner.OpenModule(FrameWork.Module.DesignModule);
            if (module == null)
            {
                return null;
            }
            // The id lookup may return any NodeObject or null, and callers decide what type they
            // accept.
            return module.Accessor.Get(Ddname);
        }
        #endregion
    }


    /// <summary>
    /// Library node whose Type is fixed to the DLLB code and ignores assignments, carrying only
    /// purpose and function strings.
    /// </summary>
    public class IdListLibrary : FrameWork.NodeObject
    {
        public override string Type
        {
            get
            {
                return FrameWork.PdmsTypeManager.DLLB;
            }
            set
            {
            }
        }

        private String m_strSpPurpose;
        public String SpPurpose
        {
            get { return m_strSpPurpose; }
            set { m_strSpPurpose = value; }
        }

        private String m_strFunction;
        public String Function
        {
            get { return m_strFunction; }
            set { m_strFunction = value; }
        }
    }

    /// <summary>
    /// List node whose Type is fixed to the IDLI code; its AddEntry and RemoveEntry children name
    /// the design objects it adds or removes.
    /// </summary>
    public class IDList : FrameWork.NodeObject
    {
        public override string Type
        {
            get
            {
                return FrameWork.PdmsTypeManager.IDLI;
            }
            set
            {
            }
        }

        private String m_strSpPurpose;
        public String SpPurpose
        {
            get { return m_strSpPurpose; }
            set { m_strSpPurpose = value; }
        }

        private String m_strFunction;
        public String Function
        {
            get { return m_strFunction; }
            set { m_strFunction = value; }
        }
        /// <summary>
        /// Resolves each AddEntry's Idname in the design module; ids that do not resolve are
        /// skipped, and order follows SubObjects.
        /// </summary>
        public List<FrameWork.NodeObject> GetAddEntries()
        {
            List<FrameWork.NodeObject> list = new List<FrameWork.NodeObject>();
            // Opens the design module on each call through the list's own accessor owner chain, so
            // each call sees the module's current contents.
            FrameWork.PersistAccessor acc = Accessor.Owner.Owner.OpenModule(FrameWork.Module.DesignModule).Accessor;
            foreach (FrameWork.NodeObject node in SubObjects)
            {
                // Children of any other type are skipped. Ids are not de-duplicated, so the
                // entries A, unresolved X, A give the result [A, A].
                if (node is AddEntry)
                {
                    AddEntry entry = node as AddEntry;
                    FrameWork.NodeObject obj = acc.Get(entry.Idname);
                    if (obj != null)
                    {
                        list.Add(obj);
                    }
                }
            }
            // Returns an empty list, not null, when there are no matching children or none
            // resolve.
            return list;
        }
        /// <summary>
        /// Same resolution as GetAddEntries but for RemoveEntry children.
        /// </summary>
        public List<FrameWork.NodeObject> GetRemoveEntries()
        {
            List<FrameWork.NodeObject> list = new List<FrameWork.NodeObject>();
            // Repeats the module lookup of GetAddEntries; the two lists are built independently
            // and can both contain the same object.
            FrameWork.PersistAccessor acc = Accessor.Owner.Owner.OpenModule(FrameWork.Module.DesignModule).Accessor;
            foreach (FrameWork.NodeObject node in SubObjects)
            {
                // Only RemoveEntry children contribute; AddEntry children are ignored here.
                if (node is RemoveEntry)
                {
                    RemoveEntry entry = node as RemoveEntry;
                    FrameWork.NodeObject obj = acc.Get(entry.Idname);
                    if (obj != null)
                    {
                        list.Add(obj);
                    }
                }
            }
            // An empty list means nothing resolved, not that the list failed.
            return list;
        }


    }

    /// <summary>
    /// Child of IDList whose Idname is resolved against the design module.
    /// </summary>
    public class AddEntry : FrameWork.NodeObject
    {
        /// <summary>
        /// Type is fixed to the ADDE code and assignments are discarded, matching the other node
        /// classes in this file.
        /// </summary>
        public override string Type
        {
            get
            {
                return FrameWork.PdmsTypeManager.ADDE;
            }
            set
            {
            }
        }

        /// <summary>
        /// Idname is the only field GetAddEntries reads; an id that no longer exists in the design
        /// module drops the entry from that result.
        /// </summary>
        private FrameWork.ObjectId m_Idname;
        public FrameWork.ObjectId Idname
        {
            get { return m_Idname; }
            set { m_Idname = value; }
        }

        /// <summary>
        /// Criteria and Idnx are stored with the entry but are not used when IDList resolves it.
        /// </summary>
        private string m_strCriteria;
        public string Criteria
        {
            get { return m_strCriteria; }
            set { m_strCriteria = value; }
        }

        private string m_strIdnx;
        public string Idnx
        {
            get { return m_strIdnx; }
            set { m_strIdnx = value; }
        }
    }
}

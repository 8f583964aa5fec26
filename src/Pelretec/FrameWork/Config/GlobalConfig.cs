/*
 * Holds the application's global settings as one serializable object made of filter, snapping,
 * colour, graphics, CAD, precision and right sub-configurations, each created with the instance.
 * The constructor fills ElementSelectFilterConfig with five selection modes. Each mode is a
 * SelectionType holding SubSelectionType groups of type names. ConfigChanged informs listeners
 * only when some caller runs OnChange. The read-only Gsettings properties forward to the matching
 * parts of GraphicsSettings.
 */
using System;
using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork;
using Pelretec.Graphics.CADExtensions.DatabaseServices;
using System.Collections.Generic;

namespace Pelretec.FrameWork.Config
{
    /// <summary>
    /// 全局配置
    /// </summary>
    [Serializable]
    public class GlobalConfig:SerializeConfig
    {
        /// <summary>
        /// Field initializers run before the constructor body, so ElementSelectFilterConfig already
        /// exists when the constructor adds modes to it.
        /// </summary>
        public ElementSelectFilterConfig ElementSelectFilterConfig = new ElementSelectFilterConfig();
        public PointSnapFilterConfig PointSnapFilterConfig = new PointSnapFilterConfig();
        public ColorConfig ColorConfig = new ColorConfig();
        public GraphicsSettings GraphicsSettings = new GraphicsSettings();
        public CADConfig CadConfig = new CADConfig();
        public PrecisionCfg ModelPrecision = new PrecisionCfg();
        public RightCfg Right = new RightCfg();

        /// <summary>
        /// 实例化全局配置单件类
        /// </summary>
        [Obsolete("请调用Application.Config", false)]
        public static GlobalConfig Instance
        {
            get
            {
                // Static access simply forwards to Application.Config; nothing is cached or
                // created here.
                return Application.Config;
            }
        }

        public GlobalConfig()
        {
            //type
            SelectionType type = null;
            //sub
            SubSelectionType sub = null;
            //types
            IList<string> types = null;
            //type child
            type = new SelectionType(PdmsTypeManager.STRU, "  钢结构选择模式", true);
            type.CurSubSlectionType = 1;
            // A fresh list is built for each group, so adding names for one group never changes a
            // list already handed to an earlier group.
            types = new List<string>();
            types.Add(PdmsTypeManager.SBFR);
            types.Add(PdmsTypeManager.FRMW);
            types.Add(PdmsTypeManager.SUBS);
            types.Add(PdmsTypeManager.STRU);
            types.Add(PdmsTypeManager.GRIDLINES);
            types.Add(PdmsTypeManager.GRIDLAYER);

            // These two grid line types are given by literal names rather than PdmsTypeManager
            // members.
            types.Add("XGRIDLINE");
            types.Add("YGRIDLINE");
            types.Add(PdmsTypeManager.GRIDLAYER);
            // The second argument is the group's display text; the group is attached to its mode
            // straight after.
            sub = new SubSelectionType(types, "结构或框架");
            type.AddChild(sub);

            types = new List<string>();
            types.Add(PdmsTypeManager.SCTN);
            types.Add(PdmsTypeManager.GENSEC);
            types.Add(PdmsTypeManager.PNOD);
            types.Add(PdmsTypeManager.PANE);
            types.Add(PdmsTypeManager.STWALL);
            types.Add(PdmsTypeManager.COLUMN);
            types.Add(PdmsTypeManager.BEAM);
            types.Add(PdmsTypeManager.GRIDLINE);
            sub = new SubSelectionType(types, "型钢,墙或板");
            type.AddChild(sub);

            types = new List<string>();
            types.Add(PdmsTypeManager.FITT);
            types.Add(PdmsTypeManager.PFIT);
            sub = new SubSelectionType(types, "型钢,墙板的配件");
            type.AddChild(sub);
            // Each mode is added only after all of its groups. The modes are added in the order
            // steel, equipment, pipe, support, management.
            this.ElementSelectFilterConfig.AddChild(type);


            //////////////////////////////////////////////////////////////////////////
            type = new SelectionType(PdmsTypeManager.EQUI, "    设备选择模式", true);
            type.CurSubSlectionType = 1;
            types = new List<string>();
            types.Add(PdmsTypeManager.SUBE);
            types.Add(PdmsTypeManager.EQUI);
            type.AddChild(new SubSelectionType(types, "设备或者子设备"));

            types = new List<string>();
            types.Add(PdmsTypeManager.NOZZ);
            types.Add(PdmsTypeManager.R_PRIM);
            type.AddChild(new SubSelectionType(types, "基本体或管嘴"));

            this.ElementSelectFilterConfig.AddChild(type);

            //////////////////////////////////////////////////////////////////////////
            type = new SelectionType(PdmsTypeManager.PIPE, "    管道选择模式", true);
            type.CurSubSlectionType = 2;
            types = new List<string>();
            types.Add(PdmsTypeManager.PIPECOMP);
            types.Add(PdmsTypeManager.BRANCHHEAD);
            types.Add(PdmsTypeManager.BRANCHTAIL);
            // These two groups take a single type name instead of a list, using another
            // SubSelectionType constructor.
            type.AddChild(new SubSelectionType(PdmsTypeManager.PIPE, "管系"));
            type.AddChild(new SubSelectionType(PdmsTypeManager.BRAN, "分支"));
            type.AddChild(new SubSelectionType(types, "管件"));

            this.ElementSelectFilterConfig.AddChild(type);

            //////////////////////////////////////////////////////////////////////////
            type = new SelectionType(PdmsTypeManager.REST, "  支吊架选择模式", true);
            type.CurSubSlectionType = 2;
            type.AddChild(new SubSelectionType(PdmsTypeManager.REST, "支吊架集"));
            type.AddChild(new SubSelectionType(PdmsTypeManager.HANG, "支吊架"));
            type.AddChild(new SubSelectionType(PdmsTypeManager.R_HS, "支吊架件"));

            this.ElementSelectFilterConfig.AddChild(type);

            //////////////////////////////////////////////////////////////////////////
            type = new SelectionType("All", "管理元素选择模式", true);
            type.CurSubSlectionType = 0;
            types = new List<string>();
            types.Add(PdmsTypeManager.ZONE);
            types.Add(PdmsTypeManager.SITE);
            sub = new SubSelectionType(types, "工厂或区域");
            type.AddChild(sub);

            // The final group is a SubEnableSelectAnyType with an empty type name, labelled as any
            // element.
            sub = new SubEnableSelectAnyType("", "任何元素");
            type.AddChild(sub);

            this.ElementSelectFilterConfig.AddChild(type);
        }

        #region 配置更改事件

        /// <summary>
        /// 配置更改事件
        /// </summary>
        public event EventHandler ConfigChanged;

        /// <summary>
        /// 执行配置更改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnChange(object sender, EventArgs e)
        {
            // The null check stops a raise with no subscribers from throwing. Sender and e are
            // passed through unchanged, so the caller decides what listeners receive.
            if (ConfigChanged != null)
            {
                ConfigChanged(sender, e);
            }
        }

        #endregion

        #region Gsettings类型

        /// <summary>
        /// 颜色设置
        /// </summary>
        public GSColour Colour
        {
            // Each of these properties reads the GraphicsSettings field on every call, so
            // assigning a new GraphicsSettings changes what they return.
            get { return GraphicsSettings.Colour; }
        }

        /// <summary>
        /// 显示级别
        /// </summary>
        public GSRepresentation Representation
        {
            get { return GraphicsSettings.Representation; }
        }

        /// <summary>
        /// 钢结构设置
        /// </summary>
        public GSSteelwork Steelwork
        {
            get { return GraphicsSettings.Steelwork; }
        }

        /// <summary>
        /// 折线设置
        /// </summary>
        public GSPlinesAndPpoints PlinesAndPpoints
        {
            get { return GraphicsSettings.PlinesAndPpoints; }
        }

        /// <summary>
        /// 管道设置
        /// </summary>
        public Piping ForPiping
        {
            get { return GraphicsSettings.ForPiping; }
        }

        #endregion
    }
}

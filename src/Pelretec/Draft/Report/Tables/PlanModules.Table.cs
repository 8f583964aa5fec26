/*
 * Builds a valve statistics table from a design-model node and writes it out as XML text.
 * CreateFrom walks down from a site, zone, pipe, branch or valve node to the valves under it, and
 * turns each valve into one ValveTableItem holding its name, bore, position and material text.
 * ToXml then wraps every item in an element. Each item writes its own public properties through
 * reflection, using DisplayName attributes as element names. The PlanListSpec held by the list
 * supplies the default text and the number formatting for both steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pelretec.FrameWork;
using System.ComponentModel;

using ModelFrame = Pelretec.Design;

namespace Pelretec.Draft.Report.Tables
{
    /// <summary>
    /// 列表
    /// </summary>
    public abstract class PlanList
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PlanList(PlanListSpec spec)
        {
            m_Spec = spec;
        }

        /// <summary>
        /// 获取列表项目
        /// </summary>
        public List<PlanListItem> Items
        {
            // The list is created with the object and never replaced, so CreateFrom fills the same
            // instance that ToXml and callers read.
            get { return m_listItems; }
        }

        public PlanListSpec Spec
        {
            get { return m_Spec; }
            set { m_Spec = value; }
        }
        /// <summary>
        /// 以 Xml 形式返回数据表的内容
        /// </summary>
        /// <returns></returns>
        public abstract string ToXml();

        /// <summary>
        /// 根据结点对象创建列表对象
        /// </summary>
        /// <param name="nodeObject">生成列表依据的结点</param>
        /// <param name="bAppended"></param>
        public abstract void CreateFrom(NodeObject nodeObject, bool bAppended);

        /// <summary>
        /// Starts as PlanListSpec.Default and is replaced by the constructor argument; item
        /// creation and XML output both read it through Spec.
        /// </summary>
        PlanListSpec m_Spec = PlanListSpec.Default;
        List<PlanListItem> m_listItems = new List<PlanListItem>();
    }

    /// <summary>
    /// 阀门表
    /// </summary>
    public class ValveTable : PlanList
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ValveTable(PlanListSpec spec)
            : base(spec)
        {
        }

        /// <summary>
        /// 创建列表
        /// </summary>
        public override string ToXml()
        {
            // Output is one root element holding one wrapper element per item, in the order the
            // items were added; with no items only the root open and close lines are written.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<阀门统计表>");

            foreach (PlanListItem item in this.Items)
            {
                sb.AppendLine("   <可选的列>");
                sb.Append(item.ToXml(Spec));
                sb.AppendLine("   </可选的列>");
            }
            sb.AppendLine("</阀门统计表>");
            return sb.ToString();
        }

        /// <summary>
        /// 根据结点对象创建列表对象
        /// </summary>
        /// <param name="nodeObject">生成列表依据的结点</param>
        /// <param name="bAppended"></param>
        public override void CreateFrom(NodeObject nodeObject, bool bAppended)
        {
            // With bAppended false the table is rebuilt from scratch; with true the new valves
            // follow the existing items, which also shifts the numbers used for unnamed valves.
            if (!bAppended)
                this.Items.Clear();
            // The node's Type string selects the entry level; any other type adds nothing.
            switch (nodeObject.Type)
            {
                case "SITE":
                    CreateFromSite(nodeObject as ModelFrame.Site);
                    break;
                case "ZONE":
                    CreateFromZone(nodeObject as ModelFrame.Zone);
                    break;
                case "PIPE":
                    CreateFromPipe(nodeObject as ModelFrame.Pipe.Pipe);
                    break;
                case "BRAN":
                    CreateFromBranch(nodeObject as ModelFrame.Pipe.Branch);
                    break;
                case "VALV":
                    CreateFromValve(nodeObject as ModelFrame.Pipe.PipeComponent);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Each level descends only into direct children of the next expected type, so valves
        /// reachable only through other node types are not listed.
        /// </summary>
        void CreateFromSite(ModelFrame.Site site)
        {
            foreach (NodeObject node in site.SubObjects)
            {
                if (node.Type == "ZONE")
                    CreateFromZone(node as ModelFrame.Zone);
            }
        }

        void CreateFromZone(ModelFrame.Zone zone)
        {
            foreach (NodeObject node in zone.SubObjects)
            {
                if (node.Type == "PIPE")
                    CreateFromPipe(node as ModelFrame.Pipe.Pipe);
            }
        }

        void CreateFromPipe(ModelFrame.Pipe.Pipe pipe)
        {
            foreach (NodeObject node in pipe.SubObjects)
            {
                if (node.Type == "BRAN")
                    CreateFromBranch(node as ModelFrame.Pipe.Branch);
            }
        }

        void CreateFromBranch(ModelFrame.Pipe.Branch branch)
        {
            foreach (NodeObject node in branch.SubObjects)
            {
                if (node.Type == "VALV")
                    CreateFromValve(node as ModelFrame.Pipe.PipeComponent);
            }
        }

        void CreateFromValve(ModelFrame.Pipe.PipeComponent valve)
        {
            // The item is added before it is named, so Items.Count already includes it: the first
            // valve of a fresh table gets number 1.
            ValveTableItem item = new ValveTableItem();
            this.Items.Add(item);

            item.Valve = Spec.DefaultValue;
            // A leading slash is dropped, so "/V-101" becomes "V-101"; a null name or a
            // one-character name keeps Spec.DefaultValue.
            if (valve.Name != null && valve.Name.Length > 1)
                item.Valve = valve.Name[0] == '/' ? valve.Name.Substring(1) : valve.Name;
            // The numbered fallback applies only when the chosen name text is empty.
            if (item.Valve == "")
                item.Valve = string.Format("阀门 {0}", Items.Count);

            // Without an arrive point, Size keeps its initial value of 0.
            Graphics.GeometricModel.GmPPoint gmPoint = valve.GetArrivePoint();
            if (gmPoint != null)
                item.Size = gmPoint.Bore;

            // Model X, Y and Z map to East, North and Elevation.
            Graphics.GeometricProcessor.GePoint3d pt = valve.GetPos();
            item.East = pt.X;
            item.North = pt.Y;
            item.Elevation = pt.Z;

            // Each material field is set only from non-empty text, so missing text leaves it null
            // and ToXml writes Spec.DefaultValue instead.
            Catalogue.CatalogueDomain.Spco sp = valve.GetSpco();
            if (sp != null)
            {
                Catalogue.CatalogueDomain.MaterialText materText = sp.MaterialText;
                if (materText != null)
                {
                    if (materText.Xtext != null && materText.Xtext.Length > 0)
                        item.Material1 = materText.Xtext;
                    if (materText.Ytext != null && materText.Ytext.Length > 0)
                        item.Material2 = materText.Ytext;
                    if (materText.Ztext != null && materText.Ztext.Length > 0)
                        item.Material3 = materText.Ztext;
                }
            }
        }



    }
    /// <summary>
    /// 统计表项目
    /// </summary>
    public abstract class PlanListItem
    {
        /// <summary>
        /// 以 Xml 形式返回数据表的内容
        /// </summary>
        /// <returns></returns>
        public virtual string ToXml(PlanListSpec spec)
        {
            // Subclasses may override this; the default writes every public property through the
            // shared reflection helper.
            return PlanListItem.ToXml(this, spec);
        }

        protected static string ToXml(PlanListItem item, PlanListSpec spec)
        {
            StringBuilder sb = new StringBuilder();

            // Every public property of the runtime type becomes one element, including those
            // declared on subclasses.
            Type type = item.GetType();
            System.Reflection.PropertyInfo[] propInfos = type.GetProperties();
            foreach (System.Reflection.PropertyInfo propInfo in propInfos)
            {
                // Reset per property, so any value that is not a non-empty string or a double is
                // written as the spec's default text.
                string strValue = spec.DefaultValue;

                string strDisplayName = propInfo.Name;
                // The element name is taken from a DisplayName attribute declared directly on the
                // property when there is exactly one; otherwise the property name is used.
                object[] attars = propInfo.GetCustomAttributes(typeof(DisplayNameAttribute), false);
                if (attars != null && attars.Length == 1)
                {
                    DisplayNameAttribute displayName = (DisplayNameAttribute)attars[0];
                    strDisplayName = displayName.DisplayName;
                }
                // A property named Size_Rating is written as one combined "size/rating" value
                // formatted by the spec, in place of its own value.
                if (propInfo.Name == "Size_Rating")
                {
                    NozzleScheduleItem nozItem = item as NozzleScheduleItem;
                    sb.AppendFormat("      <{0}>{1}/{2}</{0}>", strDisplayName, spec.ToString(nozItem.Size), spec.ToString(nozItem.Rating));
                    sb.AppendLine("");
                    continue;
                }
                // Strings are XML-escaped so characters such as & or < cannot break the element;
                // doubles go through the spec's formatting.
                object val = propInfo.GetValue(item, null);
                if (val is string)
                {
                    string s = (string)val;
                    if (s != null && s.Length > 0)
                        strValue = System.Security.SecurityElement.Escape(s);
                }
                else if (val is double)
                {
                    strValue = spec.ToString((double)val);
                }

                sb.AppendFormat("      <{0}>{1}</{0}>", strDisplayName, strValue);
                sb.AppendLine("");
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// 阀门表项目
    /// </summary>
    public class ValveTableItem : PlanListItem
    {
        /// <summary>
        /// 阀 号（默认值 阀门 IndexInList）;
        /// </summary>
        [DisplayName("阀门名称")]
        public string Valve
        {
            get { return m_strValve; }
            set { m_strValve = value; }
        }
        /// <summary>
        /// Starts empty; CreateFromValve always assigns it before the item is written.
        /// </summary>
        string m_strValve = "";

        /// <summary>
        /// 管子口径
        /// </summary>
        [DisplayName("管径")]
        public double Size
        {
            get { return m_dbSize; }
            set { m_dbSize = value; }
        }
        double m_dbSize = 0;

        /// <summary>
        /// 北 坐 标
        /// </summary>
        [DisplayName("Y轴间距")]
        public double North
        {
            get { return m_dbNorth; }
            set { m_dbNorth = value; }
        }
        double m_dbNorth = 0;

        /// <summary>
        /// 东 坐 标
        /// </summary>
        [DisplayName("X轴间距")]
        public double East
        {
            get { return m_dbEast; }
            set { m_dbEast = value; }
        }
        double m_dbEast = 0;

        /// <summary>
        /// 标 高
        /// </summary>
        [DisplayName("标高")]
        public double Elevation
        {
            get { return m_dbElevation; }
            set { m_dbElevation = value; }
        }
        double m_dbElevation = 0;

        [DisplayName("材料描述1")]
        public string Material1
        {
            get { return m_strMaterial1; }
            set { m_strMaterial1 = value; }
        }
        /// <summary>
        /// The three material fields start null and stay null unless the catalogue supplies text.
        /// </summary>
        string m_strMaterial1;

        [DisplayName("材料描述2")]
        public string Material2
        {
            get { return m_strMaterial2; }
            set { m_strMaterial2 = value; }
        }
        string m_strMaterial2;

        [DisplayName("材料描述3")]
        public string Material3
        {
            get { return m_strMaterial3; }
            set { m_strMaterial3 = value; }
        }
        string m_strMaterial3;
    }
}

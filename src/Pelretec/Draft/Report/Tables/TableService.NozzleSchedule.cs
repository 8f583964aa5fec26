/*
 * Builds the nozzle schedule table from the design tree. CreateFrom dispatches on the node type
 * and walks down SITE → ZONE → EQUI → NOZZ. Each nozzle with a connection point becomes one
 * NozzleScheduleItem in Items. ToXml then wraps each item's own XML, as formatted by Spec, in
 * fixed table and item elements.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

using Pelretec.FrameWork;
using Pelretec.Excel;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Transaction;
using Pelretec.Graphics.GeometricModel;
using RalriNo;
using Pelretec.Design;
using Pelretec.Design.Equip;
using Pelretec.Design.Primitives;


namespace Pelretec.Draft.Report.Tables
{
    public class NozzleSchedule : PlanList
    {
        #region 构造函数
        public NozzleSchedule(PlanListSpec spec)
            : base(spec)
        {
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// A node type not listed in the switch adds nothing. When bAppended is false, the existing
        /// items are cleared first even if nothing is then added.
        /// </summary>
        public override void CreateFrom(NodeObject nodeObject, bool bAppended)
        {
            if (!bAppended)
            {
                Items.Clear();
            }

            switch (nodeObject.Type)
            {
                case "SITE":
                    CreateFromSite((Site)nodeObject);
                    break;
                case "ZONE":

                    CreateFromZone((Zone)nodeObject);
                    break;

                case "EQUI":

                    CreateFromEquip((Equipment)nodeObject);
                    break;

                case "NOZZ":
                    CreateFromNozz((DesNozzle)nodeObject);
                    break;
            }
        }

        /// <summary>
        /// 生成Xml字符串
        /// </summary>
        public override string ToXml()
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendLine("<管嘴统计表>");

            foreach (PlanListItem item in Items)
            {
                builder.AppendLine("   <管嘴统计项>");

                builder.Append(item.ToXml(Spec));

                builder.AppendLine("   </管嘴统计项>");
            }

            builder.AppendLine("</管嘴统计表>");

            return builder.ToString();
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Only direct children of type ZONE are visited. Other children are skipped rather than
        /// searched.
        /// </summary>
        private void CreateFromSite(Site site)
        {
            foreach (NodeObject nd in site.SubObjects)
            {
                if (nd.Type == "ZONE")
                {
                    CreateFromZone((Zone)nd);
                }
            }
        }

        private void CreateFromZone(Zone zone)
        {
            foreach (NodeObject nd in zone.SubObjects)
            {
                if (nd.Type == "EQUI")
                {
                    CreateFromEquip((Equipment)nd);
                }
            }
        }

        /// <summary>
        /// Only direct NOZZ children of the equipment are collected, in SubObjects order.
        /// </summary>
        private void CreateFromEquip(Equipment equip)
        {
            foreach (NodeObject nd in equip.SubObjects)
            {
                if (nd.Type == "NOZZ")
                {
                    CreateFromNozz((DesNozzle)nd);
                }
            }
        }

        /// <summary>
        /// Takes the tags, size, position, direction, rating and description from the nozzle and
        /// its owner. The item is added only if point 1 exists.
        /// </summary>
        private void CreateFromNozz(DesNozzle desNozzle)
        {
            NozzleScheduleItem item = new NozzleScheduleItem();

            item.EquipmentTag = "";
            // A single leading '/' is stripped from the owner name, so "/E-101" becomes "E-101". A
            // null or empty owner name leaves the tag as "".
            if (desNozzle.Owner.Name != null && desNozzle.Owner.Name.Length > 0)
            {
                item.EquipmentTag = desNozzle.Owner.Name[0] == '/' ? desNozzle.Owner.Name.Substring(1) : desNozzle.Owner.Name;
            }

            if (desNozzle.Name != null && desNozzle.Name.Length > 0)
            {
                item.NozzleTag = desNozzle.Name[0] == '/' ? desNozzle.Name.Substring(1) : desNozzle.Name;
            }

            // NozzleTag starts as "" and stays empty when the nozzle name is null or empty. In
            // that case a fallback numbered by the current item count is used, so with two items
            // already present it becomes "管嘴 2".
            if (item.NozzleTag == "")
            {
                item.NozzleTag = string.Format("管嘴 {0}", Items.Count);
            }

            // Position, bore and direction all come from connection point 1. Without that point
            // the nozzle is silently left out of the table.
            GmPPoint point = desNozzle.GetPoint(1);

            if (point != null)
            {
                item.Size = point.Bore;

                // X is stored as East, Y as North and Z as Elevation.
                item.East = point.Axis.Location.X;
                item.North = point.Axis.Location.Y;
                item.Elevation = point.Axis.Location.Z;
                item.Direction = DirectionParse.ParseVectorToOrientationString(point.Axis.Direction);

                item.Rating = desNozzle.Pressure;
                item.Description = desNozzle.Description;

                Items.Add(item);
            }
        }
        #endregion
    }
}

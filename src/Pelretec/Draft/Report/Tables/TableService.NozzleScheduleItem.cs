/*
 * Holds one row of the nozzle schedule as plain get/set properties over private fields.
 * NozzleSchedule fills the fields, and Size_Rating is derived on read. The DisplayName attributes
 * give the labels that component-model consumers such as property grids and data binding show
 * instead of the property names.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Pelretec.FrameWork;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Transaction;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design;
using Pelretec.Design.Primitives;
using RalriNo;


namespace Pelretec.Draft.Report.Tables
{
    public class NozzleScheduleItem : PlanListItem
    {
        #region 私有成员
        /// <summary>
        /// String fields start as "" and numeric fields as 0, so a row that was never set shows
        /// empty text and zeros rather than null.
        /// </summary>
        private string m_strEquipmentTag = "";
        private string m_strNozzleTag = "";
        private string m_strDescription = "";
        private double m_dbSize = 0;
        private double m_dbRating = 0;
        private double m_dbProjection = 0;
        private double m_dbNorth = 0;
        private double m_dbEast = 0;
        private double m_dbElevation = 0;
        private string m_strDirection = "";
        #endregion

        #region 字段
        [DisplayName("设备名称")]
        public string EquipmentTag
        {
            get
            {
                return m_strEquipmentTag;
            }
            set
            {
                m_strEquipmentTag = value;
            }
        }

        [DisplayName("管嘴名称")]
        public string NozzleTag
        {
            get
            {
                return m_strNozzleTag;
            }
            set
            {
                m_strNozzleTag = value;
            }
        }

        [DisplayName("描述")]
        public string Description
        {
            get
            {
                return m_strDescription;
            }
            set
            {
                m_strDescription = value;
            }
        }
        [DisplayName("管径")]
        public double Size
        {
            get
            {
                return m_dbSize;
            }
            set
            {
                m_dbSize = value;
            }
        }
        [DisplayName("公称压力")]
        public double Rating
        {
            get
            {
                return m_dbRating;
            }
            set
            {
                m_dbRating = value;
            }
        }

        /// <summary>
        /// Read-only and recomputed on every read from Size and Rating. For example, Size 100 and
        /// Rating 16 give "100/16". The doubles are formatted with the current culture.
        /// </summary>
        [DisplayName("管径-公称压力")]
        public string Size_Rating
        {
            get
            {
                return string.Format("{0}/{1}", Size, Rating);
            }
        }

        /// <summary>
        /// No DisplayName attribute, so consumers show the property name itself. NozzleSchedule
        /// does not assign it, so it stays 0 there.
        /// </summary>
        public double Projection
        {
            get
            {
                return m_dbProjection;
            }
            set
            {
                m_dbProjection = value;
            }
        }

        /// <summary>
        /// Receives the Y coordinate of the nozzle's connection point.
        /// </summary>
        [DisplayName("Y轴间距")]
        public double North
        {
            get
            {
                return m_dbNorth;
            }
            set
            {
                m_dbNorth = value;
            }
        }

        /// <summary>
        /// Receives the X coordinate of the nozzle's connection point.
        /// </summary>
        [DisplayName("X轴间距")]
        public double East
        {
            get
            {
                return m_dbEast;
            }
            set
            {
                m_dbEast = value;
            }
        }
        [DisplayName("标高")]
        public double Elevation
        {
            get
            {
                return m_dbElevation;
            }
            set
            {
                m_dbElevation = value;
            }
        }
        /// <summary>
        /// Holds the orientation text produced by DirectionParse from the connection point's axis
        /// direction.
        /// </summary>
        [DisplayName("方向")]
        public string Direction
        {
            get
            {
                return m_strDirection;
            }
            set
            {
                m_strDirection = value;
            }
        }
        #endregion
    }
}

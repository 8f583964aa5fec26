/*
 * Holds the plugin's mapping configuration as a list of section maps, with XML attributes on the
 * leaf classes to shape serialized output. A section map pairs a condition with name and offset
 * expressions, their map types, name-pair lists and temporary variables. DefaultConfig builds a
 * starter configuration holding one such map. NamedMap also turns its comma-separated DesignParams
 * text into a list of numbers.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Pelretec.FrameWork;

namespace Pelretec.Plugin.AlviRen {
    [Serializable]
    public class AlviRenConfig {

        public List<SectionMap> SectionMaps {
            get { return m_SectionMaps; }
            set { m_SectionMaps = value; }
        }

        /// <summary>
        /// Initialized so a fresh config starts with an empty list rather than null; the setter can
        /// still replace it, including with null.
        /// </summary>
        private List<SectionMap> m_SectionMaps = new List<SectionMap>();

        #region 静态成员

        /// <summary>
        /// Builds a new instance on every read, so callers can edit the result without changing
        /// what later reads return.
        /// </summary>
        public static AlviRenConfig DefaultConfig {
            get {
                AlviRenConfig config = new AlviRenConfig();

                //添加一个默认的构件配置
                SectionMap map = new SectionMap();
                // The condition "TRUE" makes this the single default map in the list.
                map.Condition = "TRUE";

                map.OffsetExpress = "OFFSET";
                map.NameExpress = "NAME";

                NamedMap offMap = new NamedMap { TeltevelName = "CC", PdmsName = "NA" };
                map.OffsetMap.Add(offMap);

                NamedMap dbMap = new NamedMap { TeltevelName = "WJGL2", PdmsName = "XXXXX" };
                map.DbMap.Add(dbMap);
                config.SectionMaps.Add(map);

                return config;
            }
        }

        #endregion
    }

    public class SectionMap {

        private string m_strCondition;

        public string Condition {
            get { return m_strCondition; }
            set { m_strCondition = value; }
        }

        private String m_strName;

        public String NameExpress {
            get { return m_strName; }
            set { m_strName = value; }
        }

        /// <summary>
        /// Offsets default to OnlyUserMap while names default to UserExpressBeforeMap, so a map
        /// created without setting these gets different handling for the two.
        /// </summary>
        private MapType m_OffsetMapType = MapType.OnlyUserMap;

        public MapType OffsetMapType {
            get { return m_OffsetMapType; }
            set { m_OffsetMapType = value; }
        }

        private MapType m_NameMapType = MapType.UserExpressBeforeMap;

        public MapType NameMapType {
            get { return m_NameMapType; }
            set { m_NameMapType = value; }
        }

        private String m_strOffset;

        public String OffsetExpress {
            get { return m_strOffset; }
            set { m_strOffset = value; }
        }

        private List<NamedMap> m_DbMap = new List<NamedMap>();

        public List<NamedMap> DbMap {
            get { return m_DbMap; }
            set { m_DbMap = value; }
        }

        private List<NamedMap> m_OffsetMap = new List<NamedMap>();

        public List<NamedMap> OffsetMap {
            get { return m_OffsetMap; }
            set { m_OffsetMap = value; }
        }

        /// <summary>
        /// Unlike the other lists in this class, this one has no initializer and stays null until
        /// assigned.
        /// </summary>
        private List<String> m_DesignParamExpress;

        public List<String> DesignParamExpress {
            get { return m_DesignParamExpress; }
            set { m_DesignParamExpress = value; }
        }

        private List<Variable> m_Variables = new List<Variable>();

        /// <summary> 构件的临时变量 </summary>
        public List<Variable> Variables {
            get { return m_Variables; }
            set { m_Variables = value; }
        }
    }

    public class Variable {
        private string m_strName;

        [XmlAttribute]
        public string Name {
            get { return m_strName; }
            set { m_strName = value; }
        }

        private string m_strExpress;

        [XmlAttribute]
        public string Express {
            get { return m_strExpress; }
            set { m_strExpress = value; }
        }
    }

    public class NamedMap {

        private String m_strTeltevelName;

        [XmlAttribute]
        public String TeltevelName {
            get { return m_strTeltevelName; }
            set { m_strTeltevelName = value; }
        }

        private String m_strPdmsName;

        [XmlAttribute]
        public String PdmsName {
            get { return m_strPdmsName; }
            set { m_strPdmsName = value; }
        }

        private String m_strDesignParams;

        [XmlAttribute]
        public String DesignParams {
            get { return m_strDesignParams; }
            set { m_strDesignParams = value; }
        }

        /// <summary>
        /// Returns null when DesignParams is null or empty; otherwise the list has one entry per
        /// comma-separated piece, kept in order.
        /// </summary>
        public List<Double> GetDesignParams() {
            if (String.IsNullOrEmpty(m_strDesignParams)) {
                return null;
            }

            List<Double> lstParams = new List<Double>();
            // Splitting "1.5, 2,abc" gives three pieces, which after trimming become 1.5, 2 and
            // the encoded value of "abc".
            string[] temp = m_strDesignParams.Split(',');
            foreach (string item in temp) {
                string val = item.Trim();

                Double value = 0;

                // Double.TryParse here uses the current culture, so the decimal separator it
                // accepts depends on the machine's settings.
                if (Double.TryParse(val, out value)) {
                    lstParams.Add(value);
                }
                else {
                    // A piece that does not parse is not dropped; it is passed to
                    // StringOperations.EncodeStringToInt, and the integer result is widened to
                    // double, so the list keeps one value per piece.
                    lstParams.Add(StringOperations.EncodeStringToInt(val));
                }
            }
            return lstParams;
        }
    }
}

/*
 * Lazily built static tables that back RunId's identifier handling. PropertyParams renames an
 * identifier to a property name, and Params supplies a numeric default when a node has no value
 * for it. Each table is created on its first access. Keys are case-sensitive, so "height" and
 * "Height" are separate entries.
 */
using System.Collections.Generic;

namespace Pelretec.FrameWork
{
    internal class SystemSetting
{
        //当没法通过数据库后者属性库查询的时候搜索这个库
     static private Dictionary<string, double> m_SystemParam;
        //属性转换内容
      static private Dictionary<string, string> m_PropertyParams;

        /// <summary>
        /// Consulted only after the node returns null for the property. For example, "DDRADIUS" is
        /// renamed to "Radius" and falls back to 225.
        /// </summary>
        static public Dictionary<string, double> Params
        {
            get 
            {
                if (m_SystemParam == null)
        {
                    m_SystemParam = new Dictionary<string, double>();
                    m_SystemParam.Add("LOD", 100);
                    m_SystemParam.Add("Angle", 90);
                    m_SystemParam.Add("Height", 100);
                    m_SystemParam.Add("Radius", 225);
                    m_SystemParam.Add("height", 100);
                }
                return m_SystemParam;
            }
        }

        /// <summary>
        /// Maps keys to property names. "LOHE" maps to "LoHeight", which has no entry in Params, so
        /// RunId throws when the node lacks it.
        /// </summary>
        static public Dictionary<string, string> PropertyParams
        {
            get
            {
                if (m_PropertyParams == null)
                {
                    m_PropertyParams = new Dictionary<string, string>();
                    m_PropertyParams.Add("PRESSURE","Pressure");
                    m_PropertyParams.Add("ANGL","Angle");
                    m_PropertyParams.Add("HEIG", "Height");
                    m_PropertyParams.Add("DDANGLE","Angle");
                    m_PropertyParams.Add("DDHEIGHT","Height");
                    m_PropertyParams.Add("DDRADIUS", "Radius");
                    m_PropertyParams.Add("LOHE", "LoHeight");
                }
                return m_PropertyParams;
            }
        }
}
}

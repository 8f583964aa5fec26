/*
 * Maps between projection direction vectors and their standard view names, in both directions,
 * through one static dictionary that the static constructor fills once. ConvertToString looks a
 * vector up and falls back to the vector's own ToString text. FromString finds a name by scanning
 * the dictionary's entries; otherwise it parses the text as a comma-separated "x,y,z" triple. When
 * parsing fails, the error is reported through ErrorManager and the zero vector is returned.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.DraftCommon
{
    /// <summary>
    /// 模型到图纸平面投影转换。
    /// </summary>
    public static class ProjectionConvert
    {
        /// <summary>
        /// 获取标准投影名称。
        /// </summary>
        /// <returns>标准投影名称列表。</returns>
        public static string[] StandardNames()
        {
            // Returns the shared static array itself rather than a copy. Writing to it changes
            // what later callers see, but not the names already stored in the dictionary.
            return ms_arrayStandardNames;
        }

        #region Private Function

        /// <summary>
        /// 将方向向量转换为名称描述字符串。
        /// </summary>
        /// <param name="dir">方向向量。</param>
        /// <returns>方向描述字符串。</returns>
        public static string ConvertToString(GeDirection3d dir)
        {
            string strDescription = null;
            // On a miss, TryGetValue sets strDescription to null, so the null test below covers
            // unknown vectors.
            Direnctions.TryGetValue(dir, out strDescription);
            if (strDescription == null)
                return dir.ToString();
            else
                return strDescription;
        }

        /// <summary>
        /// 从名称描述字符串转换到方向向量。
        /// </summary>
        public static GeDirection3d FromString(string strDirectionName)
        {            
            // The zero vector is the result whenever the text is neither a known name nor a
            // parsable triple.
            GeDirection3d dir = new GeDirection3d(0, 0, 0);

            // A known name is found with a linear scan of the values, and the loop below scans
            // again to get its key.
            if (Direnctions.ContainsValue(strDirectionName))
            {
                foreach (KeyValuePair<GeDirection3d, string> kvpair in Direnctions)
                {
                    if (kvpair.Value == strDirectionName)
                    {
                        dir = kvpair.Key;
                        break;
                    }
                }
            }
            else
            {
                try
                {
                    // For example, "1,0,0" gives (1,0,0). Fewer than three parts, a non-numeric
                    // part or a null string throws inside this try and ends in the catch below.
                    // Parts after the third are ignored.
                    string[] strArr = strDirectionName.Split(',');
                    dir = new GeDirection3d(
                        double.Parse(strArr[0]), 
                        double.Parse(strArr[1]), 
                        double.Parse(strArr[2]));
                    return dir;
                }
                catch (System.Exception err)
                {
                    ErrorManager.Error(strDirectionName + " 转换为GeDirection3d失败，信息：" + err.Message);
                    return dir;
                }
            }
            return dir;
        }

        /// <summary>
        /// 标准投影方向名称。
        /// </summary>
        static string[] ms_arrayStandardNames = { "俯视", "仰视", "左视", "右视", "前视", 
            "后视", "西南等轴测", "东南等轴测", "东北等轴测", "西北等轴测" };
        /// <summary>
        /// Assigned only by Init, which runs from the static constructor.
        /// </summary>
        static Dictionary<GeDirection3d, string> ms_DirenctionDictions;

        /// <summary>
        /// 模型节点投影方向列表
        /// </summary>
        static Dictionary<GeDirection3d, string> Direnctions
        {
            get { return ms_DirenctionDictions; }
        }

        /// <summary>
        /// 初始化投影方向列表
        /// </summary>
        static void Init()
        {
            // Dictionary.Add throws on a duplicate key, so all ten directions must compare as
            // different keys or type initialization fails.
            ms_DirenctionDictions = new Dictionary<GeDirection3d, string>();
            ms_DirenctionDictions.Add(GeDirection3d.DZ, ms_arrayStandardNames[0]);
            ms_DirenctionDictions.Add(-GeDirection3d.DZ, ms_arrayStandardNames[1]);
            ms_DirenctionDictions.Add(-GeDirection3d.DX, ms_arrayStandardNames[2]);
            ms_DirenctionDictions.Add(GeDirection3d.DX, ms_arrayStandardNames[3]);
            ms_DirenctionDictions.Add(-GeDirection3d.DY, ms_arrayStandardNames[4]);
            ms_DirenctionDictions.Add(GeDirection3d.DY, ms_arrayStandardNames[5]);
            ms_DirenctionDictions.Add(new GeDirection3d(-1, -1, 1), ms_arrayStandardNames[6]);
            ms_DirenctionDictions.Add(new GeDirection3d(1, -1, 1), ms_arrayStandardNames[7]);
            ms_DirenctionDictions.Add(new GeDirection3d(1, 1, 1), ms_arrayStandardNames[8]);
            ms_DirenctionDictions.Add(new GeDirection3d(-1, 1, 1), ms_arrayStandardNames[9]);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        static ProjectionConvert()
        {
            // Static field initializers run before the static constructor body, so
            // ms_arrayStandardNames is already populated when Init reads it.
            Init();
        }

        #endregion
    }
}

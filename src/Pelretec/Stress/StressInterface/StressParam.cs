/*
 * Output settings for a stress export: the target folder and file name, plus nine-slot temperature
 * and cycle arrays. Path normalizes its value, and GetFullPathName combines folder and file name.
 */
using System;

namespace Pelretec.Stress.StressInterface
{
    public class StressParam
    {
        #region properties
        public string Path
        {
            get { return strPath; }
            set
            {
                // TrimEnd removes every trailing backslash: "C:\out\\" becomes "C:\out", and a
                // drive root "C:\" becomes "C:".
                if (value != null && value.EndsWith("\\"))
                    value = value.TrimEnd(new char[] { '\\' });
                strPath = value;
            }
        }
        #endregion

        public string GetFullPathName()
        {
            // Throws when no folder is set. A null strFileName formats as empty and gives
            // "folder\".
            if (strPath == null || strPath == "")
                throw new Exception("请指定输出文件的路径");
            return string.Format("{0}\\{1}", strPath, strFileName);
        }

        /// <summary>
        /// Nine temperature slots, each starting at the STRESS_NO_TEMPERATURE marker. cycleList has
        /// nine matching slots, which start at 0.
        /// </summary>
        public double[] tempList =
        {
            StressConstant.STRESS_NO_TEMPERATURE,
            StressConstant.STRESS_NO_TEMPERATURE,
            StressConstant.STRESS_NO_TEMPERATURE,
            StressConstant.STRESS_NO_TEMPERATURE,
            StressConstant.STRESS_NO_TEMPERATURE,
            StressConstant.STRESS_NO_TEMPERATURE,
            StressConstant.STRESS_NO_TEMPERATURE,
            StressConstant.STRESS_NO_TEMPERATURE,
            StressConstant.STRESS_NO_TEMPERATURE            
        };
        public int[] cycleList = new int[9];
        
        private string strPath = null;
        public string strFileName = null;
        public string strType = null;
    }
}

using System;

namespace Pelretec.FrameWork
{
    public static class PathConvert
    {
        public static string GetFullpath(string strPath)
        {
            if (strPath == null)
                return "";

            // "$" marks the Pelretec root: "$\Config\a.xml" becomes PelretecPath + "\Config\a.xml".
            // Any text before the "$" is dropped.
            Int32 nPathPlace = strPath.IndexOf("$");
            if (nPathPlace != -1)
                return Application.Instance().PelretecPath + strPath.Substring(nPathPlace + 1);
            else
                return strPath;
        }

        public static string GetRelativepath(string strPath)
        {
            if (strPath == null)
                return "";

            String strPelretecPath = Application.Instance().PelretecPath;
            // Inverse of GetFullpath: "D:\Pelretec\Config\a.xml" becomes "$\Config\a.xml". The
            // search is case-sensitive.
            Int32 nPelretecPathPlace = strPath.IndexOf(strPelretecPath);
            if (nPelretecPathPlace != -1)
                return "$" + strPath.Substring(nPelretecPathPlace + strPelretecPath.Length);
            else
                return strPath;
        }
    }
}

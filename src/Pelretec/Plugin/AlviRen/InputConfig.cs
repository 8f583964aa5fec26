/*
 * Plugin settings shaped for XML serialization. Each path is stored through a Real property, while
 * the matching XmlIgnore property passes it through PathConvert.GetFullpath on read and
 * GetRelativepath on write. The position is stored as X, Y and Z behind the ignored Pos point.
 * DefaultConfig builds a fresh instance with a preset angle and paths under the application's
 * PelretecPath.
 */
using System;
using Exception = System.Exception;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork;

namespace Pelretec.Plugin.AlviRen
{
    public class InputConfig
    {
        private bool m_bCreateGridLine;

        private string m_strModelPath;

        private string m_strConfingPath;

        private string m_strMarcoPath;

        private string m_strPrefixName;

        private double m_dAangle;

        /// <summary>
        /// Combinate starts true, while the other flags start false and the numbers start at zero.
        /// </summary>
        bool m_bCombinate=true;

        private double m_dX;

        private double m_dY;

        private double m_dZ;

        public bool CreateGridLine
        {
            get { return m_bCreateGridLine; }
            set { m_bCreateGridLine = value; }
        }

        /// <summary>
        /// This is the stored form, written by XmlSerializer. Setting it directly skips the path
        /// conversion done by ModelPath.
        /// </summary>
        public string RealModelPath
        {
            get { return m_strModelPath; }
            set { m_strModelPath = value; }
        }

        /// <summary>
        /// Every read converts the stored value, so callers get a new string on each access.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ModelPath
        {
            get { return PathConvert.GetFullpath(m_strModelPath); }
            set { m_strModelPath = PathConvert.GetRelativepath(value); }
        }

        public string RealConfingPath
        {
            get { return m_strConfingPath; }
            set { m_strConfingPath = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string ConfingPath
        {
            get { return PathConvert.GetFullpath(m_strConfingPath); }
            set { m_strConfingPath = PathConvert.GetRelativepath(value); }
        }

        public string RealMarcoPath
        {
            get { return m_strMarcoPath; }
            set { m_strMarcoPath = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string MarcoPath
        {
            get { return PathConvert.GetFullpath(m_strMarcoPath); }
            set { m_strMarcoPath = PathConvert.GetRelativepath(value); }
        }

        public string PrefixName
        {
            get { return m_strPrefixName; }
            set { m_strPrefixName = value; }
        }

        public double Angle
        {
            get { return m_dAangle; }
            set { m_dAangle = value; }
        }

        public bool Combinate
        {
            get { return m_bCombinate; }
            set { m_bCombinate = value; }
        }

        public double X
        {
            get { return m_dX; }
            set { m_dX = value; }
        }

        public double Y
        {
            get { return m_dY; }
            set { m_dY = value; }
        }

        public double Z
        {
            get { return m_dZ; }
            set { m_dZ = value; }
        }

        /// <summary>
        /// Each get builds a new point, and the setter copies its three coordinates into X, Y and
        /// Z.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GePoint3d Pos
        {
            get 
            {
                return new GePoint3d(X, Y, Z);
            }
            set 
            {
                X = value.X;
                Y = value.Y;
                Z = value.Z;
            }
        }


        /// <summary>
        /// Each access builds a new object, so changing the result does not affect later defaults.
        /// The config path goes through the converting setter, but the macro path is assigned raw
        /// to RealMarcoPath.
        /// </summary>
        public static InputConfig DefaultConfig
        {
            get
            {
                InputConfig Config = new InputConfig();
                Config.Angle = 90.0;
                Config.ModelPath = "";
                Config.ConfingPath = Application.Instance().PelretecPath
                        + "\\Config\\Plugin\\AlviRen.xml";
                Config.RealMarcoPath = Application.Instance().PelretecPath
                        + "\\Config\\PdmsMac\\AlviRen.txt";
                return Config;
            }
        }
    }
}

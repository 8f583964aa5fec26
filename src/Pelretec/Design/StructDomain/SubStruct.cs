/*
 * Describes a structural sub-member with a length, profile name and shop flag, and takes its
 * display colour from the global colour settings when it is constructed.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.Config;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
namespace Pelretec.Design.StructDomain
{
    public class SubStruct : Struct
    {
        protected  double m_dbLength;
        protected  string m_strPrfl;
        protected  bool m_bShop;
        public SubStruct()
               {
                   // GetColorBySetting is virtual, so a further subclass's override runs here
                   // before that subclass's constructor body.
                   Color = GetColorBySetting();
               }
        protected    override Pelretec.Graphics.GeometricModel.Color  GetColorBySetting()
               {
                   // Reads GlobalConfig.Instance on every call, so the singleton must be available
                   // before any SubStruct is constructed.
                   return GlobalConfig.Instance.ColorConfig.StructColor;
               }
        public    override string Type { get { return "SUBS"; } }
        public    virtual double Length
        {
            set { m_dbLength = value; }
            get { return m_dbLength; }
        }
        public    virtual string Prfl
        {
            set { m_strPrfl = value; }
            get { return m_strPrfl; }
        }
        public    virtual bool Shop
        {
            set { m_bShop = value; }
            get { return m_bShop; }
        }
    }
}

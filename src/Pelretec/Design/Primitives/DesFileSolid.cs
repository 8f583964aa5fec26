/*
 * Design primitive of type "FSLD" that stores an external model as bytes and mirrors it to a .dwg
 * file under Config\FileModel, named from the object id. Reading a file stores it compressed,
 * writing decompresses when needed, and Erase removes the mirrored file. File errors go to
 * ErrorManager instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.IO;

using Pelretec.FrameWork;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Tools;

namespace Pelretec.Design.Primitives
{
    public class DesFileSolid : DesPrimitive, ILocalNameObject, IScaleable, IUnkonwnObjectForPdms
    {
        #region IUnkonwnObjectForPdms 成员

        byte[] m_BinaryBytes;

        public DesFileSolid()
            :base()
        {
            this.Type = "FSLD";
        }


        protected override void ScaleData(GeTransformation3d trans)
        {
        }

        [Browsable(false)]
        public virtual string FilePath
        {
            get
            {
                // The path is rebuilt and checked on every access with no cached value, so the
                // folder is created on demand; for example, EnvId 2 and ObjId 40 give 2_40.dwg.
                string tempFilePath = FrameWork.Application.Instance().PelretecPath + "\\Config\\FileModel\\";

                if (!Directory.Exists(tempFilePath))
                {
                    Directory.CreateDirectory(tempFilePath);
                }

                return tempFilePath + string.Format("{0}_{1}.dwg", Id.EnvId, Id.ObjId);
            }
        }

        public void WriteBrepFile(string strFileName)
        {
            try
            {
                byte[] readBytes;

                // The bytes may be compressed or raw, and both are handled.
                if (PelretecZip.IsCompressed(this.BrepData))
                {
                    readBytes = PelretecZip.Decompress(this.BrepData);
                }
                else
                {
                    readBytes = this.BrepData;
                }

                // Nothing is written for null or empty data; otherwise FileMode.Create overwrites
                // any existing file.
                if (readBytes != null && readBytes.Length > 0)
                {
                    using (FileStream fs = new FileStream(strFileName, FileMode.Create))
                    {
                        fs.Write(readBytes, 0, readBytes.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        public void ReadBrepFile(string strFileName)
        {
            try
            {
                // A missing file leaves BrepData unchanged.
                if (File.Exists(strFileName))
                {
                    this.BrepData = PelretecZip.Compress(strFileName);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        [Browsable(false)]
        public byte[] BrepData
        {
            get
            {
                return m_BinaryBytes;
            }
            set
            {
                m_BinaryBytes = value;
            }
        }

        public override void Erase(IGraphicSpace space)
        {
            base.Erase(space);
            // FilePath is virtual, so a subclass that overrides it changes which file Erase
            // deletes.
            if (File.Exists(this.FilePath))
                File.Delete(this.FilePath);
        }
        #endregion
    }
}

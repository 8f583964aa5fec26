/*
 * Design primitive of type "BREP" that holds a solid body as bytes and mirrors it to a .sat file
 * under Config\BrepModel. ReadBrepFile loads a file into BrepData in compressed form, and
 * WriteBrepFile writes the bytes back out, decompressing them first when needed. Erase deletes the
 * mirrored file after the base erase. Errors from this file work go to ErrorManager instead of
 * being thrown.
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
    public class DesBrepSolid : DesPrimitive, ILocalNameObject, IScaleable, IUnkonwnObjectForPdms
    {
        #region IUnkonwnObjectForPdms 成员

        byte[] m_BinaryBytes;

        /// <summary>
        /// Shared by every instance and computed on first use, so the folder path stays fixed for
        /// the rest of the process.
        /// </summary>
        static string m_BrepFileDirectory;
        static string BrepFileDirectory
        {
            get
            {
                if (m_BrepFileDirectory == null)
                {
                    m_BrepFileDirectory = FrameWork.Application.Instance().PelretecPath + "\\Config\\BrepModel\\";
                    if (!Directory.Exists(m_BrepFileDirectory))
                    {
                        Directory.CreateDirectory(m_BrepFileDirectory);
                    }
                }

                return m_BrepFileDirectory;
            }
        }

        public DesBrepSolid()
            :base()
        {
            this.Type = "BREP";
        }


        protected override void ScaleData(GeTransformation3d trans)
        {
        }

        [Browsable(false)]
        public string BrepFilePath
        {
            get
            {
                // Checked again on each access, so the folder is recreated if it was deleted after
                // the cached path was built.
                if (!Directory.Exists(BrepFileDirectory))
                {
                    Directory.CreateDirectory(BrepFileDirectory);
                }

                // The file name comes from the object id: for example, EnvId 3 and ObjId 17 give
                // 3_17.sat.
                return BrepFileDirectory + string.Format("{0}_{1}.sat", this.Id.EnvId, this.Id.ObjId);
            }
        }

        [Browsable(false)]
        public void WriteBrepFile(string strFileName)
        {
            try
            {
                byte[] readBytes;

                // Stored data may be compressed or raw, and both forms are accepted.
                if (PelretecZip.IsCompressed(this.BrepData))
                {
                    readBytes = PelretecZip.Decompress(this.BrepData);
                }
                else
                {
                    readBytes = this.BrepData;
                }

                // Null or empty data writes nothing and leaves any existing file as it is;
                // otherwise FileMode.Create replaces the file.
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
            if (File.Exists(this.BrepFilePath))
                File.Delete(this.BrepFilePath);
        }
        #endregion
    }
}

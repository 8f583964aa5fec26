/*
 * Root object of the material XML: MaterialSet loads it with SerializeConfig.LoadXml and reads
 * both public lists.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using System.Xml.Serialization;

namespace Pelretec.Stress.StressInterface
{
    [Serializable]
    public class MaterialDatabase:SerializeConfig
    {
        public List<MaterialCode> listCode = new List<MaterialCode>();
        public List<Material> listMater = new List<Material>();
    }
}

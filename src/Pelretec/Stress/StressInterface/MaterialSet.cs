/*
 * Singleton name-to-Material lookup, built once when the class is first used. The constructor
 * loads the material database from the application path and indexes materials by Id. It then fills
 * three hashtables keyed by the full code name, its first four characters and its first three
 * characters. GetMaterial strips standard prefixes from the name and tries the full name, then the
 * 4-character key, then the 3-character key.
 */
using System;
using System.Collections.Generic;

using System.Collections;

using Pelretec.FrameWork;

namespace Pelretec.Stress.StressInterface
{
    public class MaterialSet
    {
        /// <summary>
        /// The constructor runs from this static initializer, so a load failure surfaces on first
        /// use as a TypeInitializationException wrapping the exception thrown below.
        /// </summary>
        protected static MaterialSet m_inst = new MaterialSet();

        private Hashtable m_hash = new Hashtable();
        private Hashtable m_hash4Byte = new Hashtable();
        private Hashtable m_hash3Byte = new Hashtable();

        protected MaterialSet()
        {
            IList<MaterialCode> listCode = null;
            IList<Material> listMater = null;
            string FileName;
            MaterialDatabase matDb = null;
            try
            {
                FileName = Application.Instance().ApplicatinPath + "\\Material.dll";
                matDb = SerializeConfig.LoadXml(typeof(MaterialDatabase), FileName) as MaterialDatabase;
                listCode = matDb.listCode;
                listMater = matDb.listMater;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex, ErrorManager.eAssert);
                // The original exception is logged first, then replaced by one whose message
                // carries the expected file path.
                throw new Exception(Pelretec.FrameWork.Application.Instance().ApplicatinPath + "\\Material.dll 不存在");
            }
            int cap = 0;
            foreach (Material mat in listMater)
            {
                cap = cap > mat.Id ? cap : mat.Id;
            }
            // cap is the largest Material Id. idLink[Id-1] holds the list position plus one, so 0
            // means no material has that Id. Example: Ids 3 and 1 at positions 0 and 1 give cap 3
            // and idLink [2,0,1].
            int[] idLink = new int[cap];
            for (int i = 0; i < listMater.Count; i++)
            {
                idLink[listMater[i].Id - 1] = i + 1;
            }
            foreach (MaterialCode code in listCode)
            {
                // When names repeat, only the first entry counts; later entries never override it.
                if (m_hash.ContainsKey(code.Name))
                    continue;

                Material mat = null;
                // The bounds check keeps out-of-range CiiIds from indexing idLink. mat then stays
                // null, and the null is still stored, so it also claims the prefix keys.
                if (code.CiiId > 0 && code.CiiId <= cap && idLink[code.CiiId - 1] > 0)
                {
                    mat = listMater[idLink[code.CiiId - 1] - 1];
                }

                string fullName = code.Name;
                // Example: "Q235B" yields the keys "Q235" and "Q23". Names shorter than the prefix
                // length are used whole.
                string fullName4 = code.Name.Length < 4 ? code.Name : code.Name.Substring(0, 4);
                string fullName3 = code.Name.Length < 3 ? code.Name : code.Name.Substring(0, 3);

                if (!m_hash.ContainsKey(fullName))
                    m_hash.Add(fullName, mat);

                if (!m_hash4Byte.ContainsKey(fullName4))
                    m_hash4Byte.Add(fullName4, mat);

                if (!m_hash3Byte.ContainsKey(fullName3))
                    m_hash3Byte.Add(fullName3, mat);
            }
        }

        public static MaterialSet Instance()
        {
            return m_inst;
        }

        public Material GetMaterial(string strName)
        {
            // Removes "ASTM " and "BS " anywhere in the name, so catalogue text with those
            // prefixes matches the bare codes. A missing Hashtable key reads as null, which lets
            // the chain fall through.
            strName = strName.Replace("ASTM ", "").Replace("BS ", "");
            string n4 = strName.Length < 4 ? strName : strName.Substring(0, 4);
            string n3 = strName.Length < 3 ? strName : strName.Substring(0, 3);
            Material mat;
            mat = m_hash[strName] as Material;
            if (mat != null)
                return mat;

            // Fallback example: "Q235A" misses the full-name table and hits the "Q235" key. If all
            // three lookups miss, the method returns null.
            mat = m_hash4Byte[n4] as Material;
            if (mat != null)
                return mat;

            mat = m_hash3Byte[n3] as Material;
            if (mat != null)
                return mat;

            return mat;
        }
    }
}

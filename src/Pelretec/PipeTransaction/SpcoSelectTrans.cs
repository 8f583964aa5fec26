using System.Collections.Generic;
using System.Windows.Forms;

using Pelretec.FrameWork;
using Pelretec.FrameWork.ClassRelation;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.PipeTransaction
{
    /// <summary>
    /// 按规格表、管件类型和公称直径选取规格表中的管件(Spco): the candidates are the spec's items of
    /// that type at that bore (SpecOperation.GetAllSpcoByCondition); the first is taken when the
    /// caller asks for the default or when there is only one, otherwise the user picks one in
    /// SpcoSelectForm.
    /// </summary>
    public class SpcoSelectTrans
    {
        private Spec m_spec;
        /// <summary>
        /// 参考规格表(所连分支的等级), named in the message when nothing is found in m_spec.
        /// </summary>
        private Spec m_refSpec;
        private string m_strType;
        private double m_dBore;

        public SpcoSelectTrans()
        {
        }

        public SpcoSelectTrans(ObjectId specId, string strType, double dBore)
        {
            ResetCondition(specId, strType, dBore);
        }

        public SpcoSelectTrans(Spec spec, string strType, double dBore)
        {
            ResetCondition(spec, strType, dBore);
        }

        public SpcoSelectTrans(Spec spec, Spec refSpec, string strType, double dBore)
        {
            ResetCondition(spec, strType, dBore);
            m_refSpec = refSpec;
        }

        public void ResetCondition(ObjectId specId, string strType, double dBore)
        {
            ResetCondition(SpecOperation.GetSpecById(specId), strType, dBore);
        }

        public void ResetCondition(Spec spec, string strType, double dBore)
        {
            m_spec = spec;
            m_strType = strType;
            m_dBore = dBore;
        }

        /// <summary>
        /// 选取管件; tells the user when the spec has none.
        /// </summary>
        public Spco Select(bool bDefault)
        {
            return Select(bDefault, true);
        }

        /// <summary>
        /// 选取管件. bDefault: take the first candidate without asking; bShowMessage: tell the
        /// user when there is none. Null when there is none or the user cancels.
        /// </summary>
        public Spco Select(bool bDefault, bool bShowMessage)
        {
            IList<Spco> lstSpco = SpecOperation.GetAllSpcoByCondition(m_spec, m_strType, m_dBore);
            if (lstSpco == null || lstSpco.Count <= 0)
            {
                if (bShowMessage)
                {
                    string strUName = ClassRelationManager.Instance.GetNameByType(m_strType);
                    string strSpec = m_spec == null ? "" : SpecNameTrans.RemovePrefix(m_spec.Name);
                    if (m_refSpec != null && m_refSpec != m_spec)
                    {
                        strSpec += " (" + SpecNameTrans.RemovePrefix(m_refSpec.Name) + ")";
                    }
                    MessageBox.Show(string.Format("等级 {0} 中没有公称直径为 {1}mm 的合适的{2}!", strSpec, m_dBore, strUName), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return null;
            }
            if (bDefault || lstSpco.Count == 1)
            {
                return lstSpco[0];
            }

            string strShow = string.Format("当前公称直径：{0:s}mm  管件类型：{1:s}  管件等级：{2:s}",
                m_dBore.ToString(), m_strType, SpecNameTrans.RemovePrefix(m_spec.Name));
            SpcoSelectForm form = new SpcoSelectForm(lstSpco, strShow);
            try
            {
                if (form.ShowDialog() == DialogResult.OK && form.ListView.SelectedIndices.Count > 0)
                {
                    return lstSpco[form.ListView.SelectedIndices[0]];
                }
                return null;
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}

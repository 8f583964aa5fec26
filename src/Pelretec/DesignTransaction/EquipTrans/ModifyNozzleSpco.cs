using Pelretec.Design.Equip.UI;
using Pelretec.Design.Primitives;

namespace Pelretec.DesignTransaction.EquipTrans
{
    /// <summary>
    /// 修改管嘴等级: opens the nozzle type dialog in its modify mode on the nozzle (the active node),
    /// which gives the chosen catalogue component to the selected nozzles.
    /// </summary>
    public class ModifyNozzleSpco
    {
        private DesNozzle m_nozzle;

        public ModifyNozzleSpco(DesNozzle nozzle)
        {
            m_nozzle = nozzle;
        }

        public void Execute()
        {
            NozzleTypeSelect form = new NozzleTypeSelect();
            form.Text = "修改管嘴类型";
            form.Show();
            form.InitForModify(m_nozzle.GetPdmsName());
        }
    }
}

/*
 * One stress unit between two pipe cells. UnitFactory fills in the node numbers, geometry,
 * diameter, thickness and material. NumberManager attaches the assist records, and any record that
 * does not apply stays null.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Stress.StressInterface.assistent;

namespace Pelretec.Stress.StressInterface
{
    class UnitData
    {
        public UnitData(PipeCellElement headOwn, PipeCellElement tailOwn)
        {
            HeadOwner = headOwn;
            TailOwner = tailOwn;
        }

        #region property
        #endregion
        
        public int numberFrom;
        public int numberTo;
        public double outDiam;
        public GeXYZ xyz;
        public double thickness;
        public double weight;
        public assistAllow assistantAllowStress;
        public assistRigid assistantRegid;
        public assistBend assistantBend;
        public assistTee assistantSifAndTee ;
        public assistReduce assistantReduce;
               
        
        /// <summary>
        /// Readonly and set only by the constructor, so a unit's endpoints never change after
        /// creation.
        /// </summary>
        public readonly PipeCellElement HeadOwner;
        public readonly PipeCellElement TailOwner;

        public Material material;
    }
}

using System.Windows.Forms;
using PDMSTransDataCOM;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.GeometricModel.GeometricModelDomain;
using Pelretec.Design;
using Pelretec.Catalogue;
using Pelretec.GeometricProcessor;
using Pelretec.Process;

namespace Pelretec.HvacTransaction.HvacUI
{
	/// <summary>
	/// Uses only base dialog behaviour; no particular design parameters.
	/// </summary>
	public class CIRCTBS:HvacComponentsBaseDialog
	{
		public CIRCTBS(OPNEMODEL openModel):
			base(openModel)
		{
			
		}
		protected override void SetParticularDesignParm()
		{
		}
	}
}

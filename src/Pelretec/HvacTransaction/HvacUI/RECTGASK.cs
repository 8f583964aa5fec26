/*
 * Gasket dialog for rectangular duct. Creation sets a zero BARR to AARR and fills AJA from the
 * current node's LJA, or from its AJA when that node arrives at its leave end.
 * SetParticularDesignParm copies the joints from a PipeComponent node, sets both leave sizes from
 * the controls and sets STAT to BOP. SetMaterialAndGauge stores the material GASK with LENG as the
 * gauge.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
	using System;
	using System.Windows.Forms;
	using Pelretec.FrameWork;


	public class RECTGASK : HvacComponentsBaseDialog
	{
		#region 构造函数
		public RECTGASK(OPNEMODEL openModel):base(openModel)
		{
		}
	

		#endregion

		#region 其他函数
		
		protected override void SetParticularDesignParm() 
		{
			if ( curNode is Pelretec.Design.Pipe.PipeComponent)  // 如果是插入组件, 尺寸为上一组件端口尺寸
			{
				Pelretec.Design.Pipe.PipeComponent node = curNode as Pelretec.Design.Pipe.PipeComponent;		
				workedComponent.SetDesparamByDkey("ARRJ",node.GetDesparamByDkey("ARRJ"));
				workedComponent.SetDesparamByDkey("LEAJ",node.GetDesparamByDkey("LEAJ"));
				workedComponent.SetDesparamByDkey("AVAL",node.GetDesparamByDkey("AVAL"));
				workedComponent.SetDesparamByDkey("LVAL",node.GetDesparamByDkey("LVAL"));
			}

			workedComponent.SetDesparamByDkey("ALEA",double.Parse(FindControlByName("AARR").Text));
			workedComponent.SetDesparamByDkey("BLEA",double.Parse(FindControlByName("BARR").Text));
			workedComponent.SetDesparamByDkey("STAT","BOP");
		
		}

		protected override void	SetMaterialAndGauge()
		{
			workedComponent.SetDesparamByDkey ("MATL", "GASK");
			// The gasket's LENG entry doubles as its gauge.
			workedComponent.SetDesparamByDkey ("GAUG", double.Parse(FindControlByName("LENG").Text));
		}

		protected override void InitForCreate()
		{
			base.InitForCreate ();
			Control crl = FindControlByName("BARR");
			// A BARR of 0 is replaced by AARR, so AARR 300 makes BARR 300; a nonzero BARR is kept.
			if (Double.Parse(crl.Text) == 0)
			{
                crl.Text = Double.Parse(FindControlByName("AARR").Text).ToString();
			}

			if (curNode is Pelretec.Design.Pipe.PipeComponent)
			{
				Pelretec.Design.Pipe.PipeComponent pcNode = curNode as Pelretec.Design.Pipe.PipeComponent;
				double offset = pcNode.GetDesparamByDkey("LJA");
				// Which offset of the node is read depends on its arrive side: EP_LEAVE reads AJA,
				// and any other side reads LJA.
				if(pcNode.Arrive == LINE_POINT.EP_LEAVE)
				{
					offset = pcNode.GetDesparamByDkey("AJA");
				}
                FindControlByName("AJA").Text = offset.ToString();
			}

		}	
	
		#endregion

	}
}

/*
 * Rectangular dialog with a DIR choice between two directions. Both creation and modify fill the
 * DIR box. Creation also copies joint types and values from the current node and sets a fixed
 * angle, the WKSF flag and ATSI. SetParticularDesignParm writes the chosen item's tag as WR and
 * mirrors sizes between the ends. AdjustDirection flips DirY for the first choice, and both
 * CanCreate and CanShowForm defer to CheckForSubComponent.
 */
namespace Pelretec.HvacTransaction.HvacUI
{
	using System;
	using System.Windows.Forms;
	using Pelretec.FrameWork;


	public class RECTATRN : HvacComponentsBaseDialog
	{
		#region 构造函数
		public RECTATRN(OPNEMODEL openModel):base(openModel)
		{
		}
		
		#endregion

		#region 其他函数
		
		protected override void SetParticularDesignParm() 
		{
			// Sizes are mirrored across the ends: BLEA takes BARR, while AARR is overwritten with
			// ALEA.
			workedComponent.SetDesparamByDkey ("BLEA", workedComponent.GetDesparamByDkey("BARR"));
			workedComponent.SetDesparamByDkey ("AARR", workedComponent.GetDesparamByDkey("ALEA"));

			ComboBox box = FindControlByName ("DIR") as ComboBox;
			workedComponent.SetDesparamByDkey ("WR", ((box.SelectedItem as ComboBoxItem).Tag).ToString());
		}

		protected override void AdjustDirection()
		{
			ComboBox box = FindControlByName ("DIR") as ComboBox;
			// Index 0 is the TOPL item that InitComboBox adds first, so reordering the items
			// changes which choice flips DirY.
			if (box.SelectedIndex == 0)
			{
				workedComponent.DirY = - workedComponent.DirY;
			}
		}

		protected override void InitForCreate()
		{
			base.InitForCreate ();
            InitComboBox();

			// The joint types and values of the current node carry over to the new component; this
			// relies on curNode being a PipeComponent.
			Pelretec.Design.Pipe.PipeComponent pcNode = curNode as Pelretec.Design.Pipe.PipeComponent;
			workedComponent.SetDesparamByDkey ("ANGL",90);
			workedComponent.SetDesparamByDkey ("WKSF","TRUE");
			workedComponent.SetDesparamByDkey ("ATSI",40);
			workedComponent.SetDesparamByDkey ("ARRJ",pcNode.GetDesparamByDkey("ARRJ"));
			workedComponent.SetDesparamByDkey ("LEAJ", pcNode.GetDesparamByDkey("LEAJ"));
			workedComponent.SetDesparamByDkey ("AVAL", pcNode.GetDesparamByDkey("AVAL"));
			workedComponent.SetDesparamByDkey ("LVAL", pcNode.GetDesparamByDkey("LVAL"));
		}	

		protected override void InitForModify()
		{
			base.InitForModify ();
			InitComboBox();
		}

		protected override bool CanCreate()
		{
			return CheckForSubComponent();
		}

		public override bool CanShowForm()
		{
			return CheckForSubComponent();
		}



		private void InitComboBox()
		{
			ComboBox ctrl = FindControlByName ("DIR") as ComboBox;
			ctrl.Items.Add (new ComboBoxItem("朝向出口", "TOPL"));
			ctrl.Items.Add (new ComboBoxItem("背向出口","FRPL"));
			if (this.OpenModel == OPNEMODEL.eCREATE)
			{
				ctrl.SelectedIndex = 0;
			}
			else
			{
				// The stored WR is decoded and compared as a string with each item's tag; if
				// nothing matches, index 0 is selected.
				string val = StringOperations.DecodeFloat(((curNode as Pelretec.Design.Pipe.PipeComponent).GetDesparamByDkey("WR"))).ToString();
				int index = 0;
				foreach (object item in ctrl.Items)
				{
					if (((item as ComboBoxItem).Tag).ToString() == val)
					{
						index = ctrl.Items.IndexOf(item);
					}
				}
				ctrl.SelectedIndex = index;
			}
		}

		#endregion

	}
}

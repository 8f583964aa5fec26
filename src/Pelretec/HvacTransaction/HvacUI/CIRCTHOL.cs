/*
 * Sets up a dialog for a component created on a circular host. CheckForMe accepts only a CIRC
 * PipeComponent under an HVAC owner and stores it as curNode. The ATSI combo box offers two
 * entries, each carrying an ObjectId in its Tag. On write the chosen entry sets both the
 * component's Spref and its ATSI value, AARR is taken from the ALEA box, and joints and values are
 * copied from the host.
 */
using System;
using Pelretec.Design.Pipe;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Design;

namespace Pelretec.HvacTransaction.HvacUI
{
	public class CIRCTHOL : HvacComponentsBaseDialog
	{
		public CIRCTHOL(OPNEMODEL openModel) : base(openModel)
		{
            
		}

		protected override void SetParticularDesignParm()
		{
			PipeComponent pc = curNode as PipeComponent;
			workedComponent.SetDesparamByDkey("ARRJ", pc.GetDesparamByDkey("ARRJ"));
			workedComponent.SetDesparamByDkey("LEAJ", pc.GetDesparamByDkey("LEAJ"));
			workedComponent.SetDesparamByDkey("AVAL", pc.GetDesparamByDkey("AVAL"));
			workedComponent.SetDesparamByDkey("LVAL", pc.GetDesparamByDkey("LVAL"));
			// AARR is filled from the ALEA box so both ends share one size.
			workedComponent.SetDesparamByDkey("AARR", double.Parse(FindControlByName("ALEA").Text));
			ComboBox atsi = FindControlByName("ATSI") as ComboBox;
			// Spref and ATSI come from the same selected item, the Tag giving the ObjectId and the
			// text, parsed as a number, giving ATSI.
			workedComponent.Spref = (atsi.SelectedItem as ComboBoxItem).Tag as ObjectId;
			workedComponent.SetDesparamByDkey("ATSI", double.Parse(atsi.SelectedItem.ToString()));
		}

		protected override void InitForCreate()
		{
			base.InitForCreate();

			// WKSF is set on create only; InitForModify does not set it.
			workedComponent.SetDesparamByDkey("WKSF", "TRUE");
			InitComboBoxValue();
		}

		protected override void InitForModify()
		{
			base.InitForModify();
			InitComboBoxValue();
		}

		protected override bool CanCreate()
		{
			return CheckForMe();
		}

		public override bool CanShowForm()
		{
			return CheckForMe();
		}

		private bool CheckForMe()
		{
			NodeObject node = Pelretec.FrameWork.Application.Instance().ActiveObject;
			if ((node is PipeComponent) && (node.Owner.Owner.Type == PdmsTypeManager.HVAC))
			{
				string shape = StringOperations.DecodeFloat((node as PipeComponent).GetDesparamByDkey("SHAP")).ToString();
				if (shape != "CIRC")
				{
					MessageBox.Show("请选择一个圆形管件！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
				// Assigns actiive object to current node
				curNode = node;
				return true;
			}
			else
			{
				MessageBox.Show("检测孔必须在管件上才能创建！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return false;
		}

		private void InitComboBoxValue()
		{
			ComboBox atsi = FindControlByName("ATSI") as ComboBox;
			// Each item stores its ObjectId in Tag for SetParticularDesignParm to read.
			atsi.Items.Add(new ComboBoxItem("1",new ObjectId(15194,6105)));
			atsi.Items.Add(new ComboBoxItem("2",new ObjectId(15194,6106)));

			// Create preselects index 1, the second entry; modify selects the item whose text,
			// parsed as a number, equals the stored ATSI, and keeps the current selection if none
			// matches.
			if (OpenModel == OPNEMODEL.eCREATE)
			{
				atsi.SelectedIndex = 1;

			}
			else
			{
				double index = workedComponent.GetDesparamByDkey("ATSI");
				foreach (object it in atsi.Items)
				{
					if (double.Parse(it.ToString()) == index)
					{
						atsi.SelectedItem = it;
					}
				}
			}
		}
	}
}

/*
 * Dialog subclass that creates a component together with an optional SPLR companion built from the
 * RECTATRN defaults. The ATRN combo offers AUTO, YES and NO, and its handler writes the chosen tag
 * to the component's ATRN parameter. CanCreateAirTurnVanes reads the combo to decide whether the
 * companion is built. CreateComponent validates and fills parameters, then connects the main
 * component to curNode and the companion to the main component. It creates both in one
 * MultiCreateOperate so they sit side by side in the branch. On modify the ATRN choice is locked.
 */
using System;
using System.Windows.Forms;

using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;
using Pelretec.PipeTransaction;
namespace Pelretec.HvacTransaction.HvacUI
{
	public class RECTSQBE : HvacComponentsBaseDialog
	{
		#region construction and distruction
		public RECTSQBE(OPNEMODEL openModel):base(openModel)
		{

		}

		#endregion

		#region override methods
		protected override void SetParticularDesignParm()
		{
			workedComponent.SetDesparamByDkey("BLEA",workedComponent.GetDesparamByDkey("BARR"));
		}
		protected override void InitForCreate()
		{
			base.InitForCreate();
			ComboBox aTRN = FindControlByName("ATRN") as ComboBox;
			// The handler is attached before the items are added, so setting SelectedIndex to 0
			// fires it and stores AUTO in ATRN at once.
			aTRN.SelectedIndexChanged += new EventHandler(ComboBox_SelectIndexChanged);
			aTRN.Items.Add(new ComboBoxItem("自动","AUTO"));
			aTRN.Items.Add(new ComboBoxItem("是","YES"));
			aTRN.Items.Add(new ComboBoxItem("否","NO"));
			aTRN.SelectedIndex = 0;
			// ANGL is fixed at 90 on the component rather than read from a control.
			workedComponent.SetDesparamByDkey("ANGL",90);
			FindControlByName("ALEA").Text = FindControlByName("AARR").Text;
		}

		protected override void InitForModify()
		{
			base.InitForModify();
			// Within this class the vane choice is used only during creation, so it is frozen for
			// an existing component.
			FindControlByName("ATRN").Enabled = false;
		}
		/// <summary>
		/// Replaces the base creation so that a second component can be created in the same
		/// operation. It returns without closing the dialog if validation or CanCreate fails.
		/// </summary>
		protected override void CreateComponent()
		{
			if(!AllControlValueIsValidate())
			{
				return;
			}
			if(!CanCreate())
			{
				return;
			}
			SetGenericDesignParm();

			SetParticularDesignParm();
			SetMaterialAndGauge();

			// Must follow the parameter setters, because CreateAirTurnVanes reads ALEA, BLEA,
			// AARR, MATL, GAUG and the thread values back from workedComponent.
			PipeComponent airTurnVanes = CreateAirTurnVanes();
			HvacConnectTransaction connect = new HvacConnectTransaction(workedComponent,curNode,false);
			connect.Connect();
			if(airTurnVanes!=null)
			{
				// The connection transaction is reused: ReSet aims it at the vanes with
				// workedComponent as their node, so the vanes attach to the new component and then
				// take its DirY.
				connect.ReSet(airTurnVanes,workedComponent,false);
				connect.Connect();
				airTurnVanes.DirY =workedComponent.DirY;
			}

			//建立构件
			MultiCreateOperate multCreateOperate = new MultiCreateOperate();

			// When curNode is the branch itself, the component goes at index 0 and the vanes at 1.
			// Otherwise both go right after curNode in its owning branch, so curNode at index 3
			// gives indexes 4 and 5.
			if(curNode.Type==PdmsTypeManager.BRAN)
			{
				multCreateOperate.Add(workedComponent,curNode,0);
				if(airTurnVanes!=null)
				{
					multCreateOperate.Add(airTurnVanes,curNode,1);
				}
			}
			else
			{
				Branch cntNode = curNode.Owner as Branch;
				int curNodeIndex = cntNode.SubObjects.IndexOf(curNode);
				multCreateOperate.Add(workedComponent,cntNode,curNodeIndex+1);
				if(airTurnVanes!=null)
				{
					multCreateOperate.Add(airTurnVanes,cntNode,curNodeIndex+2);
				}
			}
			if(CommonTransInterface.CreateMultiNode(multCreateOperate))
			{
				// When vanes exist they become the active node, since they are placed last.
				if(airTurnVanes!=null)
				{
                    CommonTransInterface.ActiveNode(airTurnVanes);
				}
				else
				{
					CommonTransInterface.ActiveNode(workedComponent);
				}
			}
			// The dialog closes whether or not CreateMultiNode succeeded.
			Close();
		}

		protected override bool MoreCheck()
		{
			DoubleTextBox radiTextBox = FindControlByName("RADI") as DoubleTextBox;
			
			// A zero or negative RADI is replaced by 3.0 rather than rejected; 3.0 is below the
			// 4.0 limit of the AUTO rule.
			if(radiTextBox.Value<=0)
			{
				radiTextBox.Value = 3.0;
			}
			return true;
		}
		#endregion

		#region private methods
		private void ComboBox_SelectIndexChanged(object sender, EventArgs e)
		{
			ComboBox cmb = sender as ComboBox;
			// SelectedIndex is -1 when nothing is selected, and then no parameter is written.
			if(cmb.SelectedIndex>=0)
			{
				workedComponent.SetDesparamByDkey("ATRN",(cmb.SelectedItem as ComboBoxItem).Tag.ToString());
			}
		}
		/// <summary>
		/// Returns null when no vanes are wanted. Otherwise it returns a new SPLR with the same
		/// owner as workedComponent, which is not yet created in the model.
		/// </summary>
		private PipeComponent CreateAirTurnVanes()
		{
			if(!CanCreateAirTurnVanes())
			{
				return null;
			}
			PipeComponent airTurnVanes = NodeObject.CreateInstance(PdmsTypeManager.SPLR) as PipeComponent;
			DefaultAttribute att = GetDefaultAttbyComponentName("RECTATRN");
			airTurnVanes.Spref = att.Spref;
			airTurnVanes.Lstube = att.Lstube;
			airTurnVanes.Owner = workedComponent.Owner;

			airTurnVanes.InitDesparam();
			airTurnVanes.SetDesparamByDkey("DESC",att.DESC);
			airTurnVanes.SetDesparamByDkey("SHAP",att.SHAP);
			airTurnVanes.SetDesparamByDkey("TYPE",att.TYPE);

			// Joint data for each end is looked up by the ARRJ and LEAJ control texts and stored
			// as separate size and joint parameters.
			EndJointType eType = HvacSpecManagger.Instance.GetEndJointType(FindControlByName("ARRJ").Text);
			airTurnVanes.SetDesparamByDkey("AJA",eType.SizeA);
			airTurnVanes.SetDesparamByDkey("AJB",eType.SizeB);
			airTurnVanes.SetDesparamByDkey("AJC",eType.SizeC);
			airTurnVanes.SetDesparamByDkey("AVAL",eType.SizeV);
			airTurnVanes.SetDesparamByDkey("ARRJ",eType.Joint);

			eType = HvacSpecManagger.Instance.GetEndJointType(FindControlByName("LEAJ").Text);
			airTurnVanes.SetDesparamByDkey("LJA",eType.SizeA);
			airTurnVanes.SetDesparamByDkey("LJB",eType.SizeB);
			airTurnVanes.SetDesparamByDkey("LJC",eType.SizeC);
			airTurnVanes.SetDesparamByDkey("LVAL",eType.SizeV);
			airTurnVanes.SetDesparamByDkey("LEAJ",eType.Joint);

			// The vanes' arrive and leave sizes both take workedComponent's ALEA and BLEA.
			double sizeA = workedComponent.GetDesparamByDkey("ALEA");
			double sizeB = workedComponent.GetDesparamByDkey("BLEA");
			airTurnVanes.SetDesparamByDkey("AARR",sizeA);
			airTurnVanes.SetDesparamByDkey("BARR",sizeB);
			airTurnVanes.SetDesparamByDkey("ALEA",sizeA);
			airTurnVanes.SetDesparamByDkey("BLEA",sizeB);
			airTurnVanes.SetDesparamByDkey("ANGL",90);
			airTurnVanes.SetDesparamByDkey("ATSI",40);

			airTurnVanes.SetDesparamByDkey("WKSF","TRUE");
			
			// LENG is taken from the main component's AARR; thread, material and gauge are copied
			// unchanged.
			airTurnVanes.SetDesparamByDkey("LENG",workedComponent.GetDesparamByDkey("AARR"));
			airTurnVanes.SetDesparamByDkey("ATHR",workedComponent.GetDesparamByDkey("ATHR"));
			airTurnVanes.SetDesparamByDkey("LTHR",workedComponent.GetDesparamByDkey("LTHR"));
			airTurnVanes.SetDesparamByDkey("MATL",workedComponent.GetDesparamByDkey("MATL"));
			airTurnVanes.SetDesparamByDkey("GAUG",workedComponent.GetDesparamByDkey("GAUG"));
			
			return airTurnVanes;
		}
		private bool CanCreateAirTurnVanes()
		{
			// Relies on a selected item, which InitForCreate provides by selecting index 0.
			string atrn = ((FindControlByName("ATRN") as ComboBox).SelectedItem as ComboBoxItem).Tag.ToString();
			if(atrn=="YES")
			{
				return true;
			}
			else if(atrn=="NO")
			{
				return false;
			}
			else
			{
				//自动
				double radi = (FindControlByName("RADI") as DoubleTextBox).Value;
				double brad = (FindControlByName("BRAD") as DoubleTextBox).Value;
				double aoff = (FindControlByName("AOFF") as DoubleTextBox).Value;
				double boff = (FindControlByName("BOFF") as DoubleTextBox).Value;
				double aext = (FindControlByName("AEXT") as DoubleTextBox).Value;
				double lext = (FindControlByName("LEXT") as DoubleTextBox).Value;
				
				// AUTO yields vanes only when RADI is below 4.0 and BRAD, AOFF, BOFF, AEXT and
				// LEXT are all exactly zero. Example: RADI 3 with all the others at 0 gives true,
				// while any nonzero offset or extension gives false.
				if(!(radi<4.0) || brad!=0 || aoff!=0 || boff!=0 || aext!=0 || lext!=0)
				{
					return false;
				}
			}
			return true;
		}
		#endregion
	}
}

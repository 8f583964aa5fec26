/*
 * Drives a tee's sizes from catalogue entries. Both create and modify mode store the owner
 * category of the current spec component, then list the main sizes parsed from the names of
 * sibling SCOM entries, plus a custom entry. Choosing a main size rebuilds the branch-size list.
 * Choosing a branch size either loads a catalogue component's parameters and locks the size
 * fields, or, for the custom entry, unlocks them and fills defaults. MoreCheck raises short
 * extensions, then asks for confirmation when AOFF falls outside ABRA/2 to LENG − ABRA/2.
 */
using System;
using System.Windows.Forms;

using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Design;
using Pelretec.Catalogue;
using Pelretec.FrameWork;

namespace Pelretec.HvacTransaction.HvacUI
{
	public class CIRCCSBT:HvacComponentsBaseDialog
	{
		/// <summary>
		/// This category's SubObjects supply both size lists. It must be set before
		/// InitMSizeComboBox runs, because both list builders loop over it.
		/// </summary>
		private Category m_CurCate;
		public CIRCCSBT(OPNEMODEL openModel):
			base(openModel)
		{
			
		}
		protected override void SetParticularDesignParm()
		{
		}

		protected override void InitForCreate()
		{
			base.InitForCreate();
			
			// If the owner is not a Category, the field becomes null and the size-list loop
			// throws.
			m_CurCate= workedComponent.GetScom().Owner as Category;
			InitMSizeComboBox();

		}

		protected override void InitForModify()
		{
			base.InitForModify();

			m_CurCate= workedComponent.GetScom().Owner as Category;

			InitMSizeComboBox();
		}
		/// <summary>
		/// The extension rules match the other dialogs: a value below the joint's SizeB is raised
		/// to it after a notice.
		/// </summary>
		protected override bool MoreCheck()
		{
			EndJointTextBox txbTempEndJoint=(FindControlByName("ARRJ") as EndJointTextBox);
			DoubleTextBox txbARRJ=(FindControlByName("AEXT") as DoubleTextBox);
			if(txbARRJ.Value<txbTempEndJoint.SizeB)
			{
				MessageBox.Show("根据所选入口型号，当Arrive Extension的值小于"+txbTempEndJoint.SizeB.ToString()+"时，\nArrive Extension的值将被设置为"+txbTempEndJoint.SizeB.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				txbARRJ.Value = txbTempEndJoint.SizeB;
			}
			txbTempEndJoint=(FindControlByName("LEAJ") as EndJointTextBox);
			DoubleTextBox txbLEAJ=(FindControlByName("LEXT") as DoubleTextBox);
			if(txbLEAJ.Value<txbTempEndJoint.SizeB)
			{
				MessageBox.Show("根据所选出口型号，当Leave Extension的值小于"+txbTempEndJoint.SizeB.ToString()+"时，\nLeave Extension的值将被设置为"+txbTempEndJoint.SizeB.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				txbLEAJ.Value = txbTempEndJoint.SizeB;
			}
			txbTempEndJoint=(FindControlByName("BJNT") as EndJointTextBox);
			DoubleTextBox txbBJNT=(FindControlByName("BEXT") as DoubleTextBox);
			if(txbBJNT.Value<txbTempEndJoint.SizeB)
			{
				MessageBox.Show("根据所选第三端出口型号，当Second Lext的值小于"+txbTempEndJoint.SizeB.ToString()+"时，\nSecond Lext的值将被设置为"+txbTempEndJoint.SizeB.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				txbBJNT.Value = txbTempEndJoint.SizeB;
			}
			double boffset=double.Parse(FindControlByName("AOFF").Text);
			double length=double.Parse(FindControlByName("LENG").Text);
			double BRANCH_P_H=double.Parse(FindControlByName("ABRA").Text);
			string message;
			// AOFF should lie between ABRA/2 and LENG − ABRA/2. For example, LENG 800 and ABRA 200
			// allow 100 to 700. Outside that range the user chooses: No fails the check, and Yes
			// continues.
			if(boffset>length-BRANCH_P_H/2)
			{
				message="三通长度太小，或者中心线到出口处的距离太大！\n是否继续？";
				DialogResult re=MessageBox.Show(message,"提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if(re==DialogResult.No)
					return false;
			}
			if(boffset<BRANCH_P_H/2)
			{
				message="三通长度太小，或者中心线到出口处的距离太小！\n是否继续？";
				DialogResult re=MessageBox.Show(message,"提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if(re==DialogResult.No)
					return false;
			}
			return true;
		}

		private void InitMSizeComboBox()
		{
			ComboBox cbxMSize=FindControlByName("MSIZE") as ComboBox;
			ComboBox cbxBSize=FindControlByName("BSIZE") as ComboBox;
			// The handlers are attached before any item is added, so selecting the index below
			// fires MSize_SelectedIndexChanged, which builds BSIZE in turn.
			cbxMSize.SelectedIndexChanged+=new EventHandler(MSize_SelectedIndexChanged);
			cbxBSize.SelectedIndexChanged+=new EventHandler(BSize_SelectedIndexChanged);

			foreach(NodeObject scom in m_CurCate.SubObjects)
			{
				if(scom.Type!=PdmsTypeManager.SCOM)
					continue;
				// Example: "/CSBTEEP400-200" becomes "400-200" and then "400". Names without "-"
				// are skipped, and a size already listed is not added again.
				string strSize=scom.Name.Replace("/CSBTEEP","");
				if(strSize.Contains("-"))
				{
					strSize=strSize.Remove(strSize.IndexOf("-"));
					if(!cbxMSize.Items.Contains(strSize))
						cbxMSize.Items.Add(strSize);
				}
			}
			// The custom entry is always the last item and is the default selection when no listed
			// size matches AARR.
			cbxMSize.Items.Add("自定义");
			double AARR=double.Parse(FindControlByName("AARR").Text);
			int index=cbxMSize.Items.Count-1;
			// The loop stops before the last item because the custom text is not numeric. Matching
			// uses exact double equality with AARR.
			for(int i=0;i<cbxMSize.Items.Count-1;i++)
			{
				if(double.Parse(cbxMSize.Items[i].ToString())==AARR)
				{
					index=i;
					break;
				}
			}
			cbxMSize.SelectedIndex=index;

		}

		private void InitBSizeComboBox()
		{
			// Example: a main size of 400 gives the prefix "/CSBTEEP400-". With the custom entry
			// selected, the prefix contains the custom text, and the test below branches on that.
			string str="/CSBTEEP"+FindControlByName("MSIZE").Text+"-";
			ComboBox cbxBSize=FindControlByName("BSIZE") as ComboBox;
			cbxBSize.Items.Clear();
			// Clearing the list fires the BSIZE handler with index -1, and that handler returns
			// early on a negative index.
			cbxBSize.SelectedIndex=-1;
			try
			{
				if(str.Contains("自定义"))
				{
					// The custom item carries a null tag, which routes the BSIZE handler to
					// InitControlValueByDefault.
					cbxBSize.Items.Add(new System.Windows.Forms.ComboBoxItem("自定义",null));
				}
				else
				{
					foreach(NodeObject scom in m_CurCate.SubObjects)
					{
						// Each item's text is the rest of the name after the prefix, such as
						// "200", and its tag is the catalogue entry itself.
						if(scom.Name.Contains(str))
							cbxBSize.Items.Add(new ComboBoxItem(scom.Name.Replace(str,""),scom));
					}
				}
				//修改模式下选中与当前支管尺寸相同的项
				double AARR=double.Parse(FindControlByName("ABRA").Text);
				// The first item is the default selection. In modify mode, the last item whose
				// text equals ABRA is chosen instead. The custom text fails double.Parse, so
				// control lands in the catch, which selects index 0.
				int i=0;
				if(OpenModel==OPNEMODEL.eMODIFY)
				{
					for(int j=0;j<cbxBSize.Items.Count;j++)
					{
						if(AARR==double.Parse((cbxBSize.Items[j] as ComboBoxItem).Desc))
						{
							i=j;
						}
					}
				}
				// Setting the index fires BSize_SelectedIndexChanged, which fills the fields from
				// the chosen item.
				cbxBSize.SelectedIndex=i;
			}
			catch(Exception)
			{
				cbxBSize.SelectedIndex=0;
			}
		}
		private void MSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			InitBSizeComboBox();
		}

		private void BSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				ComboBox cbx=sender as ComboBox;
				if(cbx.SelectedIndex<0)return;
				// A null tag marks the custom entry; any other tag is a catalogue component.
				object o=(cbx.SelectedItem as ComboBoxItem).Tag;
				if(o==null)
					InitControlValueByDefault();
				else
					InitControlValueByScom(o as Component);
			}
			catch(Exception ex)
			{
				// Errors from parsing or casting the parameters are reported here, not raised to
				// the caller.
				ErrorManager.Error(ex);
			}
		}
		/// <summary>
		/// Custom size: unlocks the size fields; in create mode also restores base defaults and
		/// derives the sizes from AARR, e.g. AARR 400 gives LENG 800, BRLE 100, WR 200.
		/// </summary>
		private void InitControlValueByDefault()
		{
			if(OpenModel==OPNEMODEL.eMODIFY)
			{
				EnableControl();
				return;
			}
			// Resetting through the base defaults first means the derived values below overwrite
			// whatever the previous catalogue selection had written.
			base.InitForCreate();
			//当选择自定义型號時，有關規格型號的控件可編輯
			EnableControl();
			double AARR=double.Parse(FindControlByName("AARR").Text);
			FindControlByName("LENG").Text=(AARR*2).ToString();
			FindControlByName("BRLE").Text=(AARR/4).ToString();
			FindControlByName("WR").Text=(AARR/2).ToString();

			//设置extension
			EndJointTextBox txbARRJ=(FindControlByName("ARRJ") as EndJointTextBox);
			// As on create, an extension is only prefilled when its joint is valid.
			if(txbARRJ.IsValid)
			{
				FindControlByName("AEXT").Text=txbARRJ.SizeB.ToString();
			}

			EndJointTextBox txbLEAJ=(FindControlByName("LEAJ") as EndJointTextBox);
			if(txbLEAJ.IsValid)
			{
				FindControlByName("LEXT").Text=txbLEAJ.SizeB.ToString();
			}

			EndJointTextBox txbBJNT=(FindControlByName("BJNT") as EndJointTextBox);
			if(txbBJNT.IsValid)
			{
				FindControlByName("BEXT").Text=txbBJNT.SizeB.ToString();
			}

		}
		/// <summary>
		/// Param is read as an ArrayList of boxed doubles. Items 0 to 4 hold AARR, ALEA, ABRA, AOFF
		/// and BRLE. Items 5, 7 and 9 are joint codes passed through DecodeFloat, and items 6, 8
		/// and 10 are the extensions.
		/// </summary>
		private void InitControlValueByScom(Component scom)
		{
			//设置三个端口的直径及相关参数
			double aarr=(double)((System.Collections.ArrayList)scom.Param)[0];
			double alea=(double)((System.Collections.ArrayList)scom.Param)[1];
			double abra=(double)((System.Collections.ArrayList)scom.Param)[2];
			double aoff=(double)((System.Collections.ArrayList)scom.Param)[3];
			double brle=(double)((System.Collections.ArrayList)scom.Param)[4];

			FindControlByName("AARR").Text=aarr.ToString();
			FindControlByName("ALEA").Text=alea.ToString();
			FindControlByName("ABRA").Text=abra.ToString();
			FindControlByName("BRLE").Text=brle.ToString();
			FindControlByName("AOFF").Text=aoff.ToString();

			// LENG is twice AOFF, so the branch offset stays at mid-length.
			FindControlByName("LENG").Text=(aoff*2).ToString();

			// Example: aarr 400, abra 200 and brle 100 give atan(100 / 300) = 18.43 degrees.
			FindControlByName("ANGL").Text=(Math.Atan((aarr-abra)/2/((aarr/2)+brle))*180/Math.PI).ToString();
			FindControlByName("AEXT").Text=((System.Collections.ArrayList)scom.Param)[6].ToString();
			FindControlByName("LEXT").Text=((System.Collections.ArrayList)scom.Param)[8].ToString();
			FindControlByName("BEXT").Text=((System.Collections.ArrayList)scom.Param)[10].ToString();
			FindControlByName("ARRJ").Text=StringOperations.DecodeFloat((double)((System.Collections.ArrayList)scom.Param)[5]).ToString();
			FindControlByName("LEAJ").Text=StringOperations.DecodeFloat((double)((System.Collections.ArrayList)scom.Param)[7]).ToString();
			FindControlByName("BJNT").Text=StringOperations.DecodeFloat((double)((System.Collections.ArrayList)scom.Param)[9]).ToString();
			FindControlByName("WR").Text=(aarr/2).ToString();
			// Catalogue values are locked until the custom entry is chosen again.
			DisableControl();

		}
		/// <summary>
		/// This toggles the same 17 controls as DisableControl, so the two lists must be kept in
		/// step.
		/// </summary>
		private void EnableControl()
		{
			FindControlByName("AARR").Enabled = true;
			FindControlByName("ALEA").Enabled = true;
			FindControlByName("ABRA").Enabled = true;
			FindControlByName("LENG").Enabled = true;
			FindControlByName("BRLE").Enabled = true;
			FindControlByName("AOFF").Enabled = true;

			FindControlByName("ANGL").Enabled = true;
			FindControlByName("AEXT").Enabled = true;
			FindControlByName("LEXT").Enabled = true;
			FindControlByName("BEXT").Enabled = true;
			FindControlByName("ARRJ").Enabled = true;
			FindControlByName("LEAJ").Enabled = true;
			FindControlByName("BJNT").Enabled = true;
			FindControlByName("WR").Enabled = true;

			FindControlByName("PREV").Enabled = true;
			FindControlByName("CHOOSE1").Enabled = true;
			FindControlByName("CHOOSE2").Enabled = true;
		}
		private void DisableControl()
		{

			FindControlByName("AARR").Enabled = false;
			FindControlByName("ALEA").Enabled = false;
			FindControlByName("ABRA").Enabled = false;
			FindControlByName("LENG").Enabled = false;
			FindControlByName("BRLE").Enabled = false;
			FindControlByName("AOFF").Enabled = false;

			FindControlByName("ANGL").Enabled = false;
			FindControlByName("AEXT").Enabled = false;
			FindControlByName("LEXT").Enabled = false;
			FindControlByName("BEXT").Enabled = false;
			FindControlByName("ARRJ").Enabled = false;
			FindControlByName("LEAJ").Enabled = false;
			FindControlByName("BJNT").Enabled = false;
			FindControlByName("WR").Enabled = false;

			FindControlByName("PREV").Enabled = false;
			FindControlByName("CHOOSE1").Enabled = false;
			FindControlByName("CHOOSE2").Enabled = false;
		}
	}
}

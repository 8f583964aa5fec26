/*
 * Builds and fills the dialog that creates or edits stiffener (STIF) components on rectangular
 * HVAC duct components, and lets the user place a whole set of them along one component in a
 * single batch. In create mode, InitForCreate looks up the spec item that matches the component's
 * section sizes. It fills the stiffener size fields from the STIFSIZES config nodes and shows the
 * required count in SREQ. The batch button runs CheckForOKSRbtn, which sets curNode and writes
 * SREQ, and then picks one of three creators by the component's decoded DESC. The RBEN and common
 * creators read the count back from SREQ, while CreatStifOnSQBE works out its own per-leg counts.
 * Each creator connects the new stiffeners to curNode and inserts them right after it in the
 * owning branch.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using Pelretec.Design;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.CommonTransaction;
using Pelretec.PipeTransaction;

namespace Pelretec.HvacTransaction.HvacUI
{
	/// <summary>
	/// 方形直管风管加劲肋界面
	/// </summary>
	public class RECTSTIF:HvacComponentsBaseDialog
	{
		/// <summary>
		/// Shape key passed to the spec lookups in InitForCreate and in all three creators;
		/// CheckForOKSRbtn uses the literal "RECT" instead.
		/// </summary>
		protected string m_STIFShape = "RECT";
		
		public RECTSTIF(OPNEMODEL openModel)
			:base(openModel)
		{

		}

		#region 虚函数的实现
		protected override void SetParticularDesignParm()
		{
			// curNode must already be a PipeComponent here; the four keys below are copied from it
			// unchanged.
			PipeComponent pipe = curNode as PipeComponent;
			workedComponent.SetDesparamByDkey("ARRJ", pipe.GetDesparamByDkey("ARRJ"));
			workedComponent.SetDesparamByDkey("LEAJ", pipe.GetDesparamByDkey("LEAJ"));
			workedComponent.SetDesparamByDkey("AVAL", pipe.GetDesparamByDkey("AVAL"));
			workedComponent.SetDesparamByDkey("LVAL", pipe.GetDesparamByDkey("LVAL"));
			// The stiffener's AARR and BARR both come from the ALEA and BLEA fields, so both of
			// its ends get the leave-end section, as in the batch creators; double.Parse throws on
			// non-numeric text.
			workedComponent.SetDesparamByDkey("AARR", double.Parse(FindControlByName("ALEA").Text));
			workedComponent.SetDesparamByDkey("BARR", double.Parse(FindControlByName("BLEA").Text));
			//设置数量
			ComboBox seg = FindControlByName("SEGS") as ComboBox;
			workedComponent.SetDesparamByDkey("SEGS", double.Parse(seg.Text));
			// Spref comes from the tag of the selected combo item, so an item must be selected
			// before this runs.
			workedComponent.Spref = (seg.SelectedItem as ComboBoxItem).Tag as ObjectId;
		}

		protected override void InitForCreate()
		{
			// The base initialisation runs first so that workedComponent and the controls exist
			// before they are filled below.
			base.InitForCreate();
			workedComponent.SetDesparamByDkey("WKSF", "TRUE");
			//初始化细分数量组合框
			InitSizeNumberComboBox();
			//给生成按钮右侧的按钮定位
			AdjustOKSRbtnPos();
			//初始化加固肋尺寸
			PipeComponent curPipe = curNode as PipeComponent;
			HvacSpecItem item = HvacSpecManagger.Instance.GetHvacSpecItem(m_STIFShape, curPipe.GetDesparamByDkey("AARR"),
									curPipe.GetDesparamByDkey("BARR"),
									curPipe.GetDesparamByDkey("ALEA"),
									curPipe.GetDesparamByDkey("BLEA"));
			// With no matching spec item, the stiffener size fields keep their defaults and SREQ
			// stays editable.
			if (item == null)
			{
				return;
			}
			XmlNodeList list = HvacUIFactory.Instance.HvacUIConfig.DocumentElement.SelectNodes("STIFSIZES/*");
			// Every STIFSIZES child whose SIZE equals the item's StifSize writes the three fields,
			// so if several match the last one wins, and if none match the fields are left
			// unchanged.
			foreach (XmlNode node in list)
			{
				if (double.Parse(node.Attributes["SIZE"].Value) == item.StifSize)
				{
					FindControlByName("BJA").Text = node.Attributes["STIFA"].Value;
					FindControlByName("BJB").Text = node.Attributes["STIFB"].Value;
					FindControlByName("BJC").Text = node.Attributes["STIFC"].Value;
				}
			}
			//更新加固肋数量和图形定位埋点位置上的长度极限值
			int stifNum = CalculateStifNum(item.MaxSpace);
			// SREQ is locked because its value is derived, and the RBEN and common creators later
			// read it back with int.Parse.
			FindControlByName("SREQ").Enabled = false;
			FindControlByName("SREQ").Text = stifNum.ToString();
			// Puts the first stiffener at an even split of the component length, e.g. LENG 3000
			// with 2 stiffeners gives 3000 / 3 = 1000.
			FindControlByName("LENG").Text = ((curNode as PipeComponent).GetDesparamByDkey("LENG") / (stifNum + 1)).ToString();
		}

		protected override void InitForModify()
		{
			// Modify mode does no spec lookup; the combo selection follows the SEGS value already
			// held by workedComponent.
			base.InitForModify();
			//初始化细分数量组合框
			InitSizeNumberComboBox();
			//给生成按钮右侧的按钮定位
			AdjustOKSRbtnPos();
		}

		/// <summary>
		/// 检查是否可以创建
		/// </summary>
		protected override bool CanCreate()
		{
			// On success, curNode is also set, because CheckForOKbtn stores the active object.
			return CheckForOKbtn();
		}

		/// <summary>
		/// 返回是否可以打开窗口
		/// 基类中什么也不干
		/// 派生类中如果有特殊条件应做修改
		/// </summary>
		/// <returns></returns>
		public override bool CanShowForm()
		{
			return CheckForOKbtn();
		}

		/// <summary>
		/// 检查是否可以点击生成按钮
		/// </summary>
		/// <returns></returns>
		protected virtual bool CheckForOKbtn()
		{
			// Accepts only a PipeComponent whose owner's owner is of HVAC type and whose decoded
			// SHAP is RECT or TRAN; the object is stored in curNode, which all later steps read.
			NodeObject activeObj = Pelretec.FrameWork.Application.Instance().ActiveObject;
			if (activeObj is PipeComponent && activeObj.Owner.Owner.Type == PdmsTypeManager.HVAC)
			{
				string shape = StringOperations.DecodeFloat((activeObj as PipeComponent).GetDesparamByDkey("SHAP")).ToString();
				if (shape != "RECT" && shape != "TRAN")
				{
					MessageBox.Show(this.Text + "只能在方形管件上才能创建！", "错误",
									MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				curNode = activeObj;
				return true;
			}
			else
			{
				MessageBox.Show(this.Text + "只能在管件上才能创建！", "错误",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// 检查是否可以点击批生成按钮
		/// </summary>
		/// <returns></returns>
		protected virtual bool CheckForOKSRbtn()
		{
			// Stricter than CheckForOKbtn: it rejects an existing STIF and accepts RECT only, not
			// TRAN. It also needs a spec item and a non-zero count, and asks the user to confirm
			// when the count is above 20.
			NodeObject activeObj = Pelretec.FrameWork.Application.Instance().ActiveObject;
			if (activeObj is PipeComponent && activeObj.Owner.Owner.Type == PdmsTypeManager.HVAC)
			{
				if (activeObj.Type == PdmsTypeManager.STIF)
				{
					MessageBox.Show("请点击“确定”按钮进行创建！", "提示",
									MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				string shape = StringOperations.DecodeFloat((activeObj as PipeComponent).GetDesparamByDkey("SHAP")).ToString();
				if (shape != "RECT")
				{
					MessageBox.Show(this.Text + "只能在方形管件上才能创建！", "错误",
									MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// curNode must be assigned before CalculateStifNum runs, because that method reads
				// its dimensions from curNode.
				curNode = activeObj;
				PipeComponent curPipe = curNode as PipeComponent;
				HvacSpecItem item = HvacSpecManagger.Instance.GetHvacSpecItem("RECT", curPipe.GetDesparamByDkey("AARR"),
									curPipe.GetDesparamByDkey("BARR"),
									curPipe.GetDesparamByDkey("ALEA"),
									curPipe.GetDesparamByDkey("BLEA"));
				if (item == null)
				{
					MessageBox.Show("未找到对应的规格，无法创建加固肋！", "错误",
									MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				int stifNum = CalculateStifNum(item.MaxSpace);
				// SREQ is written before the zero and over-20 checks, so it shows the count even
				// when creation is refused.
				FindControlByName("SREQ").Text = stifNum.ToString();
				if (stifNum == 0)
				{
					MessageBox.Show("所需加固肋的数量为0， 不需要创建加固肋！", "提示",
									MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				// The prompt appears only when the count is over 20, e.g. 21; answering No
				// cancels, and anything else goes on to creation.
				if (stifNum > 20 && DialogResult.No == MessageBox.Show("所需加固肋的数量大于20个，是否坚持创建？", "提示",
									MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
				{
					return false;
				}
				return true;
			}
			else
			{
				MessageBox.Show(this.Text + "只能在管件上才能创建！", "错误",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		#endregion

		/// <summary>
		/// 初始化数量组合框
		/// </summary>
		private void InitSizeNumberComboBox()
		{
			// The four items show the counts 1 to 4, and each is tagged with the ObjectId that
			// SetParticularDesignParm copies into Spref.
			ComboBox seg = FindControlByName("SEGS") as ComboBox;
			seg.Items.Add(new ComboBoxItem("1", new ObjectId(15194, 6069)));
			seg.Items.Add(new ComboBoxItem("2", new ObjectId(15194, 6068)));
			seg.Items.Add(new ComboBoxItem("3", new ObjectId(15194, 6067)));
			seg.Items.Add(new ComboBoxItem("4", new ObjectId(15194, 6065)));
			if (OpenModel == OPNEMODEL.eCREATE)
			{
				// Index 3 preselects the item shown as "4" when creating.
				seg.SelectedIndex = 3;
				return;
			}
			//修改时显示和工作组件中一样的细分符号
			double curSeg = workedComponent.GetDesparamByDkey("SEGS");
			foreach (object temp in seg.Items)
			{
				// Compares each item's ToString, parsed as a number, with SEGS; if nothing
				// matches, no item is selected.
				if (double.Parse(temp.ToString()) == curSeg)
				{
					seg.SelectedItem = temp;
				}
			}
		}

		/// <summary>
		/// 生成加固肋按钮的响应事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OKSRbtn_Click(object sender, EventArgs e)
		{
			try
			{
				// The form stays disabled during the batch, is enabled again on refusal or on any
				// exception, and is closed only after a creator succeeds.
				this.Enabled = false;
				if (!CheckForOKSRbtn())
				{
					this.Enabled = true;
					return;
				}
				// The decoded DESC picks the layout: SQBE and RBEN have their own geometry, and
				// every other type uses the straight or tapered interpolation.
				string parentType = StringOperations.DecodeFloat((curNode as PipeComponent).GetDesparamByDkey("DESC")).ToString();
				if (parentType == "SQBE")
				{
					CreatStifOnSQBE();
				}
				else if (parentType == "RBEN")
				{
					CreatStifOnRBEN();
				}
				else
				{
					CreatStifOnCommonComponent();
				}
				this.Close();
			}
			catch (Exception)
			{
				MessageBox.Show("批创建创建过程中出现异常！", "错误",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Enabled = true;
			}
		}

		/// <summary>
		/// 给生成按钮右侧的按钮重新定位并理清事件捆绑关系
		/// </summary>
		protected void AdjustOKSRbtnPos()
		{
			// Moves and widens the OKSR button. Only in create mode is the batch handler attached;
			// in modify mode the button is disabled.
			Control control = FindControlByName("OKSR");
			control.Top += 5;
			control.Left += 30;
			control.Width += 100;
			if (OpenModel == OPNEMODEL.eCREATE)
			{
				control.Click += new EventHandler(OKSRbtn_Click);
				return;
			}
			control.Enabled = false;
		}

		/// <summary>
		/// 根据最大间距值获得所需创建加固肋的数量
		/// </summary>
		/// <param name="maxSpace"></param>
		/// <returns></returns>
		protected int CalculateStifNum(double maxSpace)
		{
			// Count = floor(span / (maxSpace + 10)) when the span exceeds its threshold, and 0
			// otherwise. For example, a plain component with LENG 3000 and maxSpace 1240 gives
			// 3000 / 1250 = 2.4, so 2.
			int stifNum = 0;
			PipeComponent curPipe = curNode as PipeComponent;
			string parentType = StringOperations.DecodeFloat(curPipe.GetDesparamByDkey("DESC")).ToString();
			double bara = curPipe.GetDesparamByDkey("ALEA");
			double aarr = curPipe.GetDesparamByDkey("AARR");
			double thra = curPipe.GetDesparamByDkey("ATHR");
			double thrl = curPipe.GetDesparamByDkey("LTHR");
			if (parentType == "SQBE")
			{
				// The threshold uses half of AARR and ALEA plus the full ATHR and LTHR, but the
				// count divides the full sum. For example, 1000, 600, 200 and 200 give 1200 >
				// 1000, so the count is 2000 / 1010, giving 1.
				double tmpSpace = aarr / 2 + bara / 2 + thra + thrl;
				if (tmpSpace > maxSpace)
				{
					stifNum = (int)((aarr + thra + bara + thrl) / (maxSpace + 10));
				}
			}
			else if (parentType == "RBEN")
			{
				double angle = curPipe.GetDesparamByDkey("ANGL");
				double radius = curPipe.GetDesparamByDkey("RADI");
				double aext = curPipe.GetDesparamByDkey("AEXT");
				double lext = curPipe.GetDesparamByDkey("LEXT");
				// Arc length along the centreline radius (RADI + ALEA/2) plus both extensions. For
				// example, 90°, RADI 500 and ALEA 400 give 0.25 × 2π × 700 ≈ 1099.6.
				double totlength = angle / 360 * (2 * Math.PI * (radius + 0.5 * bara)) + (lext + aext);
				if (totlength > maxSpace)
				{
					stifNum = (int)(totlength / (maxSpace + 10));
				}
			}
			else
			{
				double length = curPipe.GetDesparamByDkey("LENG");
				if (length > maxSpace)
				{
					stifNum = (int)(length / (maxSpace + 10));
				}
			}
			return stifNum;
		}

		/// <summary>
		/// Treats the component as two legs, ALEA+ATHR and AARR+LTHR, and places stiffeners along
		/// each. It does not read SREQ; the per-leg counts come from the spec item's MaxSpace.
		/// </summary>
		protected void CreatStifOnSQBE()
		{
			PipeComponent curPipe = curNode as PipeComponent;
			double aarr = curPipe.GetDesparamByDkey("AARR");
			double barr = curPipe.GetDesparamByDkey("BARR");
			double bara = curPipe.GetDesparamByDkey("ALEA");
			double barb = curPipe.GetDesparamByDkey("BLEA");
			double thra = curPipe.GetDesparamByDkey("ATHR");
			double thrl = curPipe.GetDesparamByDkey("LTHR");
			double arrj = curPipe.GetDesparamByDkey("ARRJ");
			double leaj = curPipe.GetDesparamByDkey("LEAJ");
			double aval = curPipe.GetDesparamByDkey("AVAL");
			double lval = curPipe.GetDesparamByDkey("LVAL");
			double ang = curPipe.GetDesparamByDkey("BANG");
			double bjA = 0, bjB = 0, bjC = 0;
			HvacSpec hsp = HvacSpecManagger.Instance.ActiveHvacSpec;
			HvacSpecItem item = hsp.GetHvacSpecItem(m_STIFShape, aarr, barr, bara, barb);
			XmlNodeList list = HvacUIFactory.Instance.HvacUIConfig.DocumentElement.SelectNodes("STIFSIZES/*");
			foreach (XmlNode node in list)
			{
				if (double.Parse(node.Attributes["SIZE"].Value) == item.StifSize)
				{
					bjA = double.Parse(node.Attributes["STIFA"].Value);
					bjB = double.Parse(node.Attributes["STIFB"].Value);
					bjC = double.Parse(node.Attributes["STIFC"].Value);
				}
			}
			double arralength = bara + thra;
			double bararlength = aarr + thrl;
			// Both casts floor, e.g. legs of 800 and 2100 with MaxSpace 1000 give a long count of
			// 2100 / 1010 → 2 and a short count of 800 / 1010 → 0.
			int longLegCount = (int)(Math.Max(arralength, bararlength)/ (item.MaxSpace + 10));
			int shortLegCount = (int)(Math.Min(arralength, bararlength) / (item.MaxSpace + 10));
			int aarrstifNum = longLegCount;
			int bararstifNum = shortLegCount;
			// After the swap, aarrstifNum is the count for the AARR+LTHR leg and bararstifNum is
			// the count for the ALEA+ATHR leg; with equal legs both counts are the same.
			if (Math.Max(arralength, bararlength) == arralength)
			{
				aarrstifNum = shortLegCount;
				bararstifNum = longLegCount;
			}
			// The same id that the combo box pairs with "3", matching the SEGS 3 set on every
			// stiffener in this method.
			ObjectId spref = new ObjectId(15194, 6067);
			//在ARR端创建加固肋
			for (int i = 1;i <= aarrstifNum;i ++)
			{
				PipeComponent stifComp = NodeObject.CreateInstance(PdmsTypeManager.STIF) as PipeComponent;
				stifComp.Owner = curPipe.Owner;
				stifComp.Spref = spref;
				stifComp.Lstube = DefaultAtt.Lstube;
				stifComp.InitDesparam();
				stifComp.SetDesparamByDkey("DESC", DefaultAtt.DESC);
				stifComp.SetDesparamByDkey("SHAP", DefaultAtt.SHAP);
				stifComp.SetDesparamByDkey("TYPE", DefaultAtt.TYPE);
				stifComp.SetDesparamByDkey("WKSF", "TRUE");
				stifComp.SetDesparamByDkey("AARR", bara);
				stifComp.SetDesparamByDkey("BARR", barb);
				stifComp.SetDesparamByDkey("ALEA", bara);
				stifComp.SetDesparamByDkey("BLEA", barb);
				// The spacing is floored before it is multiplied. For example, a 2100 leg with 2
				// stiffeners gives 700 and then 1400.
				stifComp.SetDesparamByDkey("LENG", (int)(bararlength / (aarrstifNum + 1)) * i);
				stifComp.SetDesparamByDkey("SEGS", 3);
				stifComp.SetDesparamByDkey("AOFF", -thra / 2);
				stifComp.SetDesparamByDkey("BJA", bjA);
				stifComp.SetDesparamByDkey("BJB", bjB);
				stifComp.SetDesparamByDkey("BJC", bjC);
				stifComp.SetDesparamByDkey("ARRJ", arrj);
				stifComp.SetDesparamByDkey("LEAJ", leaj);
				stifComp.SetDesparamByDkey("AVAL", aval);
				stifComp.SetDesparamByDkey("LVAL", lval);
				stifComp.SetDesparamByDkey("ABRA", Math.Round(bara + thra));
				stifComp.SetDesparamByDkey("BBRA", Math.Round(barb));
				stifComp.SetDesparamByDkey("MATL", hsp.SheetMaterial);
				// Connect runs before insertion. The index is taken from curNode's current
				// position on each pass, so the stiffeners end up directly after it in order i.
				HvacConnectTransaction trans = new HvacConnectTransaction(stifComp, curNode, false);
				trans.Connect();
				Branch parentBranch = curNode.Owner as Branch;
				CommonTransInterface.InsertNodeByIndex(stifComp, parentBranch, parentBranch.SubObjects.IndexOf(curNode) + i, true);
			}
			//在BARR端创建加固肋
			double index = (int)(bararlength / (aarrstifNum + 1)) * aarrstifNum;
			for (int i = 1;i <= bararstifNum;i ++)
			{
				PipeComponent stifComp = NodeObject.CreateInstance(PdmsTypeManager.STIF) as PipeComponent;
				stifComp.Owner = curPipe.Owner;
				stifComp.Spref = spref;
				stifComp.Lstube = DefaultAtt.Lstube;
				stifComp.InitDesparam();
				stifComp.SetDesparamByDkey("DESC", DefaultAtt.DESC);
				stifComp.SetDesparamByDkey("SHAP", DefaultAtt.SHAP);
				stifComp.SetDesparamByDkey("TYPE", DefaultAtt.TYPE);
				stifComp.SetDesparamByDkey("WKSF", "TRUE");
				stifComp.SetDesparamByDkey("AARR", bara);
				stifComp.SetDesparamByDkey("BARR", barb);
				stifComp.SetDesparamByDkey("ALEA", bara);
				stifComp.SetDesparamByDkey("BLEA", barb);
				stifComp.SetDesparamByDkey("SEGS", 3);
				stifComp.SetDesparamByDkey("ANGL", 90);
				stifComp.SetDesparamByDkey("BANG", ang);
				stifComp.SetDesparamByDkey("BJA", bjA);
				stifComp.SetDesparamByDkey("BJB", bjB);
				stifComp.SetDesparamByDkey("BJC", bjC);
				stifComp.SetDesparamByDkey("ARRJ", arrj);
				stifComp.SetDesparamByDkey("LEAJ", leaj);
				stifComp.SetDesparamByDkey("AVAL", aval);
				stifComp.SetDesparamByDkey("LVAL", lval);
				// Sets LENG to the midpoint of the part of the leg left beyond index, plus bjB/4;
				// for example, index 1400, leg 2100 and bjB 40 give 1400 + 350 + 10 = 1760.
				stifComp.SetDesparamByDkey("LENG", index + (bararlength - index)/2 + bjB/4);
				stifComp.SetDesparamByDkey("ABRA", bararlength - index - bjB/2);
				stifComp.SetDesparamByDkey("BBRA", barr);
				// Spaces the stiffeners evenly across the other leg, measured from ALEA/2, using
				// the same floored spacing as the first loop.
				stifComp.SetDesparamByDkey("AOFF", bara/2 - (int)(arralength / (bararstifNum + 1)) * i);
				stifComp.SetDesparamByDkey("MATL", hsp.SheetMaterial);
				HvacConnectTransaction trans = new HvacConnectTransaction(stifComp, curNode, false);
				trans.Connect();
				Branch parentBranch = curNode.Owner as Branch;
				// The offset aarrstifNum puts these stiffeners after the ones from the first loop.
				CommonTransInterface.InsertNodeByIndex(stifComp, parentBranch, parentBranch.SubObjects.IndexOf(curNode) + aarrstifNum + i, true);
			}
		}

		protected void CreatStifOnRBEN()
		{
			// Relies on SREQ having been filled by CheckForOKSRbtn just before this call.
			int stifNum = int.Parse(FindControlByName("SREQ").Text);
			PipeComponent curPipe = curNode as PipeComponent;
			double aarr = curPipe.GetDesparamByDkey("AARR");
			double barr = curPipe.GetDesparamByDkey("BARR");
			double bara = curPipe.GetDesparamByDkey("ALEA");
			double barb = curPipe.GetDesparamByDkey("BLEA");
			double angle = curPipe.GetDesparamByDkey("ANGL");
			double arrj = curPipe.GetDesparamByDkey("ARRJ");
			double leaj = curPipe.GetDesparamByDkey("LEAJ");
			double aval = curPipe.GetDesparamByDkey("AVAL");
			double lval = curPipe.GetDesparamByDkey("LVAL");
			double radius = curPipe.GetDesparamByDkey("RADI");
			double lext = curPipe.GetDesparamByDkey("LEXT");
			double bjA = 0, bjB = 0, bjC = 0;
			HvacSpec hsp = HvacSpecManagger.Instance.ActiveHvacSpec;
			HvacSpecItem item = hsp.GetHvacSpecItem(m_STIFShape, aarr, barr, bara, barb);
			XmlNodeList list = HvacUIFactory.Instance.HvacUIConfig.DocumentElement.SelectNodes("STIFSIZES/*");
			foreach (XmlNode node in list)
			{
				if (double.Parse(node.Attributes["SIZE"].Value) == item.StifSize)
				{
					bjA = double.Parse(node.Attributes["STIFA"].Value);
					bjB = double.Parse(node.Attributes["STIFB"].Value);
					bjC = double.Parse(node.Attributes["STIFC"].Value);
				}
			}
			for (int i = 1; i <= stifNum; i++)
			{
				PipeComponent stifComp = NodeObject.CreateInstance(PdmsTypeManager.STIF) as PipeComponent;
				stifComp.Owner = curPipe.Owner;
				stifComp.Spref = DefaultAtt.Spref;
				stifComp.Lstube = DefaultAtt.Lstube;
				stifComp.InitDesparam();
				stifComp.SetDesparamByDkey("DESC", DefaultAtt.DESC);
				stifComp.SetDesparamByDkey("SHAP", DefaultAtt.SHAP);
				stifComp.SetDesparamByDkey("TYPE", DefaultAtt.TYPE);
				stifComp.SetDesparamByDkey("WKSF", "TRUE");
				stifComp.SetDesparamByDkey("AARR", bara);
				stifComp.SetDesparamByDkey("BARR", barb);
				stifComp.SetDesparamByDkey("ALEA", bara);
				stifComp.SetDesparamByDkey("BLEA", barb);
				stifComp.SetDesparamByDkey("ABRA", bara);
				stifComp.SetDesparamByDkey("BBRA", barb);
				stifComp.SetDesparamByDkey("SEGS", 4);
				stifComp.SetDesparamByDkey("BJA", bjA);
				stifComp.SetDesparamByDkey("BJB", bjB);
				stifComp.SetDesparamByDkey("BJC", bjC);
				stifComp.SetDesparamByDkey("ARRJ", arrj);
				stifComp.SetDesparamByDkey("LEAJ", leaj);
				stifComp.SetDesparamByDkey("AVAL", aval);
				stifComp.SetDesparamByDkey("LVAL", lval);
				stifComp.SetDesparamByDkey("MATL", hsp.SheetMaterial);

				// Divides the bend angle evenly, e.g. 90° with 2 stiffeners gives 30° and 60°;
				// ANGL stays in degrees and only the local value is turned into radians.
				double angle2 = i * angle / (stifNum + 1);
				stifComp.SetDesparamByDkey("ANGL", angle2);
				angle2 = angle2 / 180 * Math.PI;
				// With R = RADI + ALEA/2, the product 2R·sin(θ/2)·sin((π−θ)/2) reduces to R·sin θ;
				// for example, R 700 at 30° gives 350, plus LEXT.
				stifComp.SetDesparamByDkey("LENG", 2 * (radius + 0.5 * bara) * Math.Sin(angle2 / 2) * Math.Sin((Math.PI - angle2) / 2) + lext);
				// Reduces to −R(1 − cos θ); for example, R 700 at 30° gives about −93.8.
				stifComp.SetDesparamByDkey("AOFF", -2 * (radius + 0.5 * bara) * Math.Sin(angle2 / 2) * Math.Cos((Math.PI - angle2) / 2));
				HvacConnectTransaction trans = new HvacConnectTransaction(stifComp, curNode, false);
				trans.Connect();
				Branch parentBranch = curNode.Owner as Branch;
				CommonTransInterface.InsertNodeByIndex(stifComp, parentBranch, parentBranch.SubObjects.IndexOf(curNode) + i, true);
			}
		}

		/// <summary>
		/// Places stiffeners evenly along LENG and interpolates their section and offsets between
		/// the two ends over the body length LENG − AEXT − LEXT.
		/// </summary>
		protected void CreatStifOnCommonComponent()
		{
			int stifNum = int.Parse(FindControlByName("SREQ").Text);
			PipeComponent curPipe = curNode as PipeComponent;
			double aarr = curPipe.GetDesparamByDkey("AARR");
			double barr = curPipe.GetDesparamByDkey("BARR");
			double bara = curPipe.GetDesparamByDkey("ALEA");
			double barb = curPipe.GetDesparamByDkey("BLEA");
			double leng = curPipe.GetDesparamByDkey("LENG");
			double ang = curPipe.GetDesparamByDkey("ANGL");
			double bang = curPipe.GetDesparamByDkey("BANG");
			double aoff = curPipe.GetDesparamByDkey("AOFF");
			double boff = curPipe.GetDesparamByDkey("BOFF");
			double aext = curPipe.GetDesparamByDkey("AEXT");
			double lext = curPipe.GetDesparamByDkey("LEXT");
			double arrj = curPipe.GetDesparamByDkey("ARRJ");
			double leaj = curPipe.GetDesparamByDkey("LEAJ");
			double aval = curPipe.GetDesparamByDkey("AVAL");
			double lval = curPipe.GetDesparamByDkey("LVAL");
			// If LENG equals AEXT + LEXT, this is zero, and the ratios below become infinite or
			// NaN.
			double length = leng - aext - lext;
			double bjA = 0, bjB = 0, bjC = 0;
			HvacSpec hsp = HvacSpecManagger.Instance.ActiveHvacSpec;
			HvacSpecItem item = hsp.GetHvacSpecItem(m_STIFShape, aarr, barr, bara, barb);
			XmlNodeList list = HvacUIFactory.Instance.HvacUIConfig.DocumentElement.SelectNodes("STIFSIZES/*");
			foreach (XmlNode node in list)
			{
				if (double.Parse(node.Attributes["SIZE"].Value) == item.StifSize)
				{
					bjA = double.Parse(node.Attributes["STIFA"].Value);
					bjB = double.Parse(node.Attributes["STIFB"].Value);
					bjC = double.Parse(node.Attributes["STIFC"].Value);
				}
			}
			for (int i = 1; i <= stifNum; i ++)
			{
				// The spacing is floored before it is multiplied. For example, LENG 1000 with 2
				// stiffeners gives 333 and then 666.
				int curLength = (int)(leng / (stifNum + 1)) * i;
				PipeComponent stifComp = NodeObject.CreateInstance(PdmsTypeManager.STIF) as PipeComponent;
				stifComp.Owner = curPipe.Owner;
				stifComp.Spref = DefaultAtt.Spref;
				stifComp.Lstube = DefaultAtt.Lstube;
				stifComp.InitDesparam();
				stifComp.SetDesparamByDkey("DESC", DefaultAtt.DESC);
				stifComp.SetDesparamByDkey("SHAP", DefaultAtt.SHAP);
				stifComp.SetDesparamByDkey("TYPE", DefaultAtt.TYPE);
				stifComp.SetDesparamByDkey("WKSF", "TRUE");
				stifComp.SetDesparamByDkey("AARR", bara);
				stifComp.SetDesparamByDkey("BARR", barb);
				stifComp.SetDesparamByDkey("ALEA", bara);
				stifComp.SetDesparamByDkey("BLEA", barb);
				stifComp.SetDesparamByDkey("LENG", curLength);
				stifComp.SetDesparamByDkey("SEGS", 4);
				stifComp.SetDesparamByDkey("ANGL", ang);
				stifComp.SetDesparamByDkey("BANG", bang);
				stifComp.SetDesparamByDkey("BJA", bjA);
				stifComp.SetDesparamByDkey("BJB", bjB);
				stifComp.SetDesparamByDkey("BJC", bjC);
				stifComp.SetDesparamByDkey("ARRJ", arrj);
				stifComp.SetDesparamByDkey("LEAJ", leaj);
				stifComp.SetDesparamByDkey("AVAL", aval);
				stifComp.SetDesparamByDkey("LVAL", lval);
				stifComp.SetDesparamByDkey("MATL", hsp.SheetMaterial);
				// Scales AOFF and BOFF by the negated position fraction; for example, LEXT 0,
				// position 1000 and body 3000 give −aoff/3.
				stifComp.SetDesparamByDkey("AOFF", Math.Round(aoff * ((lext - curLength) / length)));
				stifComp.SetDesparamByDkey("BOFF", Math.Round(boff * ((lext - curLength) / length)));
				// Moves linearly from ALEA to AARR. For example, ALEA 400 and AARR 600 at one
				// third give 466.67, which rounds to 467.
				stifComp.SetDesparamByDkey("ABRA", Math.Round(bara + (aarr - bara) * ((curLength - lext) / length)));
				stifComp.SetDesparamByDkey("BBRA", Math.Round(barb + (barr - barb) * ((curLength - lext) / length)));
				HvacConnectTransaction trans = new HvacConnectTransaction(stifComp, curNode, false);
				trans.Connect();
				Branch curBranch = curNode.Owner as Branch;
				CommonTransInterface.InsertNodeByIndex(stifComp, curBranch, curBranch.SubObjects.IndexOf(curNode) + i, true);
			}
		}
	}
}

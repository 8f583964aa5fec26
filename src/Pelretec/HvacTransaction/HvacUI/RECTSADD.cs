/*
 * Sets up a dialog for a component placed on a host that passes the base sub-component check. On
 * create it proposes equal ABRA and BBRA from the smaller nonzero of ALEA and BLEA, capped at 600,
 * and fills a preset size combo whose selection copies fixed pairs into those boxes. The stored
 * AOFF is the AOFF box plus half of ABRA, and modify subtracts that half again for display. Host
 * joints and values are copied on create only.
 */
using System;
using System.Windows.Forms;
using Pelretec.FrameWork;
using Pelretec.Design.Pipe;
using Pelretec.Design;

namespace Pelretec.HvacTransaction.HvacUI
{
    public class RECTSADD : HvacComponentsBaseDialog
    {
        public RECTSADD(OPNEMODEL openModel)
            : base(openModel)
        {

        }

		protected override void SetParticularDesignParm()
		{
			// AARR and BARR copy the ALEA and BLEA boxes so arrive and leave sizes match.
			workedComponent.SetDesparamByDkey("AARR", double.Parse(FindControlByName("ALEA").Text));
			workedComponent.SetDesparamByDkey("BARR", double.Parse(FindControlByName("BLEA").Text));
			// The AOFF box 250 with ABRA 200 stores 350; InitForModify reverses this shift.
			workedComponent.SetDesparamByDkey("AOFF", double.Parse(FindControlByName("AOFF").Text)+double.Parse(FindControlByName("ABRA").Text)/2);
			// On modify the stored joint and value keys are left as they are.
			if (OpenModel == OPNEMODEL.eCREATE)
			{
				PipeComponent pc = curNode as PipeComponent;
				workedComponent.SetDesparamByDkey("ARRJ", pc.GetDesparamByDkey("ARRJ"));
				workedComponent.SetDesparamByDkey("LEAJ", pc.GetDesparamByDkey("LEAJ"));
				workedComponent.SetDesparamByDkey("AVAL", pc.GetDesparamByDkey("AVAL"));
				workedComponent.SetDesparamByDkey("LVAL", pc.GetDesparamByDkey("LVAL"));
			}
		}

		protected override void InitForCreate()
		{
			base.InitForCreate();

			double a = double.Parse(FindControlByName("ALEA").Text);
			double b = double.Parse(FindControlByName("BLEA").Text);
			// ALEA 800 and BLEA 500 give 500. If one side is zero the minimum is zero, so the
			// other side, capped, is used and WR becomes half of it: ALEA 0 and BLEA 400 give 400
			// and WR 200.
			double sa = Math.Min(Math.Min(a, b), 600);
			if (sa == 0)
			{
				if (a == 0)
				{
					sa = Math.Min(b, 600);
					FindControlByName("WR").Text = (b / 2).ToString();
				}
				else
				{
					sa = Math.Min(a, 600);
					FindControlByName("WR").Text = (a / 2).ToString();
				}
			}
			FindControlByName("ABRA").Text = sa.ToString();
			FindControlByName("BBRA").Text = sa.ToString();
			InitSSizeComboBox();
		}

		protected override void InitForModify()
		{
			base.InitForModify();
			InitSSizeComboBox();
			// Stored AOFF 350 with ABRA 200 shows 250, the value entered on create.
			FindControlByName("AOFF").Text = ((workedComponent.GetDesparamByDkey("AOFF") - workedComponent.GetDesparamByDkey("ABRA") / 2)).ToString();
		}

		protected override bool CanCreate()
		{
			return CheckForSubComponent();
		}

		public override bool CanShowForm()
		{
			return CheckForSubComponent();
		}

		private void InitSSizeComboBox()
		{
			ComboBox ssizecb = FindControlByName("SSIZE") as ComboBox;
			// The first entry carries the pair 0,0 and is the fallback when no preset matches.
			ssizecb.Items.Add(new ComboBoxItem("自定义", new int[] { 0, 0 }));
			ssizecb.Items.Add(new ComboBoxItem("100x100", new int[] { 100, 100 }));
			ssizecb.Items.Add(new ComboBoxItem("150x150", new int[] { 150, 150 }));
			ssizecb.Items.Add(new ComboBoxItem("200x150", new int[] { 200, 150 }));
			ssizecb.Items.Add(new ComboBoxItem("200x200", new int[] { 200, 200 }));
			ssizecb.Items.Add(new ComboBoxItem("300x200", new int[] { 300, 200 }));
			ssizecb.Items.Add(new ComboBoxItem("300x250", new int[] { 300, 250 }));
			ssizecb.Items.Add(new ComboBoxItem("300x300", new int[] { 300, 300 }));
			ssizecb.Items.Add(new ComboBoxItem("400x350", new int[] { 400, 350 }));
			ssizecb.Items.Add(new ComboBoxItem("400x400", new int[] { 400, 400 }));
			ssizecb.Items.Add(new ComboBoxItem("450x350", new int[] { 450, 350 }));
			ssizecb.Items.Add(new ComboBoxItem("450x450", new int[] { 450, 450 }));
			ssizecb.Items.Add(new ComboBoxItem("500x500", new int[] { 500, 500 }));
			ssizecb.Items.Add(new ComboBoxItem("600x400", new int[] { 600, 400 }));
			ssizecb.Items.Add(new ComboBoxItem("600x600", new int[] { 600, 600 }));

			double aa = double.Parse(FindControlByName("ABRA").Text);
			double bb = double.Parse(FindControlByName("BBRA").Text);
			int index = 0;
			// Picks the preset whose pair equals the ABRA and BBRA boxes: 200 and 150 select
			// 200x150; anything else keeps index 0.
			for (int i = 0; i < ssizecb.Items.Count; i++)
			{
				int[] sabt = (int[])(ssizecb.Items[i] as ComboBoxItem).Tag;
				if (sabt[0] == aa && sabt[1] == bb)
				{
					index = i;
					break;
				}
			}
			ssizecb.SelectedIndex = index;
			// The handler is attached after SelectedIndex is set, so the initial selection does
			// not overwrite the boxes.
			ssizecb.SelectedIndexChanged += new EventHandler(SSize_SelectedIndexChanged);
		}

		void SSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox ssizecb = sender as ComboBox;
			// Index 0 or no selection leaves the boxes as typed; any preset writes its pair into
			// ABRA and BBRA.
			if (ssizecb.SelectedIndex <= 0)
			{
				return;
			}
			int[] sabt = (int[])(ssizecb.SelectedItem as ComboBoxItem).Tag;
			FindControlByName("ABRA").Text = sabt[0].ToString();
			FindControlByName("BBRA").Text = sabt[1].ToString();
		}
    }
}

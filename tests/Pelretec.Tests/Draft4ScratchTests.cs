using System.Windows.Forms;
using Pelretec.Draft.DraftModifySpec;
using Pelretec.Draft.Specification;
using Xunit;

namespace Pelretec.Tests
{
    [Collection("Application")]
    public class Draft4ScratchTests
    {
        [Fact]
        public void A_LayoutControl()
        {
            Pelretec.Layout.LayoutDesigner.LayoutDesignControl c = new Pelretec.Layout.LayoutDesigner.LayoutDesignControl();
            System.Console.WriteLine("B64=" + c.ToBase64String());
        }
        [Fact]
        public void B_IsoContent()
        {
            DraftSpec spec = new DraftSpec();
            IsoContentForm f = new IsoContentForm();
            f.Spec = spec; f.UpdatePage(); f.UpdateSpec();
            PlanContentForm g = new PlanContentForm();
            g.Spec = spec; g.UpdatePage(); g.UpdateSpec();
        }
        [Fact]
        public void PlanSpecFormWritesBack()
        {
            DraftSpec spec = new DraftSpec();
            spec.PlanContent = new PlanContent();
            spec.PlanContent.WeldScale = 2.5;
            spec.PlanContent.PlanType = PlanType.ePipeLocation;
            DraftSpecForm form = DraftSpecForm.CreatePlanForm(spec);
            form.Shown += delegate { ((Button)form.Controls.Find("button_OK", true)[0]).PerformClick(); };
            DialogResult r = form.ShowDialog();
            Assert.Equal(DialogResult.OK, r);
            System.Console.WriteLine("LAYOUT=" + spec.DraftLayoutBase64String);
            Assert.Equal(2.5, spec.PlanContent.WeldScale);
            Assert.Equal(PlanType.ePipeLocation, spec.PlanContent.PlanType);
            Assert.False(string.IsNullOrEmpty(spec.DraftLayoutBase64String));
        }
    }
}

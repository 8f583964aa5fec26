using System.Windows.Forms;
using Pelretec.Forms;
using Pelretec.FrameWork;
using Xunit;

namespace Pelretec.Tests
{
    /// <summary>
    /// QATT on the node selected in the navigation tree: the command (002 QueryAttribute) sends
    /// EditAttribute, 011's handler shows the project window's property editor on the node.
    /// Rename to .cs when 011's PelretecMessageHander.cs and ProjectWindowUI.cs are in the build.
    /// </summary>
    public partial class NodeTransactionTests
    {
        [Fact]
        public void QattShowsTheSelectedNodeInThePropertyEditor()
        {
            NodeObject site = Create("SITE", "/S1", m_world);
            m_module.SetSelectNodes(site);

            new Pelretec.RegisterCommand.RegisterCommonCommand().QueryAttribute();

            Form mainForm = m_module.Owner.MainForm as Form;
            try
            {
                PropertyEditer editor = null;
                foreach (Form form in mainForm.OwnedForms)
                {
                    if (form is PropertyEditer)
                    {
                        editor = form as PropertyEditer;
                    }
                }
                Assert.NotNull(editor);
                Assert.True(editor.Visible);
                PropertyGrid grid = null;
                foreach (Control control in editor.Controls.Find("m_propertyGrid", true))
                {
                    grid = control as PropertyGrid;
                }
                Assert.Single(grid.SelectedObjects);
                NodeObject shown = (NodeObject)grid.SelectedObjects[0];
                Assert.NotSame(site, shown);
                Assert.Equal(site.Id, shown.Id);
                Assert.Equal("/S1", shown.Name);
            }
            finally
            {
                mainForm.Dispose();
            }
        }
    }
}

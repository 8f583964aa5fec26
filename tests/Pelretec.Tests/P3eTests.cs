using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Pelretec.Design;
using Pelretec.Design.Equip;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.P3e;
using Xunit;
using Application = Pelretec.FrameWork.Application;
using CadHost = Autodesk.AutoCAD.Host.Host;
using Module = Pelretec.FrameWork.Module;
using static Pelretec.Tests.CatalogueData;

namespace Pelretec.Tests
{
    /// <summary>
    /// P3eManager (035): the schedule read from the scheduling database's SQL Server (its
    /// stand-in, stubs/P6Server, on a free port of this machine) and the design nodes named like
    /// its tasks shown in the model at the time chosen.
    /// </summary>
    [Collection("Application")]
    public class P3eTests
    {
        static P3eTests()
        {
            CadHost.LoadCommands(typeof(DaldaZo.InitPelretecProject).Assembly);
        }

        /// <summary>An equipment of the name given saved under the zone; its box.</summary>
        private static GTDesBox SaveEquipment(Module desi, Zone zone, string strName, double x)
        {
            Equipment equipment = new Equipment();
            equipment.Name = strName;
            GTDesBox box = new GTDesBox();
            box.Xlength = box.Ylength = box.Zlength = 100;
            equipment.AddSub(box);
            box.SetPos(new GePoint3d(x, 0, 0));
            Save(desi, equipment, zone);
            return box;
        }

        /// <summary>Whether the box's node is drawn in the host's drawing.</summary>
        private static bool Drawn(GTDesBox box)
        {
            return Application.DocumentManager.CurrentDocument.GraphicSpace.GetEntityForLeafElement(box.GetFullName()) != null;
        }

        /// <summary>
        /// A pump and a tank saved; the schedule, on the stand-in, with the pump's task ending on
        /// 10 March and the tank's on 20 March; the time control's range and time as given; the
        /// P3eManager command answered through its login dialog. The action gets the schedule's
        /// form and the two boxes.
        /// </summary>
        private static void WithScheduleForm(DateTime start, DateTime end, DateTime current, Action<P3ecProjectForm, GTDesBox, GTDesBox> action)
        {
            using (SamProject project = new SamProject(SamProject.Design))
            {
                Zone zone = DesignFormTests.SaveZone(project);
                Module desi = zone.GetModule();
                GTDesBox pump = SaveEquipment(desi, zone, "/PUMP-1", 0);
                GTDesBox tank = SaveEquipment(desi, zone, "/TANK-1", 5000);
                if (Application.DocumentManager.CurrentDocument == null)
                {
                    Application.DocumentManager.CreateModelDocument();
                }

                // the schedule: a project, its WBS with a sub-WBS, and the two tasks
                string strDb = Path.Combine(project.Root, "p6.db");
                using (P6Server.TdsServer server = new P6Server.TdsServer(strDb, 0))
                {
                    server.Start();
                    using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + strDb))
                    {
                        connection.Open();
                        SQLiteCommand command = connection.CreateCommand();
                        command.CommandText = "insert into PROJECT values (1, null, 'PLANT');"
                            + "insert into PROJWBS values (10, 1, null, 'PLANT', '装置');"
                            + "insert into PROJWBS values (11, 1, 10, 'EQ', '设备安装');"
                            + "insert into TASK values (100, 11, 'A100', '/PUMP-1', '2026-03-01 08:00:00', '2026-03-10 17:00:00');"
                            + "insert into TASK values (101, 11, 'A110', '/TANK-1', '2026-03-05 08:00:00', '2026-03-20 17:00:00');";
                        command.ExecuteNonQuery();
                    }
                    TimeConfig time = P3eConfig.Instance.TimeConfig;
                    time.StartDataTime = start;
                    time.EndDataTime = end;
                    time.CurDataTime = current;
                    time.TimeSpan = 1;
                    time.TimeUnit = TimeUnit.Day;

                    Dialogs.WithDialog<Pelretec.P3e.LoginForm>(() => Assert.True(CadHost.RunCommand("P3eManager")), login =>
                    {
                        login.DbType = "MsSQL";
                        login.ServiceName = "127.0.0.1," + server.Port;
                        login.DbName = "P6";
                        login.UserName = "planner";
                        login.PassWord = "p6";
                        login.DialogResult = DialogResult.OK;
                    });
                    P3ecProjectForm form = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<P3ecProjectForm>(), f => f.Visible);
                    try
                    {
                        action(form, pump, tank);
                    }
                    finally
                    {
                        form.Dispose();
                        typeof(P3ecProjectForm).Assembly.GetType("Pelretec.P3e.P3eMessageHandler")
                            .GetField("m_Form", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    }
                }
            }
        }

        [Fact]
        public void TheLoginShowsTheScheduleAndTheModelShowsTheTasksEndedAtTheTimeChosen()
        {
            WithScheduleForm(new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), new DateTime(2026, 3, 15), (form, pump, tank) =>
            {
                // the WBS tree from its root, and the tasks below it with their dates
                TreeNode root = Assert.Single(Dialogs.Field<P3ecTreeView>(form, "p3ecTreeView").Nodes.Cast<TreeNode>());
                Assert.Equal("PLANT", root.Text);
                root.Expand();
                Assert.Equal("EQ", Assert.Single(root.Nodes.Cast<TreeNode>()).Text);
                DataGridView grid = Dialogs.Field<DataGridView>(form, "dataGridViewForTask");
                Assert.Equal(new[] { "EQ|A100|2026-03-10 17:00", "EQ|A110|2026-03-20 17:00" }, grid.Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value + "|" + ((DateTime)r.Cells[3].Value).ToString("yyyy-MM-dd HH:mm")).OrderBy(s => s));

                // 显示 at the 15th draws the pump alone; at the 25th both; at the 2nd neither
                TimeUserControl timeControl = Dialogs.Field<TimeUserControl>(form, "timeUserControl");
                Button show = Dialogs.Field<Button>(form, "button_ShowModel");
                show.PerformClick();
                Assert.True(Drawn(pump));
                Assert.False(Drawn(tank));
                timeControl.UpdateTime(new DateTime(2026, 3, 25));
                show.PerformClick();
                Assert.True(Drawn(pump) && Drawn(tank));
                timeControl.UpdateTime(new DateTime(2026, 3, 2));
                show.PerformClick();
                Assert.False(Drawn(pump) || Drawn(tank));
            });
        }

        // Auto-play: the control's worker posts each step to the control's window (user32's
        // PostMessage, here the stand-in handed to the host), and the steps are taken on this
        // thread as its messages are pumped.
        [Fact]
        public void AutoPlayStepsTheTimeToTheEndAndDrawsTheTasksEndedOnTheWay()
        {
            // the host joins the user32 stand-in when it starts
            Autodesk.AutoCAD.Host.User32Host.Register();
            DateTime end = new DateTime(2026, 3, 21);
            WithScheduleForm(new DateTime(2026, 3, 18), end, new DateTime(2026, 3, 18), (form, pump, tank) =>
            {
                Dialogs.Field<CheckBox>(form, "checkBox_RealTimeShow").Checked = true;
                TimeUserControl timeControl = Dialogs.Field<TimeUserControl>(form, "timeUserControl");
                Dialogs.Field<Button>(timeControl, "Button_DoubleMoveNext").PerformClick();
                // the play stops by itself at the end
                Thread worker = Dialogs.Field<Thread>(timeControl, "m_workerThread");
                Assert.True(WorkerEnds(worker));
                Assert.Equal(end, timeControl.CurDateTime);
                Assert.True(Drawn(pump) && Drawn(tank));
            });
        }

        /// <summary>Pumps the form's messages until the auto-play worker ends, for at most a
        /// minute; whether it ended.</summary>
        static bool WorkerEnds(Thread worker)
        {
            DateTime bound = DateTime.Now.AddMinutes(1);
            while (worker.IsAlive && DateTime.Now < bound)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
            return !worker.IsAlive;
        }

        // An end that is not a whole number of steps away: the last step stops on the end.
        [Fact]
        public void AutoPlayStopsOnAnEndThatIsNotAWholeStepAway()
        {
            Autodesk.AutoCAD.Host.User32Host.Register();
            using (Form form = new Form())
            {
                TimeUserControl timeControl = new TimeUserControl();
                form.Controls.Add(timeControl);
                form.Show();
                DateTime end = new DateTime(2026, 3, 20, 12, 0, 0);
                timeControl.StartDateTime = new DateTime(2026, 3, 18);
                timeControl.EndDateTime = end;
                timeControl.UpdateTime(new DateTime(2026, 3, 18));
                Dialogs.Field<Button>(timeControl, "Button_DoubleMoveNext").PerformClick();
                Thread worker = Dialogs.Field<Thread>(timeControl, "m_workerThread");
                try
                {
                    Assert.True(WorkerEnds(worker));
                    Assert.Equal(end, timeControl.CurDateTime);
                }
                finally
                {
                    Dialogs.Field<Button>(timeControl, "Button_Stop").PerformClick();
                }
            }
        }
    }
}

/*
 * Drives MainForm through its private controls, read by reflection: picks options, edits proposed
 * names and clicks buttons, then checks the proposal grid and, through GetMatrixInfo, the rows the
 * host now holds. The stub keeps renames in memory only, keyed by each test's own folder.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LayerRenameSort.Tests
{
    public class WindowTests : JobsTest
    {
        /// <summary>
        /// Field initializers run before any constructor, JobsTest's included, so the form is built
        /// before JOBS_DIR points at the copy; the tests expect the job to be read once it is
        /// shown.
        /// </summary>
        private readonly MainForm form = new MainForm();

        public WindowTests()
        {
            MainForm.JOB = "demo";
            MainForm.STEP = "panel";
            form.Show();
        }

        private T Control<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private string Grid()
        {
            // Each row becomes old>new from its first two cells, for example top>l1.
            return string.Join(" ", Control<DataGridView>("dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + ">" + r.Cells[1].Value));
        }

        private void Choose(string name)
        {
            Control<RadioButton>(name).Checked = true;
        }

        private static string Rows(string job)
        {
            // Reads the job again from the host, so the rows reflect renames and moves already
            // sent.
            Assert.True(MainForm.GetMatrixInfo(job));
            return string.Join(" ", MainForm.gROWname);
        }

        [Fact]
        public void LoadingTheDemoJobProposesNames()
        {
            Assert.Equal("demo", Control<TextBox>("textBox1").Text);
            Assert.Equal("panel", Control<TextBox>("textBox2").Text);
            Assert.Equal(new object[] { "demo", "demo2" }, Control<ListBox>("listBox1").Items.Cast<object>());
            // Drills come before the rout layer here, unlike the matrix, where outline precedes
            // via.
            Assert.Equal("top>l1 gnd2>l2 sig3>l3 bottom>l4 drill>drl1 via>drl2 outline>rout1", Grid());
        }

        [Fact]
        public void ProposalsFollowTheStemsFiltersAndSortOrder()
        {
            Choose("radioButton2");
            Control<TextBox>("textBox5").Text = "p";
            Choose("radioButton5");
            // gnd2, the power-ground layer, takes the stem typed before the choice and becomes p2,
            // while the outer layers keep their names.
            Assert.Equal("top>top gnd2>p2 sig3>l3 bottom>bottom", Grid());
            Choose("radioButton7");
            Assert.Equal("bottom>bottom sig3>l3 gnd2>p2 top>top", Grid());
            Choose("radioButton1");
            Choose("radioButton8");
            Assert.Equal("top>top gnd2>p2 sig3>l3 bottom>bottom drill>drl1 outline>rout1 via>drl2", Grid());
            Choose("radioButton3");
            Control<TextBox>("textBox6").Text = "d";
            // The new stem shows once button3 rebuilds the proposals.
            Control<Button>("button3").PerformClick();
            Assert.Equal("drill>d1 via>d2", Grid());
            Choose("radioButton9");
            Control<CheckBox>("checkBox2").Checked = true;
            Control<Button>("button3").PerformClick();
            Assert.EndsWith("drill>drill outline>rout1 via>via notes>notes", Grid());
        }

        [Fact]
        public void CloseEndsTheWindow()
        {
            Control<Button>("button2").PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void RenameRenamesAndSortsTheJobInTheHost()
        {
            Control<Button>("button1").PerformClick();
            Assert.Equal("l1>l1 l2>l2 l3>l3 l4>l4 drl1>drl1 drl2>drl2 rout1>rout1", Grid());
            // sm_bot moved below rout1 and via above outline; the stub moves every gROW list
            // together, so the tenth type is sm_bot's solder_mask.
            Assert.Equal("ss_top sm_top l1 l2 l3 l4 drl1 drl2 rout1 sm_bot notes", Rows("demo"));
            Assert.Equal("solder_mask", MainForm.gROWlayer_type[9]);
        }

        [Fact]
        public void RenameSwapsHandEditedNamesAndNoSortKeepsTheRows()
        {
            Choose("radioButton8");
            Choose("radioButton2");
            DataGridView grid = Control<DataGridView>("dataGridView1");
            grid.Rows[0].Cells[1].Value = "bottom";
            grid.Rows[3].Cells[1].Value = " top ";
            Control<Button>("button1").PerformClick();
            // The stub refuses a name already in use, so the top/bottom swap cannot be one direct
            // rename; the spaces around top are dropped and the rows keep their places.
            Assert.Equal("ss_top sm_top bottom l2 l3 top sm_bot drill outline via notes", Rows("demo"));
        }

        [Fact]
        public void AWrongNewNameShowsAMessageAndRenamesNothing()
        {
            foreach (string name in new[] { " ", "l2", "sm_top" })
            {
                Control<Button>("button3").PerformClick();
                Control<DataGridView>("dataGridView1").Rows[0].Cells[1].Value = name;
                int shown = 0;
                Timer timer = new Timer { Interval = 50 };
                // A modal window runs its own message loop, so this timer fires during the click
                // and closes each other open form, counting it.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm)).ToList().ForEach(f => { f.Close(); shown++; });
                timer.Start();
                Control<Button>("button1").PerformClick();
                timer.Stop();
                // A blank name, a duplicate proposal and an existing layer name each give exactly
                // one message.
                Assert.Equal(1, shown);
            }
            Assert.Equal("ss_top sm_top top gnd2 sig3 bottom sm_bot drill outline via notes", Rows("demo"));
        }

        [Fact]
        public void RenameAlsoRenamesTheSelectedJobs()
        {
            Control<CheckBox>("checkBox1").Checked = true;
            Control<ListBox>("listBox1").SelectedItems.Add("demo2");
            Control<Button>("button1").PerformClick();
            // With checkBox1 on, the same rename also runs on demo2, numbering its five signal
            // layers.
            Assert.Equal("silk l1 l2 l3 l4 l5 drl1 rout1 mask info", Rows("demo2"));
        }
    }
}

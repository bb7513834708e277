/*
 * Reads a job's step-repeat limits and layer matrix through the Gen.GEN command interface,
 * proposes new names for board layers from per-category stems, and lets the user edit them in a
 * two-column grid. It then renames the layers and moves their matrix rows to follow the grid. The
 * query methods fill static lists that the grid builder reads, so GetMatrixInfo must run before
 * GetFormInfoChangeToNewLayer. The rename button validates the grid and renames in two passes
 * through temporary names. It can repeat the work for other selected jobs using freshly generated
 * proposals. Each option change rebuilds the proposals and the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace LayerRenameSort
{
    public class MainForm : Form
    {
        /// <summary>
        /// Job and step taken from Program; they are shown read-only and are the default target of
        /// queries and renames.
        /// </summary>
        public static string JOB = Program.Job;
        public static string STEP = Program.Step;
        public static SyvoBex.Gencom Gen = new SyvoBex.Gencom();
        /// <summary>
        /// Parallel lists with one entry per step-and-repeat record, where index i of each
        /// describes the same record; GetStepInfo refills them together.
        /// </summary>
        public static List<string> gREPEATstep = new List<string>();
        public static List<string> gREPEATmirror = new List<string>();
        public static List<int> gREPEATangle = new List<int>();
        public static List<double> gREPEATxa = new List<double>();
        public static List<double> gREPEATya = new List<double>();
        public static List<double> gREPEATxmin = new List<double>();
        public static List<double> gREPEATymin = new List<double>();
        public static List<double> gREPEATxmax = new List<double>();
        public static List<double> gREPEATymax = new List<double>();
        /// <summary>
        /// Step-and-repeat limits and profile limits of the current step, each taken from the first
        /// value of its query reply.
        /// </summary>
        public static double gSR_LIMITSxmin = 0.0;
        public static double gSR_LIMITSymin = 0.0;
        public static double gSR_LIMITSxmax = 0.0;
        public static double gSR_LIMITSymax = 0.0;
        public static double gPROF_LENGTH = 0.0;
        public static double gPROF_LIMITSxmin = 0.0;
        public static double gPROF_LIMITSymin = 0.0;
        public static double gPROF_LIMITSxmax = 0.0;
        public static double gPROF_LIMITSymax = 0.0;
        /// <summary>
        /// Margins between the profile and step-repeat limits, derived in GetStepInfo; for example
        /// profile ymax 500 and SR ymax 480 give up_wide 20.
        /// </summary>
        public static double up_wide = 0.0;
        public static double down_wide = 0.0;
        public static double left_wide = 0.0;
        public static double right_wide = 0.0;
        public static double updown_minwide = 0.0;
        public static double leftright_minwide = 0.0;
        public static double panel_highsize = 0.0;
        public static double panel_widesize = 0.0;
        /// <summary>
        /// Parallel lists with one entry per matrix row in row order, so index i in each refers to
        /// the same layer.
        /// </summary>
        public static List<string> gROWname = new List<string>();
        public static List<string> gROWcontext = new List<string>();
        public static List<string> gROWlayer_type = new List<string>();
        public static List<string> gROWpolarity = new List<string>();
        public static List<string> gROWside = new List<string>();
        public static List<string> gROWfoil_side = new List<string>();
        public static List<string> gCOLstep_name = new List<string>();
        /// <summary>
        /// Number of board signal, power_ground and mixed layers found by the last GetMatrixInfo.
        /// </summary>
        public static int layer_sum = 0;
        /// <summary>
        /// Maps each layer name to its 1-based matrix row, for every row including non-board ones;
        /// used for the unsorted grid order.
        /// </summary>
        public static Dictionary<string, int> layer_sequence = new Dictionary<string, int>();
        /// <summary>
        /// Board layers split by category: signalLayerList holds every signal-like layer, and the
        /// outer, inner signal and inner power lists divide it by side and type.
        /// </summary>
        public static List<string> drillLayerList = new List<string>();
        public static List<string> routLayerList = new List<string>();
        public static List<string> signalLayerList = new List<string>();
        public static List<string> outsignalLayerList = new List<string>();
        public static List<string> insignalLayerList = new List<string>();
        public static List<string> inpowerLayerList = new List<string>();
        public static List<string> allJobList = new List<string>();
        /// <summary>
        /// Tolerance used by double_equals.
        /// </summary>
        public const double ZERO = 0.000000001;
        /// <summary>
        /// Old names of the grid rows as read by GetGridNewLayer, parallel to selnewLayer at rename
        /// time.
        /// </summary>
        public List<string> selectedLayer;
        /// <summary>
        /// Holds the proposed names after GetFormInfoChangeToNewLayer and the validated grid names
        /// after GetGridNewLayer, kept parallel to the list of old names filled alongside it.
        /// </summary>
        public static List<string> selnewLayer = new List<string>();
        /// <summary>
        /// Old names in grid order, parallel to selnewLayer after a rebuild.
        /// </summary>
        private List<string> LayerlistOLD;
        private IContainer components;
        private TextBox textBox1;
        private Label label1;
        private TextBox textBox2;
        private Label label2;
        private DataGridView dataGridView1;
        private Button button1;
        private Button button2;
        private TextBox textBox3;
        private Label label3;
        private TextBox textBox4;
        private Label label4;
        private TextBox textBox5;
        private Label label5;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private Button button3;
        private TextBox textBox6;
        private Label label6;
        private RadioButton radioButton3;
        private ListBox listBox1;
        private CheckBox checkBox1;
        private Label label7;
        private TextBox textBox7;
        private RadioButton radioButton4;
        private RadioButton radioButton5;
        private GroupBox groupBox1;
        private RadioButton radioButton6;
        private RadioButton radioButton7;
        private RadioButton radioButton8;
        private GroupBox groupBox2;
        private CheckBox checkBox2;
        private RadioButton radioButton9;
        private DataGridViewTextBoxColumn oldLayerColumn;
        private DataGridViewTextBoxColumn newLayerColumn;

        /// <summary>
        /// Queries the job list. On a nonzero status it returns false and leaves allJobList
        /// unchanged; otherwise it replaces the list's contents with the gJOBS_LIST reply.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetAllJobList()
        {
            Gen.GEN.Vof();
            int status = Gen.GEN.Com("DO_INFO -t root -m script -d JOBS_LIST");
            Gen.GEN.Von();
            if (status != 0)
                return false;
            allJobList.Clear();
            allJobList.AddRange(Gen.GEN.Info("gJOBS_LIST"));
            return true;
        }

        /// <summary>
        /// True when a and b differ by less than ZERO; for example, 1.0 and 1.0000000005 compare
        /// equal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool double_equals(double a, double b)
        {
            return Math.Abs(a - b) < ZERO;
        }

        /// <summary>
        /// Order matters here: the matrix lists must be filled before GetFormInfoChangeToNewLayer
        /// reads them to build the grid. The results of the job and step queries are ignored, so a
        /// failed job query leaves the job list box empty on first load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_Load(object sender, EventArgs e)
        {
            textBox1.Text = JOB;
            textBox2.Text = STEP;
            GetAllJobList();
            listBox1.Items.AddRange(allJobList.ToArray());
            GetStepInfo(JOB, STEP);
            GetMatrixInfo(JOB);
            GetFormInfoChangeToNewLayer();
        }

        /// <summary>
        /// Validates the edited grid for the current job first and stops entirely if it is invalid;
        /// other jobs are processed only after that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void button1_Click(object sender, EventArgs e)
        {
            if (!GetGridNewLayer())
                return;
            List<string> jobs = new List<string> { JOB };
            // The current job always comes first and is not repeated even if it is also selected
            // in the list.
            if (checkBox1.Checked)
                jobs.AddRange(listBox1.SelectedItems.Cast<string>().Where(j => j != JOB));
            foreach (string job in jobs)
            {
                // For another job the grid is rebuilt from that job's matrix with the current
                // options, so manual edits made for the current job are not carried over. A job
                // whose matrix query fails, or whose proposals fail validation, is skipped.
                if (job != JOB)
                {
                    if (!GetMatrixInfo(job))
                        continue;
                    GetFormInfoChangeToNewLayer();
                    if (!GetGridNewLayer())
                        continue;
                }
                // Through temporary names, so that l2->l3 and l3->l4 work together.
                List<int> changed = Enumerable.Range(0, selectedLayer.Count).Where(i => selectedLayer[i] != selnewLayer[i]).ToList();
                string rename = "matrix_rename_layer,job=" + job + ",matrix=matrix,layer=";
                // Only rows whose name changes are renamed, first to old name plus _tmp and then
                // to the final name. With l2 to l3 and l3 to l4, l2 becomes l2_tmp and l3 becomes
                // l3_tmp, so l3 is free before l2_tmp takes it.
                foreach (int i in changed)
                    Gen.GEN.Com(rename + selectedLayer[i] + ",new_name=" + selectedLayer[i] + "_tmp");
                foreach (int i in changed)
                    Gen.GEN.Com(rename + selectedLayer[i] + "_tmp,new_name=" + selnewLayer[i]);
                // No sort leaves the matrix order untouched; otherwise rows are moved so the grid
                // order becomes one contiguous block in the matrix.
                if (radioButton8.Checked || selectedLayer.Count == 0)
                    continue;
                // Works on a copy of the row names loaded before the renames, which still match
                // the old names in selectedLayer; the copy is edited after each move to mirror the
                // matrix.
                List<string> rows = new List<string>(gROWname);
                // The block starts at the lowest row index that any selected layer occupies.
                int top = selectedLayer.Min(l => rows.IndexOf(l));
                // Places the k-th grid layer at row top+k, adding 1 because the commands use
                // 1-based rows. For example, rows a,b,x,c with grid a,b,c give top 0; a and b are
                // already in place, and c moves from row 4 to row 3, leaving a,b,c,x.
                for (int k = 0; k < selectedLayer.Count; k++)
                {
                    int row = rows.IndexOf(selectedLayer[k]);
                    if (row == top + k)
                        continue;
                    Gen.GEN.Com("matrix_move_row,job=" + job + ",matrix=matrix,row=" + (row + 1) + ",ins_row=" + (top + k + 1));
                    rows.RemoveAt(row);
                    rows.Insert(top + k, selectedLayer[k]);
                }
            }
            // Reloads the current job and rebuilds the grid so it shows the renamed layers rather
            // than those of the last processed job.
            GetMatrixInfo(JOB);
            GetFormInfoChangeToNewLayer();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Queries the step, refills the step-repeat lists and limits, then derives the panel size
        /// and margins. On a nonzero status it returns false with all values unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetStepInfo(string job, string step)
        {
            Gen.GEN.Vof();
            int status = Gen.GEN.Com("DO_INFO -t step -e " + job + "/" + step + " -m script");
            Gen.GEN.Von();
            if (status != 0)
                return false;
            // Decimals are parsed with the invariant culture so a '.' separator works under any
            // locale; single-value replies use element 0.
            Func<string, List<double>> numbers = name => Gen.GEN.Info(name).ConvertAll(v => double.Parse(v, CultureInfo.InvariantCulture));
            // Clears and refills the existing list objects instead of replacing them, so
            // references to these static lists stay valid.
            void Refill<T>(List<T> list, List<T> values)
            {
                list.Clear();
                list.AddRange(values);
            }
            Refill(gREPEATstep, Gen.GEN.Info("gREPEATstep"));
            Refill(gREPEATmirror, Gen.GEN.Info("gREPEATmirror"));
            Refill(gREPEATangle, Gen.GEN.Info("gREPEATangle").ConvertAll(int.Parse));
            Refill(gREPEATxa, numbers("gREPEATxa"));
            Refill(gREPEATya, numbers("gREPEATya"));
            Refill(gREPEATxmin, numbers("gREPEATxmin"));
            Refill(gREPEATymin, numbers("gREPEATymin"));
            Refill(gREPEATxmax, numbers("gREPEATxmax"));
            Refill(gREPEATymax, numbers("gREPEATymax"));
            gSR_LIMITSxmin = numbers("gSR_LIMITSxmin")[0];
            gSR_LIMITSymin = numbers("gSR_LIMITSymin")[0];
            gSR_LIMITSxmax = numbers("gSR_LIMITSxmax")[0];
            gSR_LIMITSymax = numbers("gSR_LIMITSymax")[0];
            gPROF_LIMITSxmin = numbers("gPROF_LIMITSxmin")[0];
            gPROF_LIMITSymin = numbers("gPROF_LIMITSymin")[0];
            gPROF_LIMITSxmax = numbers("gPROF_LIMITSxmax")[0];
            gPROF_LIMITSymax = numbers("gPROF_LIMITSymax")[0];
            gPROF_LENGTH = numbers("gPROF_LENGTH")[0];
            // Example: profile x from 0 to 600 and SR x from 20 to 570 give panel_widesize 600,
            // left_wide 20, right_wide 30 and leftright_minwide 20.
            panel_widesize = gPROF_LIMITSxmax - gPROF_LIMITSxmin;
            panel_highsize = gPROF_LIMITSymax - gPROF_LIMITSymin;
            up_wide = gPROF_LIMITSymax - gSR_LIMITSymax;
            down_wide = gSR_LIMITSymin - gPROF_LIMITSymin;
            left_wide = gSR_LIMITSxmin - gPROF_LIMITSxmin;
            right_wide = gPROF_LIMITSxmax - gSR_LIMITSxmax;
            updown_minwide = Math.Min(up_wide, down_wide);
            leftright_minwide = Math.Min(left_wide, right_wide);
            return true;
        }

        /// <summary>
        /// Queries the job's matrix and refills the row lists. On a nonzero status it returns false
        /// and keeps the previous data, which is how button1_Click skips a job.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetMatrixInfo(string job)
        {
            Gen.GEN.Vof();
            int status = Gen.GEN.Com("DO_INFO -t matrix -e " + job + "/matrix -m script");
            Gen.GEN.Von();
            if (status != 0)
                return false;
            void Refill(List<string> list, string name)
            {
                list.Clear();
                list.AddRange(Gen.GEN.Info(name));
            }
            Refill(gROWname, "gROWname");
            Refill(gROWcontext, "gROWcontext");
            Refill(gROWlayer_type, "gROWlayer_type");
            Refill(gROWpolarity, "gROWpolarity");
            Refill(gROWside, "gROWside");
            Refill(gROWfoil_side, "gROWfoil_side");
            Refill(gCOLstep_name, "gCOLstep_name");
            // The sequence map and category lists are cleared and rebuilt from scratch on each
            // successful call.
            layer_sequence.Clear();
            foreach (List<string> list in new[] { drillLayerList, routLayerList, signalLayerList, outsignalLayerList, insignalLayerList, inpowerLayerList })
                list.Clear();
            for (int i = 0; i < gROWname.Count; i++)
            {
                string name = gROWname[i], type = gROWlayer_type[i];
                // Every row gets its 1-based position, but only rows with context board are sorted
                // into categories below.
                layer_sequence[name] = i + 1;
                if (gROWcontext[i] != "board")
                    continue;
                if (type == "drill")
                    drillLayerList.Add(name);
                else if (type == "rout")
                    routLayerList.Add(name);
                else if (type == "signal" || type == "power_ground" || type == "mixed")
                {
                    // Signal-like layers are split by side: top or bottom rows are outer,
                    // remaining power_ground rows are inner power, and remaining signal or mixed
                    // rows are inner signal.
                    signalLayerList.Add(name);
                    if (gROWside[i] == "top" || gROWside[i] == "bottom")
                        outsignalLayerList.Add(name);
                    else if (type == "power_ground")
                        inpowerLayerList.Add(name);
                    else
                        insignalLayerList.Add(name);
                }
            }
            // Counts all signal-like board layers, outer and inner.
            layer_sum = signalLayerList.Count;
            return true;
        }

        /// <summary>
        /// Replaces the grid rows with one old/new pair per old layer; selnewLayer needs at least
        /// as many entries as LayerlistOLD.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetDataGridOldNewLayer()
        {
            dataGridView1.Rows.Clear();
            for (int i = 0; i < LayerlistOLD.Count; i++)
                dataGridView1.Rows.Add(LayerlistOLD[i], selnewLayer[i]);
        }

        /// <summary>
        /// Builds old and proposed names from the category lists and option controls, sorts the
        /// pairs and shows them. radioButton1 takes signal, drill and rout layers, while 2, 3 and 9
        /// each take one of those groups.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetFormInfoChangeToNewLayer()
        {
            LayerlistOLD = new List<string>();
            selnewLayer.Clear();
            if (radioButton1.Checked || radioButton2.Checked)
                foreach (string layer in signalLayerList)
                {
                    LayerlistOLD.Add(layer);
                    // Outer layers keep their name when radioButton5 is checked; otherwise the
                    // stem comes from the outer, inner power or inner signal box.
                    if (outsignalLayerList.Contains(layer) && radioButton5.Checked)
                        selnewLayer.Add(layer);
                    else
                        AutoChangeToNewLayer(new List<string> { layer }, outsignalLayerList.Contains(layer) ? textBox3.Text : inpowerLayerList.Contains(layer) ? textBox5.Text : textBox4.Text);
                }
            if (radioButton1.Checked || radioButton3.Checked)
            {
                // Drill and rout layers are numbered by their position in their own list, giving
                // drl1, drl2 with the default stem.
                LayerlistOLD.AddRange(drillLayerList);
                AutoChangeToNewLayer(drillLayerList, textBox6.Text);
            }
            if (radioButton1.Checked || radioButton9.Checked)
            {
                LayerlistOLD.AddRange(routLayerList);
                AutoChangeToNewLayer(routLayerList, textBox7.Text);
            }
            // Appends every remaining matrix row, board or not, with its name unchanged.
            if (checkBox2.Checked)
                foreach (string layer in gROWname.Except(LayerlistOLD).ToList())
                {
                    LayerlistOLD.Add(layer);
                    selnewLayer.Add(layer);
                }
            // Pairs old names with new ones so sorting keeps them together. radioButton7 sorts by
            // new name ordinally, so l10 comes before l2; radioButton8 sorts by matrix row;
            // radioButton6 keeps build order: signal, drill, rout, then others.
            List<string[]> pairs = LayerlistOLD.Zip(selnewLayer, (o, n) => new[] { o, n }).ToList();
            if (radioButton7.Checked)
                pairs = pairs.OrderBy(p => p[1], StringComparer.Ordinal).ToList();
            if (radioButton8.Checked)
                pairs = pairs.OrderBy(p => layer_sequence[p[0]]).ToList();
            // Splits the sorted pairs back into the two parallel lists that the grid and the
            // rename read.
            LayerlistOLD = pairs.ConvertAll(p => p[0]);
            selnewLayer.Clear();
            selnewLayer.AddRange(pairs.Select(p => p[1]));
            SetDataGridOldNewLayer();
        }

        /// <summary>
        /// Appends one name per layer: the stem plus the layer's 1-based place among all
        /// signal-like layers, so numbering follows matrix order across the outer and inner stems.
        /// Layers outside that list use their index in layerlist instead. For example, signal
        /// layers top, gnd, sig, bot with stem l give l1 to l4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AutoChangeToNewLayer(List<string> layerlist, string stem)
        {
            for (int i = 0; i < layerlist.Count; i++)
            {
                int place = signalLayerList.IndexOf(layerlist[i]);
                selnewLayer.Add(stem + (place >= 0 ? place + 1 : i + 1));
            }
        }

        /// <summary>
        /// Rebuilds the proposals, for example after editing a stem box, since those boxes and
        /// checkBox2 have no change handler of their own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void button3_Click(object sender, EventArgs e)
        {
            GetFormInfoChangeToNewLayer();
        }

        /// <summary>
        /// Each option change rebuilds the grid and discards manual edits. CheckedChanged fires for
        /// both the button turned off and the one turned on, so one switch rebuilds twice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            GetFormInfoChangeToNewLayer();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            GetFormInfoChangeToNewLayer();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            GetFormInfoChangeToNewLayer();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            GetFormInfoChangeToNewLayer();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            GetFormInfoChangeToNewLayer();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            GetFormInfoChangeToNewLayer();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            GetFormInfoChangeToNewLayer();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {
            GetFormInfoChangeToNewLayer();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton9_CheckedChanged(object sender, EventArgs e)
        {
            GetFormInfoChangeToNewLayer();
        }

        /// <summary>
        /// Reads the grid into selectedLayer and selnewLayer, trimming the new names. A name is
        /// rejected if it is empty, repeats an earlier row, or belongs to a matrix layer not listed
        /// in the grid, since that layer would keep it. Names of listed layers are allowed because
        /// those layers are renamed away. Stops with a message and returns false at the first bad
        /// row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetGridNewLayer()
        {
            selectedLayer = new List<string>();
            selnewLayer.Clear();
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // Convert.ToString turns a null cell value into an empty string, so an empty cell
                // is caught by the empty check.
                string layer = Convert.ToString(row.Cells[0].Value);
                string name = Convert.ToString(row.Cells[1].Value).Trim();
                if (name == "" || selnewLayer.Contains(name) || (gROWname.Contains(name) && !LayerlistOLD.Contains(name)))
                {
                    MessageBox.Show("Layer " + layer + ": the new name \"" + name + "\" is empty, given twice or taken.");
                    return false;
                }
                selectedLayer.Add(layer);
                selnewLayer.Add(name);
            }
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handlers are attached after each default Checked value is set, so setting the defaults
        /// does not rebuild the grid before Load has filled the lists. radioButton1, 2, 3 and 9
        /// share the form as container and so exclude each other. AllowUserToAddRows is off, so
        /// there is no blank row for GetGridNewLayer to reject, and MultiExtended lets several jobs
        /// be chosen for checkBox1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            label1 = new Label();
            textBox1 = new TextBox();
            label2 = new Label();
            textBox2 = new TextBox();
            dataGridView1 = new DataGridView();
            label3 = new Label();
            textBox3 = new TextBox();
            label4 = new Label();
            textBox4 = new TextBox();
            label5 = new Label();
            textBox5 = new TextBox();
            label6 = new Label();
            textBox6 = new TextBox();
            label7 = new Label();
            textBox7 = new TextBox();
            radioButton1 = new RadioButton();
            radioButton2 = new RadioButton();
            radioButton3 = new RadioButton();
            radioButton9 = new RadioButton();
            checkBox2 = new CheckBox();
            groupBox1 = new GroupBox();
            radioButton4 = new RadioButton();
            radioButton5 = new RadioButton();
            groupBox2 = new GroupBox();
            radioButton6 = new RadioButton();
            radioButton7 = new RadioButton();
            radioButton8 = new RadioButton();
            listBox1 = new ListBox();
            checkBox1 = new CheckBox();
            button3 = new Button();
            button1 = new Button();
            button2 = new Button();
            oldLayerColumn = new DataGridViewTextBoxColumn();
            newLayerColumn = new DataGridViewTextBoxColumn();
            this.SuspendLayout();
            label1.Location = new Point(12, 15);
            label1.Text = "Job";
            textBox1.Location = new Point(115, 12);
            textBox1.ReadOnly = true;
            label2.Location = new Point(230, 15);
            label2.Text = "Step";
            textBox2.Location = new Point(335, 12);
            textBox2.ReadOnly = true;
            dataGridView1.Location = new Point(12, 45);
            dataGridView1.Size = new Size(300, 400);
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { oldLayerColumn, newLayerColumn });
            oldLayerColumn.HeaderText = "Old layer";
            oldLayerColumn.ReadOnly = true;
            newLayerColumn.HeaderText = "New layer";
            label3.Location = new Point(330, 48);
            label3.Text = "Outer";
            textBox3.Location = new Point(430, 45);
            textBox3.Text = "l";
            label4.Location = new Point(330, 74);
            label4.Text = "Inner signal";
            textBox4.Location = new Point(430, 71);
            textBox4.Text = "l";
            label5.Location = new Point(330, 100);
            label5.Text = "Inner power";
            textBox5.Location = new Point(430, 97);
            textBox5.Text = "l";
            label6.Location = new Point(330, 126);
            label6.Text = "Drill";
            textBox6.Location = new Point(430, 123);
            textBox6.Text = "drl";
            label7.Location = new Point(330, 152);
            label7.Text = "Rout";
            textBox7.Location = new Point(430, 149);
            textBox7.Text = "rout";
            radioButton1.Location = new Point(330, 180);
            radioButton1.Checked = true;
            radioButton1.Text = "Board layers";
            radioButton1.CheckedChanged += radioButton1_CheckedChanged;
            radioButton2.Location = new Point(330, 204);
            radioButton2.Text = "Signal layers";
            radioButton2.CheckedChanged += radioButton2_CheckedChanged;
            radioButton3.Location = new Point(330, 228);
            radioButton3.Text = "Drill layers";
            radioButton3.CheckedChanged += radioButton3_CheckedChanged;
            radioButton9.Location = new Point(330, 252);
            radioButton9.Text = "Rout layers";
            radioButton9.CheckedChanged += radioButton9_CheckedChanged;
            checkBox2.Location = new Point(330, 276);
            checkBox2.Text = "Other layers";
            groupBox1.Location = new Point(470, 175);
            groupBox1.Size = new Size(130, 70);
            groupBox1.Controls.AddRange(new Control[] { radioButton4, radioButton5 });
            groupBox1.Text = "Outer layers";
            radioButton4.Location = new Point(10, 18);
            radioButton4.Checked = true;
            radioButton4.Text = "Rename";
            radioButton4.CheckedChanged += radioButton4_CheckedChanged;
            radioButton5.Location = new Point(10, 42);
            radioButton5.Text = "Keep names";
            radioButton5.CheckedChanged += radioButton5_CheckedChanged;
            groupBox2.Location = new Point(470, 250);
            groupBox2.Size = new Size(130, 95);
            groupBox2.Controls.AddRange(new Control[] { radioButton6, radioButton7, radioButton8 });
            groupBox2.Text = "Sort";
            radioButton6.Location = new Point(10, 18);
            radioButton6.Checked = true;
            radioButton6.Text = "By type";
            radioButton6.CheckedChanged += radioButton6_CheckedChanged;
            radioButton7.Location = new Point(10, 42);
            radioButton7.Text = "By name";
            radioButton7.CheckedChanged += radioButton7_CheckedChanged;
            radioButton8.Location = new Point(10, 66);
            radioButton8.Text = "No sort";
            radioButton8.CheckedChanged += radioButton8_CheckedChanged;
            listBox1.Location = new Point(330, 355);
            listBox1.Size = new Size(270, 95);
            listBox1.SelectionMode = SelectionMode.MultiExtended;
            checkBox1.Location = new Point(330, 458);
            checkBox1.AutoSize = true;
            checkBox1.Text = "Also rename the selected jobs";
            button3.Location = new Point(12, 455);
            button3.Size = new Size(90, 23);
            button3.Text = "Apply names";
            button3.Click += button3_Click;
            button1.Location = new Point(110, 455);
            button1.Text = "Rename";
            button1.Click += button1_Click;
            button2.Location = new Point(208, 455);
            button2.Text = "Close";
            button2.Click += button2_Click;
            this.ClientSize = new Size(615, 495);
            this.Controls.AddRange(new Control[] {
                label1, textBox1, label2, textBox2, dataGridView1, label3,
                textBox3, label4, textBox4, label5, textBox5, label6,
                textBox6, label7, textBox7, radioButton1, radioButton2,
                radioButton3, radioButton9, checkBox2, groupBox1, groupBox2,
                listBox1, checkBox1, button3, button1, button2 });
            this.Text = "Layer rename and sort";
            this.Load += MainForm_Load;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

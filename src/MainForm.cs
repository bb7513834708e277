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
        /// Static initializers run when MainForm is first touched, which is after Main has read the
        /// environment, so JOB and STEP hold the values Main checked. If MainForm were referenced
        /// before those assignments, both would stay null.
        /// </summary>
        public static string JOB = Program.Job;
        public static string STEP = Program.Step;
        /// <summary>
        /// This is a separate instance from Program.Gen, so state set through one is not visible
        /// through the other.
        /// </summary>
        public static SyvoBex.Gencom Gen = new SyvoBex.Gencom();
        public static List<string> gREPEATstep = new List<string>();
        public static List<string> gREPEATmirror = new List<string>();
        public static List<int> gREPEATangle = new List<int>();
        public static List<double> gREPEATxa = new List<double>();
        public static List<double> gREPEATya = new List<double>();
        public static List<double> gREPEATxmin = new List<double>();
        public static List<double> gREPEATymin = new List<double>();
        public static List<double> gREPEATxmax = new List<double>();
        public static List<double> gREPEATymax = new List<double>();
        public static double gSR_LIMITSxmin = 0.0;
        public static double gSR_LIMITSymin = 0.0;
        public static double gSR_LIMITSxmax = 0.0;
        public static double gSR_LIMITSymax = 0.0;
        public static double gPROF_LENGTH = 0.0;
        public static double gPROF_LIMITSxmin = 0.0;
        public static double gPROF_LIMITSymin = 0.0;
        public static double gPROF_LIMITSxmax = 0.0;
        public static double gPROF_LIMITSymax = 0.0;
        public static double up_wide = 0.0;
        public static double down_wide = 0.0;
        public static double left_wide = 0.0;
        public static double right_wide = 0.0;
        public static double updown_minwide = 0.0;
        public static double leftright_minwide = 0.0;
        public static double panel_highsize = 0.0;
        public static double panel_widesize = 0.0;
        public static List<string> gROWname = new List<string>();
        public static List<string> gROWcontext = new List<string>();
        public static List<string> gROWlayer_type = new List<string>();
        public static List<string> gROWpolarity = new List<string>();
        public static List<string> gROWside = new List<string>();
        public static List<string> gROWfoil_side = new List<string>();
        public static List<string> gCOLstep_name = new List<string>();
        public static int layer_sum = 0;
        /// <summary>
        /// Keyed by layer name, so a duplicate name replaces the earlier entry instead of adding a
        /// second one.
        /// </summary>
        public static Dictionary<string, int> layer_sequence = new Dictionary<string, int>();
        /// <summary>
        /// The type lists below start empty and persist for the whole process because they are
        /// static. Anything that refills them must clear them first, or a second pass will append
        /// duplicates.
        /// </summary>
        public static List<string> drillLayerList = new List<string>();
        public static List<string> routLayerList = new List<string>();
        public static List<string> signalLayerList = new List<string>();
        public static List<string> outsignalLayerList = new List<string>();
        public static List<string> insignalLayerList = new List<string>();
        public static List<string> inpowerLayerList = new List<string>();
        public static List<string> allJobList = new List<string>();
        /// <summary>
        /// Tolerance for comparing doubles. Two values whose difference is below 1e-9 count as
        /// equal; for example, 0.1 + 0.2 and 0.3 differ by about 5.6e-17.
        /// </summary>
        public const double ZERO = 0.000000001;
        /// <summary>
        /// Instance field with no initializer, so it is null until something assigns it.
        /// </summary>
        public List<string> selectedLayer;
        /// <summary>
        /// Static, unlike selectedLayer, so its contents outlive any single form instance.
        /// </summary>
        public static List<string> selnewLayer = new List<string>();
        /// <summary>
        /// Null until assigned, and private to this form instance.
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool double_equals(double a, double b)
        {
            return Math.Abs(a - b) < ZERO;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_Load(object a, EventArgs b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void button1_Click(object a, EventArgs b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void button2_Click(object a, EventArgs b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MainForm()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetStepInfo(string job, string step)
        {
            Gen.GEN.Vof();
            int status = Gen.GEN.Com("DO_INFO -t step -e " + job + "/" + step + " -m script");
            Gen.GEN.Von();
            if (status != 0)
                return false;
            Func<string, List<double>> numbers = name => Gen.GEN.Info(name).ConvertAll(v => double.Parse(v, CultureInfo.InvariantCulture));
            gREPEATstep.Clear();
            gREPEATstep.AddRange(Gen.GEN.Info("gREPEATstep"));
            gREPEATmirror.Clear();
            gREPEATmirror.AddRange(Gen.GEN.Info("gREPEATmirror"));
            gREPEATangle.Clear();
            gREPEATangle.AddRange(Gen.GEN.Info("gREPEATangle").ConvertAll(int.Parse));
            gREPEATxa.Clear();
            gREPEATxa.AddRange(numbers("gREPEATxa"));
            gREPEATya.Clear();
            gREPEATya.AddRange(numbers("gREPEATya"));
            gREPEATxmin.Clear();
            gREPEATxmin.AddRange(numbers("gREPEATxmin"));
            gREPEATymin.Clear();
            gREPEATymin.AddRange(numbers("gREPEATymin"));
            gREPEATxmax.Clear();
            gREPEATxmax.AddRange(numbers("gREPEATxmax"));
            gREPEATymax.Clear();
            gREPEATymax.AddRange(numbers("gREPEATymax"));
            gSR_LIMITSxmin = numbers("gSR_LIMITSxmin")[0];
            gSR_LIMITSymin = numbers("gSR_LIMITSymin")[0];
            gSR_LIMITSxmax = numbers("gSR_LIMITSxmax")[0];
            gSR_LIMITSymax = numbers("gSR_LIMITSymax")[0];
            gPROF_LIMITSxmin = numbers("gPROF_LIMITSxmin")[0];
            gPROF_LIMITSymin = numbers("gPROF_LIMITSymin")[0];
            gPROF_LIMITSxmax = numbers("gPROF_LIMITSxmax")[0];
            gPROF_LIMITSymax = numbers("gPROF_LIMITSymax")[0];
            gPROF_LENGTH = numbers("gPROF_LENGTH")[0];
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetMatrixInfo(string job)
        {
            Gen.GEN.Vof();
            int status = Gen.GEN.Com("DO_INFO -t matrix -e " + job + "/matrix -m script");
            Gen.GEN.Von();
            if (status != 0)
                return false;
            gROWname.Clear();
            gROWname.AddRange(Gen.GEN.Info("gROWname"));
            gROWcontext.Clear();
            gROWcontext.AddRange(Gen.GEN.Info("gROWcontext"));
            gROWlayer_type.Clear();
            gROWlayer_type.AddRange(Gen.GEN.Info("gROWlayer_type"));
            gROWpolarity.Clear();
            gROWpolarity.AddRange(Gen.GEN.Info("gROWpolarity"));
            gROWside.Clear();
            gROWside.AddRange(Gen.GEN.Info("gROWside"));
            gROWfoil_side.Clear();
            gROWfoil_side.AddRange(Gen.GEN.Info("gROWfoil_side"));
            gCOLstep_name.Clear();
            gCOLstep_name.AddRange(Gen.GEN.Info("gCOLstep_name"));
            layer_sequence.Clear();
            drillLayerList.Clear();
            routLayerList.Clear();
            signalLayerList.Clear();
            outsignalLayerList.Clear();
            insignalLayerList.Clear();
            inpowerLayerList.Clear();
            for (int i = 0; i < gROWname.Count; i++)
            {
                layer_sequence[gROWname[i]] = i + 1;
                string type = gROWlayer_type[i];
                if (gROWcontext[i] != "board")
                    continue;
                if (type == "drill")
                    drillLayerList.Add(gROWname[i]);
                else if (type == "rout")
                    routLayerList.Add(gROWname[i]);
                else if (type == "signal" || type == "power_ground" || type == "mixed")
                {
                    signalLayerList.Add(gROWname[i]);
                    if (gROWside[i] == "top" || gROWside[i] == "bottom")
                        outsignalLayerList.Add(gROWname[i]);
                    else if (type == "power_ground")
                        inpowerLayerList.Add(gROWname[i]);
                    else
                        insignalLayerList.Add(gROWname[i]);
                }
            }
            layer_sum = signalLayerList.Count;
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetDataGridOldNewLayer()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetFormInfoChangeToNewLayer()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AutoChangeToNewLayer(List<string> layerlist, string type)
        {
            for (int i = 0; i < layerlist.Count; i++)
            {
                int place = signalLayerList.IndexOf(layerlist[i]);
                selnewLayer.Add(type + (place >= 0 ? place + 1 : i + 1));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void button3_Click(object a, EventArgs b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton1_CheckedChanged(object a, EventArgs b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton2_CheckedChanged(object a, EventArgs b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton3_CheckedChanged(object a, EventArgs b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton4_CheckedChanged(object a, EventArgs b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton5_CheckedChanged(object a, EventArgs b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton6_CheckedChanged(object a, EventArgs b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton7_CheckedChanged(object a, EventArgs b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton8_CheckedChanged(object a, EventArgs b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void radioButton9_CheckedChanged(object a, EventArgs b)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetGridNewLayer()
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
        }
    }
}

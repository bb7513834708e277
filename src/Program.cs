/*
 * Reads the job and step from the JOB and STEP environment variables, stops with a message if
 * either is blank, issues three info queries, then runs MainForm.
 */
using System;
using System.Windows.Forms;

namespace LayerRenameSort
{
    internal static class Program
    {
        /// <summary>
        /// JOB
        /// </summary>
        public static string Job = null;

        /// <summary>
        /// STEP
        /// </summary>
        public static string Step = null;

        /// <summary>
        /// A separate Gen instance from the one MainForm uses.
        /// </summary>
        public static SyvoBex.Gencom Gen = new SyvoBex.Gencom();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [STAThread]
        private static void Main()
        {
            Job = Environment.GetEnvironmentVariable("JOB");
            Step = Environment.GetEnvironmentVariable("STEP");
            // Null, empty and whitespace-only values all count as missing.
            if (string.IsNullOrWhiteSpace(Job) || string.IsNullOrWhiteSpace(Step))
            {
                MessageBox.Show("NOT DFM SCRIPTKIT");
                return;
            }
            // The statuses of these queries are not checked, and their replies are not read in
            // this method.
            Gen.GEN.Vof();
            Gen.GEN.Com("DO_INFO -t matrix -e " + Job + "/matrix -m script -d LAYERS");
            Gen.GEN.Com("DO_INFO -t layer -e " + Job + "/matrix/10etching_l2 -m script");
            Gen.GEN.Com("DO_INFO -t step -e " + Job + "/" + Step + " -m script -d LAYERS");
            Gen.GEN.Von();

            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}

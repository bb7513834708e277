/*
 * Runs MainForm's static host queries on the per-test job copy, checking the flag each returns and
 * the static fields it fills; loading demo2 after demo replaces what demo left there.
 */
using System.Linq;
using Xunit;

namespace LayerRenameSort.Tests
{
    public class HostQueryTests : JobsTest
    {
        [Fact]
        public void GetMatrixInfoReadsAndSortsTheLayers()
        {
            Assert.True(MainForm.GetMatrixInfo("demo"));
            Assert.Equal("ss_top sm_top top gnd2 sig3 bottom sm_bot drill outline via notes", string.Join(" ", MainForm.gROWname));
            Assert.Equal("misc power_ground negative bottom top panel", string.Join(" ", MainForm.gROWcontext[10], MainForm.gROWlayer_type[3],
                MainForm.gROWpolarity[3], MainForm.gROWside[5], MainForm.gROWfoil_side[3], MainForm.gCOLstep_name.Single()));
            // Lists are joined by '|', and names within each list by spaces.
            Assert.Equal("drill via|outline|top gnd2 sig3 bottom|top bottom|sig3|gnd2", string.Join("|", new[] { MainForm.drillLayerList, MainForm.routLayerList,
                MainForm.signalLayerList, MainForm.outsignalLayerList, MainForm.insignalLayerList, MainForm.inpowerLayerList }.Select(l => string.Join(" ", l))));
            Assert.Equal(4, MainForm.layer_sum);
            // via is the tenth name in the row list checked above, so 10 is its one-based row.
            Assert.Equal(10, MainForm.layer_sequence["via"]);
            Assert.True(MainForm.GetMatrixInfo("demo2"));
            Assert.Equal(new[] { "in2", "mix4" }, MainForm.insignalLayerList);
            // No nojob folder exists, so the stub's file read fails and the query must report
            // false.
            Assert.False(MainForm.GetMatrixInfo("nojob"));
        }

        [Fact]
        public void GetStepInfoReadsRepeatsLimitsAndBorders()
        {
            Assert.True(MainForm.GetStepInfo("demo", "panel"));
            Assert.Equal("pcb yes 90", string.Join(" ", MainForm.gREPEATstep[1], MainForm.gREPEATmirror[1], MainForm.gREPEATangle[1]));
            // The literals mix whole and decimal numbers, so both arrays are double[] and each
            // value must match exactly.
            Assert.Equal(new[] { 61.5, 51.5, 411, 110.5, 95, 15, 10, 12, 10.5, 10, 10.5 }, new[] { MainForm.gREPEATxa[1], MainForm.gREPEATxmax[0], MainForm.gPROF_LENGTH, MainForm.panel_widesize, MainForm.panel_highsize,
                MainForm.up_wide, MainForm.down_wide, MainForm.left_wide, MainForm.right_wide, MainForm.updown_minwide, MainForm.leftright_minwide });
            Assert.False(MainForm.GetStepInfo("demo", "nostep"));
        }

        [Fact]
        public void GetAllJobListListsTheDatabase()
        {
            Assert.True(MainForm.GetAllJobList());
            Assert.Equal(new[] { "demo", "demo2" }, MainForm.allJobList);
        }

        [Fact]
        public void DoubleEqualsWithinZero()
        {
            // 0.1 + 0.2 is 0.30000000000000004 as a double and still counts as equal, while a gap
            // of 2e-9 does not, so the tolerance lies between the two.
            Assert.True(MainForm.double_equals(0.1 + 0.2, 0.3));
            Assert.False(MainForm.double_equals(1, 1 + 2e-9));
        }
    }
}

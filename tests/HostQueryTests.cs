using Xunit;

namespace LayerRenameSort.Tests
{
    public class HostQueryTests : JobsTest
    {
        [Fact]
        public void GetMatrixInfoSortsTheDemoLayersByKind()
        {
            Assert.True(MainForm.GetMatrixInfo("demo"));
            Assert.Equal("ss_top sm_top top gnd2 sig3 bottom sm_bot drill outline via notes", string.Join(" ", MainForm.gROWname));
            Assert.Equal("misc", MainForm.gROWcontext[10]);
            Assert.Equal("power_ground", MainForm.gROWlayer_type[3]);
            Assert.Equal("negative", MainForm.gROWpolarity[3]);
            Assert.Equal("bottom", MainForm.gROWside[5]);
            Assert.Equal("top", MainForm.gROWfoil_side[3]);
            Assert.Equal(new[] { "panel" }, MainForm.gCOLstep_name);
            Assert.Equal(new[] { "drill", "via" }, MainForm.drillLayerList);
            Assert.Equal(new[] { "outline" }, MainForm.routLayerList);
            Assert.Equal(new[] { "top", "gnd2", "sig3", "bottom" }, MainForm.signalLayerList);
            Assert.Equal(new[] { "top", "bottom" }, MainForm.outsignalLayerList);
            Assert.Equal(new[] { "sig3" }, MainForm.insignalLayerList);
            Assert.Equal(new[] { "gnd2" }, MainForm.inpowerLayerList);
            Assert.Equal(4, MainForm.layer_sum);
            Assert.Equal(10, MainForm.layer_sequence["via"]);

            Assert.True(MainForm.GetMatrixInfo("demo2"));
            Assert.Equal(new[] { "in2", "in4", "pwr5" }, MainForm.insignalLayerList);
            Assert.Equal(new[] { "pwr3" }, MainForm.inpowerLayerList);
            Assert.Equal(12, MainForm.layer_sequence.Count);
        }

        [Fact]
        public void GetStepInfoReadsRepeatsLimitsAndBorders()
        {
            Assert.True(MainForm.GetStepInfo("demo", "panel"));
            Assert.Equal(new[] { "pcb", "pcb" }, MainForm.gREPEATstep);
            Assert.Equal(new[] { "no", "yes" }, MainForm.gREPEATmirror);
            Assert.Equal(new[] { 0, 90 }, MainForm.gREPEATangle);
            Assert.Equal(new[] { 12, 61.5 }, MainForm.gREPEATxa);
            Assert.Equal(new[] { 51.5, 100 }, MainForm.gREPEATxmax);
            Assert.Equal(411, MainForm.gPROF_LENGTH);
            Assert.Equal(110.5, MainForm.panel_widesize);
            Assert.Equal(95, MainForm.panel_highsize);
            Assert.Equal(15, MainForm.up_wide);
            Assert.Equal(10, MainForm.down_wide);
            Assert.Equal(12, MainForm.left_wide);
            Assert.Equal(10.5, MainForm.right_wide);
            Assert.Equal(10, MainForm.updown_minwide);
            Assert.Equal(10.5, MainForm.leftright_minwide);
        }

        [Fact]
        public void QueriesOnAMissingJobOrStepFail()
        {
            Assert.False(MainForm.GetMatrixInfo("nojob"));
            Assert.False(MainForm.GetStepInfo("demo", "nostep"));
            Assert.False(MainForm.GetStepInfo("demo", "matrix"));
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
            Assert.True(MainForm.double_equals(0.1 + 0.2, 0.3));
            Assert.False(MainForm.double_equals(1, 1 + 2e-9));
        }
    }
}

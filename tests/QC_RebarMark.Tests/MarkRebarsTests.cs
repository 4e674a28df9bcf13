/*
 * Runs TeklaTools.MarkRebars against the in-memory model. Each test builds bars from report and
 * user properties, runs the marking, then checks the QC_* user properties written back. Because
 * the model and ViewTools keep their state in static fields, the constructor resets them. xUnit
 * creates a new instance for each test, so that reset runs before every test.
 */
using Tekla.Structures.Model;
using Xunit;

namespace QC_RebarMark.Tests
{
    // One class: ViewTools and the Tekla stand-in hold static state.
    public class MarkRebarsTests
    {
        public MarkRebarsTests()
        {
            Model.IsOpen = true;
            Model.Objects.Clear();
            Model.Selected.Clear();
            ViewTools.selOption = 1;
            ViewTools.fehabMark = true;
        }

        private static Reinforcement Bar(double diameter, params (string Name, object Value)[] properties)
        {
            Reinforcement bar = new Reinforcement();
            bar.ReportProperties["DIAMETER_NOMINAL"] = diameter;
            foreach ((string name, object value) in properties)
                (name.StartsWith("QC_") ? bar.UserProperties : bar.ReportProperties)[name] = value;
            Model.Objects.Add(bar);
            return bar;
        }

        [Fact]
        public void MarksAllBarsWithLengthWeightAndFehabMark()
        {
            Reinforcement straight = Bar(13, ("SHAPE", "1"), ("DIM_A", 1.5), ("DIM_B", 1.0), ("NUMBER", 10));
            Reinforcement bent = Bar(13, ("QC_DOBLADO", 1), ("LENGTH", 2345.0), ("NUMBER", 1));
            // This is a plain object that is not a bar, and the run must still succeed.
            Model.Objects.Add(new ModelObject());

            Assert.True(TeklaTools.MarkRebars());

            Assert.Equal("1", straight.UserProperties["QC_SHAPE"]);
            Assert.Equal("1.5", straight.UserProperties["QC_DIM_A"]);
            Assert.Equal("1", straight.UserProperties["QC_DIM_B"]);
            Assert.Equal("0", straight.UserProperties["QC_DIM_C"]);
            // The sides 1.5 + 1.0 = 2.5 m are stored as 2500.0. The mark's last part is that
            // length in centimetres, 250.
            Assert.Equal(2500.0, straight.UserProperties["QC_LENGTH"]);
            Assert.Equal(2.22, straight.UserProperties["QC_WEIGHT"]);
            // The total is the 2.22 weight times NUMBER 10. A precision of 9 allows for the
            // floating-point product not being exactly 22.2.
            Assert.Equal(22.2, (double)straight.UserProperties["QC_TOTALWEIGHT"], 9);
            Assert.Equal("13-1-250", straight.UserProperties["QC_MARK"]);

            Assert.Equal("10", bent.UserProperties["QC_SHAPE"]);
            // LENGTH 2345 mm becomes side A rounded to two decimals, 2.35 m. QC_LENGTH and the
            // mark are then taken from that rounded side (2350, 235), not from 2345.
            Assert.Equal("2.35", bent.UserProperties["QC_DIM_A"]);
            Assert.Equal(2350.0, bent.UserProperties["QC_LENGTH"]);
            Assert.Equal("13-10-235", bent.UserProperties["QC_MARK"]);
        }

        [Fact]
        public void MarksOnlyTheSelectedBars()
        {
            Reinforcement selected = Bar(13, ("DIM_A", 1.0));
            Reinforcement other = Bar(13, ("DIM_A", 1.0));
            Model.Selected.Add(selected);
            ViewTools.selOption = 0;

            Assert.True(TeklaTools.MarkRebars());

            Assert.Equal(1000.0, selected.UserProperties["QC_LENGTH"]);
            // A bar outside the selection gets no user property at all.
            Assert.Empty(other.UserProperties);
        }

        [Fact]
        public void WritesNothingWithoutAnOpenModel()
        {
            Reinforcement bar = Bar(13, ("DIM_A", 1.0));
            Model.IsOpen = false;

            Assert.False(TeklaTools.MarkRebars());
            // A closed model makes MarkRebars return false, which the main window shows as a
            // warning.
            Assert.Empty(bar.UserProperties);
        }

        [Fact]
        public void KeepsEditedSidesAndMarkAndClearsBentBarWithoutLength()
        {
            ViewTools.fehabMark = false;
            // With QC_SHAPE_EDIT set, the stored sides "3" and "1.25" win over DIM_A 9.0, giving
            // 4.25 m, so 4250. With fehabMark off, the existing mark M1 is kept.
            Reinforcement edited = Bar(12, ("QC_SHAPE_EDIT", 1), ("QC_DIM_A", "3"), ("QC_DIM_B", "1.25"), ("DIM_A", 9.0), ("QC_MARK", "M1"));
            // A bent bar with no LENGTH has its shape and sides cleared to empty strings and its
            // length set to 0.
            Reinforcement bent = Bar(13, ("QC_DOBLADO", 1), ("QC_SHAPE", "5"), ("QC_DIM_A", "4"));

            Assert.True(TeklaTools.MarkRebars());

            Assert.Equal("3", edited.UserProperties["QC_DIM_A"]);
            Assert.Equal(4250.0, edited.UserProperties["QC_LENGTH"]);
            Assert.Equal(0.0, edited.UserProperties["QC_WEIGHT"]);
            Assert.Equal("M1", edited.UserProperties["QC_MARK"]);
            Assert.Equal("", bent.UserProperties["QC_SHAPE"]);
            Assert.Equal("", bent.UserProperties["QC_DIM_A"]);
            Assert.Equal(0.0, bent.UserProperties["QC_LENGTH"]);
        }
    }
}

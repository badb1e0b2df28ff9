// Rules of the custom views (src/Controls) that the tools rest on, driven through the device.
using System.Text.RegularExpressions;
using Android.StandIn;
using Android.Widget;
using Xunit;

namespace EvleTix.Tests.Controls
{
    /// <summary>
    /// Every test starts a new device on a data folder named by a new Guid, so saved inputs never
    /// carry over between tests; a test reads either the screen text a command returns or a live
    /// view found by Device.Find.
    /// </summary>
    public class ControlsTests
    {
        static void ShowAllTools()
        {
            Device.Start(Path.Combine(Path.GetTempPath(), "evletix-controls-" + Guid.NewGuid().ToString("N")));
            Device.Run("tap All tools");
            Device.Run("wait 300"); // the drawer closes 200 ms after the tap
        }

        static string Open(string tool)
        {
            ShowAllTools();
            // Returns the screen text printed after the tool opens.
            return Device.Run("tap " + tool);
        }

        /// <summary>
        /// Reads the current text of the matching EditText rather than the printed screen.
        /// </summary>
        static string Text(string target) => Device.Find<EditText>(target).Text;

        [Fact]
        public void MaterialsAreSharedByTheConcreteToolsAndGiveTheReducedFy()
        {
            Open("Bending");
            Device.Run("type #numMatFc 150");
            // fc 15 N/mm² (150 kgf/cm²) and fy 400: 360 N/mm² by the table of 8.3.2.3-b.
            Assert.Equal("3,600", Text("#numMatFyReduced"));
            Device.Run("back");
            // Shear must show the fc typed into Bending, so both tools read one stored material.
            Device.Run("tap Shear");
            Assert.Equal("150", Text("#numMatFc"));
        }

        [Fact]
        public void RequiredRowsStayTickedAndClearedRowsStayEmptyWhenReopened()
        {
            Open("Cylinder");
            Device.Run("menu Clear data");
            // This tap on a required row's box must not untick it: both boxes still read [x]
            // disabled after the reopen.
            Device.Run("tap #chkChecked");
            Device.Run("back");
            var screen = Device.Run("tap Cylinder");
            Assert.Equal(2, Regex.Matches(screen, "CheckBox #chkChecked \"\" \\[x\\] disabled").Count);
            // Clear data emptied the inputs, and the reopen must not refill them, so the
            // missing-input prompt shows.
            Assert.Equal("", Text("#txtValue"));
            Assert.Contains("Enter the values of the checked inputs", screen);
        }

        [Fact]
        public void BeamGridKeepsItsSpansAndBeamTypeAndTheDiagramsShowTheResults()
        {
            Open("Continuous beam");
            Device.Run("tap #ibtnInsertAfter");
            // Two 5 m spans, 3 tf/m: wL²/9 = 8.3333 tf.m over the middle support of a beam.
            Assert.Contains("| 8.3333 |", Device.Run("tap #ibtnInsertAfter"));
            // The beam type picked here must come back as spinner position 1, and both inserted
            // spans as two #lblID rows.
            Device.Run("pick #cmbBeamType Slab");
            Device.Run("back");
            var screen = Device.Run("tap Continuous beam");
            Assert.Equal(2, Regex.Matches(screen, "#lblID").Count);
            Assert.Equal(1, Device.Find<Spinner>("#cmbListSpinner").SelectedItemPosition);
        }

        [Fact]
        public void InteractionDiagramDrawsItsValues()
        {
            ShowAllTools();
            // Opens the tool by its enum value rather than by tapping its name.
            Tools.ToolScreen.OpenAgain(ToolsEnum.Eng_SectionDesign_AxialBending);
            Device.Run("menu Fill default data");
            Device.Run("pick #cmbCalculationMode 1");
            Device.Run("type #numAs_in 14");
            var screen = Device.Run("type #numAs1_in 14");
            Assert.Matches(@"InteractionDiagramView #ctlDiagram drew: .*M \(tf\.m\) \| N \(tf\) \| \(", screen);
            // Resized narrower after the refill: the scale follows, so only every second M step is labelled.
            Device.Find<EvleTix.Controls.InteractionDiagramView>("#ctlDiagram").LayoutParameters = new Android.Views.ViewGroup.LayoutParams(100, 300);
            // Screen reprints the views without a command, so what is read is the redraw after the
            // resize.
            Assert.Contains("drew: 16 | 32 | 48 | 64 | -80 |", Device.Screen());
        }

        [Fact]
        public void PointsGridKeepsItsVerticesInOrderAfterADelete()
        {
            ShowAllTools();
            Tools.ToolScreen.OpenAgain(ToolsEnum.Math_AnalyticGeometry_IrregularPolygon);
            for (int i = 0; i < 4; i++)
                Device.Run("tap #ibtnInsertAfter");
            // These are the @n handles of the X and Y boxes in screen order, so the values pair
            // into the vertices (0,0), (9,9), (4,0), (4,3).
            var boxes = Regex.Matches(Device.Screen(), @"\[(\d+)\] EditText #txt[XY]").Select(m => "@" + m.Groups[1].Value).ToList();
            var values = new[] { "0", "0", "9", "9", "4", "0", "4", "3" };
            for (int i = 0; i < 8; i++)
                Device.Run("type " + boxes[i] + " " + values[i]);
            Device.Run("type " + boxes[2] + " 9"); // focuses P2, the row Delete removes
            Device.Run("tap #ibtnDelete");
            // Leaving and reopening makes the checks below read the saved rows, not the live grid.
            Device.Run("back");
            Tools.ToolScreen.OpenAgain(ToolsEnum.Math_AnalyticGeometry_IrregularPolygon);
            var screen = Device.Screen();
            // (0,0), (4,0), (4,3): perimeter 12, area 6.
            Assert.Contains("TextView #lblTitle \"P3\"", screen);
            // The rows are renumbered after the delete: the last one is P3 and no P4 remains.
            Assert.DoesNotContain("\"P4\"", screen);
            Assert.Contains("EditText #txtValue \"12\"", screen);
            Assert.Contains("EditText #txtValue \"6\"", screen);
        }

        [Fact]
        public void SteelAreaButtonsStayBehindTheProCheck()
        {
            Open("Bending");
            Device.Run("menu Fill default data");
            // A result field opens the bar calculator, an input field the bars choice: both are pro.
            Assert.Contains("-- dialog: Bar calculator", Device.Run("tap #btnDialog"));
            Device.Run("back");
            Device.Run("pick #cmbCalculationMode 1");
            Device.Run("type #numAs_in 12");
            // With the mode switched, the same button now sits on an input field and stops at the
            // pro prompt.
            Assert.Contains("professional version", Device.Run("tap #btnDialog"));
            // The refusal opens no new activity, so MainActivity is still on top.
            Assert.Equal("MainActivity", Device.Activity.GetType().Name);
        }
    }
}

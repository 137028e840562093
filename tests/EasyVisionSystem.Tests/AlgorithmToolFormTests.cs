/*
 * Drives the tool editor, the conditional-execution form and the tool-order form through their own
 * buttons and grids, against a project built in a temporary data folder. SetUpFlow adds two
 * distance tools to flow 0 over a reference image of a 200-pixel-wide part. Each test changes the
 * tools through a form, then calls Reload to read the project back from disk and see what was
 * saved. Until pumps the Windows message loop while it waits, so work queued to the forms can run.
 * The conditional test also runs the detection engine over two saved images and reads each tool's
 * result for each piece.
 */
using DevExpress.XtraEditors;
using SysaLix.EasyVisionSystem;
using SysaLix.EVSCore;
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Camera.Default;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using SysaLix.EVSLib.Tests;
using SysaLix.PluginCore.Plugin;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static SysaLix.Tests.Forms;

namespace SysaLix.Tests
{
    /// <summary>
    /// The algorithm tool forms on 008's die-cut tools: the tool editor, the conditional
    /// execution and the tool management (reorder), driven through their own buttons.
    /// </summary>
    public class AlgorithmToolFormTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one; the plugins
        /// must be loaded before SetUpFlow asks the plugin manager for the algorithm factory.
        /// </summary>
        public AlgorithmToolFormTests()
        {
            PluginStartup.EnsureStarted();
        }

        /// <summary>
        /// A light part from x = left to right, y = 80 to 220, on a dark 400 x 300 back.
        /// </summary>
        private static Bitmap Part(int left, int right) => Images.Gray(400, 300, (x, y) => x >= left && x < right && y >= 80 && y < 220 ? 220 : 30);

        /// <summary>
        /// Polls condition every 20 ms for at most timeoutMs and calls Application.DoEvents between
        /// polls, so window messages queued on this thread are handled. It then asserts the
        /// condition once more, so a timeout fails the test instead of returning quietly.
        /// </summary>
        private static void Until(Func<bool> condition, int timeoutMs = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// Flow 0 with the part 100..300 as its reference image and 008's two-line distance as
        /// tools 101 (the part's width, 190 to 210) and 102 (its height), added as the main window
        /// adds them.
        /// </summary>
        private static ImageProcessFlowConfig SetUpFlow()
        {
            TempDataFolder.SetUpMachine();
            // The project is named Tools so that Reload can load it again by that name.
            var flow = TempDataFolder.AddProject("Tools").GetImageProcessFlow(0);
            // Part(100, 300) is light from x = 100 to 299 and y = 80 to 219, so the part is 200
            // pixels wide and 140 high.
            flow.AddReferenceImage(new ReferenceImage(0, 0, 0, Part(100, 300)));
            var factory = PluginManager.Instance.GetFactory<IAlgorithmControllerFactory>();
            // The first pass (false) builds the width tool and the second (true) the height tool.
            // Ids and display sequences come from the flow in turn, so the width tool is 101 and
            // the height tool 102.
            foreach (var vertical in new[] { false, true })
            {
                var tool = factory.GetAlgorithm("Distance4Line2LineSpecial");
                tool.Id = flow.GetNextAlgorithmToolId();
                tool.Name = vertical ? "高度" : "宽度";
                tool.DisplaySequence = flow.GetNextAlgorithmToolSequence();
                tool.DetectionReferenceImageCode = flow.ReferenceImages.Keys.Single();
                tool.InputProperties["DistanceType"].Value = 1;
                var rois = ((ICanvasToolRequired)tool).CanvasTools;
                for (int i = 0; i < 2; i++)
                {
                    // Each tool gets two 60 x 100 regions across one pair of opposite edges. The
                    // width tool's regions sit at x = 110 and 290, 10 pixels inside the edges at
                    // 100 and 300, on the middle row y = 150. The height tool's regions sit at y =
                    // 90 and 210, inside the edges at 80 and 220, on the middle column x = 200,
                    // turned 90 degrees.
                    rois[i].RoiData.Location = vertical ? new PointF(200, i == 0 ? 90 : 210) : new PointF(i == 0 ? 110 : 290, 150);
                    rois[i].RoiData.Angle = vertical ? 90 : 0;
                    rois[i].RoiData.Width = 60;
                    rois[i].RoiData.Height = 100;
                }
                if (!vertical)
                {
                    // Only the width tool gets limits. The range 190 to 210 passes the 200-pixel
                    // part and fails the 150-pixel part used in the conditional test.
                    tool.OutputProperties["Distance"].LowerLimit = 190.0;
                    tool.OutputProperties["Distance"].HighLimit = 210.0;
                }
                flow.AddOrUpdateAlgorithmTool(tool);
            }
            return flow;
        }

        /// <summary>
        /// Loads the saved project again from disk, so the assertions see only what the forms saved
        /// and not objects they changed in memory.
        /// </summary>
        private static ImageProcessFlowConfig Reload()
        {
            Assert.True(ProjectManager.Load("Tools", true));
            return ProjectManager.CurrentProject.GetImageProcessFlow(0);
        }

        /// <summary>
        /// The editor as the main window opens it: on a clone of the flow's tool; OK puts the clone
        /// into the flow.
        /// </summary>
        private static IAlgorithmTool Edit(ImageProcessFlowConfig flow, Action<FrmEditAlgorithmTool, IAlgorithmTool> edit, string button)
        {
            // The editor works on a clone, so Cancel leaves the flow's own tool as it was. Init
            // receives all of the flow's tools.
            var tool = (IAlgorithmTool)flow.GetAlgorithmTool("101").Clone();
            tool.Init(flow.AlgorithmTools.Values, true);
            using (var form = new FrmEditAlgorithmTool(tool, null))
            {
                form.Show();
                edit(form, tool);
                // The button closes the form and sets DialogResult. The clone is written back into
                // the flow only on OK.
                Click(form, button);
                if (form.DialogResult == DialogResult.OK)
                {
                    flow.AddOrUpdateAlgorithmTool(tool);
                }
            }
            // The clone is returned even after Cancel, so a test can read the result of a run done
            // inside the editor.
            return tool;
        }

        private static void SetThreshold(FrmEditAlgorithmTool form, int value)
        {
            // Sets the value through the property grid's own property descriptors, using the
            // dotted name Roi0.Threshold, as a user's edit in the grid would, rather than on the
            // tool itself.
            var view = Find<PropertyGrid>(form, "propertyGrid").SelectedObject;
            TypeDescriptor.GetProperties(view)["Roi0.Threshold"].SetValue(view, value);
        }

        [Fact]
        public void EditedToolRunsOnItsReferenceImageAndKeepsItsThresholdOnOkNotOnCancel()
        {
            using (new TempDataFolder())
            {
                var flow = SetUpFlow();
                var ran = Edit(flow, (form, tool) =>
                {
                    // Threshold 50 and then Run: the run's result and its Distance land on the
                    // clone, and the following Cancel must not save the 50.
                    SetThreshold(form, 50);
                    Click(form, "btnRun");
                }, "btnCancel");
                Assert.True(ran.OperationResult.Success, ran.OperationResult.Message);
                // The width tool must measure the 200-pixel part to within one pixel.
                Assert.InRange(Convert.ToDouble(ran.OutputProperties["Distance"].Value), 199, 201);
                // The reloaded tool still holds 30, the value it had before the editor opened.
                Assert.Equal(30, Convert.ToInt32(Reload().GetAlgorithmTool("101").InputProperties["Roi0.Threshold"].Value));

                // A second edit on a freshly loaded flow, closed with OK, must save the 50.
                Edit(Reload(), (form, tool) => SetThreshold(form, 50), "btnOK");
                Assert.Equal(50, Convert.ToInt32(Reload().GetAlgorithmTool("101").InputProperties["Roi0.Threshold"].Value));
            }
        }

        /// <summary>
        /// Runs in the editor are trials: the tool it puts back into the flow has counted none.
        /// </summary>
        [Fact]
        public void RunsInTheEditorAreNotCounted()
        {
            using (new TempDataFolder())
            {
                var flow = SetUpFlow();
                // A Total of 0 shows that the editor's Run left the tool's yield counts unchanged.
                Edit(flow, (form, tool) => Click(form, "btnRun"), "btnOK");
                Assert.Equal(0, flow.GetAlgorithmTool("101").YieldStatistics.Total);
            }
        }

        [Fact]
        public void ConditionIsSavedWithTheFlowsAndTheEngineSkipsTheToolWhenItFails()
        {
            using (var data = new TempDataFolder())
            {
                // The conditional form is given no flow; it reads the project that SetUpFlow
                // saved.
                SetUpFlow();
                using (var form = new FrmAlgorithmToolConditionalExecution())
                {
                    form.Show();
                    // Selecting 102 and adding a condition gives that tool one default condition.
                    // The assertions below show it is of type All, on tool 101, and runs when that
                    // tool is OK.
                    Find<ListBoxControl>(form, "lstTools").SelectedValue = "102";
                    Click(form, "btnAddCondition");
                    Click(form, "btnOK");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                var flow = Reload();
                var condition = flow.GetAlgorithmTool("102").ExecutionCondition;
                Assert.Equal(ExecutionType.All, condition.Type);
                Assert.Equal("101", condition.Conditions.Single().AlgorithmToolId);
                Assert.True(condition.Conditions.Single().ExecuteIfOk);

                // Piece 1 is 200 wide (101 OK), piece 2 150 (101 NG): 102 runs on piece 1 only.
                var dir = Path.Combine(data.Dir, "images");
                // Two images for a folder camera, played in order. 1.bmp holds the 200-wide part.
                // 2.bmp holds a 150-wide part (x = 100 to 249), which is below the width tool's
                // lower limit of 190.
                Directory.CreateDirectory(dir);
                using (var bmp = Part(100, 300)) bmp.Save(Path.Combine(dir, "1.bmp"), ImageFormat.Bmp);
                using (var bmp = Part(100, 250)) bmp.Save(Path.Combine(dir, "2.bmp"), ImageFormat.Bmp);
                // Only flow 0 keeps a camera, so the engine takes its images from this folder
                // alone.
                foreach (var other in ProjectManager.CurrentProject.ImageProcessFlows)
                {
                    other.Camera = null;
                }
                flow.Camera = new LocalFileCamera(new CameraModel(LocalFileCameraController.Brand, CameraConstants.Generic), "TrivalId-001", dir);
                flow.Camera.SetTriggerSource("Software");
                try
                {
                    // Clears earlier detections, starts the engine and triggers two runs; waiting
                    // for Total == 2 means both pieces were inspected. Stop is in finally so that
                    // a failed wait does not leave the engine running.
                    MainDetectMgr.ClearDetectionFinished(true);
                    Assert.True(MainDetectMgr.Start());
                    MainDetectMgr.AutoRunDetect(false, 0);
                    MainDetectMgr.AutoRunDetect(false, 0);
                    Until(() => MainDetectMgr.YieldStatistics.Total == 2);
                }
                finally
                {
                    MainDetectMgr.Stop();
                }
                // Project detections are numbered from 1 in the order of the runs, so 1 is the
                // 200-wide image and 2 the 150-wide one.
                var first = MainDetectMgr.GetProjectDetection(1).GetImageProcessFlowDetection(0).AlgorithmTools;
                var second = MainDetectMgr.GetProjectDetection(2).GetImageProcessFlowDetection(0).AlgorithmTools;
                Assert.False(first.Single(x => x.Id == "101").IsNg);
                Assert.True(first.Single(x => x.Id == "102").IsFinished);
                // On piece 2 tool 101 is NG, so 102's condition fails and 102 never finishes.
                Assert.True(second.Single(x => x.Id == "101").IsNg);
                Assert.False(second.Single(x => x.Id == "102").IsFinished);
            }
        }

        /// <summary>
        /// A tool picked in a condition's drop-down is saved by its id.
        /// </summary>
        [Fact]
        public void AToolPickedInTheConditionsDropDownIsSavedByItsId()
        {
            using (new TempDataFolder())
            {
                SetUpFlow();
                using (var form = new FrmAlgorithmToolConditionalExecution())
                {
                    form.Show();
                    // This gives the same default condition as the test above. The grid edit below
                    // then picks a tool from the drop-down in the first row's first cell.
                    Find<ListBoxControl>(form, "lstTools").SelectedValue = "102";
                    Click(form, "btnAddCondition");
                    var grid = Find<DataGridView>(form, "gridConditions");
                    // BeginEdit opens the cell's combo box as the editing control. Index 0 is the
                    // first tool it lists, and the saved condition must hold that tool's id, 101.
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    grid.BeginEdit(true);
                    ((ComboBox)grid.EditingControl).SelectedIndex = 0;
                    Click(form, "btnOK");
                }
                Assert.Equal("101", Reload().GetAlgorithmTool("102").ExecutionCondition.Conditions.Single().AlgorithmToolId);
            }
        }

        [Fact]
        public void TileDraggedOntoAnotherSavesTheNewDisplaySequence()
        {
            using (new TempDataFolder())
            {
                var flow = SetUpFlow();
                using (var form = new FrmAlgorithmToolSetting(0))
                {
                    form.Show();
                    // DoEvents lets the form finish loading and lay out its tiles before their
                    // positions are read.
                    Application.DoEvents();
                    var tiles = Find<TileControl>(form, "tileExcuteToolsContainer");
                    Control first = tiles.Controls[0], second = tiles.Controls[1];
                    // T102 dragged with the left button and dropped where the pointer is, on T101.
                    Cursor.Position = first.PointToScreen(new Point(20, 20));
                    // Calls the tile's protected mouse handlers by reflection, with points in the
                    // second tile's own client coordinates at y = 20.
                    void Mouse(string name, int x) => second.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(second, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 20, 0) });
                    Mouse("OnMouseDown", 20);
                    // Moving by first.Left - second.Left puts the pointer at x = 20 on the first
                    // tile, where the cursor was placed. For example, with tiles 150 apart, x = 20
                    // - 150 = -130 in the second tile's coordinates.
                    Mouse("OnMouseMove", 20 - (second.Left - first.Left));
                    Mouse("OnMouseUp", 20 - (second.Left - first.Left));
                    // The drop changes the flow in memory, and OK then saves it. The reload checks
                    // the swap: 102 moves to 1 and 101 to 2.
                    Until(() => flow.GetAlgorithmTool("102").DisplaySequence == 1);
                    Click(form, "btnOK");
                }
                flow = Reload();
                Assert.Equal(1, flow.GetAlgorithmTool("102").DisplaySequence);
                Assert.Equal(2, flow.GetAlgorithmTool("101").DisplaySequence);
            }
        }
    }
}

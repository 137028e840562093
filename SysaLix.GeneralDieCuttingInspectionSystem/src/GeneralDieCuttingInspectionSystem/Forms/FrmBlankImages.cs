/*
 * Shows one live camera viewer for each image-process flow that has a camera, in a grid of up to
 * three columns, and stores the frames the user grabs as per-camera blank images. The constructor
 * places each viewer in _viewers at its CCD index. Save then reads _viewers by that same index, so
 * slot i, file CCDi.bmp and entry i of the stored filename array all mean one camera. After
 * writing the files, Save updates the project setting and persists it, then has DeviceManager
 * reload its blank images.
 */
using DevExpress.XtraEditors;
using SysaLix.EasyVisionSystem;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.AppCode;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    /// <summary>
    /// Takes the blank (white-board) image of each camera: every flow's camera grabs the empty
    /// belt with its light; Save writes the images into the project's BlankImages folder, their
    /// names into the project setting, and DeviceManager loads them for the brightness
    /// correction of detection.
    /// </summary>
    public class FrmBlankImages : XtraForm
    {
        /// <summary>
        /// Indexed by CCD index, not by grid position; slots with no flow, including the merged
        /// one, stay null.
        /// </summary>
        private readonly CameraViewer[] _viewers;

        public FrmBlankImages()
        {
            Text = "空白料带图像";
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(1200, 760);

            // The merged flow has no camera of its own.
            var flows = ProjectManager.CurrentProject.ImageProcessFlows.Where(x => x.Camera != null && x.Index < DeviceManager.CameraCount && x.Index != (int)CCDName.合并检测).OrderBy(x => x.Index).ToArray();
            // Columns are clamped to 1..3 and rows rounded up: 5 flows give 3 columns and (5+2)/3
            // = 2 rows; no flows give 1 column and 0 rows.
            int columns = Math.Max(1, Math.Min(3, flows.Length));
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = columns, RowCount = (flows.Length + columns - 1) / columns };
            for (int i = 0; i < columns; i++)
            {
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / columns));
            }
            for (int i = 0; i < table.RowCount; i++)
            {
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / table.RowCount));
            }
            _viewers = new CameraViewer[DeviceManager.CameraCount];
            foreach (var flow in flows)
            {
                // The raw frame, lit by the CCD's light: the correction runs before rectification.
                var viewer = new CameraViewer
                {
                    Caption = Enum.GetName(typeof(CCDName), flow.Index),
                    CCDIndex = flow.Index,
                    Dock = DockStyle.Fill,
                    Name = "cameraViewer" + flow.Index,
                };
                viewer.SetCameraInfo(flow.Camera, flow.CameraConfigs[0]);
                // Before every grab, the light of this viewer's CCD is triggered, so the blank
                // frame is lit as during inspection.
                viewer.BeforeFetchingImageHandler += (s, e) => DeviceManager.Instance.TriggerLightByCCD(e);
                viewer.CanvasPanel.Canvas.BackColor = Color.Gray;
                _viewers[flow.Index] = viewer;
                table.Controls.Add(viewer);
            }

            var btnSave = new SimpleButton { Name = "btnSave", Text = "保存", Dock = DockStyle.Right, Width = 90 };
            var btnCancel = new SimpleButton { Name = "btnCancel", Text = "取消", Dock = DockStyle.Right, Width = 90 };
            btnSave.Click += BtnSave_Click;
            btnCancel.Click += (s, e) => Close();
            var pnlBottom = new Panel { Dock = DockStyle.Bottom, Height = 40, Padding = new Padding(6) };
            // Right-docked controls added earlier sit further left, so the order reads Save, a
            // 6-pixel gap, then Cancel.
            pnlBottom.Controls.Add(btnSave);
            pnlBottom.Controls.Add(new Panel { Dock = DockStyle.Right, Width = 6 });
            pnlBottom.Controls.Add(btnCancel);
            // The fill table is added before the bottom panel, so the panel takes its strip first
            // and the table fills the rest.
            Controls.Add(table);
            Controls.Add(pnlBottom);
        }

        /// <summary>
        /// Each image grabbed becomes its camera's blank image (CCD&lt;n&gt;.bmp); cameras not
        /// grabbed keep theirs.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Unused slots are null, so Save is refused until at least one camera has an image.
            if (_viewers.All(x => x?.Image == null))
            {
                XtraMessageBox.Show("请先取空白料带图像", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The stored array is reused, so cameras not grabbed keep their old names; with no
            // stored array, every entry starts null.
            var filenames = SettingManager.ProjectSetting.BlankImageFilenames ?? new string[DeviceManager.CameraCount];
            var dir = Path.Combine(ProjectManager.CurrentProject.BaseDir, DeviceManager.Instance.BlankImageFolderName);
            Directory.CreateDirectory(dir);
            // The loop stops at the shorter of the two arrays: a stored array of 2 names with 4
            // cameras saves only CCD0 and CCD1.
            for (int i = 0; i < _viewers.Length && i < filenames.Length; i++)
            {
                var image = _viewers[i]?.Image;
                if (image == null)
                {
                    continue;
                }
                // The name comes from the index alone, so a new grab replaces that camera's
                // earlier file.
                filenames[i] = $"CCD{i}.bmp";
                image.Save(Path.Combine(dir, filenames[i]), ImageFormat.Bmp);
            }
            SettingManager.ProjectSetting.BlankImageFilenames = filenames;
            SettingManager.SaveProjectSetting();
            // Ensures a camera-sized BlankImages array exists before LoadBlankImages is called.
            if (DeviceManager.Instance.BlankImages == null)
            {
                DeviceManager.Instance.BlankImages = new Bitmap[DeviceManager.CameraCount];
            }
            DeviceManager.Instance.LoadBlankImages();
            // Only a successful save returns OK; Cancel closes without setting a result.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

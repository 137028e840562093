/*
 * Loads a virtual camera's saved setup, collects every connected 2D camera under a text key, and
 * builds grid rows that point at those keys. The constructor's order matters. Saved data loads
 * first, then the connected cameras, then the rows. The combo list is copied from the key set only
 * after that. BuildInfo is the single place that turns the rows and spin editors into a
 * VirtualCameraInfo, and it refuses an incomplete setup. Both TestFetch and Save go through it, so
 * neither can run on a row with no camera.
 */
using DevExpress.XtraEditors;
using SysaLix.EVSCore.Camera;
using SysaLix.EVSCore.Storage;
using SysaLix.EVSLib.Project;
using SysaLix.Log;
using SysaLix.Plugin.Cameras.VirtualCamera;
using SysaLix.PluginCore.Plugin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem
{
    /// <summary>
    /// Edits one virtual (stitched) camera: its sub-cameras with their exposure ratios and
    /// calibration strings, the pixel size and the canvas shift. A test fetch shows the stitched
    /// image; OK saves VirtualCameras/&lt;name&gt;.json in the program folder.
    /// </summary>
    public class FrmVirtualConfig : XtraForm
    {
        /// <summary>
        /// Passed unchanged as CCDIndex in every BeforeFetchingImageHandler call.
        /// </summary>
        private readonly int _ccdIndex;
        private readonly ICamera _camera;
        private readonly string _name;
        private readonly string _sn;
        /// <summary>
        /// Cameras that can be picked, keyed by KeyOf. Grid rows store these keys, not the camera
        /// objects.
        /// </summary>
        private readonly Dictionary<string, ICamera> _cameras = new Dictionary<string, ICamera>();
        /// <summary>
        /// Bound to gridCameras, so adding or removing here adds or removes grid rows.
        /// </summary>
        private readonly BindingList<SubCameraRow> _rows = new BindingList<SubCameraRow>();
        private readonly DataGridView gridCameras;
        private readonly SpinEdit spinPhyPerPix;
        private readonly SpinEdit spinX;
        private readonly SpinEdit spinY;
        private readonly SpinEdit spinWidth;
        private readonly SpinEdit spinHeight;
        private readonly PictureBox picImage;

        /// <summary>
        /// Raised before a test fetch, once per sub-camera (ConfigIndex is the sub-camera's
        /// index), so the host can light the flash.
        /// </summary>
        public event EventHandler<FetchImageEventArgs> BeforeFetchingImageHandler;

        public FrmVirtualConfig(int ccdIndex, ICamera camera)
        {
            _ccdIndex = ccdIndex;
            _camera = camera;
            // The setup file is named by the id without "Virtual", as 018 loads it; a camera
            // without such an id takes the CCD index.
            string name = camera?.Id?.Replace("Virtual", "");
            // Example: Id "Virtual2" gives _name "2" and _sn "Virtual2". A null or blank result
            // with ccdIndex 0 gives "0" and "Virtual0".
            _name = string.IsNullOrWhiteSpace(name) ? ccdIndex.ToString() : name;
            _sn = "Virtual" + _name;
            // A null load result falls back to an empty setup with PhyPerPix 1, so the form always
            // opens.
            var info = new JsonStorage(SetupDir).Load<VirtualCameraInfo>(_name) ?? new VirtualCameraInfo { PhyPerPix = 1 };

            Text = $"虚拟相机设置 - {_sn}";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Size = new Size(960, 600);

            // NewSpin clamps each saved value into the editor's range instead of failing on
            // out-of-range data.
            spinPhyPerPix = NewSpin(6, 0, 1000, (decimal)info.PhyPerPix);
            spinX = NewSpin(3, -100000, 100000, (decimal)info.RectF.X);
            spinY = NewSpin(3, -100000, 100000, (decimal)info.RectF.Y);
            // Width and height use zero decimals, so a fractional saved size shows rounded.
            spinWidth = NewSpin(0, 0, 100000, (decimal)info.RectF.Width);
            spinHeight = NewSpin(0, 0, 100000, (decimal)info.RectF.Height);
            var pnlFields = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 84 };
            AddField(pnlFields, "像素当量(mm/像素)", spinPhyPerPix, true);
            AddField(pnlFields, "原点偏移X(mm)", spinX, false);
            AddField(pnlFields, "原点偏移Y(mm)", spinY, true);
            AddField(pnlFields, "扩展宽度(像素)", spinWidth, false);
            AddField(pnlFields, "扩展高度(像素)", spinHeight, true);

            // Must run before the loop below, so that a saved sub-camera is added only when no
            // connected camera already has its key.
            LoadConnectedCameras();
            for (int i = 0; i < info.Cameras.Count; i++)
            {
                var flow = info.Cameras[i];
                string key = KeyOf(flow.Camera);
                // A saved sub-camera not connected now stays selectable.
                if (key != null && !_cameras.ContainsKey(key))
                {
                    _cameras.Add(key, flow.Camera);
                }
                _rows.Add(new SubCameraRow
                {
                    Flow = flow,
                    Camera = key,
                    ExposureRatio = info.ExposureRatio != null && info.ExposureRatio.Length > i ? info.ExposureRatio[i] : 1,
                    CalibrationString = info.CalibrationString != null && info.CalibrationString.Length > i ? info.CalibrationString[i] : null,
                });
            }

            gridCameras = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = SystemColors.Window,
            };
            // The combo items are a snapshot of the keys taken here. Cameras added to _cameras
            // later would not appear in the list.
            gridCameras.Columns.Add(new DataGridViewComboBoxColumn { DataPropertyName = nameof(SubCameraRow.Camera), HeaderText = "子相机", DataSource = _cameras.Keys.ToList(), FillWeight = 45 });
            gridCameras.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(SubCameraRow.ExposureRatio), HeaderText = "曝光比例", FillWeight = 15 });
            gridCameras.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(SubCameraRow.CalibrationString), HeaderText = "标定字符串", FillWeight = 40 });
            gridCameras.DataSource = _rows;
            // Handling DataError stops the grid from showing its own error dialog when a cell
            // value cannot be converted, such as text typed into the ratio column.
            gridCameras.DataError += (s, e) => e.ThrowException = false;

            var btnAdd = new SimpleButton { Text = "添加子相机", Width = 90 };
            var btnRemove = new SimpleButton { Text = "删除子相机", Width = 90 };
            var btnFetch = new SimpleButton { Text = "测试取图", Width = 90 };
            var pnlGridButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            pnlGridButtons.Controls.AddRange(new Control[] { btnAdd, btnRemove, btnFetch });

            // Docked controls are laid out from the last added to the first. So the Top fields and
            // Bottom buttons take their space before the grid, added first, fills the rest.
            var pnlLeft = new Panel { Dock = DockStyle.Fill };
            pnlLeft.Controls.Add(gridCameras);
            pnlLeft.Controls.Add(pnlGridButtons);
            pnlLeft.Controls.Add(pnlFields);
            picImage = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle, BackColor = Color.Black };

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.Controls.Add(pnlLeft, 0, 0);
            table.Controls.Add(picImage, 1, 0);

            var btnOK = new SimpleButton { Text = "确定", Width = 75 };
            // Cancel closes the form through its DialogResult. OK has none, so Save alone decides
            // whether the form closes.
            var btnCancel = new SimpleButton { Text = "取消", Width = 75, DialogResult = DialogResult.Cancel };
            var pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            pnlButtons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            CancelButton = btnCancel;

            // The table is added before the Bottom button strip for the same docking-order reason
            // as pnlLeft.
            Controls.Add(table);
            Controls.Add(pnlButtons);

            // A new row takes the first key, or null when no camera is known, which BuildInfo then
            // rejects. Its Flow stays null until BuildInfo creates one.
            btnAdd.Click += (s, e) => _rows.Add(new SubCameraRow { Camera = _cameras.Keys.FirstOrDefault(), ExposureRatio = 1 });
            btnRemove.Click += (s, e) =>
            {
                // Guards against a missing or stale current row before removing.
                if (gridCameras.CurrentRow != null && gridCameras.CurrentRow.Index >= 0 && gridCameras.CurrentRow.Index < _rows.Count)
                {
                    _rows.RemoveAt(gridCameras.CurrentRow.Index);
                }
            };
            btnFetch.Click += (s, e) => TestFetch();
            btnOK.Click += (s, e) => Save();
        }

        private static string SetupDir => Path.Combine(Application.StartupPath, "VirtualCameras");

        /// <summary>
        /// Example: brand "A", model number "M1" and Id "5" give "A M1 5". A null Model leaves
        /// empty parts, so the key becomes "  5".
        /// </summary>
        private static string KeyOf(ICamera camera) => camera == null ? null : $"{camera.Model?.Brand} {camera.Model?.ModelNumber} {camera.Id}";

        private static SpinEdit NewSpin(int decimals, decimal min, decimal max, decimal value)
        {
            var spin = new SpinEdit { Width = 90, DecimalPlaces = decimals, Minimum = min, Maximum = max };
            // Example: a saved PhyPerPix of 1500 on a 0–1000 editor shows as 1000.
            spin.Value = Math.Max(min, Math.Min(max, value));
            return spin;
        }

        private static void AddField(FlowLayoutPanel panel, string caption, Control editor, bool lastInRow)
        {
            panel.Controls.Add(new LabelControl { Text = caption, Width = 110, Margin = new Padding(6, 7, 0, 0) });
            panel.Controls.Add(editor);
            // Passing true for the last editor in a row starts the next row. The fields come out
            // as: pixel size alone, then X with Y, then width with height.
            panel.SetFlowBreak(editor, lastInRow);
        }

        /// <summary>
        /// The connected cameras of every 2D camera controller but the virtual one.
        /// </summary>
        private void LoadConnectedCameras()
        {
            var factory = PluginManager.Instance.GetFactory<ICameraControllerFactory>();
            // Without a controller factory the list stays empty, apart from saved sub-cameras
            // added by the constructor.
            if (factory == null)
            {
                return;
            }
            // The virtual brand is skipped, so a virtual camera cannot list itself as a
            // sub-camera.
            foreach (string brand in factory.SupportedBrands.Where(x => x != VirtualCameraController.Brand))
            {
                foreach (string model in factory.GetSupportedModels(brand))
                {
                    try
                    {
                        var controller = factory.GetController(new CameraModel(brand, model).Id);
                        // Only 2D images are stitched.
                        if ((controller?.Model as CameraModel)?.Is3DCamera == true)
                        {
                            continue;
                        }
                        // A null controller yields no cameras. The indexer lets a later camera
                        // with the same key replace an earlier one instead of throwing.
                        foreach (var camera in controller?.GetConnectedCameras() ?? new ICamera[0])
                        {
                            _cameras[KeyOf(camera)] = camera;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure for one brand and model is logged, and the loop moves on to
                        // the next model.
                        LoggerHelper.Error($"获取相机列表出错 {brand} {model}: {ex.Message}", ex);
                    }
                }
            }
        }

        /// <summary>
        /// The setup as edited; null (after telling the user) when it is not complete.
        /// </summary>
        private VirtualCameraInfo BuildInfo()
        {
            // Commits a cell still being edited, so a value typed but not yet left is included.
            gridCameras.EndEdit();
            // Every row needs a key that still maps to a camera. An empty grid is refused too.
            if (_rows.Count == 0 || _rows.Any(x => x.Camera == null || !_cameras.ContainsKey(x.Camera)))
            {
                XtraMessageBox.Show("请添加子相机并为每一行选择相机", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            // CalibrationString stays aligned with Cameras by index. Example: rows "abc" and null
            // give ["abc", ""].
            var info = new VirtualCameraInfo
            {
                SN = _sn,
                PhyPerPix = (float)spinPhyPerPix.Value,
                RectF = new RectangleF((float)spinX.Value, (float)spinY.Value, (float)spinWidth.Value, (float)spinHeight.Value),
                ExposureRatio = _rows.Select(x => x.ExposureRatio).ToArray(),
                // Without any calibration string the images are stacked.
                CalibrationString = _rows.All(x => string.IsNullOrWhiteSpace(x.CalibrationString)) ? null : _rows.Select(x => x.CalibrationString ?? string.Empty).ToArray(),
            };
            for (int i = 0; i < _rows.Count; i++)
            {
                // A saved row reuses its loaded flow, so settings held there carry through. A new
                // row gets a flow named by its position, which is stored on the row and reused by
                // later calls.
                var flow = _rows[i].Flow ?? (_rows[i].Flow = new ImageProcessFlowConfig { Name = "子相机" + (i + 1) });
                // Indexes are reassigned on every call, so removing a row renumbers the ones after
                // it.
                flow.Index = i;
                flow.Camera = _cameras[_rows[i].Camera];
                info.Cameras.Add(flow);
            }
            return info;
        }

        /// <summary>
        /// Sets the virtual camera up with the edited sub-cameras, lights the flash through the
        /// host and shows one fetched image.
        /// </summary>
        private void TestFetch()
        {
            var info = BuildInfo();
            if (info == null)
            {
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                // A VirtualCamera passed in is reconfigured itself. Any other camera, or null,
                // gets a fresh instance used only for this test.
                var virtualCamera = _camera as VirtualCamera ?? new VirtualCamera();
                virtualCamera.InitCameras(info);
                var result = virtualCamera.Init();
                if (result.Success)
                {
                    for (int i = 0; i < info.Cameras.Count; i++)
                    {
                        // Raised for every sub-camera before the single soft trigger, so the host
                        // can prepare each one first.
                        BeforeFetchingImageHandler?.Invoke(this, new FetchImageEventArgs { CCDIndex = _ccdIndex, ConfigIndex = i });
                    }
                    virtualCamera.SoftTrigger();
                    // The timeout comes from the first sub-camera's first config and is at least
                    // 1000 ms. Example: 300 gives 1000, and 5000 stays 5000.
                    var fetched = virtualCamera.FetchImage((uint)Math.Max(1000, info.Cameras[0].CameraConfigs[0].TriggerInfo.FetchTimeoutInMs));
                    if (fetched.Success && fetched.Data != null)
                    {
                        // The old image is disposed before being replaced, so repeated tests do
                        // not keep bitmaps alive.
                        picImage.Image?.Dispose();
                        picImage.Image = fetched.Data;
                        return;
                    }
                    // A failed fetch, or a successful one with no image, falls through to the same
                    // message using the fetch result's text.
                    result = fetched;
                }
                XtraMessageBox.Show($"取图失败 {result.Message}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("虚拟相机测试取图出错", ex);
                XtraMessageBox.Show($"取图出错 {ex.Message}", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every path, including the early return after a shown image.
                Cursor = Cursors.Default;
            }
        }

        private void Save()
        {
            var info = BuildInfo();
            if (info == null)
            {
                return;
            }
            // Saved under _name, the same name the constructor loaded, so reopening the form finds
            // it.
            new JsonStorage(SetupDir).Save(_name, info);
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the last test image shown.
                picImage.Image?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// One row of the sub-camera grid.
        /// </summary>
        private class SubCameraRow
        {
            /// <summary>
            /// Null for rows added by the button until BuildInfo creates a flow.
            /// </summary>
            public ImageProcessFlowConfig Flow { get; set; }

            /// <summary>
            /// A KeyOf string matched against _cameras, not the camera object.
            /// </summary>
            public string Camera { get; set; }

            public float ExposureRatio { get; set; }

            public string CalibrationString { get; set; }
        }
    }
}

/*
 * Lets an operator drive the device's X, Y and Z axes by hand and watch their positions. Every
 * handler forwards to the DeviceManager singleton. Held buttons start a continuous move that ends
 * on release, the move buttons go to an absolute or relative target depending on a check box, and
 * the speed spin edits write axis speeds back whenever they change. A background task started in
 * OnLoad polls positions every 100 ms and posts label updates to the UI thread until OnClosing
 * cancels it.
 */
using SysaLix.GeneralDieCuttingInspectionSystem.Enums;
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
    public partial class FrmAxisMove : DevExpress.XtraEditors.XtraForm
    {
        public FrmAxisMove()
        {
            InitializeComponent();
            InitMyComponent();
        }

        /// <summary>
        /// The speed editors' EditValueChanged handlers are already attached by
        /// InitializeComponent, so these assignments can fire them and call SetAxisSpeed with the
        /// value just read.
        /// </summary>
        private void InitMyComponent()
        {
            spXSpeed.EditValue = DeviceManager.Instance.GetAxisSpeed(AxisType.X);
            spYSpeed.EditValue = DeviceManager.Instance.GetAxisSpeed(AxisType.Y);
            spZSpeed.EditValue = DeviceManager.Instance.GetAxisSpeed(AxisType.Z);
        }

        /// <summary>
        /// The polling task replaces this source with a new one when it starts; OnClosing cancels
        /// whichever instance is current.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Polling runs off the UI thread so the blocking GetPos call and the sleep do not
            // freeze the form; labels may only be touched through BeginInvoke.
            Task.Run(() =>
            {
                _cancellationTokenSource = new CancellationTokenSource();
                while (!_cancellationTokenSource.IsCancellationRequested)
                {
                    Thread.Sleep(100);
                    DeviceManager.Instance.GetPos(out float x, out float y, out float z);
                    // BeginInvoke queues the update without waiting, so the loop keeps its 100 ms
                    // pace even if the UI thread is busy.
                    BeginInvoke(new Action(() =>
                    {
                        lblAxisX.Text = $"X: {x}";
                        lblAxisY.Text = $"Y: {y}";
                        lblAxisZ.Text = $"Z: {z}";
                    }));
                }
            });
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Waits 300 ms, three poll periods, so the loop can observe the cancel before the form
            // goes on closing.
            _cancellationTokenSource.Cancel();
            Thread.Sleep(300);
            base.OnClosing(e);
        }

        private void btnHome_Click(object sender, EventArgs e)
        {
            DeviceManager.Instance.MoveHome();
        }

        /// <summary>
        /// Jog handlers come in pairs: MouseDown starts a continuous move with direction sign -1 or
        /// 1, and MouseUp stops it with MoveCancel; both X buttons pass 1, both Y buttons 2, both Z
        /// buttons 3.
        /// </summary>
        private void simpleButton1_MouseDown(object sender, MouseEventArgs e)
        {
            DeviceManager.Instance.MoveV(AxisType.X, -1);
        }

        private void simpleButton1_MouseUp(object sender, MouseEventArgs e)
        {
            DeviceManager.Instance.MoveCancel(1);
        }

        private void simpleButton2_MouseDown(object sender, MouseEventArgs e)
        {
            DeviceManager.Instance.MoveV(AxisType.X, 1);
        }

        private void simpleButton2_MouseUp(object sender, MouseEventArgs e)
        {
            DeviceManager.Instance.MoveCancel(1);
        }

        private void simpleButton4_MouseDown(object sender, MouseEventArgs e)
        {
            DeviceManager.Instance.MoveV(AxisType.Y, 1);
        }

        private void simpleButton4_MouseUp(object sender, MouseEventArgs e)
        {
            DeviceManager.Instance.MoveCancel(2);
        }

        private void simpleButton3_MouseDown(object sender, MouseEventArgs e)
        {
            DeviceManager.Instance.MoveV(AxisType.Y, -1);
        }

        private void simpleButton3_MouseUp(object sender, MouseEventArgs e)
        {
            DeviceManager.Instance.MoveCancel(2);
        }

        /// <summary>
        /// Runs only after the user confirms with OK. In Mark mode it prints a mark at (0, 0) with
        /// the width from spWidthMm and the level from spinEdit4, limited to 1..8, and skips the
        /// peel steps.
        /// </summary>
        private void simpleButton5_Click(object sender, EventArgs e)
        {
            if (DevExpress.XtraEditors.XtraMessageBox.Show("将行进到XY原点位置进行剥料测试，是否继续", "", MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
                return;
            if (SettingManager.DeviceSetting.NgDisposalType == NgDisposalType.Mark)
            {
                DeviceManager.Instance.PrintMarkByZmotion(new System.Drawing.PointF(0, 0), (float)spWidthMm.Value, (int)spinEdit4.Value, true);
                return;
            }

            // Vacuum is switched on before moving to the XY origin and peeling, and switched off
            // only after the peel finishes.
            DeviceManager.Instance.PeelVacuum(true);
            DeviceManager.Instance.MoveXYAbs(System.Drawing.PointF.Empty);
            DeviceManager.Instance.Peel(true);
            DeviceManager.Instance.PeelVacuum(false);
        }

        private void simpleButton6_MouseDown(object sender, MouseEventArgs e)
        {
            DeviceManager.Instance.MoveV(AxisType.Z, -1);
        }

        private void simpleButton6_MouseUp(object sender, MouseEventArgs e)
        {
            DeviceManager.Instance.MoveCancel(3);
        }

        private void simpleButton8_MouseDown(object sender, MouseEventArgs e)
        {
            DeviceManager.Instance.MoveV(AxisType.Z, 1);
        }

        private void simpleButton8_MouseUp(object sender, MouseEventArgs e)
        {
            DeviceManager.Instance.MoveCancel(3);
        }

        /// <summary>
        /// With the check box ticked, which is its initial state, the value is an absolute target;
        /// otherwise the axis moves by that amount. For example, 5 moves X to 5 when ticked, or 5
        /// further from where it is when not ticked.
        /// </summary>
        private void simpleButton10_Click(object sender, EventArgs e)
        {
            if (checkEdit1.Checked)
            {
                DeviceManager.Instance.MoveAbs(AxisType.X, (float)spinEdit1.Value);
            }
            else
            {
                DeviceManager.Instance.Move(AxisType.X, (float)spinEdit1.Value);
            }
        }

        private void simpleButton9_Click(object sender, EventArgs e)
        {
            if (checkEdit2.Checked)
            {
                DeviceManager.Instance.MoveAbs(AxisType.Y, (float)spinEdit2.Value);
            }
            else
            {
                DeviceManager.Instance.Move(AxisType.Y, (float)spinEdit2.Value);
            }
        }

        private void simpleButton11_Click(object sender, EventArgs e)
        {
            if (checkEdit3.Checked)
            {
                DeviceManager.Instance.MoveAbs(AxisType.Z, (float)spinEdit3.Value);
            }
            else
            {
                DeviceManager.Instance.Move(AxisType.Z, (float)spinEdit3.Value);
            }
        }

        private void simpleButton12_Click(object sender, EventArgs e)
        {
            DeviceManager.Instance.MoveAvoid(false);
        }

        private void simpleButton13_Click(object sender, EventArgs e)
        {
            DeviceManager.Instance.MoveTopRight();
        }

        /// <summary>
        /// Each speed editor writes its axis speed on every value change, so stepping the spinner
        /// sends a new speed each time; the editors allow at most 200.
        /// </summary>
        private void spinEdit7_EditValueChanged(object sender, EventArgs e)
        {
            DeviceManager.Instance.SetAxisSpeed(AxisType.X, (float)spXSpeed.Value);
        }

        private void spinEdit6_EditValueChanged(object sender, EventArgs e)
        {
            DeviceManager.Instance.SetAxisSpeed(AxisType.Y, (float)spYSpeed.Value);
        }

        private void spinEdit5_EditValueChanged(object sender, EventArgs e)
        {
            DeviceManager.Instance.SetAxisSpeed(AxisType.Z, (float)spZSpeed.Value);
        }
    }
}

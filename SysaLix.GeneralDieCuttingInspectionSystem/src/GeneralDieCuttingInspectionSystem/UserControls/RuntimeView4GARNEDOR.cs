using SysaLix.EVSCore.Notification;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib;
using SysaLix.GeneralDieCuttingInspectionSystem.Notification;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.UserControls
{
    /// <summary>
    /// The GARNEDOR view (CustomerGARNEDOR): the base view with the lot's factory area, work order,
    /// lot number and operator code read from its barcodes, and the NG pieces awaiting the
    /// operator's confirmation below the images.
    /// </summary>
    public class RuntimeView4GARNEDOR : RuntimeViewBase
    {
        private readonly NgConfirmationControl ngConfirmationControl;
        private readonly Label lblFactoryArea;
        private readonly Label lblWorkOrder;
        private readonly Label lblLotNo;
        private readonly Label lblUserCode;
        private string _lotNo = string.Empty;
        private List<EventSubscribeResponse> _lotSubcribes = new List<EventSubscribeResponse>();

        public RuntimeView4GARNEDOR()
        {
            lblFactoryArea = AddCount("lblFactoryArea");
            lblWorkOrder = AddCount("lblWorkOrder");
            lblLotNo = AddCount("lblLotNo");
            lblUserCode = AddCount("lblUserCode");
            ngConfirmationControl = new NgConfirmationControl { Name = "ngConfirmationControl", Dock = DockStyle.Bottom, Height = 300 };
            Controls.Add(ngConfirmationControl);
            UpdateLotInfo();

            // Raised on the thread that read the barcode.
            EventNotificationCenter.Subcribe<LotNoChanged>(e => BeginInvoke(new Action(() =>
            {
                _lotNo = e.LotNo ?? string.Empty;
                UpdateLotInfo();
            })), ref _lotSubcribes);
        }

        private void UpdateLotInfo()
        {
            lblFactoryArea.Text = $"区域：{MainDetectMgr.FactoryArea}";
            lblWorkOrder.Text = $"工单：{MainDetectMgr.WorkOrder}";
            lblLotNo.Text = $"批号：{_lotNo}";
            lblUserCode.Text = $"作业员：{MainDetectMgr.UserCode}";
        }

        public override NgConfirmationControl GetNgConfirmationControl()
        {
            return ngConfirmationControl;
        }

        public override void EnableNgConfirmation(bool enable)
        {
            ngConfirmationControl.Enabled = enable;
        }

        /// <summary>
        /// With the statistics, the lot fields and the pieces awaiting confirmation are refreshed.
        /// </summary>
        public override void UpdateStatistics(Statistics statisticsInfo, int images2Detect = 0, bool log = false)
        {
            base.UpdateStatistics(statisticsInfo, images2Detect, log);
            UpdateLotInfo();
            ngConfirmationControl.RefreshWorkpieces();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                EventNotificationCenter.UnSubscribe(_lotSubcribes.ToArray());
            }
            base.Dispose(disposing);
        }
    }
}

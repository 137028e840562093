/*
 * Serves as the caption bar above one CCD's NG image group, with a shot selector and a pager. On
 * load it reads the image process flow config for CcdIndex and adds one clickable "拍摄n" label per
 * camera config. Clicking a shot label changes CcdConfigIndex, and the arrows change PageIndex.
 * Each such change invokes FilterNgImage with (CcdIndex, CcdConfigIndex, PageIndex, PageSize) and
 * then refreshes the arrow states. CcdIndex, TotalPageNum and FilterNgImage should be set before
 * the control loads, because OnLoad reads them.
 */
using DevExpress.Utils;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EVSCore;
using SysaLix.EVSCore.Common;
using SysaLix.EVSLib.Project;
using SysaLix.Log;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SysaLix.EasyVisionSystem.UserControls
{
    public partial class NgImageGroupCaptionControl : UserControl
    {
        /// <summary>
        /// CCD索引
        /// </summary>
        public int CcdIndex { get; set; }
        public string Folder { get; set; }
        /// <summary>
        /// CCD配置索引
        /// </summary>
        public int CcdConfigIndex { get; private set; }
        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex { get; set; } = 1;
        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize { get; set; } = 10;
        /// <summary>
        /// 总页数
        /// </summary>
        public int TotalPageNum { get; set; } = 0;
        /// <summary>
        /// CCD标签大小
        /// </summary>
        private Size _ccdLabelSize = new Size(56, 20);
        /// <summary>
        /// Maps each zero-based shot index to its label; the keys equal the labels' Tag values,
        /// which ccdLabel_Click uses to recolour the selection.
        /// </summary>
        private Dictionary<int, DevExpress.XtraEditors.LabelControl> _ccdNumLabelControls = new Dictionary<int, DevExpress.XtraEditors.LabelControl>();
        /// <summary>
        /// 过滤NG图片的委托
        /// </summary>
        public Action<int, int, int, int> FilterNgImage { get; set; }

        public NgImageGroupCaptionControl()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Both steps run before base.OnLoad, so Load event subscribers already see the shot
            // labels and the pager state.
            InitCcdConfigImageLabel();
            UpdatePageLabelState();
            base.OnLoad(e);
        }

        /// <summary>
        /// 初始化图像处理流程配置标签
        /// </summary>
        private void InitCcdConfigImageLabel()
        {
            ImageProcessFlowConfig ccdConfig = UiInteractionMgr.GetImageProcessFlow(CcdIndex);
            // With no config for this CCD, no shot labels are added and nameLabel keeps its
            // designer text.
            if (ccdConfig == null)
            {
                return;
            }
            this.nameLabel.Text = $"CCD{CcdIndex + 1}";
            int maxWidth = this.Width;
            int ccdLabelTotalWidth = ccdConfig.CameraConfigs.Count * _ccdLabelSize.Width;
            // If the row of labels is wider than the control, the width grows by a fixed 290
            // pixels rather than by the shortfall.
            if (maxWidth < ccdLabelTotalWidth)
            {
                maxWidth = maxWidth + 200 + 90;
                this.Width = maxWidth;
            }
            // Places the row so it ends 130 pixels from the right edge, left of the pager; e.g.
            // width 501 with 3 configs gives 168 pixels of labels starting at X 203, then 259 and
            // 315.
            Point ccdLabelLocation = new Point(maxWidth - ccdLabelTotalWidth - 130, 15);
            _ccdNumLabelControls.Clear();
            for (int i = 0; i < ccdConfig.CameraConfigs.Count; i++)
            {
                int ccdNum = i + 1;
                DevExpress.XtraEditors.LabelControl ccdLabel = new DevExpress.XtraEditors.LabelControl();
                ccdLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                ccdLabel.Appearance.Image = global::SysaLix.GeneralDieCuttingInspectionSystem.Properties.Resources.ccdNum;
                ccdLabel.Appearance.ForeColor = System.Drawing.Color.DarkGray;
                // The first shot starts highlighted, matching CcdConfigIndex's default of 0.
                if (i == 0)
                {
                    ccdLabel.Appearance.ForeColor = System.Drawing.Color.White;
                }
                ccdLabel.Cursor = System.Windows.Forms.Cursors.Hand;
                ccdLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
                ccdLabel.Location = new System.Drawing.Point(ccdLabelLocation.X + i * _ccdLabelSize.Width, ccdLabelLocation.Y);
                ccdLabel.Name = $"ccdLabe{ccdNum}";
                ccdLabel.Size = _ccdLabelSize;
                ccdLabel.Text = $"拍摄{ccdNum}";
                // The Tag holds the zero-based index that ccdLabel_Click parses back into
                // CcdConfigIndex.
                ccdLabel.Tag = i;
                ccdLabel.Click += new System.EventHandler(ccdLabel_Click);
                _ccdNumLabelControls[i] = ccdLabel;
                this.Controls.Add(ccdLabel);
            }
        }

        /// <summary>
        /// CCD拍摄序号点击
        /// </summary>
        private void ccdLabel_Click(object sender, EventArgs e)
        {
            if (sender is DevExpress.XtraEditors.LabelControl ccdLabel)
            {
                if (ccdLabel.Tag == null)
                {
                    return;
                }
                int index = ccdLabel.Tag.ParseInt();
                // Re-clicking the selected shot does nothing and does not refilter.
                if (index == CcdConfigIndex)
                {
                    return;
                }
                CcdConfigIndex = index;
                foreach (var item in _ccdNumLabelControls)
                {
                    if (_ccdNumLabelControls.ContainsKey(item.Key))
                    {
                        var label = _ccdNumLabelControls[item.Key];
                        // Only the label whose Tag equals the new index turns white; all others go
                        // grey.
                        label.Appearance.ForeColor = label.Tag.ToString() == CcdConfigIndex.ToString() ? System.Drawing.Color.White : System.Drawing.Color.DarkGray;
                    }
                }
                // PageIndex is kept when switching shots, so the filter asks for the current page
                // of the new shot.
                OnFilterNgImage();
                UpdatePageLabelState();
            }
        }

        /// <summary>
        /// 更新页码
        /// </summary>
        private void UpdatePageLabelState()
        {
            this.prevLabel.Enabled = true;
            this.nextLabel.Enabled = true;
            // With TotalPageNum at 0 or 1 both arrows end up disabled; at page 2 of 3 both stay
            // enabled.
            if (PageIndex <= 1)
            {
                this.prevLabel.Enabled = false;
            }
            if (PageIndex >= TotalPageNum)
            {
                this.nextLabel.Enabled = false;
            }
            this.pageIndexLabel.Text = PageIndex.ToString();
        }

        private void prevLabel_Click(object sender, EventArgs e)
        {
            // Keeps PageIndex at 1 or above even if the click arrives while the arrow is enabled.
            if (PageIndex <= 1)
            {
                return;
            }
            this.PageIndex--;
            OnFilterNgImage();
            UpdatePageLabelState();
        }

        private void nextLabel_Click(object sender, EventArgs e)
        {
            // Keeps PageIndex from passing TotalPageNum.
            if (PageIndex >= TotalPageNum)
            {
                return;
            }
            this.PageIndex++;
            OnFilterNgImage();
            UpdatePageLabelState();
        }

        private void OnFilterNgImage()
        {
            // With no handler assigned, the page and shot state still change but nothing is
            // reloaded.
            this.FilterNgImage?.Invoke(CcdIndex, CcdConfigIndex, PageIndex, PageSize);
        }
    }
}

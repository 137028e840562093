/*
 * Shows the NG workpieces waiting for the operator's judgement and lets the operator confirm or
 * overturn each one. RefreshWorkpieces reads the pending pieces ordered by Sequence, fills the
 * list and keeps the selection. Each selection change calls ShowWorkpiece, which rebuilds the
 * image tabs and both result grids. The buttons call ChangeNgCheck, which moves to the UI thread,
 * clears the view before passing the verdict to MarkUtility, then refreshes. _workpieces mirrors
 * the list box items one to one, so a list index maps straight into it.
 */
using DevExpress.XtraEditors;
using SysaLix.EVSLib.Settings;
using SysaLix.GeneralDieCuttingInspectionSystem.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.UserControls
{
    /// <summary>
    /// The NG pieces awaiting the operator's judgement (DeviceManager.Workpieces2Confirmation):
    /// the chosen piece's images with its results drawn and its tools' results; the operator
    /// confirms it NG or overturns it to OK, and the disposal waiting for it goes on.
    /// </summary>
    public class NgConfirmationControl : XtraUserControl
    {
        private readonly ListBox lstWorkpieces;
        private readonly TabControl tabImages;
        private readonly DataGridView grdNgCheck;
        private readonly DataGridView grdDetail;
        private readonly LabelControl lblCount;
        private readonly SimpleButton btnOk;
        private readonly SimpleButton btnNg;
        /// <summary>
        /// Replaced only in RefreshWorkpieces, always in the same order as the lstWorkpieces items.
        /// </summary>
        private List<Workpiece2Confirmation> _workpieces = new List<Workpiece2Confirmation>();

        public NgConfirmationControl()
        {
            var pnlLeft = new Panel { Dock = DockStyle.Left, Width = 150 };
            lblCount = new LabelControl { Name = "lblCount", Dock = DockStyle.Top, Height = 24, AutoSize = false, Text = "待确认：0" };
            lstWorkpieces = new ListBox { Name = "lstWorkpieces", Dock = DockStyle.Fill, IntegralHeight = false };
            var pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            btnOk = new SimpleButton { Name = "btnOk", Text = "确认OK", Location = new Point(4, 6), Size = new Size(68, 28) };
            btnNg = new SimpleButton { Name = "btnNg", Text = "确认NG", Location = new Point(78, 6), Size = new Size(68, 28) };
            pnlButtons.Controls.AddRange(new Control[] { btnOk, btnNg });
            // WinForms docks from the last-added control back, so the label (top) and buttons
            // panel (bottom) take their edges first and the list, added first, fills the space
            // between them.
            pnlLeft.Controls.Add(lstWorkpieces);
            pnlLeft.Controls.Add(lblCount);
            pnlLeft.Controls.Add(pnlButtons);

            var pnlRight = new Panel { Dock = DockStyle.Right, Width = 420 };
            grdNgCheck = NewGrid("grdNgCheck");
            grdNgCheck.Dock = DockStyle.Fill;
            grdDetail = NewGrid("grdDetail");
            grdDetail.Dock = DockStyle.Bottom;
            grdDetail.Height = 110;
            // Same docking rule: grdDetail claims the bottom strip and grdNgCheck fills the rest.
            pnlRight.Controls.Add(grdNgCheck);
            pnlRight.Controls.Add(grdDetail);

            tabImages = new TabControl { Name = "tabImages", Dock = DockStyle.Fill };
            // tabImages is added first so it docks last and fills only what the left and right
            // panels leave; added later, it would lie under them.
            Controls.Add(tabImages);
            Controls.Add(pnlRight);
            Controls.Add(pnlLeft);

            lstWorkpieces.SelectedIndexChanged += (s, e) => ShowWorkpiece(SelectedWorkpiece);
            // A null current row, as when the grid is emptied, clears the detail grid.
            grdNgCheck.SelectionChanged += (s, e) =>
            {
                var data = grdNgCheck.CurrentRow?.DataBoundItem as NgCheckData;
                grdDetail.DataSource = data?.Detail;
            };
            // OK overturns the NG verdict (isNg false), while NG keeps it.
            btnOk.Click += (s, e) => ChangeNgCheck(false);
            btnNg.Click += (s, e) => ChangeNgCheck(true);
        }

        /// <summary>
        /// Read-only grids allowing one full-row selection, so CurrentRow is always the single row
        /// the operator chose.
        /// </summary>
        private static DataGridView NewGrid(string name)
        {
            return new DataGridView
            {
                Name = name,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
        }

        /// <summary>
        /// Null when no item is chosen (index -1) or the index is past the end of _workpieces.
        /// </summary>
        private Workpiece2Confirmation SelectedWorkpiece => lstWorkpieces.SelectedIndex >= 0 && lstWorkpieces.SelectedIndex < _workpieces.Count ? _workpieces[lstWorkpieces.SelectedIndex] : null;

        /// <summary>
        /// Lists the pieces awaiting confirmation, oldest first; the chosen piece stays chosen, else
        /// the oldest is.
        /// </summary>
        public void RefreshWorkpieces()
        {
            // Ordered by Sequence, so pending sequences 12, 9 and 15 are listed as 9, 12, 15.
            var workpieces = DeviceManager.Instance.Workpieces2Confirmation.Values.OrderBy(x => x.Sequence).ToList();
            lblCount.Text = $"待确认：{workpieces.Count}";
            // Compares element by element with the type's default equality; an unchanged set
            // leaves the list and view as they are, so a refresh does not reset them.
            if (workpieces.SequenceEqual(_workpieces))
            {
                return;
            }
            // Read before _workpieces is replaced, since SelectedWorkpiece indexes into it.
            var selected = SelectedWorkpiece;
            _workpieces = workpieces;
            lstWorkpieces.BeginUpdate();
            lstWorkpieces.Items.Clear();
            lstWorkpieces.Items.AddRange(workpieces.Select(x => (object)$"序号 {x.Sequence}").ToArray());
            lstWorkpieces.EndUpdate();
            // If piece 9 was chosen and the new list is [9, 12], index 0 keeps it chosen; if it is
            // gone, the oldest is chosen, or -1 when the list is empty.
            int index = workpieces.IndexOf(selected);
            lstWorkpieces.SelectedIndex = index >= 0 ? index : workpieces.Count > 0 ? 0 : -1;
            // With nothing to select, the view is cleared directly rather than through the
            // selection event.
            if (lstWorkpieces.SelectedIndex < 0)
            {
                ShowWorkpiece(null);
            }
        }

        /// <summary>
        /// The operator's judgement of the chosen piece (the oldest when none is chosen): NG keeps
        /// it for disposal, OK lets it pass. Called from the confirm button's input too, on any
        /// thread.
        /// </summary>
        public void ChangeNgCheck(bool isNg)
        {
            // Controls may only be touched on the thread that created them, so calls from
            // elsewhere are queued with BeginInvoke and return without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => ChangeNgCheck(isNg)));
                return;
            }
            // Refreshing first makes sure the verdict goes to a piece that is still pending.
            RefreshWorkpieces();
            var workpiece = SelectedWorkpiece;
            if (workpiece == null)
            {
                return;
            }
            // Its images are disposed once it is confirmed, so they leave the view first.
            ShowWorkpiece(null);
            // SetNgCheck takes only the verdict, so the piece is first named to MarkUtility by its
            // trigger sequence and piece sequence.
            MarkUtility.Instance.SetCurrentPoin(workpiece.TriggerSequence, workpiece.Sequence);
            MarkUtility.Instance.SetNgCheck(isNg);
            // Reloads the list and shows whichever piece is chosen afterwards: the kept selection
            // or the oldest.
            RefreshWorkpieces();
            ShowWorkpiece(SelectedWorkpiece);
        }

        private void ShowWorkpiece(Workpiece2Confirmation workpiece)
        {
            // Each page holds its PictureBox as its first control (see below); the image is
            // detached so no box still refers to it after it is disposed.
            foreach (TabPage page in tabImages.TabPages)
            {
                ((PictureBox)page.Controls[0]).Image = null;
            }
            tabImages.TabPages.Clear();
            grdNgCheck.DataSource = null;
            grdDetail.DataSource = null;
            if (workpiece == null)
            {
                return;
            }

            // Null images are skipped and tabs follow the image key: keys 2, 0, 1 give tabs 0, 1,
            // 2, each named after the project's image process flow for that key, else CCD plus the
            // key.
            foreach (var image in workpiece.Images.Where(x => x.Value != null).OrderBy(x => x.Key))
            {
                var name = ProjectManager.CurrentProject?.GetImageProcessFlow(image.Key)?.Name ?? $"CCD{image.Key}";
                var page = new TabPage(name) { Name = "tabPageCCD" + image.Key };
                page.Controls.Add(new PictureBox { Name = "picCCD" + image.Key, Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.Black, Image = image.Value });
                tabImages.TabPages.Add(page);
            }

            var data = new List<NgCheckData>();
            // One row per algorithm tool across all detections, in CCDIndex order. Value joins
            // only the judge-condition outputs as Name=Value with a full-width semicolon, while
            // Detail keeps every output with its limits and compensation.
            foreach (var detection in workpiece.DetectResult.Values.OrderBy(x => x.CCDIndex))
            {
                foreach (var tool in detection.AlgorithmTools)
                {
                    // A Detail row takes its name from the output's Property, or from the
                    // dictionary key when Property is null.
                    data.Add(new NgCheckData
                    {
                        Id = tool.Id,
                        Name = tool.Name,
                        IsNg = tool.IsNg,
                        Value = string.Join("；", tool.OutputProperties.Values.Where(x => x.Property?.IsJudgeCondition == true).Select(x => $"{x.Property.Name}={x.Value}")),
                        Detail = tool.OutputProperties.Select(x => new NgCheckDataDetail
                        {
                            Name = x.Value.Property?.Name ?? x.Key,
                            Value = x.Value.Value,
                            HighLimit = x.Value.HighLimit,
                            LowerLimit = x.Value.LowerLimit,
                            CompensationValue = x.Value.CompensationValue,
                        }).ToList(),
                    });
                }
            }
            grdNgCheck.DataSource = data;
            if (grdNgCheck.Columns.Contains("Detail"))
            {
                grdNgCheck.Columns["Detail"].Visible = false;
            }
            // Filled directly so the first tool's outputs show without relying on a selection
            // event; with no tools it stays empty.
            grdDetail.DataSource = data.FirstOrDefault()?.Detail;
        }
    }
}

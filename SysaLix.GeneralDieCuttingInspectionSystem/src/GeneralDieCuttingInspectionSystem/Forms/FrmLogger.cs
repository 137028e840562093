/*
 * A borderless window for viewing this month's log files and for setting the minimum level of the
 * fileLogger rule in NLog.config. On load it reads the configured level into the combo box and
 * lists the files, and selecting a file reads its lines into _logLines. DisplayLogContent filters
 * that cached list by the level checkboxes and the include and exclude keywords, then writes the
 * result into memoEdit. The checkbox handler and the search button filter the cached list again
 * without reading the file. The set button compares the choice with _formerLogLevel and rewrites
 * the config only when they differ.
 */
using SysaLix.Common;
using SysaLix.Multilanguage.DevExpress;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Forms
{
	public class FrmLogger : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		/// <summary>
		/// The program's data folder; NLog.config is in its Config folder.
		/// </summary>
		private readonly string DataDir = SysaLix.EVSLib.FileDirectory.DataFolder;
		private readonly string ConfigFileName = "NLog.config";
		/// <summary>
		/// A rule line must contain this exact text, with the same quoting, spacing and case,
		/// before its minlevel is read or changed.
		/// </summary>
		private readonly string KeyContent = "writeTo=\"fileLogger\"";

		private readonly string MinLevel = "minlevel";

		/// <summary>
		/// Set in Load and updated only after a successful write. It stays empty when no matching
		/// rule line was found, so any choice then counts as a change.
		/// </summary>
		private string _formerLogLevel;
		/// <summary>
		/// Set by LoadLoggerFiles before any file is listed. The selection handler joins list
		/// entries to it to rebuild full paths.
		/// </summary>
		private string _logDir;
		/// <summary>
		/// Holds the unfiltered lines of the selected file. Every filter pass reads from here, so
		/// changing a checkbox or the keywords never reads the file again.
		/// </summary>
		List<string> _logLines = new List<string>();
		/// <summary>
		/// Maps an upper-case level name to whether lines with that tag are shown. A bracketed line
		/// whose tag is not a key is hidden.
		/// </summary>
		Dictionary<string, bool> _displayLevelMap = new Dictionary<string, bool>();

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.GroupControl groupMainContainer;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.PanelControl pnlTopBars;
		private DevExpress.XtraEditors.LabelControl fullScreenLabel;
		private DevExpress.XtraEditors.LabelControl closeLabel;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraEditors.ListBoxControl lstLoggerFiles;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.ComboBoxEdit cmbLogLevel;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.TextEdit txtKeywords;
		private DevExpress.XtraEditors.MemoEdit memoEdit;
		private DevExpress.XtraEditors.SimpleButton btnSetLogLevel;
		private System.Windows.Forms.GroupBox gbLogLevel;
		private System.Windows.Forms.CheckBox ckbError;
		private System.Windows.Forms.CheckBox ckbWarn;
		private System.Windows.Forms.CheckBox ckbInfo;
		private System.Windows.Forms.CheckBox ckbDebug;
		private DevExpress.XtraEditors.SimpleButton btnSearch;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.TextEdit txtKeywordsExclude;
		private DevExpress.XtraEditors.LabelControl labelControl3;

		/// <summary>
		/// InitializeComponent must run first, because InitializeMyComponent reads ShowCaption and
		/// the checkbox states it sets.
		/// </summary>
		public FrmLogger()
		{
			InitializeComponent();
			InitializeMyComponent();
		}

		private void InitializeMyComponent()
		{
			// Dragging is hooked to whichever surface sits at the top: the caption when it is
			// shown, otherwise the top bar panel.
			if (this.groupMainContainer.ShowCaption)
			{
				this.groupMainContainer.MouseDown +=
					(sender, args) => SysaLix.AppUtils.WinFormUtil.DragMoveEventHandler.Invoke(this.Handle, args);
			}
			else
			{
				// The designer sets ShowCaption to false, so this branch runs as the designer
				// leaves it.
				this.pnlTopBars.MouseDown +=
					(sender, args) => SysaLix.AppUtils.WinFormUtil.DragMoveEventHandler.Invoke(this.Handle, args);
			}

			// 初始化级别显示设置
			foreach (var item in this.gbLogLevel.Controls)
			{
				// The cast requires every child of gbLogLevel to be a CheckBox. Any other control
				// would throw here.
				var cbk = (CheckBox)item;
				// Keys are the upper-cased checkbox texts (DEBUG, INFO, WARN, ERROR), and the
				// starting states come from the designer.
				_displayLevelMap[cbk.Text.ToUpper()] = cbk.Checked;
			}
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// A window that is Maximized or Minimized goes back to Normal. Only a Normal window is
		/// maximized.
		/// </summary>
		private void fullScreenLabel_Click(object sender, EventArgs e)
		{
			if (this.WindowState == FormWindowState.Normal)
			{
				this.WindowState = FormWindowState.Maximized;
                // Indices into imageCollection1, following the key names set in
                // InitializeComponent.
                this.fullScreenLabel.Appearance.ImageIndex = 1;
            }
			else
			{
				this.WindowState = FormWindowState.Normal;
                this.fullScreenLabel.Appearance.ImageIndex = 2;
            }
        }

		/// <summary>
		/// Hooked to closeLabel, so the form closes with a Cancel result.
		/// </summary>
		private void BtnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// The level is read before the files are listed. Listing can select the last file, and
		/// that selection displays it during Load.
		/// </summary>
		private void FrmLogger_Load(object sender, EventArgs e)
		{
			_formerLogLevel = GetLoggerLevel();

            // IndexOf gives -1 when the configured level is empty or not one of the combo items in
            // the same case, and that leaves nothing selected.
            cmbLogLevel.SelectedIndex = cmbLogLevel.Properties.Items.IndexOf(_formerLogLevel);

			LoadLoggerFiles();
        }

		/// <summary>
		/// Returns the minlevel value exactly as written in the config, case included.
		/// </summary>
		private string GetLoggerLevel()
		{
            // 指定文件路径
            string filePath = System.IO.Path.Combine(DataDir, "Config", ConfigFileName);

            // 读取所有文本行
            if (File.Exists(filePath))
            {
                string[] lines = File.ReadAllLines(filePath);

                // 望配置文件中含有以下关键字和离关键字最近的 minlevel="Debug"
                foreach (var item in lines)
                {
                   // Only a line that both targets fileLogger and carries minlevel counts, and the
                   // first such line wins. Both attributes must be on that same line.
                   if (item.IndexOf(KeyContent) >= 0)
                   {
                        var idx = item.IndexOf(MinLevel);
                        if (idx > 0)
                        {
                            // Skips "minlevel" plus the two characters =" so idx lands on the
                            // first character of the value. With minlevel="Debug" found at 10, the
                            // value starts at 10 + 8 + 2 = 20. This assumes no spaces around the
                            // equals sign.
                            idx += MinLevel.Length + 2;
                            int closeQuoteIndex = item.IndexOf("\"", idx); // 找到闭合引号的位置
                            // The length is the closing-quote position minus the start. With the
                            // value starting at 20 and the quote at 25, this returns the five
                            // characters "Debug".
                            string level = item.Substring(idx, closeQuoteIndex - idx);
                            return level;
						}
                   }
                }              
            }

			// Returned when the config file is missing or no line matches.
			return string.Empty;
        }

		/// <summary>
		/// Returns an empty string on success. It also returns an empty string when no line
		/// matches, and then nothing is written. A missing file or a failed write gives a message.
		/// </summary>
		private string SetLoggerLevel(string level)
		{
            string error = string.Empty;

            // 指定文件路径
            string filePath = System.IO.Path.Combine(DataDir, "Config", ConfigFileName);

            // 读取所有文本行
            if (File.Exists(filePath))
            {
                string[] lines = File.ReadAllLines(filePath);

                // 望配置文件中含有以下关键字和离关键字最近的 minlevel="Debug"
                for (int i = 0; i < lines.Length; i++)
                {
                    var item = lines[i];
                    if (item.IndexOf(KeyContent) >= 0)
                    {
                        var idx = item.IndexOf(MinLevel);
                        if (idx > 0)
                        {
                            idx += MinLevel.Length + 2;
                            int closeQuoteIndex = item.IndexOf("\"", idx); // 找到闭合引号的位置
                            // Only the text between the quotes is swapped, so the rest of the rule
                            // line stays as it was.
                            string lev = item.Substring(0, idx) + level + item.Substring(closeQuoteIndex);
                            lines[i] = lev;

                            try
                            {
                                // The whole file is rewritten from the array, so every other line
                                // is written back unchanged.
                                File.WriteAllLines(filePath, lines);
                                // Only the first matching line is rewritten. If the write fails,
                                // the loop goes on to later matching lines, and the returned error
                                // is the last exception message.
                                break;
							}
                            catch (Exception ex)
							{
								error = ex.Message;
							}
                        }
                    }
                }
            }
			else
			{
				error = "未找到日志文件：" + filePath;
			}

			return error;
        }

		/// <summary>
		/// Items are only added here, never cleared. Only the folder for the current month is
		/// listed.
		/// </summary>
		private void LoadLoggerFiles()
		{
			// NLog writes Data/Log/yyyy-MM (see NLog.config): this month's files.
			_logDir = System.IO.Path.Combine(SysaLix.EVSLib.FileDirectory.LogFolder, DateTime.Now.ToString("yyyy-MM"));
			DirectoryInfo fi = new DirectoryInfo(_logDir);
            // When the month folder is absent, the list and the memo stay empty.
            if (!fi.Exists)
            {
                return;
            }

			// Named by date, so in name order the last is today's.
			foreach (var item in fi.GetFiles().OrderBy(x => x.Name))
			{
                lstLoggerFiles.Items.Add(item.Name);
            }

            if (lstLoggerFiles.ItemCount > 0)
            {
				// Selecting the last file raises SelectedIndexChanged, which loads and shows it.
				lstLoggerFiles.SelectedIndex = lstLoggerFiles.ItemCount - 1;
            }
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected. Nothing loads then.
        /// </summary>
        private void lstLoggerFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstLoggerFiles.SelectedIndex < 0)
			{
				return;
			}

            var lineLog = lstLoggerFiles.Items[lstLoggerFiles.SelectedIndex];
            var path = Path.Combine(_logDir, lineLog.ToString());
            LoadLoggerFile(path);
        }

		/// <summary>
		/// A missing path returns before the clear. The previously loaded lines and the memo then
		/// stay as they were.
		/// </summary>
		private void LoadLoggerFile(string filePath)
		{
			if (!File.Exists(filePath))
			{
                return;
            }

			// Cleared first so that choosing another file replaces the lines instead of appending.
			_logLines.Clear();
			// ReadWrite sharing lets this open a file the logger still holds open for writing. The
			// StreamReader's using block closes the stream.
			FileStream fs = new FileStream(filePath, mode: FileMode.Open, access: FileAccess.Read, share: FileShare.ReadWrite);
			using (StreamReader reader = new StreamReader(fs, Encoding.UTF8))
			{
				while (!reader.EndOfStream)
				{
					_logLines.Add(reader.ReadLine());
				}
			}

			// The keyword boxes are read now, so a new file is filtered with whatever text they
			// hold.
			this.DisplayLogContent(_logLines, this.txtKeywords.Text.Trim(), this.txtKeywordsExclude.Text.Trim());
		}

		/// <summary>
		/// True when any keyword occurs in the line. string.Contains is ordinal and case-sensitive,
		/// so "Timeout" does not match the keyword "timeout".
		/// </summary>
		private bool LineIncludeKeywords(string line, List<string> keywords)
		{
			// An empty list never matches, so an empty exclude list removes nothing.
			if (keywords?.Count == 0)
			{
				return false;
			}

			foreach (var item in keywords)
			{
				if (line.Contains(item))
				{
					return true;
				}
			}

			return false;
        }

        // 过滤并显示日志内容（含级别过滤）
        private void DisplayLogContent(List<string> lines, string keywordsInclude, string keywordsExclude)
        {
            List<string> keywordsIncludeList = new List<string>();
            List<string> keywordsExcludeList = new List<string>();
            if (!string.IsNullOrWhiteSpace(keywordsInclude))
            {
                // Empty entries are kept. An input such as "a,,b" or a trailing comma adds "", and
                // that matches every line through Contains.
                var keys = keywordsInclude.Split(',');
                foreach (var item in keys)
                {
                    keywordsIncludeList.Add(item.Trim());
                }
            }

			if (!string.IsNullOrWhiteSpace(keywordsExclude))
            {
                var keysExclude = keywordsExclude.Split(',');
                foreach (var item in keysExclude)
                {
                    keywordsExcludeList.Add(item.Trim());
                }
            }

			StringBuilder str = new StringBuilder();
            foreach (var line in lines)
            {
				// 日志先按照级别过滤
                if (line.StartsWith("["))
                {
                    // Reads the five characters after "[" and trims them, so "[INFO ] x" gives
                    // "INFO". Lines here must be at least six characters long. Tags must be upper
                    // case to match the map keys.
                    string level = line.Substring(1, 5).Trim();
                    // A tag outside the four keys, such as "TRACE", hides the line whatever
                    // keywords are given.
                    if (_displayLevelMap.ContainsKey(level) && _displayLevelMap[level])
                    {
                        // 没有任何关键字，显示所有指定级别数据
						if (keywordsIncludeList.Count == 0 && keywordsExcludeList.Count == 0)
                        {
                            str.AppendLine(line);
                            continue;
                        }

                        // Exclusion is tested before inclusion, so it wins. With include "camera"
                        // and exclude "retry", "[INFO ] camera retry" is dropped and "[INFO ]
                        // camera ok" is kept.
                        switch (keywordsIncludeList.Count)
                        {
                            // 直接过滤不包含的数据
							case 0:
                                if (!LineIncludeKeywords(line, keywordsExcludeList))
                                {
                                    str.AppendLine(line);
                                }

								break;

							// A count is never negative, so these two cases cover every value.
							case > 0:
                                if (!LineIncludeKeywords(line, keywordsExcludeList) && LineIncludeKeywords(line, keywordsIncludeList))
                                {
                                    str.AppendLine(line);
                                }

								break;
                        }
                    }
                }
                else
				{
                    // Lines without a "[" prefix have no level, so only the keyword rules apply to
                    // them.
                    if (!LineIncludeKeywords(line, keywordsExcludeList) && (keywordsIncludeList.Count == 0 || LineIncludeKeywords(line, keywordsIncludeList)))
					{
						str.AppendLine(line);
					}
				}
            }

            this.memoEdit.Text = str.ToString();
        }

        /// <summary>
        /// The != comparison is ordinal and case-sensitive. A stored "debug" against the combo item
        /// "Debug" counts as a change and is written.
        /// </summary>
        private void btnSetLogLevel_Click(object sender, EventArgs e)
        {
			// Writes only when the choice differs from the level last read or written. That stored
			// value is updated after a successful write.
			if (_formerLogLevel != cmbLogLevel.Text)
			{
				var message = this.SetLoggerLevel(cmbLogLevel.Text);
				if (string.IsNullOrWhiteSpace(message))
				{
					_formerLogLevel = cmbLogLevel.Text;
					DevExpress.XtraEditors.XtraMessageBox.Show("日志级别修改成功，但是需要重新启动系统才能生效", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					DevExpress.XtraEditors.XtraMessageBox.Show("日志级别修改失败：" + message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees Escape even while a child control
        /// has focus.
        /// </summary>
        private void FrmLogger_KeyDown(object sender, KeyEventArgs e)
        {
			if (e.KeyData == Keys.Escape)
			{
				this.Close();
            }
        }

		private void ckbDebug_CheckedChanged(object sender, EventArgs e)
        {
			// All four level checkboxes share this handler, and the sender tells which level
			// changed.
			var ckb = (CheckBox)sender;
			var level = ckb.Text.ToUpper();
			// The keys are built from the same checkbox texts in InitializeMyComponent, so the
			// four designer checkboxes always match.
			if (_displayLevelMap.ContainsKey(level))
			{
				_displayLevelMap[level] = ckb.Checked;

				// 手动重新加载日志
				DisplayLogContent(_logLines, this.txtKeywords.Text.Trim(), this.txtKeywordsExclude.Text.Trim());
            }
        }

        /// <summary>
        /// The keyword boxes have no change handler. Typed keywords apply only on this click, on a
        /// checkbox change, or when a file loads.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
			DisplayLogContent(_logLines, this.txtKeywords.Text.Trim(), this.txtKeywordsExclude.Text.Trim());
        }

		/// <summary>
		/// components owns imageCollection1, so disposing the container releases it along with the
		/// form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. It starts all four level checkboxes checked, fills the combo with
		/// Debug, Info, Warn and Error in that order, and hooks every handler the form uses.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogger));
			this.groupMainContainer = new DevExpress.XtraEditors.GroupControl();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.memoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.gbLogLevel = new System.Windows.Forms.GroupBox();
			this.ckbError = new System.Windows.Forms.CheckBox();
			this.ckbWarn = new System.Windows.Forms.CheckBox();
			this.ckbInfo = new System.Windows.Forms.CheckBox();
			this.ckbDebug = new System.Windows.Forms.CheckBox();
			this.txtKeywords = new DevExpress.XtraEditors.TextEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.lstLoggerFiles = new DevExpress.XtraEditors.ListBoxControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.btnSetLogLevel = new DevExpress.XtraEditors.SimpleButton();
			this.cmbLogLevel = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.pnlTopBars = new DevExpress.XtraEditors.PanelControl();
			this.closeLabel = new DevExpress.XtraEditors.LabelControl();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			this.fullScreenLabel = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.txtKeywordsExclude = new DevExpress.XtraEditors.TextEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.groupMainContainer)).BeginInit();
			this.groupMainContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			this.gbLogLevel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtKeywords.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstLoggerFiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbLogLevel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlTopBars)).BeginInit();
			this.pnlTopBars.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKeywordsExclude.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupMainContainer
			// 
			this.groupMainContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.groupMainContainer.CaptionImageOptions.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.groupMainContainer.Controls.Add(this.panelControl2);
			this.groupMainContainer.Controls.Add(this.lstLoggerFiles);
			this.groupMainContainer.Controls.Add(this.panelControl1);
			this.groupMainContainer.Controls.Add(this.pnlTopBars);
			this.groupMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupMainContainer.Location = new System.Drawing.Point(0, 0);
			this.groupMainContainer.Name = "groupMainContainer";
			this.groupMainContainer.ShowCaption = false;
			this.groupMainContainer.Size = new System.Drawing.Size(925, 686);
			this.groupMainContainer.TabIndex = 3;
			this.groupMainContainer.Text = "窗体标题";
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.memoEdit);
			this.panelControl2.Controls.Add(this.panelControl3);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl2.Location = new System.Drawing.Point(179, 96);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(744, 588);
			this.panelControl2.TabIndex = 3;
			// 
			// memoEdit
			// 
			this.memoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.memoEdit.Location = new System.Drawing.Point(2, 101);
			this.memoEdit.Name = "memoEdit";
			this.memoEdit.Properties.Appearance.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.memoEdit.Properties.Appearance.Options.UseFont = true;
			this.memoEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.memoEdit.Properties.WordWrap = false;
			this.memoEdit.Size = new System.Drawing.Size(740, 485);
			this.memoEdit.TabIndex = 1;
			// 
			// panelControl3
			// 
			this.panelControl3.Controls.Add(this.txtKeywordsExclude);
			this.panelControl3.Controls.Add(this.labelControl3);
			this.panelControl3.Controls.Add(this.btnSearch);
			this.panelControl3.Controls.Add(this.gbLogLevel);
			this.panelControl3.Controls.Add(this.txtKeywords);
			this.panelControl3.Controls.Add(this.labelControl4);
			this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl3.Location = new System.Drawing.Point(2, 2);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Size = new System.Drawing.Size(740, 99);
			this.panelControl3.TabIndex = 0;
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(657, 13);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(75, 31);
			this.btnSearch.TabIndex = 8;
			this.btnSearch.Text = "搜索";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// gbLogLevel
			// 
			this.gbLogLevel.Controls.Add(this.ckbError);
			this.gbLogLevel.Controls.Add(this.ckbWarn);
			this.gbLogLevel.Controls.Add(this.ckbInfo);
			this.gbLogLevel.Controls.Add(this.ckbDebug);
			this.gbLogLevel.Location = new System.Drawing.Point(5, 3);
			this.gbLogLevel.Name = "gbLogLevel";
			this.gbLogLevel.Size = new System.Drawing.Size(307, 49);
			this.gbLogLevel.TabIndex = 7;
			this.gbLogLevel.TabStop = false;
			// 
			// ckbError
			// 
			this.ckbError.AutoSize = true;
			this.ckbError.Checked = true;
			this.ckbError.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbError.Location = new System.Drawing.Point(231, 17);
			this.ckbError.Name = "ckbError";
			this.ckbError.Size = new System.Drawing.Size(53, 19);
			this.ckbError.TabIndex = 10;
			this.ckbError.Text = "Error";
			this.ckbError.UseVisualStyleBackColor = true;
			this.ckbError.CheckedChanged += new System.EventHandler(this.ckbDebug_CheckedChanged);
			// 
			// ckbWarn
			// 
			this.ckbWarn.AutoSize = true;
			this.ckbWarn.Checked = true;
			this.ckbWarn.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbWarn.Location = new System.Drawing.Point(156, 17);
			this.ckbWarn.Name = "ckbWarn";
			this.ckbWarn.Size = new System.Drawing.Size(55, 19);
			this.ckbWarn.TabIndex = 9;
			this.ckbWarn.Text = "Warn";
			this.ckbWarn.UseVisualStyleBackColor = true;
			this.ckbWarn.CheckedChanged += new System.EventHandler(this.ckbDebug_CheckedChanged);
			// 
			// ckbInfo
			// 
			this.ckbInfo.AutoSize = true;
			this.ckbInfo.Checked = true;
			this.ckbInfo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbInfo.Location = new System.Drawing.Point(88, 17);
			this.ckbInfo.Name = "ckbInfo";
			this.ckbInfo.Size = new System.Drawing.Size(46, 19);
			this.ckbInfo.TabIndex = 8;
			this.ckbInfo.Text = "Info";
			this.ckbInfo.UseVisualStyleBackColor = true;
			this.ckbInfo.CheckedChanged += new System.EventHandler(this.ckbDebug_CheckedChanged);
			// 
			// ckbDebug
			// 
			this.ckbDebug.AutoSize = true;
			this.ckbDebug.Checked = true;
			this.ckbDebug.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbDebug.Location = new System.Drawing.Point(6, 17);
			this.ckbDebug.Name = "ckbDebug";
			this.ckbDebug.Size = new System.Drawing.Size(63, 19);
			this.ckbDebug.TabIndex = 7;
			this.ckbDebug.Text = "Debug";
			this.ckbDebug.UseVisualStyleBackColor = true;
			this.ckbDebug.CheckedChanged += new System.EventHandler(this.ckbDebug_CheckedChanged);
			// 
			// txtKeywords
			// 
			this.txtKeywords.Location = new System.Drawing.Point(417, 18);
			this.txtKeywords.Name = "txtKeywords";
			this.txtKeywords.Size = new System.Drawing.Size(218, 22);
			this.txtKeywords.TabIndex = 5;
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new System.Drawing.Point(327, 21);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(84, 15);
			this.labelControl4.TabIndex = 4;
			this.labelControl4.Text = "关键字（包含）";
			// 
			// lstLoggerFiles
			// 
			this.lstLoggerFiles.Dock = System.Windows.Forms.DockStyle.Left;
			this.lstLoggerFiles.Location = new System.Drawing.Point(2, 96);
			this.lstLoggerFiles.Name = "lstLoggerFiles";
			this.lstLoggerFiles.Size = new System.Drawing.Size(177, 588);
			this.lstLoggerFiles.TabIndex = 2;
			this.lstLoggerFiles.SelectedIndexChanged += new System.EventHandler(this.lstLoggerFiles_SelectedIndexChanged);
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.btnSetLogLevel);
			this.panelControl1.Controls.Add(this.cmbLogLevel);
			this.panelControl1.Controls.Add(this.labelControl2);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(2, 42);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(921, 54);
			this.panelControl1.TabIndex = 1;
			// 
			// btnSetLogLevel
			// 
			this.btnSetLogLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSetLogLevel.Location = new System.Drawing.Point(836, 11);
			this.btnSetLogLevel.Name = "btnSetLogLevel";
			this.btnSetLogLevel.Size = new System.Drawing.Size(75, 31);
			this.btnSetLogLevel.TabIndex = 2;
			this.btnSetLogLevel.Text = "设置";
			this.btnSetLogLevel.Click += new System.EventHandler(this.btnSetLogLevel_Click);
			// 
			// cmbLogLevel
			// 
			this.cmbLogLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbLogLevel.EditValue = "Info";
			this.cmbLogLevel.Location = new System.Drawing.Point(714, 15);
			this.cmbLogLevel.Name = "cmbLogLevel";
			this.cmbLogLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbLogLevel.Properties.Items.AddRange(new object[] {
            "Debug",
            "Info",
            "Warn",
            "Error"});
			this.cmbLogLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbLogLevel.Size = new System.Drawing.Size(100, 22);
			this.cmbLogLevel.TabIndex = 1;
			// 
			// labelControl2
			// 
			this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl2.Location = new System.Drawing.Point(660, 18);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(48, 15);
			this.labelControl2.TabIndex = 0;
			this.labelControl2.Text = "日志级别";
			// 
			// pnlTopBars
			// 
			this.pnlTopBars.ContentImage = ((System.Drawing.Image)(resources.GetObject("pnlTopBars.ContentImage")));
			this.pnlTopBars.ContentImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.pnlTopBars.Controls.Add(this.closeLabel);
			this.pnlTopBars.Controls.Add(this.fullScreenLabel);
			this.pnlTopBars.Controls.Add(this.labelControl1);
			this.pnlTopBars.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTopBars.Location = new System.Drawing.Point(2, 2);
			this.pnlTopBars.Name = "pnlTopBars";
			this.pnlTopBars.Padding = new System.Windows.Forms.Padding(45, 0, 0, 0);
			this.pnlTopBars.Size = new System.Drawing.Size(921, 40);
			this.pnlTopBars.TabIndex = 0;
			// 
			// closeLabel
			// 
			this.closeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.closeLabel.Appearance.ImageIndex = 0;
			this.closeLabel.Appearance.ImageList = this.imageCollection1;
			this.closeLabel.Appearance.Options.UseImageIndex = true;
			this.closeLabel.Appearance.Options.UseImageList = true;
			this.closeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.closeLabel.Location = new System.Drawing.Point(882, 1);
			this.closeLabel.Name = "closeLabel";
			this.closeLabel.Size = new System.Drawing.Size(34, 35);
			this.closeLabel.TabIndex = 5;
			this.closeLabel.ToolTip = "关闭";
			this.closeLabel.Click += new System.EventHandler(this.BtnCancel_Click);
			// 
			// imageCollection1
			// 
			this.imageCollection1.ImageSize = new System.Drawing.Size(20, 20);
			this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
			this.imageCollection1.Images.SetKeyName(0, "关闭.png");
			this.imageCollection1.Images.SetKeyName(1, "全屏缩小.png");
			this.imageCollection1.Images.SetKeyName(2, "全屏显示.png");
			this.imageCollection1.Images.SetKeyName(3, "notify_info.png");
			// 
			// fullScreenLabel
			// 
			this.fullScreenLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fullScreenLabel.Appearance.ImageIndex = 2;
			this.fullScreenLabel.Appearance.ImageList = this.imageCollection1;
			this.fullScreenLabel.Appearance.Options.UseImageIndex = true;
			this.fullScreenLabel.Appearance.Options.UseImageList = true;
			this.fullScreenLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.fullScreenLabel.Location = new System.Drawing.Point(846, 2);
			this.fullScreenLabel.Name = "fullScreenLabel";
			this.fullScreenLabel.Size = new System.Drawing.Size(34, 32);
			this.fullScreenLabel.TabIndex = 4;
			this.fullScreenLabel.ToolTip = "刷新";
			this.fullScreenLabel.Click += new System.EventHandler(this.fullScreenLabel_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.labelControl1.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelControl1.Location = new System.Drawing.Point(47, 2);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(110, 36);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "日志信息";
			// 
			// txtKeywordsExclude
			// 
			this.txtKeywordsExclude.Location = new System.Drawing.Point(417, 59);
			this.txtKeywordsExclude.Name = "txtKeywordsExclude";
			this.txtKeywordsExclude.Size = new System.Drawing.Size(218, 22);
			this.txtKeywordsExclude.TabIndex = 10;
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(327, 62);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(84, 15);
			this.labelControl3.TabIndex = 9;
			this.labelControl3.Text = "关键字（去除）";
			// 
			// FrmLogger
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(925, 686);
			this.Controls.Add(this.groupMainContainer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "FrmLogger";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FrmBase";
			this.Load += new System.EventHandler(this.FrmLogger_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLogger_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.groupMainContainer)).EndInit();
			this.groupMainContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			this.panelControl3.PerformLayout();
			this.gbLogLevel.ResumeLayout(false);
			this.gbLogLevel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtKeywords.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstLoggerFiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbLogLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlTopBars)).EndInit();
			this.pnlTopBars.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKeywordsExclude.Properties)).EndInit();
			this.ResumeLayout(false);
		}
    }
}

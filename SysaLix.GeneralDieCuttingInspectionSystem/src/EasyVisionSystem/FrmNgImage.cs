/*
 * Lists the NG images saved for the current project as thumbnails, one gallery group per CCD, and
 * opens a popup viewer to enlarge and step through them. InitializeData scans the NG folder and
 * fills _cacheImageDatas, a per-CCD list of ImageData kept newest first. CreateImageFolders then
 * builds one gallery group per CCD and shows that group's first page of thumbnails. Each group's
 * caption control calls FilterCcdConfigImages to page or filter its items. A double-click sets
 * _lastImageData, which the prev/next buttons and arrow keys move along the same CCD list, keeping
 * to the same config index.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraSplashScreen;
using SysaLix.AppUtils;
using SysaLix.EasyVisionSystem;
using SysaLix.EasyVisionSystem.AppCode;
using SysaLix.EasyVisionSystem.UserControls;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib;
using SysaLix.EVSLib.Message;
using SysaLix.EVSLib.Output;
using SysaLix.EVSLib.Project;
using SysaLix.EVSLib.Settings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static DevExpress.XtraSplashScreen.SplashScreenManager;

namespace SysaLix.EasyVisionSystem
{
    public partial class FrmNgImage : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// 缩略图文件夹名称
        /// </summary>
        private const string ThumbFolderName = "Thumb";     

        /// <summary>
        /// 画廊中显示的缩略图的最大尺寸
        /// </summary>
        private int ThumbMaxSize = 200;

        /// <summary>
        /// NG图像缓存类
        /// </summary>
        private SortedDictionary<int, ImageFolderData> _cacheImageDatas = new SortedDictionary<int, ImageFolderData>();

        /// <summary>
        /// 画廊控件的图像组
        /// </summary>
        private Dictionary<int, GalleryItemGroup> _galleryItemGroups = new Dictionary<int, GalleryItemGroup>();

        /// <summary>
        /// 自动ccd索引
        /// </summary>
        private int[] _ccdIndexs;

        /// <summary>
        /// 同型号多料号
        /// </summary>
        private bool _diffRunMode;

        /// <summary>
        /// 上一次预览的文件名
        /// </summary>
        private string _prevDetectNgFileName = string.Empty;

        /// <summary>
        /// 上一次查看图像信息
        /// </summary>
        private ImageData _lastImageData;

        private static readonly object _locker = new object();

        /// <summary>
        /// RunMode
        /// </summary>
        private bool RunMode => AppSetting.Instance.RunMode;

        /// <summary>
        /// 同型号选择型和
        /// </summary>
        private string ModeFolder
        {
            get
            {
                // Gives an empty string unless _diffRunMode is set; otherwise it names the current
                // mode, read fresh from AppSetting on each access.
                if(!_diffRunMode) return string.Empty;
                return RunMode ? "RunMode" : "EditMode";
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmNgImage() : this(null)
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmNgImage(int[] ccdIndexs)
        {
            // Stored before InitializeData runs, which replaces a null or empty array with every
            // image process flow's index.
            _ccdIndexs = ccdIndexs; 

            InitializeComponent();

            //顶部空白位置可拖拽
            pnlTopBars.MouseDown += PnlTopBars_MouseDown;
            pnlTopBars.DoubleClick += PnlTopBars_DoubleClick;

            // The trackbar maximum (225 in the designer) becomes the requested thumbnail size, so
            // the largest zoom step never goes past it.
            ThumbMaxSize = zoomGalleryItemSize.Properties.Maximum;
            mainGallery.Gallery.ImageSize = new System.Drawing.Size(zoomGalleryItemSize.Value, zoomGalleryItemSize.Value);
            // Replaces the designer's SingleCheck with multiple checking.
            mainGallery.Gallery.ItemCheckMode = ItemCheckMode.Multiple;
            mainGallery.Gallery.CheckDrawMode = CheckDrawMode.ImageAndText;

            mainGallery.Gallery.ItemDoubleClick += Gallery_ItemDoubleClick;
            mainGallery.Gallery.ItemClick += Gallery_ItemClick;
        
            //事件关联
            popNgImageViewer.CloseUp += PopNgImageViewer_CloseUp;
            canvasPanel.CanvasKeyDown += CanvasPanel_CanvasKeyDown;
            // A handler on EventCenter holds a reference to this form until OnHandleDestroyed
            // removes it.
            EventCenter.ProjectDetectionFinished += EventCenter_ProjectDetectionFinished;
         
            // Runs last so that every control it fills already exists.
            InitializeData(false);
        }

        /// <summary>
        /// 图像管理数据初始化
        /// </summary>
        private void InitializeData(bool refreshFlag = false)
        {
            try
            {
                labelState.Text = RunMode ? "运行模式(仅查看，无法复检)" : "设定模式(仅查看，无法复检)";
                labelState.Text += "    双击图像可查看大图";

                // A refresh always rebuilds the CCD list from the flows, dropping any indices the
                // constructor was given.
                if (_ccdIndexs == null || _ccdIndexs.Length == 0 || refreshFlag)
                {
                    _ccdIndexs = UiInteractionMgr.GetImageProcessFlows
                    .Select(x => x.Index).ToArray();
                }
      
                // 加载项目图像: the NG folder where the engine saves the current project's and lot's
                // images (its image path expression, or the customized folder).
                var projectFolder = string.IsNullOrWhiteSpace(MainDetectMgr.CustomizedImageFolder) ? MainDetectMgr.GetFilePathByExpression(FileDirectory.SavedImageFolder, MainDetectMgr.ImageFilePathExpression) : MainDetectMgr.CustomizedImageFolder;
                // Only the "NG" subfolder of the project folder is scanned.
                var folder = Path.Combine(projectFolder, "NG");
                //清空
                ClearCacheImageDatas();


                if (Directory.Exists(folder))
                {
                    // Starting at -1 means the first matching file always triggers the dictionary
                    // lookup below.
                    var prevCcdIndex = -1;
                    List<ImageData> prevImages = new List<ImageData>();

                    // Each save format becomes a lower-case wildcard, e.g. a format "Png" becomes
                    // "*.png".
                    var extFilters = SysaLix.EVSLib.Output.ImageSaveQueue.SaveImageFormats.Select(x => "*." + x.ToLower()).ToArray();
                    // The search is recursive, so images in subfolders of the lot folder are
                    // listed too. Oldest first, as saved (the engine's sequence numbers do not sort
                    // as text).
                    var imageFiles = FileDirectory.GetFiles(folder, SearchOption.AllDirectories, extFilters).OrderBy(x => File.GetLastWriteTime(x));
                    foreach (var imageFile in imageFiles)
                    {
                        var fi = new FileInfo(imageFile);
                        var fileInfoLastWriteTime = fi.LastWriteTime;
                        var fileName = Path.GetFileNameWithoutExtension(fi.Name);
                        if (fileName.EndsWith("Raw", System.StringComparison.OrdinalIgnoreCase))
                        {
                            //不是NG图，跳过
                            continue;
                        }

                        // The engine's name "17-CCD1-0-Result" gives timeStamp (sequence) 17, ccdIndex 1
                        // and configIndex 0. Names without a '-' are ignored.
                        var fileNameParts = fileName.Split(new[] { '-' }, 2, StringSplitOptions.RemoveEmptyEntries);
                        if (fileNameParts.Length >= 2)
                        {
                            var timeStamp = fileNameParts[0].ParseLong(0);
                            var detectionInfos = fileNameParts[1].Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                            // "CCD1" loses its first three characters and gives "1". A name with
                            // no config segment after the CCD one throws here, and the catch below
                            // reports it.
                            var ccdIndex = detectionInfos[0].Substring("CCD".Length).ParseInt(0);//CCD1
                            var configIndex = detectionInfos[1].ParseInt(0); //36
                         
                            // Files from CCDs outside _ccdIndexs are skipped.
                            if (_ccdIndexs.Contains(ccdIndex))
                            {
                                // 加载到内存
                                if (ccdIndex != prevCcdIndex)
                                {
                                    // Files of different CCDs interleave in time order, so each
                                    // change of CCD looks up that CCD's list, creating it on first
                                    // sight, and prevImages points at it.
                                    prevCcdIndex = ccdIndex;
                                    if (!_cacheImageDatas.ContainsKey(prevCcdIndex))
                                    {
                                        prevImages = new List<ImageData>();
                                        // Every folder entry shares the NG folder as its Path,
                                        // even when the file sits in a subfolder.
                                        _cacheImageDatas.Add(prevCcdIndex, new ImageFolderData()
                                        {
                                            Index = prevCcdIndex,
                                            Path = folder,
                                            Images = prevImages
                                        });
                                    }
                                    else
                                    {
                                        prevImages = _cacheImageDatas[prevCcdIndex].Images;
                                    }
                                }

                                //按时间顺序插入
                                var newImageData = new ImageData(ccdIndex, configIndex, timeStamp, fileInfoLastWriteTime, fi.Name, fi.DirectoryName);
                                // Each new file goes to the front, so the list runs in the reverse
                                // of the order above: newest first. Prev/next navigation depends on
                                // this order.
                                prevImages.Insert(0, newImageData); 
                            }
                        }
                    }
                }
                // Runs even when the NG folder is missing, which leaves the gallery with no
                // groups.
                CreateImageFolders();
            }
            catch (Exception ex)
            {
                // Any failure stops the scan and skips CreateImageFolders; the cache keeps
                // whatever was added before the failure.
                MessageCenter.Instance.Error($"NG历史图像初始化失败!error:" + ex.Message);
            }
        }

        /// <summary>
        /// 窗体销毁
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Detaches the handlers wired in the constructor, then frees cached thumbnails and
            // gallery images.
            pnlTopBars.MouseDown -= PnlTopBars_MouseDown;
            pnlTopBars.DoubleClick -= PnlTopBars_DoubleClick;
            mainGallery.Gallery.ItemDoubleClick -= Gallery_ItemDoubleClick;
            popNgImageViewer.CloseUp -= PopNgImageViewer_CloseUp;
            canvasPanel.CanvasKeyDown -= CanvasPanel_CanvasKeyDown;
            // The subscription to this event holds a reference to the form until it is removed
            // here.
            EventCenter.ProjectDetectionFinished -= EventCenter_ProjectDetectionFinished;

            ClearCacheImageDatas();
            ClearGalleryAndImages();

            base.OnHandleDestroyed(e);
        }


        /// <summary>
        /// 当点击某个图像
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Gallery_ItemClick(object sender, GalleryItemClickEventArgs e)
        {
        }

        private void EventCenter_ProjectDetectionFinished(object sender, ProjectDetectionFinishedEventArgs e)
        {
            // Acts only while this form is shown and a splash form is up.
            if (!Visible)
                return;

            if (!SplashScreenManager.Default.IsSplashFormVisible)
                return;

            // Resolves through the static import of SplashScreenManager, so it closes the splash
            // form, not this window.
            CloseForm(false);
        }

        /// <summary>
        /// 当双击图像时，显示大图
        /// </summary>
        private void Gallery_ItemDoubleClick(object sender, GalleryItemClickEventArgs e)
        {
            // The Tag was set to the ImageData in CreateImageGalleryItems.
            var imageData = e.Item.Tag as ImageData;
            if (imageData != null)
            {
                var mainPanelScreenRectangle = panelMain.RectangleToScreen(panelMain.ClientRectangle);
                var popXY = new System.Drawing.Point(mainPanelScreenRectangle.X, mainPanelScreenRectangle.Y);
                // The popup fills panelMain less 5 px each way, e.g. a 852x540 panel gives
                // 847x535, placed at the panel's top-left on screen.
                var popSize = new System.Drawing.Size(mainPanelScreenRectangle.Width - 5, mainPanelScreenRectangle.Height - 5);
                popNgImageViewer.Size = popSize;

                // Loads the full-size file, not the thumbnail, and then fits it to the canvas.
                PreviewImage(imageData.FileFullName);//预览
                canvasPanel.Canvas.FitView();
                
                //导航
                prevLabel.Enabled = true;
                // Both buttons start enabled; they are disabled only when a step finds no further
                // image.
                nextLabel.Enabled = true;

                popNgImageViewer.ShowPopup(popXY);
                // Stored as the start point for prev/next navigation.
                _lastImageData = imageData;
            }
        }

        /// <summary>
        /// 支持拖动窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PnlTopBars_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Pressing on empty space in the top bar hands the window handle to WinFormUtil to
            // move the window.
            WinFormUtil.DragMoveEventHandler(Handle, e);
        }

        /// <summary>
        /// 双击放大/还原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PnlTopBars_DoubleClick(object sender, System.EventArgs e)
        {
            // Toggles between maximized and normal; other states go to normal.
            if (WindowState == FormWindowState.Normal)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// 按项目视图管理面板，创建图像文件夹
        /// </summary>
        private void CreateImageFolders()
        {
            // Layout and gallery painting stay suspended while every group is rebuilt; the finally
            // block resumes them even if a step throws.
            mainGallery.SuspendLayout();
            mainGallery.Gallery.BeginUpdate();
            try
            {
                // Drops the old groups and their images before adding fresh ones.
                ClearGalleryAndImages();

                // The SortedDictionary yields groups in ascending CCD order.
                foreach (var vImageFolderData in _cacheImageDatas.Values)
                {
                    //创建文件夹
                    var folderGroup = CreateFolderGroup(vImageFolderData);
                    mainGallery.Gallery.Groups.Add(folderGroup);

                    // Asks for config index 0, page 1 with 10 per page, the page size the caption
                    // control's page count also uses.
                    var images = vImageFolderData.GetPageImages(0, 1, 10);
                    CreateImageGalleryItems(folderGroup, images);
                }
            }
            finally
            {
                mainGallery.Gallery.EndUpdate();
                mainGallery.ResumeLayout(false);
            }
        }

        /// <summary>
        /// XtraBars.GalleryControl
        /// 图像试图中创建具体的图像
        /// </summary>
        private void CreateImageGalleryItems(GalleryItemGroup group, IList<ImageData> images)
        {
            foreach (var image in images)
            {
                // Fills image.Image only when it is not already a 32bpp ARGB image.
                LoadThumbImage(image);

                var item = new GalleryItem();
                item.Caption = image.Name;
                item.Hint = image.FileName;
                // The item gets its own clone, so disposing item images leaves the cached
                // thumbnail in ImageData for reuse.
                item.Image = image.Image.Clone() as Image;
                item.Tag = image;
                group.Items.Add(item);
            }
        }

    
        /// <summary>
        /// 创建项目文件夹
        /// </summary>
        /// <param name="folder"></param>
        private GalleryItemGroup CreateFolderGroup(ImageFolderData folder)
        {
            GalleryItemGroup group = new GalleryItemGroup();
            // The CCD index goes in the Tag and keys _galleryItemGroups, the map
            // FilterCcdConfigImages uses to find the group.
            group.Tag = folder.Index;
            group.Caption = folder.Name;
            group.CaptionAlignment = GalleryItemGroupCaptionAlignment.Stretch;
            group.CaptionControl = CreateFolderGroupCaptionControl(folder);
            // Indexer assignment replaces any earlier group for the same CCD instead of throwing.
            _galleryItemGroups[folder.Index] = group;

            return group;
        }

        /// <summary>
        /// 创建图片文件夹标题栏控件
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        private System.Windows.Forms.Control CreateFolderGroupCaptionControl(ImageFolderData folder)
        {
            var configIndexes = folder.Images.Select(x => x.ConfigIndex).Distinct().ToArray();
            var dropDownPanel = new NgImageGroupCaptionControl();
            dropDownPanel.CcdIndex = folder.Index;
            // Page count for config index 0 at 10 images per page.
            dropDownPanel.TotalPageNum = folder.GetPageNums(0, 10);
            dropDownPanel.Folder = folder.Path;
            // The caption control reports filter and page changes back through this callback.
            dropDownPanel.FilterNgImage = FilterCcdConfigImages;
            return dropDownPanel;
        }

        /// <summary>
        /// 更新CCD下拉框的值
        /// </summary>
        /// <param name="ccdIndex"></param>
        private void FilterCcdConfigImages(int ccdIndex, int configIndex, int pageIndex, int pageSize)
        {
            // Ignores CCDs that have no group or no cached folder.
            if (!_galleryItemGroups.ContainsKey(ccdIndex) || _cacheImageDatas.Values.All(x => x.Index != ccdIndex)) return;

            var group = _galleryItemGroups[ccdIndex];
            var folder = _cacheImageDatas.Values.FirstOrDefault(x => x.Index == ccdIndex);

            if (group.CaptionControl is NgImageGroupCaptionControl dropDownPanel)
            {
                var totalPageNums = folder.GetPageNums(configIndex, pageSize);

                dropDownPanel.TotalPageNum = totalPageNums;

                //越界调整
                if (dropDownPanel.PageIndex > totalPageNums)
                {
                    // Clamps a page index beyond the new total, e.g. page 5 when a config filter
                    // leaves 3 pages becomes page 3.
                    dropDownPanel.PageIndex = pageIndex = totalPageNums;
                }

                // Only this group's items are rebuilt; other groups keep theirs.
                var images = folder.GetPageImages(configIndex, pageIndex, pageSize);
                mainGallery.SuspendLayout();
                mainGallery.Gallery.BeginUpdate();
                // Disposes the old item images before the new page's items are added.
                ClearGalleryItemImages(group);
                CreateImageGalleryItems(group, images);
                mainGallery.Gallery.EndUpdate();
                mainGallery.ResumeLayout(false);
            }
        }

        /// <summary>
        /// 加载缩略图
        /// </summary>
        /// <param name="imageData"></param>
        public void LoadThumbImage(ImageData imageData)
        {
            // A loaded 32bpp ARGB image counts as a ready thumbnail, so it is not fetched again.
            if (imageData?.Image != null && imageData.Image.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb) return;

            // A "Thumb" folder next to the image is passed to the thumbnail helper.
            var folder = Path.Combine(imageData.DirectoryName, ThumbFolderName);

            // Requested at ThumbMaxSize, the trackbar maximum.
            imageData.Image = ThumbnailHelper.Default.GetThumbnail(imageData.FileFullName, ThumbMaxSize, folder);
        }

        #region 内存释放和清空
        /// <summary>
        /// 清空内存缓存的图像
        /// </summary>
        private void ClearCacheImageDatas()
        {
            foreach (var imageFolder in _cacheImageDatas.Values)
            {
                // Each folder entry is disposed before the dictionary is emptied.
                imageFolder.Dispose();
            }

            _cacheImageDatas.Clear();
        }

        /// <summary>
        /// 清空画廊中显示的图像
        /// </summary>
        private void ClearGalleryAndImages()
        {
            foreach (GalleryItemGroup group in mainGallery.Gallery.Groups)
            {
                if (group.CaptionControl != null)
                {
                    // Disposes the caption control and the item images of any group that has one.
                    group.CaptionControl.Dispose();
                    group.CaptionControl = null;

                    foreach (GalleryItem item in group.Items)
                    {
                        if(item.Image != null)
                        {
                            item.Image.Dispose();
                            item.Image = null;
                        }
                    }
                }
            }
            // The group map and the gallery are emptied together so FilterCcdConfigImages finds no
            // stale group.
            _galleryItemGroups.Clear();
            mainGallery.Gallery.Groups.Clear();
        }

        /// <summary>
        /// 清空文件夹里面的图
        /// </summary>
        private void ClearGalleryItemImages(GalleryItemGroup group)
        {
            foreach (GalleryItem item in group.Items)
            {
                if (item.Image != null)
                {
                    item.Image.Dispose();
                    item.Image = null;
                }
            }
            // Item images are disposed first; only then are the items removed.
            group.Items.Clear();
        }

        /// <summary>
        /// 清空大图
        /// </summary>
        private void ClearPbImage()
        {
            // Frees the large image so a closed popup holds no bitmap.
            canvasPanel.Canvas.Image?.Dispose();
            canvasPanel.Canvas.Image = null;
        }

        #endregion

        #region 底部、顶部控件事件处理


        /// <summary>
        /// 关闭
        /// </summary>
        private void closeLabel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void refreshLabel_Click(object sender, EventArgs e)
        {
            // Rescans from scratch with the CCD list rebuilt.
            InitializeData(true);
        }

        /// <summary>
        /// 缩放文件夹中图片的大小
        /// </summary>
        private void zoomGalleryItemSize_EditValueChanged(object sender, EventArgs e)
        {
            mainGallery.SuspendLayout();
            mainGallery.Gallery.BeginUpdate();
            // Square items follow the trackbar value (25–225); thumbnails are drawn zoomed inside.
            mainGallery.Gallery.ImageSize = new System.Drawing.Size(zoomGalleryItemSize.Value, zoomGalleryItemSize.Value);
            mainGallery.Gallery.EndUpdate();
            mainGallery.ResumeLayout(false);
        }

        /// <summary>
        /// 当大图窗口关闭
        /// </summary>
        private void popNgImageClose_Click(object sender, EventArgs e)
        {
            popNgImageViewer.HidePopup();
        }

        /// <summary>
        /// 当大图窗口关闭
        /// </summary>
        private void PopNgImageViewer_CloseUp(object sender, EventArgs e)
        {
            // Runs whenever the popup closes, whether from its close button or any other way.
            ClearPbImage();
        }

        /// <summary>
        /// 全屏或缩放
        /// </summary>
        private void fullScreenLabel_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                WindowState = FormWindowState.Maximized;
                // Switches the toggle's icon index to match the new window state.
                this.fullScreenLabel.Appearance.ImageIndex = 1;
            }
            else
            {
                WindowState = FormWindowState.Normal;
                this.fullScreenLabel.Appearance.ImageIndex = 2;
            }

            // Takes effect only the next time the form is shown.
            this.StartPosition = FormStartPosition.CenterParent;
        }
        #endregion

        /// <summary>
        /// 大小变化
        /// </summary>
        private void FrmNgImage_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the popup 5 px smaller than panelMain, as Gallery_ItemDoubleClick sizes it.
            var mainPanelScreenRectangle = panelMain.RectangleToScreen(panelMain.ClientRectangle);
            var popSize = new System.Drawing.Size(mainPanelScreenRectangle.Width - 5, mainPanelScreenRectangle.Height - 5);
            popNgImageViewer.Size = popSize;
        }
    
        #region 大图预览

        private void PreviewImage(string filePath)
        {
            // The canvas image is changed only when a bitmap loads; on failure the current one
            // stays.
            var bitmap = ImageUtility.LoadBitmapFromFile(filePath);
            if (bitmap != null)
            {
                // The old bitmap is disposed before the new one is set, so repeated stepping does
                // not pile up images.
                canvasPanel.Canvas.Image?.Dispose();
                canvasPanel.Canvas.SetBackgroundImage(bitmap);
                canvasPanel.Canvas.Invalidate();
            }
        }

        #endregion


        /// <summary>
        /// 上一张图
        /// </summary>
        private void prevLabel_Click(object sender, EventArgs e)
        {
            // Scans from the start of the newest-first list up to the current image and keeps the
            // last match, the nearest entry before it with the same config index.
            ImageData prevImageData = null;
            // Needs _lastImageData, which a double-click sets.
            var images = _cacheImageDatas[_lastImageData.CcdIndex].Images;
            // E.g. list [A(cfg 0), B(cfg 1), C(cfg 0)] with C current: A matches, B does not, and
            // the loop stops at C, so A is chosen.
            for (int i = 0; i < images.Count; i++)
            {
                var img = images[i];
                if (img == _lastImageData)
                    break;//往上推当前设置

                if (img.ConfigIndex == _lastImageData.ConfigIndex)
                {
                    prevImageData = img;
                }
            }

            if (prevImageData != null)
            {
                PreviewImage(prevImageData.FileFullName);//预览
                _lastImageData = prevImageData;
                nextLabel.Enabled = true;
            }
            else
            {
                // With no earlier match this calls PreviewImage with null; the canvas image is
                // replaced only if the loader returns a bitmap.
                PreviewImage(null);
            }

            // Disabled at the list's front so the key handler stops calling it.
            prevLabel.Enabled = prevImageData != null;
        }

        /// <summary>
        /// 下一张图
        /// </summary>
        private void nextLabel_Click(object sender, EventArgs e)
        {
            // Stays -1 if the current image is no longer in the list, and the search then begins
            // at index 0.
            var nextIndex = -1;
            ImageData nextImageData = null;
            var images = _cacheImageDatas[_lastImageData.CcdIndex].Images;
            for (int i = 0; i < images.Count; i++)
            {
                var img = images[i];
                if (img == _lastImageData)
                {
                    nextIndex = i;
                    break;//往上推当前设置
                }
            }

            // With the current image last, nothing follows it and nextImageData stays null.
            if (nextIndex < images.Count - 1)
            {
                // Takes the first later entry with the same config index, e.g. [A(0), B(1), C(0)]
                // from A gives C.
                for (int i = nextIndex + 1; i < images.Count; i++)
                {
                    var img = images[i];
                    if (img.ConfigIndex == _lastImageData.ConfigIndex)
                    {
                        nextImageData = img;
                        break;
                    }
                }
            }


            if (nextImageData != null)
            {
                PreviewImage(nextImageData.FileFullName);//预览
                _lastImageData = nextImageData;

                prevLabel.Enabled = true;
            }
            else
            {
                PreviewImage(null);
            }

            // Disabled at the list's end, which also stops the Right and Down keys.
            nextLabel.Enabled = nextImageData != null;
        }

        /// <summary>
        /// 绑定按键事件
        /// </summary>
        private void CanvasPanel_CanvasKeyDown(EasyCanvas.CanvasKeyEventArgs e)
        {
            // Left or Up steps like the previous button, and only while it is enabled.
            if (prevLabel.Enabled)
            {
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
                {
                    prevLabel_Click(prevLabel, EventArgs.Empty);
                }
            }
            // Right or Down steps like the next button; the two key sets do not overlap, so one
            // press moves at most one step.
            if (nextLabel.Enabled)
            {
                if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
                {
                    nextLabel_Click(nextLabel, EventArgs.Empty);
                }
            }
        }
    }
}

namespace SysaLix.GeneralDieCuttingInspectionSystem.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SysaLix.GeneralDieCuttingInspectionSystem.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap add_24_24
        {
            get
            {
                object obj = ResourceManager.GetObject("add_24_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap camera_26_24
        {
            get
            {
                object obj = ResourceManager.GetObject("camera_26_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap camera_fail_24_24
        {
            get
            {
                object obj = ResourceManager.GetObject("camera_fail_24_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap camera_ok_24_24
        {
            get
            {
                object obj = ResourceManager.GetObject("camera_ok_24_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ccdNum
        {
            get
            {
                object obj = ResourceManager.GetObject("ccdNum", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap check_24
        {
            get
            {
                object obj = ResourceManager.GetObject("check_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap delete_24_24
        {
            get
            {
                object obj = ResourceManager.GetObject("delete_24_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap edit_24_24
        {
            get
            {
                object obj = ResourceManager.GetObject("edit_24_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap empty_8bit
        {
            get
            {
                object obj = ResourceManager.GetObject("empty_8bit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap evs_32_32
        {
            get
            {
                object obj = ResourceManager.GetObject("evs_32_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap evs_splash
        {
            get
            {
                object obj = ResourceManager.GetObject("evs_splash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Help4Mask
        {
            get
            {
                object obj = ResourceManager.GetObject("Help4Mask", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap infinityWallpaper
        {
            get
            {
                object obj = ResourceManager.GetObject("infinityWallpaper", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap lorvilor_40_40
        {
            get
            {
                object obj = ResourceManager.GetObject("lorvilor_40_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SysaLix
        {
            get
            {
                object obj = ResourceManager.GetObject("SysaLix", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SysaLix32
        {
            get
            {
                object obj = ResourceManager.GetObject("SysaLix32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SysaLix64
        {
            get
            {
                object obj = ResourceManager.GetObject("SysaLix64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Logo
        {
            get
            {
                object obj = ResourceManager.GetObject("Logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap logo1
        {
            get
            {
                object obj = ResourceManager.GetObject("logo1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap nocheck_24
        {
            get
            {
                object obj = ResourceManager.GetObject("nocheck_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap notify_error
        {
            get
            {
                object obj = ResourceManager.GetObject("notify_error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap notify_info
        {
            get
            {
                object obj = ResourceManager.GetObject("notify_info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap notify_sucess
        {
            get
            {
                object obj = ResourceManager.GetObject("notify_sucess", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap notify_sucess1
        {
            get
            {
                object obj = ResourceManager.GetObject("notify_sucess1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap notify_sucess2
        {
            get
            {
                object obj = ResourceManager.GetObject("notify_sucess2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap notify_warn
        {
            get
            {
                object obj = ResourceManager.GetObject("notify_warn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolitem_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("toolitem_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap toolitem_icon1
        {
            get
            {
                object obj = ResourceManager.GetObject("toolitem_icon1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap white
        {
            get
            {
                object obj = ResourceManager.GetObject("white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 关闭
        {
            get
            {
                object obj = ResourceManager.GetObject("关闭", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 删除_28_28
        {
            get
            {
                object obj = ResourceManager.GetObject("删除_28_28", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 单张取图
        {
            get
            {
                object obj = ResourceManager.GetObject("单张取图", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 双箭头_下
        {
            get
            {
                object obj = ResourceManager.GetObject("双箭头 下", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 双箭头_右
        {
            get
            {
                object obj = ResourceManager.GetObject("双箭头 右", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 放大
        {
            get
            {
                object obj = ResourceManager.GetObject("放大", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 检测
        {
            get
            {
                object obj = ResourceManager.GetObject("检测", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 系统监控
        {
            get
            {
                object obj = ResourceManager.GetObject("系统监控", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 系统设置
        {
            get
            {
                object obj = ResourceManager.GetObject("系统设置", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 设备
        {
            get
            {
                object obj = ResourceManager.GetObject("设备", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 连续取图
        {
            get
            {
                object obj = ResourceManager.GetObject("连续取图", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

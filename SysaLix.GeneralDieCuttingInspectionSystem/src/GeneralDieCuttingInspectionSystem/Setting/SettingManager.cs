/*
 * Keeps the device and project settings in static fields and moves them to and from storage.
 * Device settings go through AppSetting.Instance, and project settings go through the current
 * project's AppSetting entry. Both fields start null, so each load method must run before its
 * property is read; MarkUtility reads DeviceSetting directly. Save methods write back the same
 * objects the load methods cached, so edits made through the properties are what gets stored.
 */
using SysaLix.EVSCore.Project;
using SysaLix.EVSLib.Settings;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Setting
{
    public static class SettingManager
    {
        private static DeviceSetting _deviceSetting;
        private static DieCuttingProjectSetting _dieCuttingProjectSetting;

        public static DeviceSetting DeviceSetting => _deviceSetting;

        public static DieCuttingProjectSetting ProjectSetting => _dieCuttingProjectSetting;

        public static DeviceSetting LoadDeviceSetting()
        {
            // When AppSetting holds nothing, or holds another type, a default DeviceSetting is
            // used; SaveDeviceSetting later stores that object.
            _deviceSetting = AppSetting.Instance.Setting as DeviceSetting ?? new DeviceSetting();
            return _deviceSetting;
        }

        public static void SaveDeviceSetting()
        {
            AppSetting.Instance.Setting = _deviceSetting;
            AppSetting.Save();
        }

        public static bool LoadProjectSetting()
        {
            // Returns true when the project already had a stored entry. When none existed, a blank
            // ProjectSetting is saved first and false is returned.
            var createNew = true;
            var stockAppSetting = ProjectManager.CurrentProject.LoadSetting<ProjectSetting>(ProjectSettingType.AppSetting);
            if (stockAppSetting == null)
            {
                stockAppSetting = new ProjectSetting();
                ProjectManager.CurrentProject.SaveSetting(ProjectSettingType.AppSetting, stockAppSetting);
                createNew = false;
            }
            // A stored Setting that is null or of another type yields a default
            // DieCuttingProjectSetting.
            _dieCuttingProjectSetting = stockAppSetting.Setting as DieCuttingProjectSetting ?? new DieCuttingProjectSetting();

            return createNew;
        }

        public static bool SaveProjectSetting()
        {
            // Saving needs an existing stored entry, which LoadProjectSetting creates; without
            // one, nothing is written and the method returns false.
            var stockAppSetting = ProjectManager.CurrentProject.LoadSetting<ProjectSetting>(ProjectSettingType.AppSetting);
            if (stockAppSetting == null)
            {
                return false;
            }

            stockAppSetting.Setting = _dieCuttingProjectSetting;
            ProjectManager.CurrentProject.SaveSetting(ProjectSettingType.AppSetting, stockAppSetting);
            return true;
        }
    }
}

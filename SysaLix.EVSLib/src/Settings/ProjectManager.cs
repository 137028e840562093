/*
 * Manages the project folders under the project root and the one project currently in use. A
 * project exists when its folder holds the project config file. Add saves only new names and
 * Update only existing ones, and neither changes the current project. Load picks a name (the given
 * one, the one remembered in AppSetting, or the first folder found), reads the config, makes it
 * current and rebuilds the Lua variables from it. It can also remember the chosen name in
 * AppSetting.
 */
using SysaLix.EVSCore.ScriptLua;
using SysaLix.EVSLib.Project;
using SysaLix.Log;
using System;
using System.IO;
using System.Linq;

namespace SysaLix.EVSLib.Settings
{
    /// <summary>
    /// 项目（物料）管理：新建、添加、更新、加载（切换）当前项目。项目在项目根目录下各占一个以名称命名的目录。
    /// </summary>
    public static class ProjectManager
    {
        private static readonly object Locker = new object();

        /// <summary>
        /// 当前项目，Load 之前为 null
        /// </summary>
        public static ProjectConfig CurrentProject { get; private set; }

        /// <summary>
        /// 项目是否存在
        /// </summary>
        public static bool IsExist(string projectName)
        {
            // Blank names, and names with characters not allowed in a file name (the path
            // separators among them), count as missing without any disk access. A name can
            // therefore only point at a direct child of the project folder.
            if (string.IsNullOrWhiteSpace(projectName) || projectName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return false;
            }
            return File.Exists(Path.Combine(FileDirectory.ProjectFolder, projectName, ProjectConfig.FileName + EVSCore.Storage.JsonStorage.FileExtension));
        }

        /// <summary>
        /// 新项目（未保存、名称为空），设置与流程取自本机设置；设好名称后 ChangeBaseDirByName、Add
        /// </summary>
        public static ProjectConfig Create()
        {
            return ProjectConfig.CreateFrom(AppSetting.Instance);
        }

        /// <summary>
        /// 保存一个新项目；同名项目已存在或保存失败时为 false。不切换当前项目。
        /// </summary>
        public static bool Add(ProjectConfig project)
        {
            // An existing name is refused before the name check. An invalid name passes this first
            // test because IsExist reports it missing, and is then caught and logged by the second
            // check.
            if (project == null || IsExist(project.Name))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(project.Name) || project.Name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                LoggerHelper.Warn($"ProjectManager.Add: invalid project name '{project.Name}'");
                return false;
            }
            // Runs before Save so that the save uses the directory matching the name just checked.
            project.ChangeBaseDirByName();
            return project.Save();
        }

        /// <summary>
        /// 保存已有项目；项目不存在或保存失败时为 false
        /// </summary>
        public static bool Update(ProjectConfig project)
        {
            if (project == null || !IsExist(project.Name))
            {
                return false;
            }
            return project.Save();
        }

        /// <summary>
        /// 加载项目为当前项目。不给名称时加载程序设置中的当前项目，没有时加载第一个项目。
        /// setAsDefault 为 true 时记为程序设置中的当前项目（下次启动加载它）。项目不存在时为 false，当前项目不变。
        /// </summary>
        public static bool Load(string projectName = null, bool setAsDefault = false)
        {
            lock (Locker)
            {
                if (string.IsNullOrWhiteSpace(projectName))
                {
                    projectName = AppSetting.Instance.ProjectName;
                    if (!IsExist(projectName))
                    {
                        // Fallback when the remembered project is gone. Folder names are sorted by
                        // ordinal comparison, uppercase before lowercase, and the first that holds
                        // a config file is taken; for example, folders b, A and c are tried in the
                        // order A, b, c. With no project folder the result is null, which the
                        // check below turns into false.
                        projectName = Directory.Exists(FileDirectory.ProjectFolder)
                            ? Directory.GetDirectories(FileDirectory.ProjectFolder).Select(Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal).FirstOrDefault(IsExist)
                            : null;
                    }
                }
                if (!IsExist(projectName))
                {
                    LoggerHelper.Error($"ProjectManager.Load: project '{projectName}' not found in {FileDirectory.ProjectFolder}");
                    return false;
                }

                var project = ProjectConfig.Load(Path.Combine(FileDirectory.ProjectFolder, projectName));
                if (project == null)
                {
                    return false;
                }
                // The folder name is the project's name, also for a folder copied by hand.
                project.Name = projectName;
                // CurrentProject is set before InitLuaVariable because that method reads it.
                CurrentProject = project;
                InitLuaVariable();

                // AppSetting is written only when the remembered name actually changes.
                if (setAsDefault && AppSetting.Instance.ProjectName != projectName)
                {
                    AppSetting.Instance.ProjectName = projectName;
                    AppSetting.Save();
                }
                LoggerHelper.Info($"Project {projectName} loaded");
                return true;
            }
        }

        /// <summary>
        /// 按当前项目的算法工具重建脚本（Lua）变量树
        /// </summary>
        public static void InitLuaVariable()
        {
            // Read once into a local, so a Load on another thread cannot swap the project between
            // the two steps below.
            var project = CurrentProject;
            if (project == null)
            {
                return;
            }
            var variables = project.LoadSetting<ProjectSetting>(EVSCore.Project.ProjectSettingType.GenernalSetting)?.Variables;
            // Project variables are pushed only when some exist. Tool variables are always
            // rebuilt, with null tool entries dropped.
            if (variables != null && variables.Count > 0)
            {
                EVSDataMgr.SetProjectLuaVariable(null, variables.ToArray());
            }
            EVSDataMgr.InitAlgorithmToolGlobalLuaVariable(project.ImageProcessFlows.SelectMany(x => x.AlgorithmTools.Values).Where(x => x != null).ToArray());
        }
    }
}

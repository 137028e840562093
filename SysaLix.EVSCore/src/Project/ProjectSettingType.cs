namespace SysaLix.EVSCore.Project
{
    /// <summary>
    /// 项目设置的类型。调用方对同一设置用了多个名称，这些名称取同一个值，读写的是同一份保存的设置；
    /// 每组第一个名称为该设置的保存名称。
    /// </summary>
    public enum ProjectSettingType
    {
        /// <summary>
        /// 项目（物料）基本设置 ProjectSetting
        /// </summary>
        GenernalSetting = 0,
        Default = GenernalSetting,
        Basic = GenernalSetting,
        Machine = GenernalSetting,
        Project = GenernalSetting,
        ProjectSetting = GenernalSetting,
        Setting = GenernalSetting,
        Local = GenernalSetting,
        AppSetting = GenernalSetting,

        /// <summary>
        /// IO 控制卡与端口设置 IOControlSetting
        /// </summary>
        InputOutput = 1,
        IOControlSetting = InputOutput,
        IOControl = InputOutput,
        IO = InputOutput,
        IOPortSetting = InputOutput,
        LocalComputerSetting = InputOutput,

        /// <summary>
        /// 光源控制器设置 LightControllerSetting
        /// </summary>
        LightController = 2,
        LightControlSetting = LightController,

        /// <summary>
        /// FTP 设置 FTPInfo
        /// </summary>
        FTP = 3,
        FTPSetting = FTP,

        /// <summary>
        /// PLC 设置 PLCSetting
        /// </summary>
        PLC = 4,
        PLCSetting = PLC,

        /// <summary>
        /// 串口通讯设置 ComSetting
        /// </summary>
        PluginCommunication = 5,
        COMSetting = PluginCommunication,

        /// <summary>
        /// 条码设置 BarCodeSetting
        /// </summary>
        BarCode = 6,
        BarCodeSetting = BarCode,
        Barcode = BarCode,

        /// <summary>
        /// 文件输出设置 FileOutputSetting
        /// </summary>
        FileOutput = 7,
        FileOutputSetting = FileOutput,

        /// <summary>
        /// PLC 输出设置 PLCOutputSetting
        /// </summary>
        PLCOutputSetting = 8,

        /// <summary>
        /// IO 输出设置 IOOutputSetting
        /// </summary>
        IOOutputSetting = 9,
    }
}

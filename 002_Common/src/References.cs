namespace Common
{
    /// <summary>
    /// 参考设置
    /// </summary>
    public class References
    {
        /// <summary>
        /// 配置文件名:扫描
        /// </summary>
        public const string SettingFileName_Scan =  "ScanSetting.xml";
        /// <summary>
        /// 配置文件名:备份
        /// </summary>
         public const string SettingFileName_Backup = "BackupSetting.xml";
         /// <summary>
         /// 配置文件名:自动服务
         /// </summary>
         public const string SettingFileName_Scheduler = "SchedulerServer.xml";

        /// <summary>
         /// 生成的扫描文件名
        /// </summary>
         public const string BuildFileName_ComparisonTable = "ComparisonTable.xml";
         /// <summary>
         /// 生成的扫描文件名备份
         //  生成的扫描文件名增加一个备份的措施
         /// </summary>
         public const string BuildFileName_ComparisonTable_Backup = "ComparisonTable.bak";
    }
}

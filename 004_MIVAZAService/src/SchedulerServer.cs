/*
 * Runs as a Windows service that rereads SchedulerServer.xml from the application directory once a
 * minute and, for each configured program with a run time set, starts a SchedulerThread on a new
 * thread. ReadXmlConf rebuilds the AutoServer table on every tick, so edits to the file take
 * effect without a restart. _runPerTimeCache is the only scheduling state that survives from one
 * tick to the next: it holds the next computed time for repeating rows. OnStart must read the
 * configuration once without error before it starts the timer. WriteLog sends all logging to
 * SchedulerServer.txt beside the executable, and OnStop ends any scan.exe and backup.exe processes
 * started from that same directory.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.ServiceProcess;
using System.Timers;
using System.Threading;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace MIVAZAService
{
    public class SchedulerServer : ServiceBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// ReadXmlConf replaces this with a new DataSet on each read, so its rows last for one tick
        /// only.
        /// </summary>
        private DataSet arrConf = new DataSet();//存储每条要执行计划的应用程序,用一个DataTable：AutoServer
        private DataSet arrPerSec = new DataSet();//存储每1S检查一次有否需要启动的程序,也用一个DataTable:arrPerSec
        //计时器
        private System.Timers.Timer SchedulerTimer = new System.Timers.Timer();
        /// <summary>
        /// The arrPerSec table, built once in the constructor and filled only by IsRepeatPerSec for
        /// the life of the service.
        /// </summary>
        private System.Data.DataTable dtPerSec;

        //记录上一次启动循环任务开始的时间, one per RunProgram and RunParam
        private Hashtable _runPerTimeCache = new Hashtable();


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.ServiceName = "SchedulerServer";
        }
        /// <summary>
        /// Builds the arrPerSec table before the service is started, so IsRepeatPerSec always finds
        /// it.
        /// </summary>
        public SchedulerServer()
        {
            InitializeComponent();
            InitializePerSecDS();
        }
        /// <summary>
        /// 开始服务
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            WriteLog("/************************************************************/");
            WriteLog("ScheculerServer Start at " + DateTime.Now.ToString());
            //1 读取配置文件
            if (!ReadXmlConf())
            {
                // Without a readable configuration the timer is never started, so the service
                // counts as running but stays idle until it is restarted.
                return;
            }

            //启动检查计划任务的新线程
            _runPerTimeCache.Clear();
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so a tick that runs long
            // can overlap the next one.
            SchedulerTimer.Interval = 60 * 1000;//每1000毫秒=1秒,1分钟=60秒
            // The handler is attached only after a successful first read, so no tick runs on a
            // configuration that failed to load.
            SchedulerTimer.Elapsed += new System.Timers.ElapsedEventHandler(SchedulerTimer_Elapsed);
            SchedulerTimer.Start();
        }
        protected override void OnStop()
        {
            // GetProcessesByName takes the name without ".exe". The full-path comparison below
            // then limits the kill to copies in the service's own directory, and lowering both
            // sides makes that comparison ignore case.
            string strScan = "Scan";
            string strScanFilename = System.IO.Path.Combine(
                System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                "scan.exe").ToLower();
            try
            {
                Process[] procs = Process.GetProcessesByName(strScan);
                // Reading MainModule throws for processes this account cannot inspect, and the
                // empty catch then ends the loop for this name, leaving any later matches running.
                foreach (Process p in procs)
                {
                    if (p.MainModule.FileName.ToLower() == strScanFilename)
                    {
                        p.Kill();
                        // WaitForExit makes OnStop return only after the process is gone.
                        p.WaitForExit();
                        p.Close();
                    }
                }
            }
            catch
            {
            }

            // Same steps as for scan.exe, in their own try, so a failure there does not stop this
            // one.
            string strBackup = "Backup";
            string strBackupFilename = System.IO.Path.Combine(
                System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                "backup.exe").ToLower();
            try
            {
                Process[] procs = Process.GetProcessesByName(strBackup);
                foreach (Process p in procs)
                {
                    if (p.MainModule.FileName.ToLower() == strBackupFilename)
                    {
                        p.Kill();
                        p.WaitForExit();
                        p.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each tick rereads the configuration, updates RunOnceTime for repeating rows, and then
        /// starts one thread per scheduled field. An exception from any row ends the rest of this
        /// tick and is logged.
        /// </summary>
        private void SchedulerTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            WriteLog("-------------------------------------------------------------");
            DateTime DoStart = DateTime.Now;
            WriteLog(DoStart + ":Start SchedulerTimer_Elapsed");
            try
            {
                //1 读取配置文件
                if (!ReadXmlConf())
                {
                    // A failed read skips only this tick; the next tick reads the file again.
                    return;
                }

                //遍历配置文件的所有应用程序进行处理
                foreach (DataRow dr in arrConf.Tables["AutoServer"].Rows)
                {
                    //先检测RunPerTime
                    if (dr["RunPerTime"].ToString() != "")
                    {
                        // A non-empty RunPerTime makes the row repeat every that many seconds, and
                        // the computed time replaces whatever RunOnceTime the XML gave. Two rows
                        // with the same program and parameters share one cached time.
                        string strRunPerTime = dr["RunPerTime"].ToString();
                        string strRunProgram = dr["RunProgram"].ToString();
                        string strRunParam = dr["RunParam"].ToString();
                        // Each row keeps its own time, found by its program and parameters.
                        string strCacheKey = strRunProgram + " " + strRunParam;

                        //每运行一次就修改RunOnceTime
                        if (string.IsNullOrEmpty((string)_runPerTimeCache[strCacheKey]))
                        {
                            // The first tick that sees a key seeds it two seconds in the past, so
                            // the time handed to SchedulerThread is already earlier than now.
                            // ToString drops fractions of a second and uses the current culture,
                            // and Convert.ToDateTime reads it back the same way.
                            _runPerTimeCache[strCacheKey] = DateTime.Now.AddSeconds(-2).ToString();
                            dr["RunOnceTime"] = _runPerTimeCache[strCacheKey];
                        }
                        else
                        {
                            //第二次循环开始，直接读取缓存的时间
                            DateTime RunOnceTime = Convert.ToDateTime(_runPerTimeCache[strCacheKey]);
                            // Example with RunPerTime 300 and a cached 09:59:58: the tick at
                            // 10:01:00 steps the time to 10:04:58, the ticks at 10:02 to 10:04
                            // keep it, and the 10:05:00 tick moves it to 10:09:58. Missed
                            // intervals are skipped, not replayed.
                            if (RunOnceTime < DateTime.Now)
                            {
                                while (RunOnceTime < DateTime.Now)
                                {
                                    // Convert.ToInt32 throws on non-numeric text, which ends this
                                    // tick in the catch below.
                                    int nRunPerTime = Convert.ToInt32(strRunPerTime);
                                    RunOnceTime = RunOnceTime.AddSeconds(nRunPerTime);
                                    _runPerTimeCache[strCacheKey] = RunOnceTime.ToString();
                                    dr["RunOnceTime"] = _runPerTimeCache[strCacheKey];
                                }
                            }
                            else
                            {
                                // The time is not due yet, so the row gets the cached value back,
                                // because the reload reset RunOnceTime to the XML text.
                                dr["RunOnceTime"] = _runPerTimeCache[strCacheKey];
                            }
                        }
                    }

                    // Reached both by rows with their own RunOnceTime and by repeating rows filled
                    // in above. A new thread starts on every tick where the field is set, and
                    // SchedulerThread decides what to do with the time.
                    if (dr["RunOnceTime"].ToString() != "")
                    {
                        //1 如果是限定 运行时间, 则启用线程检测该时间是否到啦，执行应用程序
                        string strRunOnceTime = dr["RunOnceTime"].ToString();
                        string strRunProgram = dr["RunProgram"].ToString();
                        string strRunParam = dr["RunParam"].ToString();
                        SchedulerThread MyRunOnce = new SchedulerThread(
                                strRunOnceTime, strRunProgram, strRunParam, dr["RunIdle"].ToString());
                        Thread MyTdRunOnce = new Thread(new ThreadStart(MyRunOnce.OnRunOnceTime));
                        MyTdRunOnce.Start();
                    }
                    // Checked independently of RunOnceTime, so a row that sets both starts two
                    // threads per tick.
                    if (dr["RunDateTime"].ToString() != "")
                    {
                        string strRunDateTime = dr["RunDateTime"].ToString();
                        //2 如果是限定 日期+小时+分钟, 则启用线程检测该 日期+小时+分钟 是否到啦，执行应用程序
                        string strRunProgram = dr["RunProgram"].ToString();
                        string strRunParam = dr["RunParam"].ToString();
                        // EveryWeek and EveryMonth are passed as the raw text from the XML, empty
                        // when unset.
                        SchedulerThread MyRunDateTime = new SchedulerThread(
                                strRunDateTime, strRunProgram, strRunParam, dr["EveryWeek"].ToString(), dr["EveryMonth"].ToString(), dr["RunIdle"].ToString());
                        Thread MyTdRunDateTime = new Thread(new ThreadStart(MyRunDateTime.OnRunDateTime));
                        MyTdRunDateTime.Start();
                    }

                }//foreach
            }
            catch (Exception error)
            {
                WriteLog("##########################################################");
                WriteLog(error.ToString());
                WriteLog("##########################################################");
            }
        }

        /// <summary>
        /// Called once from the constructor. Adding a second table named arrPerSec to the same
        /// DataSet throws DuplicateNameException, so it must not run again.
        /// </summary>
        private void InitializePerSecDS()
        {
            WriteLog("-------------------------------------------------------------");
            WriteLog(System.DateTime.Now.ToString() + ":Start InitializePerSecDS");
            //初始化每1秒查询是否有重复的DataTable
            dtPerSec = arrPerSec.Tables.Add("arrPerSec");
            dtPerSec.Columns.Add("RunProgram", System.Type.GetType("System.String"));//主程序
            dtPerSec.Columns.Add("RunParam", System.Type.GetType("System.String"));//参数
            dtPerSec.Columns.Add("RunIdle", System.Type.GetType("System.String"));//空闲时间
            dtPerSec.Columns.Add("RunPerTime", System.Type.GetType("System.String"));//每次运行间隔时间
        }


        /// <summary>
        /// Returns true when a row with all four values equal already exists. Otherwise it records
        /// the values and returns false, so the first call for a combination gives false and every
        /// later call gives true.
        /// </summary>
        private bool IsRepeatPerSec(string strRunProgram, string strRunParam, string strRunPerTime, string strRunIdle)
        {
            bool bRes = false;
            //检查是否有相同记录存在
            if (arrPerSec.Tables["arrPerSec"].Rows.Count > 0)
            {
                foreach (DataRow dr in arrPerSec.Tables["arrPerSec"].Rows)
                {
                    if ((strRunProgram == dr["RunProgram"].ToString()) && (strRunParam == dr["RunParam"].ToString()) && (strRunIdle == dr["RunIdle"].ToString()) && (strRunPerTime == dr["RunPerTime"].ToString()))
                    {
                        bRes = true;
                    }
                }
            }
            WriteLog("-------------------------------------------------------------");
            WriteLog(System.DateTime.Now.ToString() + ":IsRepeatPerSec:" + bRes.ToString());
            if (!bRes)
            {
                // A row is added only when absent, which keeps one row per combination.
                DataRow drNew = dtPerSec.NewRow();
                drNew["RunProgram"] = strRunProgram;
                drNew["RunParam"] = strRunParam;
                drNew["RunIdle"] = strRunIdle;
                drNew["RunPerTime"] = strRunPerTime;
                dtPerSec.Rows.Add(drNew);
            }
            return bRes;
        }

        //自动任务调度
        //读取配置文件
        private bool ReadXmlConf()
        {
            // Any exception from loading or parsing the file, or from a missing child element, is
            // logged and turned into false, which callers treat as a skipped run.
            try
            {
                //1 读取XML配置文件
                string strAppName;
                XmlDocument XmlDoc = new XmlDocument();
                // BaseDirectory is the executable's folder, not the service's working directory,
                // so the file is found wherever the service is started from.
                strAppName = System.AppDomain.CurrentDomain.BaseDirectory + "\\SchedulerServer.xml";
                XmlDoc.Load(strAppName);

                // The path is relative to the document, so the root element must be
                // SchedulerServer. With no matches the table is empty and the method still returns
                // true.
                XmlNodeList xmlList = XmlDoc.SelectNodes("SchedulerServer/AutoServer");
                //2 把XML改变为DataSet数据集,再进行检验
                //2.1 初始化配置的DataTable
                arrConf = new DataSet();
                DataTable dtXml = arrConf.Tables.Add("AutoServer");
                dtXml.Columns.Add("RunProgram", System.Type.GetType("System.String"));//主程序
                dtXml.Columns.Add("RunParam", System.Type.GetType("System.String"));//参数
                dtXml.Columns.Add("RunIdle", System.Type.GetType("System.String"));//空闲时间
                dtXml.Columns.Add("RunPerTime", System.Type.GetType("System.String"));//每次运行间隔时间
                dtXml.Columns.Add("RunOnceTime", System.Type.GetType("System.String"));//每天执行时间
                dtXml.Columns.Add("RunDateTime", System.Type.GetType("System.String"));//定时执行时间
                dtXml.Columns.Add("EveryWeek", System.Type.GetType("System.String"));//按周执行时间
                dtXml.Columns.Add("EveryMonth", System.Type.GetType("System.String"));//按月执行时间

                //2.2 添加记录到DataSet--DataTable
                for (int i = 0; i < xmlList.Count; i++)
                {
                    DataRow drNew = dtXml.NewRow();
                    // Every AutoServer needs all eight child elements; a missing one makes
                    // SelectSingleNode return null and the whole read fails. The program and its
                    // parameters are read as text, so "&amp;" becomes "&". An empty element means
                    // the field is unset.
                    drNew["RunProgram"] = xmlList[i].SelectSingleNode("RunProgram").InnerText.Trim();
                    drNew["RunParam"] = xmlList[i].SelectSingleNode("RunParam").InnerText.Trim();
                    drNew["RunIdle"] = xmlList[i].SelectSingleNode("RunIdle").InnerXml.Trim();
                    drNew["RunPerTime"] = xmlList[i].SelectSingleNode("RunPerTime").InnerXml.Trim();
                    drNew["RunOnceTime"] = xmlList[i].SelectSingleNode("RunOnceTime").InnerXml.Trim();
                    drNew["RunDateTime"] = xmlList[i].SelectSingleNode("RunDateTime").InnerXml.Trim();
                    drNew["EveryWeek"] = xmlList[i].SelectSingleNode("EveryWeek").InnerXml.Trim();
                    drNew["EveryMonth"] = xmlList[i].SelectSingleNode("EveryMonth").InnerXml.Trim();
                    dtXml.Rows.Add(drNew);
                };
                return true;
            }
            catch (Exception e)
            {
                WriteLog(DateTime.Now.ToString());
                WriteLog("Read XML Configuration Error:");
                WriteLog(e.ToString());
                return false;
            }
        }
        //写Log日志
        public static void WriteLog(string strLog)
        {
            // The file is opened, appended to and closed on every call, so nothing stays locked
            // between writes. A call made while another thread holds the file open fails and lands
            // in the catch.
            try
            {
                string strLogPath = System.AppDomain.CurrentDomain.BaseDirectory;
                strLogPath = strLogPath + "\\SchedulerServer.txt";
                // OpenOrCreate keeps the existing text, and the seek to the end makes each line an
                // append.
                FileStream fileStream = new FileStream(strLogPath, FileMode.OpenOrCreate, FileAccess.Write);
                StreamWriter streamWriter = new StreamWriter(fileStream);
                streamWriter.BaseStream.Seek(0, SeekOrigin.End);
                //开始写入
                streamWriter.WriteLine(strLog);
                //清空缓冲区
                streamWriter.Flush();
                //关闭流
                streamWriter.Close();
                fileStream.Close();
            }
            catch (Exception error)
            {
                // Written through SchedulerThread.WriteLog, which drops what it cannot write, so a
                // log that cannot be opened does not call this method again and again.
                SchedulerThread.WriteLog("##########################################################");
                SchedulerThread.WriteLog(DateTime.Now.ToString() + ":" + "[RunDosApp] Exception:" + error.ToString());
                SchedulerThread.WriteLog("##########################################################");
            }
        }
    }
}

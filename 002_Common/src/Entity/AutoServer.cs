/*
 * Holds one scheduled program entry as plain strings: the program path, its arguments, and timing
 * fields for monthly, weekly, once-only, start-date, interval and idle runs. Nothing here parses
 * or checks these strings, so any format rules belong to the code that reads them.
 * SchedulerSetting keeps a list of these entries and looks them up by RunProgram.
 */
namespace Common.Entity
{
    /// <summary>
    /// 实体对象
    /// </summary>
    public class AutoServer
    {

        private string everyMonth;
        private string everyWeek;
        private string runDateTime;
        private string runIdle;
        private string runOnceTime;
        private string runParam;
        private string runPerTime;
        private string runProgram;

        //构造函数
        public AutoServer()
        {
           
        }

        /// <summary>
        /// Sets only the program path; every other field stays null until assigned, except RunIdle,
        /// whose getter turns null into "0".
        /// </summary>
        public AutoServer(string runProgram)
        {
            this.runProgram = runProgram;
        }


        /// <summary>
        /// 每月执行的时间
        /// </summary>
        public string EveryMonth
        {
            get { return everyMonth; }
            set { everyMonth = value; }
        }
        /// <summary>
        /// 每周执行的时间
        /// </summary>
        public string EveryWeek
        {
            get { return everyWeek; }
            set { everyWeek = value; }
        }

        /// <summary>
        /// 指定的开始日期
        /// </summary>
        public string RunDateTime
        {
            get { return runDateTime; }
            set
            {
                if (runDateTime != value)
                {
                    runDateTime = value;
                }
            }
        }

        /// <summary>
        /// 空闲时间执行1:是;0:否
        /// </summary>
        public string RunIdle
        {
            get
            {
                // A null value is replaced by "0" and stored on read, so the getter never returns
                // null, and an explicit null set later is turned into "0" again on the next read.
                if (runIdle == null)
                {
                    runIdle = "0";
                }
                return runIdle;
            }
            set { runIdle = value; }
        }

        /// <summary>
        /// 指定一次执行的时间
        /// </summary>
        public string RunOnceTime
        {
            get { return runOnceTime; }
            set { runOnceTime = value; }
        }

        /// <summary>
        /// 要启动程序的参数，如果没有参数则为空
        /// </summary>
        public string RunParam
        {
            get { return runParam; }
            set { runParam = value; }
        }

        /// <summary>
        /// 多少时间执行一次
        /// </summary>
        public string RunPerTime
        {
            get { return runPerTime; }
            set { runPerTime = value; }
        }

        /// <summary>
        /// 要启动程序的全路径
        /// </summary>
        public string RunProgram
        {
            get { return runProgram; }
            set { runProgram = value; }
        }
    }
}

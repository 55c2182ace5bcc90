/*
 * Decides when a scheduled task is due and then launches it as an external program, logging to a
 * text file beside the application. Each instance holds one task's settings from its constructor.
 * OnRunOnceTime handles a single date-time, and OnRunDateTime handles a daily HH:mm that can be
 * limited to weekdays or days of the month. Both check the time first; when the idle flag is "1"
 * they then poll OnRunIdle once a minute until the CPU and memory checks pass, and finally call
 * Cmd with the program and its parameters. The static helpers run shell commands, close processes
 * by name and append log lines.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Threading;

using System.ServiceProcess;
using System.Configuration;
using System.Net.Sockets;

namespace MIVAZAService
{
	public class SchedulerThread
	{
		/// <summary>
		/// A full date-time for OnRunOnceTime, or "HH:mm" for OnRunDateTime, depending on which
		/// method the caller invokes.
		/// </summary>
		private string strDateTime;
		private string strProgram;
		private string strParam;
		/// <summary>
		/// "1" makes a due run wait until OnRunIdle reports the machine idle; any other value runs
		/// at once.
		/// </summary>
		private string strIdle;
		/// <summary>
		/// Comma-separated day numbers where 1 is Monday and 7 is Sunday, as mapped by
		/// getDayOfWeek.
		/// </summary>
		private string strWeek;
		/// <summary>
		/// Comma-separated days of the month such as "1,15", compared with DateTime.Day.
		/// </summary>
		private string strMonth;
		private bool boolDebug = false;

		/// <summary>
		/// Sets only the fields OnRunOnceTime reads; strWeek and strMonth stay null.
		/// </summary>
		public SchedulerThread(string strRunDateTime,string strRunProgram,string strRunParam,string strRunIdle)
		{
			strDateTime = strRunDateTime;
			strProgram = strRunProgram;
			strParam = strRunParam;
			strIdle = strRunIdle;
		}
		public SchedulerThread(string strRunDateTime,string strRunProgram,string strRunParam,string strEveryWeek,string strEveryMonth,string strRunIdle)
		{
			strDateTime = strRunDateTime;
			strProgram = strRunProgram;
			strParam = strRunParam;
			strIdle = strRunIdle;
			strWeek=strEveryWeek;
			strMonth=strEveryMonth;
		}
		public void OnRunOnceTime()
		{
			bool boolRes=false;
			//计算和当前时间差
			DateTime nowTime=DateTime.Now;//当前时间
			// Parsed with the current culture; a string it cannot read throws FormatException out
			// of this method.
			DateTime settingTimeDate = Convert.ToDateTime(strDateTime);
			// Positive while the set time is still ahead, e.g. set 10:00:00 and now 09:59:30 gives
			// 30 seconds.
			TimeSpan ts = settingTimeDate.Subtract(nowTime); 

			if (boolDebug)
			{
				WriteLog("-------------------------------------------------------------");
				WriteLog(System.DateTime.Now.ToString()+":[OnRunOnceTime] ts.TotalSeconds:"+ts.TotalSeconds.ToString());
			}			
			//判定时间
			if (ts.TotalSeconds < 60 && ts.TotalSeconds > 0)
			{
				//判定是否空闲
				boolRes=true;
				// Reached only when the set time is 0 to 60 seconds away, so the task fires on one
				// call in that window: at 09:59:30 ts is 30 and it runs, while at 10:00:05 ts is
				// -5 and it never does. A caller polling less often than once a minute can step
				// over the window.
				if (boolDebug)
				{
					WriteLog("-------------------------------------------------------------");
					WriteLog(System.DateTime.Now.ToString()+":[OnRunOnceTime] 时间判定 boolRes:"+boolRes.ToString());
				}
				//判定空闲时间
				if (strIdle=="1")
				{
					// The sleep follows every check, even a successful one, so a run waits at
					// least a minute plus about a second of CPU sampling. The loop does not end
					// while the machine stays busy.
					do
					{
						boolRes=OnRunIdle(strIdle);
						System.Threading.Thread.Sleep(60*1000);//1分钟循环检查
					}
					while (boolRes != true);
				}
				if (boolDebug)
				{
					WriteLog("-------------------------------------------------------------");
					WriteLog(System.DateTime.Now.ToString()+":[OnRunOnceTime] 闲时判定 boolRes:"+boolRes.ToString());
				}
			}

			//执行
			if (boolRes)
			{
				// Blocks this thread until the launched program exits.
				Cmd(strProgram,strParam);
			}			
		}
		public void OnRunDateTime()
		{
			bool boolRes=false;
			string[] strTimeArray,strWeekArray,strMonthArray;
			
			DateTime nowTime=DateTime.Now;//当前时间
			//>>计算每天任务时间
			// Expects "HH:mm"; a value without a colon makes index 1 throw below.
			strTimeArray = strDateTime.Split(':');
			
			//>>计算每周任务时间
			if (strWeek != "")
			{
				strWeekArray=strWeek.Split(',');
				for (int i=0;i<strWeekArray.Length;i++)
				{
					// E.g. strWeek "1,3" on a Wednesday matches through getDayOfWeek("3").
					if (nowTime.DayOfWeek == getDayOfWeek(strWeekArray[i])) 
					{boolRes=true;}
				}
				if (boolDebug)
				{
					WriteLog("-------------------------------------------------------------");
					WriteLog(System.DateTime.Now.ToString()+":[OnRunDateTime] 星期判定 boolRes:"+boolRes.ToString());
				}				
			}
			//>>计算每月任务时间
			if (strMonth != "")
			{
				strMonthArray=strMonth.Split(',');
				for (int i=0;i<strMonthArray.Length;i++)
				{
					// A non-numeric entry makes Convert.ToInt16 throw out of this method.
					if (nowTime.Day == Convert.ToInt16(strMonthArray[i])) 
					{boolRes=true;}
				}

				if (boolDebug)
				{
					WriteLog("-------------------------------------------------------------");
					WriteLog(System.DateTime.Now.ToString()+":[OnRunDateTime] 日期判定 boolRes:"+boolRes.ToString());
				}				
			}

			
			// The time must match, and today must be one of the EveryWeek or EveryMonth days found
			// above; with neither given the task runs every day.
			if ((nowTime.Hour == Convert.ToInt16(strTimeArray[0])) && 
				(nowTime.Minute == Convert.ToInt16(strTimeArray[1])) &&
				(boolRes || (strWeek == "" && strMonth == ""))) 
			{boolRes=true;}
			else
			{boolRes=false;}

			if (boolDebug)
			{
				WriteLog("-------------------------------------------------------------");
				WriteLog(System.DateTime.Now.ToString()+":[OnRunDateTime] 时间判定 boolRes:"+boolRes.ToString());
			}

			if ((boolRes) && (strIdle=="1"))
			{
				do
				{
					boolRes=OnRunIdle(strIdle);
					System.Threading.Thread.Sleep(60*1000);//1分钟循环检查
				}
				while (boolRes != true);
			}

			
			if (boolRes )
			{
				Cmd(strProgram,strParam);
			}
		}
		public DayOfWeek getDayOfWeek(string	strDate)
		{
			// Starts as the default DayOfWeek value, Sunday, so any string other than "1" to "7"
			// (such as "0" or "Sun") is treated as Sunday.
			DayOfWeek weekday=new DayOfWeek();
			switch (strDate)
			{
				case "1":
					weekday=DayOfWeek.Monday;
					break;
				case "2":
					weekday=DayOfWeek.Tuesday;
					break;
				case "3":
					weekday=DayOfWeek.Wednesday;
					break;
				case "4":
					weekday=DayOfWeek.Thursday;
					break;
				case "5":
					weekday=DayOfWeek.Friday;
					break;
				case "6":
					weekday=DayOfWeek.Saturday;
					break;
				case "7":
					weekday=DayOfWeek.Sunday;
					break;
			}
			return weekday;
		}
		/// <summary>
		/// With "0" it returns true without sampling. Any other value samples the CPU for about a
		/// second and then requires enough available physical memory as well. Memory info is read
		/// before the branch in both cases.
		/// </summary>
		public bool OnRunIdle(string strRunIdle)
		{
			Boolean boolRes = false;
				
			//获取内存信息
			SystemInfo.SystemInfo   system=new SystemInfo.SystemInfo();
			SystemInfo.MemoryInfo   memoryInfo=system.GetMemoryInfo();
				
			//不判定空闲时间
			if( strRunIdle == "0")
			{
				boolRes=true;
			}
			else
			{
				//获取Cpu负载信息
				PerformanceCounter cpuCounter=new PerformanceCounter("Processor","% Processor Time","_Total");
				// The first NextValue on a fresh counter has no earlier sample to compare with and
				// reads 0, so the load is the second sample, a second later.
				cpuCounter.NextValue();
				System.Threading.Thread.Sleep(1000);
				float           floatCpu=cpuCounter.NextValue();
				cpuCounter.Dispose();

				//cpu判定: idle while the load is at most 20%
				if (floatCpu <= 20) 
				{boolRes=true;}
				else
				{boolRes=false;}

				//内存判定, only when the cpu is idle
				if (boolRes && memoryInfo.dwAvailPhys > 262144) 
				{boolRes=true;} 
				else
				{boolRes=false;}

				// Logged on every check regardless of boolDebug, so a long idle wait adds one line
				// per minute.
				WriteLog("-------------------------------------------------------------");
				WriteLog(System.DateTime.Now.ToString()+":[OnRunIdle] floatCpu:"+floatCpu + " memoryInfo:"+memoryInfo.dwAvailPhys.ToString()+" boolRes:"+boolRes.ToString());
			}
			return boolRes;
		}

		#region 外部命令执行
		//cmd命令行
		
		public static void Cmd(string[] cmd)
		{			
			// Runs each string as a line in a hidden cmd.exe, then sends "exit" so the shell ends.
			// Stdout is drained with ReadToEnd before WaitForExit, so a full output pipe cannot
			// stall the child.
			Process p = new Process();
			p.StartInfo.FileName = "cmd.exe";
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.RedirectStandardInput = true;
			p.StartInfo.RedirectStandardOutput = true;
			p.StartInfo.RedirectStandardError = true;
			p.StartInfo.CreateNoWindow = true;
			p.Start();
			p.BeginErrorReadLine();
			p.StandardInput.AutoFlush = true;
			for (int i=0;i<cmd.Length;i++)
			{
				p.StandardInput.WriteLine(cmd[i]);
			}
			p.StandardInput.WriteLine("exit");
			p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			p.Close();
		}
		
		/// <summary>
		/// Single-command form: stderr is not redirected, and any exception is logged rather than
		/// thrown to the caller.
		/// </summary>
		public static void Cmd(string cmd)
		{
			try
			{
				Process p = new Process();
				p.StartInfo.FileName = "cmd.exe";
				p.StartInfo.UseShellExecute = false; 
				p.StartInfo.RedirectStandardInput = true; 
				p.StartInfo.RedirectStandardOutput = true;
				p.StartInfo.CreateNoWindow = true;
				p.Start();
				p.StandardInput.AutoFlush = true;
				p.StandardInput.WriteLine(cmd);							
				p.StandardInput.WriteLine("exit");
				p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				p.Close();
			}
			catch (Exception err)
			{
				WriteLog("##########################################################");
				WriteLog(System.DateTime.Now.ToString()+":[Cmd] Exception:"+err.ToString());
				WriteLog("##########################################################");
			}												
		}
		//外部程序
		public static void Cmd(string filename,string param)
		{
			try
			{
				//获取当前服务/程序的当前运行目录
				if (! Path.IsPathRooted(filename))
				{
					// A relative name resolves against the executing assembly's folder, e.g.
					// "job.exe" becomes "<service dir>\job.exe", not against the service's working
					// directory.
					string dir=System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
					filename=System.IO.Path.Combine(dir,filename);
				}

				WriteLog(System.DateTime.Now.ToString()+"CMD PATH:"+filename);

				//Setting
				Process p = new Process();
				p.StartInfo.FileName = filename ;
				p.StartInfo.Arguments=param;
				// Without the shell, filename must be an executable rather than a document.
				// Arguments pass unchanged.
				p.StartInfo.UseShellExecute = false; 

				p.StartInfo.CreateNoWindow = true;
				p.Start();
				p.WaitForExit();
				p.Close();

				WriteLog(System.DateTime.Now.ToString()+"CMD Finish");
			}
			catch (Exception err)
			{
				WriteLog("##########################################################");
				WriteLog(System.DateTime.Now.ToString()+":[Cmd] Exception:"+err.ToString());
				WriteLog("##########################################################");
			}
		}

		//关闭指定进程
		public static bool CloseProcess(string ProcName)
		{
			bool ResuCloseProcess =false;
			ArrayList li = new ArrayList();
			string NameProc="";
			foreach (Process thisproc in Process.GetProcesses())
			{
				// Process.ToString yields "System.Diagnostics.Process (name)", so the text between
				// the parentheses is the bare process name, e.g. "notepad" without ".exe". The
				// comparison below is case-sensitive.
				NameProc =thisproc.ToString();
				int index = NameProc.IndexOf("(")+1;
				int lastindex = NameProc.IndexOf(")");
				NameProc = NameProc.Substring(index,lastindex-index);
				li.Add(NameProc);       
		
				if(NameProc == ProcName)
				{
					// CloseMainWindow returns false when there is no main window, as for services,
					// and then the process is killed outright. Every matching process is handled,
					// and the result is true if any matched.
					if(!thisproc.CloseMainWindow())
					{
						thisproc.Kill();
					}
                    ResuCloseProcess=true;
				}
			}
			return ResuCloseProcess;
		}

		//写Log
		public static void WriteLog(string strLog)
		{
			try
			{					  
                // 获取或者设置包含该应用程序的目录的名称.
				string LogPath=AppDomain.CurrentDomain.BaseDirectory;				
				LogPath=LogPath+"\\SchedulerServer.txt";
				// OpenOrCreate followed by the seek to the end appends to an existing log instead
				// of overwriting it. Any failure is swallowed so that logging never throws into
				// the scheduling code.
				FileStream fs=new FileStream(LogPath,FileMode.OpenOrCreate,FileAccess.Write);
				StreamWriter m_streamWriter=new StreamWriter(fs);
				m_streamWriter.BaseStream.Seek(0,SeekOrigin.End);
				m_streamWriter.WriteLine(strLog);
				
				m_streamWriter.Flush();
				m_streamWriter.Close();
				fs.Close();
			}
			catch(Exception)
			{
				// 日志无法写入时忽略
			}
		}
		#endregion
	}
}

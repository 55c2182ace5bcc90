using Microsoft.VisualBasic.Devices;

namespace SystemInfo
{
	/// <summary>
	/// 内存信息
	/// </summary>
	public struct MemoryInfo
	{
		/// <summary>
		/// 可用物理内存(字节)
		/// </summary>
		public ulong dwAvailPhys;
	}

	/// <summary>
	/// 系统信息: ComputerInfo answers on Windows and under Mono alike.
	/// </summary>
	public class SystemInfo
	{
		public MemoryInfo GetMemoryInfo()
		{
			MemoryInfo memoryInfo = new MemoryInfo();
			memoryInfo.dwAvailPhys = new ComputerInfo().AvailablePhysicalMemory;
			return memoryInfo;
		}
	}
}

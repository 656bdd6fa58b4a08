using System;
using System.Runtime.InteropServices;

namespace normeto.libs.Dll
{
	/// <summary>
	/// Windows' kernel32 calls. Outside Windows the library is not found and the call throws.
	/// </summary>
	public class Kernel
	{
		[StructLayout(LayoutKind.Sequential)]
		private struct SYSTEMTIME
		{
			public short year, month, dayOfWeek, day, hour, minute, second, milliseconds;
		}

		[DllImport("kernel32.dll", EntryPoint = "SetSystemTime")]
		private static extern bool SetSystemTime(ref SYSTEMTIME st);

		/// <summary>
		/// Sets the machine's clock to a UTC time.
		/// </summary>
		public static bool SetSystemTime(DateTime utc)
		{
			SYSTEMTIME st = new SYSTEMTIME { year = (short)utc.Year, month = (short)utc.Month, dayOfWeek = (short)utc.DayOfWeek, day = (short)utc.Day,
				hour = (short)utc.Hour, minute = (short)utc.Minute, second = (short)utc.Second, milliseconds = (short)utc.Millisecond };
			return SetSystemTime(ref st);
		}
	}
}

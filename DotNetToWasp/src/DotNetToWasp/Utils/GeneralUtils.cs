using System;
using System.Windows.Forms;

namespace DotNetToWasp.Utils
{
	/// <summary>
	/// Generates identifiers from the computer name and the current time.
	/// </summary>
	public struct GeneralUtils
	{
		/// <summary>
		/// Id is the machine name, a colon, then local-time ticks in 100-nanosecond units.
		/// </summary>
		public static string GenerateId()
		{
			return SystemInformation.ComputerName + ":" + DateTime.Now.Ticks;
		}

	}
}

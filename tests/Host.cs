/*
 * Starts the whole stack by running start.sh with bash from the directory four levels above the
 * test binaries, then polls the page once a second until it answers. If three minutes pass or the
 * script exits first, the script is stopped and the last WebException is rethrown. HostCollection
 * makes xUnit build one Host for every class marked with the "host" collection and dispose it
 * after them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

/// <summary>
/// Runs start.sh once for all tests: the application server stand-in, the FastCGI server and nginx.
/// </summary>
public class Host : IDisposable
{
	public const string PAGE_URL = "http://localhost:8080/Client.aspx";
	public const string ROOT_URL = "http://localhost:9090/wasp";

	private Process start;

	public Host()
	{
		ProcessStartInfo info = new ProcessStartInfo("bash", "start.sh");
		info.WorkingDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
		info.UseShellExecute = false;
		info.RedirectStandardOutput = true;
		info.RedirectStandardError = true;
		start = Process.Start(info);
		// Output and error are read asynchronously so the redirected pipes are drained and the
		// script cannot block on a full one.
		start.BeginOutputReadLine();
		start.BeginErrorReadLine();
		for (DateTime end = DateTime.Now.AddMinutes(3); ; Thread.Sleep(1000))
		{
			try
			{
				new WebClient().DownloadString(PAGE_URL);
				return;
			}
			catch (WebException)
			{
				if (DateTime.Now > end || start.HasExited)
				{
					Dispose();
					throw;
				}
			}
		}
	}

	public void Dispose()
	{
		if (!start.HasExited)
			Process.Start("kill", start.Id.ToString()).WaitForExit();
		start.WaitForExit(30000);
	}
}

[CollectionDefinition("host")]
public class HostCollection : ICollectionFixture<Host>
{
}

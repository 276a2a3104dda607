using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class ResultsSourceTests
{
	[Fact]
	public void OpenRunsTheExporterAndEnablesTheWindowAgain()
	{
		SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		string path = ZipDecompressorTests.MakePackage("[Content_Types].xml", "<Types/>");
		using (ResultsSource window = new ResultsSource())
		{
			IntPtr handle = window.Handle;
			// As the open button does: the exporter disables the window, then the worker runs.
			window.Enabled = false;
			window.Worker.RunWorkerAsync(path);
			DateTime end = DateTime.Now.AddSeconds(30);
			while (window.Worker.IsBusy && DateTime.Now < end)
			{
				Application.DoEvents();
			}
			Application.DoEvents();

			Assert.True(window.Enabled);
			string extracted = Path.Combine(Application.StartupPath, StringTable.GetString(-1945880879), "[Content_Types].xml");
			Assert.Equal(Encoding.UTF8.GetBytes("<Types/>"), File.ReadAllBytes(extracted));
		}
		File.Delete(path);
	}
}

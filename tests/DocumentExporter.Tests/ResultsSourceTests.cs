using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class ResultsSourceTests
{
	/// <summary>
	/// Runs the open job on the package as the open button does: the exporter disables the
	/// window, then the worker runs; the test pumps the window's messages until it is done.
	/// </summary>
	private static void Open(ResultsSource window, string path)
	{
		SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		IntPtr handle = window.Handle;
		window.Enabled = false;
		window.Worker.RunWorkerAsync(path);
		DateTime end = DateTime.Now.AddSeconds(30);
		while (window.Worker.IsBusy && DateTime.Now < end)
		{
			Application.DoEvents();
		}
		Application.DoEvents();
	}

	[Fact]
	public void OpenRunsTheExporterAndEnablesTheWindowAgain()
	{
		string path = ZipDecompressorTests.MakePackage("[Content_Types].xml", "<Types/>");
		using (ResultsSource window = new ResultsSource())
		{
			Open(window, path);

			Assert.True(window.Enabled);
			string extracted = Path.Combine(Application.StartupPath, StringTable.GetString(-1945880879), "[Content_Types].xml");
			Assert.Equal(Encoding.UTF8.GetBytes("<Types/>"), File.ReadAllBytes(extracted));
		}
		File.Delete(path);
	}

	[Fact]
	public void OpenListsAnImageUnderItsOwnExtension()
	{
		// The test host's folder is named by the SDK's version, so its path holds dots.
		string path = ZipDecompressorTests.MakePackage(StringTable.GetString(-1945883039), "<document/>",
			StringTable.GetString(-1945882886), "<document/>", "image1" + StringTable.GetString(-1945883634) + ".png", "x");
		using (ResultsSource window = new ResultsSource())
		{
			Open(window, path);
		}

		string listing = File.ReadAllText(Path.Combine(Application.StartupPath, StringTable.GetString(-1945880879), StringTable.GetString(-1945883063)));
		Assert.Contains(StringTable.GetString(-1945883309) + "=\"png\"", listing);
		File.Delete(path);
	}
}

using System.Windows.Forms;
using Xunit;

// The windows of the tests share one display and its message queue, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LinksFormTests
{
	[Fact]
	public void OkClosesTheInformationWindow()
	{
		using (LinksForm links = new LinksForm())
		{
			links.Shown += (sender, e) =>
			{
				links.AcceptButton.PerformClick();
				if (links.DialogResult == DialogResult.None)
				{
					links.Close();
				}
			};

			Assert.Equal(DialogResult.OK, links.ShowDialog());
		}
	}
}

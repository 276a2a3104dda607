/*
 * Main window. Opening a file hands its path to Worker, whose DoWork runs the exporter's
 * ExportDocument off the UI thread. The completed handler then enables the view again and, unless
 * the run was cancelled, runs ProcessXmlContent. Saving goes to SaveArchive or BuildRtfDocument,
 * depending on which radio button is checked. One exporter and one grid window, both made in the
 * constructor, serve every later click.
 */
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// The main window: opens a package, shows its preview and saves it.
/// </summary>
public sealed partial class ResultsSource : Form
{
	public BackgroundWorker Worker;

	public RichTextBox OutputBox;

	public RadioButton RtfButton;

	public RadioButton ArchiveOption;

	private Button openButton;

	private Button saveButton;

	private Button resultsButton;

	private Button aboutButton;

	private ProgressBar progressBar;

	private Label statusLabel;

	private ResultsGridForm gridForm;

	private DocumentExporter exporter;

	public ResultsSource()
	{
		InitializeComponent();
		// Made before the exporter, which takes the grid window.
		gridForm = new ResultsGridForm(this);
		// The extracted folders are kept, since saving reads them.
		exporter = new DocumentExporter(this, gridForm, false);
	}

	private void openButton_Click(object sender, System.EventArgs e)
	{
		using (OpenFileDialog dialog = new OpenFileDialog())
		{
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				exporter.DisableView();
				// The chosen path reaches Worker_DoWork as e.Argument.
				Worker.RunWorkerAsync(dialog.FileName);
			}
		}
	}

	private void saveButton_Click(object sender, System.EventArgs e)
	{
		using (FolderBrowserDialog dialog = new FolderBrowserDialog())
		{
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				// ArchiveOption starts checked, so the archive is saved unless RtfButton was
				// picked.
				if (ArchiveOption.Checked)
				{
					exporter.SaveArchive(dialog.SelectedPath);
				}
				else
				{
					exporter.BuildRtfDocument(dialog.SelectedPath);
				}
			}
		}
	}

	private void resultsButton_Click(object sender, System.EventArgs e)
	{
		gridForm.ShowDialog(this);
	}

	private void aboutButton_Click(object sender, System.EventArgs e)
	{
		using (LinksForm links = new LinksForm())
		{
			links.ShowDialog(this);
		}
	}

	private void Worker_DoWork(object sender, DoWorkEventArgs e)
	{
		exporter.ExportDocument((string)e.Argument);
		// ExportDocument cancels the worker when the package holds no document.
		e.Cancel = Worker.CancellationPending;
	}

	private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
	{
		// The designer sets Maximum to 4, so each reported value must stay within 0 to 4 or
		// ProgressBar throws.
		progressBar.Value = e.ProgressPercentage;
		statusLabel.Text = (string)e.UserState;
	}

	private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		exporter.EnableView();
		// EnableView has run either way; only an uncancelled run goes on to ProcessXmlContent.
		if (!e.Cancelled)
		{
			exporter.ProcessXmlContent();
		}
	}
}

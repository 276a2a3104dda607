/*
 * Window showing results in a grid, with a refresh button, a filter group and detail labels, that
 * keeps the ResultsSource passed to its constructor. Construction builds the controls, stores the
 * source, configures log4net from the application configuration file and then writes a debug entry
 * through a static logger.
 */
using System.Diagnostics;
using System.Windows.Forms;

public sealed partial class ResultsGridForm : Form
{
	private ResultsSource source;

	private System.ComponentModel.IContainer components;

	public DataGridView resultsGrid;

	public Button refreshButton;

	public GroupBox filterGroup;

	public Label statusLabel;

	public Label totalLabel;

	public Label countLabel;

	public Label startLabel;

	public Label endLabel;

	public Label nameLabel;

	public Label sizeLabel;

	public Label dateLabel;

	public Label typeLabel;

	public Label pathLabel;

	public Label ownerLabel;

	public Label hashLabel;

	public DataGridViewImageColumn iconColumn;

	public DataGridViewTextBoxColumn nameColumn;

	public DataGridViewImageColumn statusIconColumn;

	public ResultsGridForm(ResultsSource source)
	{
		InitializeComponent();
		this.source = source;
		// This runs on every construction, so each new form reloads the log4net settings before
		// its debug entry is written.
		log4net.Config.XmlConfigurator.Configure();
		Log.Debug(StringTable.GetString(-1945879273));
	}

	public static log4net.ILog Log = log4net.LogManager.GetLogger(StringTable.GetString(-1945880284));

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}

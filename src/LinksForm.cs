/*
 * Window holding an OK button, two link labels and eight labels, whose constructor builds the
 * controls and whose disposal releases their component container.
 */
using System.Windows.Forms;

internal sealed partial class LinksForm : Form
{
	private System.ComponentModel.IContainer components;

	private Button okButton;

	private LinkLabel linkLabel1;

	private Label label1;

	private Label label2;

	private Label label3;

	private LinkLabel linkLabel2;

	private Label label4;

	private Label label5;

	private Label label6;

	private Label label7;

	private Label label8;

	public LinksForm()
	{
		InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		// The container is released only on an explicit Dispose, and the null check covers a form
		// whose container was never created.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}

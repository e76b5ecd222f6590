/*
 * Modal dialog that asks for the battle server's host, port and password. Built into both the
 * Battle Viewer and the Battle Server Administrator, so it lives in the global namespace; the
 * caller reads the details once it closes with OK.
 */
using System.Windows.Forms;

public class FormConnect : Form
{
	private Label labelHostName;
	private TextBox textBoxHostName;
	private Label labelPort;
	private TextBox textBoxPort;
	private Label labelPassword;
	private TextBox textBoxPassword;
	private Button buttonOK;
	private Button buttonCancel;

	public FormConnect()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Returns the host text exactly as typed, without trimming; the field starts as localhost.
	/// </summary>
	public string GetHostName()
	{
		return textBoxHostName.Text;
	}

	/// <summary>
	/// int.Parse throws for text that is not a number, so callers call this inside their try block
	/// </summary>
	public int GetPort()
	{
		return int.Parse(textBoxPort.Text);
	}

	/// <summary>
	/// PasswordChar only masks what is shown, so this returns the plain typed text.
	/// </summary>
	public string GetPassword()
	{
		return textBoxPassword.Text;
	}

	/// <summary>
	/// Both buttons carry a DialogResult, so either click closes the modal dialog; Enter acts as OK
	/// and Escape as Cancel.
	/// </summary>
	private void InitializeComponent()
	{
		this.labelHostName = new Label();
		this.textBoxHostName = new TextBox();
		this.labelPort = new Label();
		this.textBoxPort = new TextBox();
		this.labelPassword = new Label();
		this.textBoxPassword = new TextBox();
		this.buttonOK = new Button();
		this.buttonCancel = new Button();
		this.SuspendLayout();
		this.labelHostName.Location = new System.Drawing.Point(8, 12);
		this.labelHostName.Size = new System.Drawing.Size(80, 20);
		this.labelHostName.Text = "Host name";
		this.textBoxHostName.Location = new System.Drawing.Point(96, 8);
		this.textBoxHostName.Size = new System.Drawing.Size(192, 20);
		this.textBoxHostName.TabIndex = 0;
		this.textBoxHostName.Text = "localhost";
		this.labelPort.Location = new System.Drawing.Point(8, 40);
		this.labelPort.Size = new System.Drawing.Size(80, 20);
		this.labelPort.Text = "Port";
		this.textBoxPort.Location = new System.Drawing.Point(96, 36);
		this.textBoxPort.Size = new System.Drawing.Size(192, 20);
		this.textBoxPort.TabIndex = 1;
		this.textBoxPort.Text = "9386";
		this.labelPassword.Location = new System.Drawing.Point(8, 68);
		this.labelPassword.Size = new System.Drawing.Size(80, 20);
		this.labelPassword.Text = "Password";
		this.textBoxPassword.Location = new System.Drawing.Point(96, 64);
		this.textBoxPassword.Size = new System.Drawing.Size(192, 20);
		this.textBoxPassword.TabIndex = 2;
		this.textBoxPassword.PasswordChar = '*';
		this.buttonOK.DialogResult = DialogResult.OK;
		this.buttonOK.Location = new System.Drawing.Point(136, 96);
		this.buttonOK.Size = new System.Drawing.Size(72, 24);
		this.buttonOK.TabIndex = 3;
		this.buttonOK.Text = "OK";
		this.buttonCancel.DialogResult = DialogResult.Cancel;
		this.buttonCancel.Location = new System.Drawing.Point(216, 96);
		this.buttonCancel.Size = new System.Drawing.Size(72, 24);
		this.buttonCancel.TabIndex = 4;
		this.buttonCancel.Text = "Cancel";
		this.AcceptButton = this.buttonOK;
		this.CancelButton = this.buttonCancel;
		this.ClientSize = new System.Drawing.Size(296, 128);
		this.Controls.AddRange(new Control[] { this.labelHostName, this.textBoxHostName, this.labelPort, this.textBoxPort,
			this.labelPassword, this.textBoxPassword, this.buttonOK, this.buttonCancel });
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Connect";
		this.ResumeLayout(false);
	}
}

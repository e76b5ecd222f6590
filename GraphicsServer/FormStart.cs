/*
 * Modal dialog that asks for the port to listen on; Start closes it with OK and Cancel with
 * Cancel, Enter and Escape are mapped to them, and the caller reads the port through GetPort once
 * it closes.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GraphicsServer
{
	/// <summary>
	/// Start form
	/// </summary>
	public class FormStart : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBoxServerDetails;
		private System.Windows.Forms.TextBox textBoxPort;
		private System.Windows.Forms.Label labelPort;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonStart;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public FormStart()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Dispose of the form
		/// </summary>
		protected override void Dispose(
			bool i_disposing )
		{
			if( i_disposing == true )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( i_disposing );
		}

		/// <summary>
		/// Get the port to listen on
		/// </summary>
		public int GetPort()
		{
			// int.Parse throws for empty or non-numeric text, so the caller calls this inside its
			// try block.
			return int.Parse( textBoxPort.Text );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer owned initialisation
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxServerDetails = new System.Windows.Forms.GroupBox();
			this.labelPort = new System.Windows.Forms.Label();
			this.textBoxPort = new System.Windows.Forms.TextBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonStart = new System.Windows.Forms.Button();
			this.groupBoxServerDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxServerDetails
			// 
			this.groupBoxServerDetails.Controls.Add(this.labelPort);
			this.groupBoxServerDetails.Controls.Add(this.textBoxPort);
			this.groupBoxServerDetails.Location = new System.Drawing.Point(8, 8);
			this.groupBoxServerDetails.Name = "groupBoxServerDetails";
			this.groupBoxServerDetails.Size = new System.Drawing.Size(344, 48);
			this.groupBoxServerDetails.TabIndex = 1;
			this.groupBoxServerDetails.TabStop = false;
			this.groupBoxServerDetails.Text = "Server details";
			// 
			// labelPort
			// 
			this.labelPort.Location = new System.Drawing.Point(8, 16);
			this.labelPort.Name = "labelPort";
			this.labelPort.Size = new System.Drawing.Size(128, 23);
			this.labelPort.TabIndex = 1;
			this.labelPort.Text = "Port number to listen on";
			// 
			// textBoxPort
			// 
			this.textBoxPort.Location = new System.Drawing.Point(144, 16);
			this.textBoxPort.Name = "textBoxPort";
			this.textBoxPort.Size = new System.Drawing.Size(192, 20);
			this.textBoxPort.TabIndex = 0;
			this.textBoxPort.Text = "9387";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(280, 64);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonStart
			// 
			this.buttonStart.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonStart.Location = new System.Drawing.Point(200, 64);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(72, 23);
			this.buttonStart.TabIndex = 2;
			this.buttonStart.Text = "Start";
			// 
			// FormStart
			// 
			this.AcceptButton = this.buttonStart;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(358, 96);
			this.Controls.Add(this.buttonStart);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBoxServerDetails);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormStart";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Start";
			this.groupBoxServerDetails.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

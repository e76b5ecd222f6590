using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;

namespace Viewer
{
	public class UserControlDisplay : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		public UserControlDisplay()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		// Override the OnPaintBackground event handler to do nothing
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		private void InitializeComponent()
		{
			// 
			// UserControlDisplay
			// 
			this.Name = "UserControlDisplay";
			this.Size = new System.Drawing.Size(312, 288);
		}
	}
}

/*
 * Provides the surface the main window paints shapes onto. Its background erase is overridden to
 * do nothing, so the control is not cleared to its back colour before each paint; the Paint
 * handler then covers the whole area from one bitmap, which avoids flicker between a clear and a
 * draw.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Viewer
{
	/// <summary>
	/// Control for displaying rendered graphics
	/// </summary>
	public class UserControlDisplay : UserControl
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public UserControlDisplay()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion

		#region Base Class Related Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( 
			bool i_disposing )
		{
			if( i_disposing )
			{
				// The is test is false when components is null, so nothing is disposed when the
				// designer created no components.
				if( components is IContainer )
				{
					components.Dispose();
				}
			}
			base.Dispose( i_disposing );
		}

		/// <summary>
		/// System.Windows.Forms.Control Method:
		/// Paints the background of the control.
		/// </summary>
		protected override void OnPaintBackground(
			PaintEventArgs i_pevent)
		{
			// Do not paint background so that we can do proper double buffering
		}

		#endregion

		#region Private variables

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Designer code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// UserControlDisplay
			// 
			this.Name = "UserControlDisplay";
			this.Size = new System.Drawing.Size(312, 288);
		}

		#endregion
	}
}

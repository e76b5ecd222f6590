/*
 * Hosts the window that shows shapes sent by the network client. Start asks for a port, creates
 * the Server and enables the refresh timer, whose ticks repaint the display control. Each paint
 * clears an off-screen bitmap to white, lets the server draw every stored shape into it using the
 * pan offset and zoom scale, then copies the bitmap to the screen. Left-button drags change the
 * offset, and wheel steps change the scale.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GraphicsServer
{
	/// <summary>
	/// Main form
	/// </summary>
	public class FormMain : Form
	{
		/// <summary>
		/// Null until a start succeeds; while set it blocks a second start and lets Paint draw the
		/// shapes.
		/// </summary>
		private Server m_server;
		/// <summary>
		/// Screen pixel position of the world origin, added after scaling, so a drag shifts shapes
		/// by the same pixels at any zoom.
		/// </summary>
		private Point m_renderOffset;
		private double m_renderScale;
		/// <summary>
		/// Reused across paints and only ever grown, so shrinking the window keeps the larger
		/// bitmap.
		/// </summary>
		private Bitmap m_backBuffer;
		private bool m_movingDisplay;
		private Point m_lastMousePosition;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemFileStart;
		private System.Windows.Forms.MenuItem menuItemFileSeparator1;
		private System.Windows.Forms.MenuItem menuItemFileExit;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemHelpAbout;
		private Viewer.UserControlDisplay userControlDisplay;
		private System.Windows.Forms.Timer timerUpdate;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Constructor
		/// </summary>
		public FormMain()
		{
			InitializeComponent();
			m_renderScale = 10.0;
			m_renderOffset = new Point( userControlDisplay.Width / 2, userControlDisplay.Height / 2 );
			userControlDisplay.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.userControlDisplay_MouseWheel);
		}

		/// <summary>
		/// Dispose of the form
		/// </summary>
		protected override void Dispose(
			bool i_disposing )
		{
			if( i_disposing == true )
			{
				if( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( i_disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer owned initialisation
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemFileStart = new System.Windows.Forms.MenuItem();
			this.menuItemFileSeparator1 = new System.Windows.Forms.MenuItem();
			this.menuItemFileExit = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpAbout = new System.Windows.Forms.MenuItem();
			this.userControlDisplay = new Viewer.UserControlDisplay();
			this.timerUpdate = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItemFile,
																					 this.menuItemHelp});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemFileStart,
																						 this.menuItemFileSeparator1,
																						 this.menuItemFileExit});
			this.menuItemFile.Text = "&File";
			// 
			// menuItemFileStart
			// 
			this.menuItemFileStart.Index = 0;
			this.menuItemFileStart.Text = "&Start";
			this.menuItemFileStart.Click += new System.EventHandler(this.menuItemFileStart_Click);
			// 
			// menuItemFileSeparator1
			// 
			this.menuItemFileSeparator1.Index = 1;
			this.menuItemFileSeparator1.Text = "-";
			// 
			// menuItemFileExit
			// 
			this.menuItemFileExit.Index = 2;
			this.menuItemFileExit.Text = "E&xit";
			this.menuItemFileExit.Click += new System.EventHandler(this.menuItemFileExit_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 1;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemHelpAbout});
			this.menuItemHelp.Text = "&Help";
			// 
			// menuItemHelpAbout
			// 
			this.menuItemHelpAbout.Index = 0;
			this.menuItemHelpAbout.Text = "&About";
			this.menuItemHelpAbout.Click += new System.EventHandler(this.menuItemHelpAbout_Click);
			// 
			// userControlDisplay
			// 
			this.userControlDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userControlDisplay.Location = new System.Drawing.Point(0, 0);
			this.userControlDisplay.Name = "userControlDisplay";
			this.userControlDisplay.Size = new System.Drawing.Size(496, 337);
			this.userControlDisplay.TabIndex = 0;
			this.userControlDisplay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.userControlDisplay_MouseUp);
			this.userControlDisplay.Paint += new System.Windows.Forms.PaintEventHandler(this.userControlDisplay_Paint);
			this.userControlDisplay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.userControlDisplay_MouseMove);
			this.userControlDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.userControlDisplay_MouseDown);
			// 
			// timerUpdate
			// 
			this.timerUpdate.Interval = 50;
			this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
			// 
			// FormMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 337);
			this.Controls.Add(this.userControlDisplay);
			this.Menu = this.mainMenu;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Graphics Server";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Application entry point
		/// </summary>
		[STAThread]
		private static void Main( )
		{
			Application.Run( new FormMain() );
		}

		/// <summary>
		/// Start menu item clicked
		/// </summary>
		private void menuItemFileStart_Click(
			object i_sender,
			EventArgs i_event)
		{
			if( m_server != null )
			{
				MessageBox.Show(
					this,
					"Already started",
					"Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error );
				return;
			}
			using( FormStart formStart = new FormStart() )
			{
				// Get start details
				formStart.ShowDialog( this );
				// Under Mono the wheel stays with the closed dialog until the display takes the focus
				userControlDisplay.Focus();
				if( formStart.DialogResult == DialogResult.OK )
				{
					// Start server
					try
					{
						m_server = new Server();
						// GetPort parses the text box inside the try, so non-numeric input lands
						// in the catch below just like a failure to listen.
						m_server.Start( formStart.GetPort() );
						// Refreshing starts only after a successful start, every 50 ms.
						timerUpdate.Enabled = true;
					}
					catch( Exception e )
					{
						MessageBox.Show(
							this,
							e.Message,
							"Error",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error );
						// The server object already exists when GetPort or Start throws, so it is
						// disposed and cleared, which lets the user try Start again.
						if( m_server != null )
						{
							m_server.Dispose();
							m_server = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// Exit menu item clicked
		/// </summary>
		private void menuItemFileExit_Click(
			object i_sender,
			EventArgs i_event)
		{
			Close();
		}

		/// <summary>
		/// About menu item clicked
		/// </summary>
		private void menuItemHelpAbout_Click(
			object i_sender,
			EventArgs i_event)
		{
			MessageBox.Show(
				this,
				"Graphics Server v4.2\n\nCopyright (c) 2004 - 2007 Northwind Labs\n\nhttp://graphics.northwind.example",
				"Graphics Server",
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
		}

		/// <summary>
		/// Render the display
		/// </summary>
		private void userControlDisplay_Paint(
			object i_sender,
			PaintEventArgs i_event)
		{
			// Ensure back buffer size
			if( ( m_backBuffer == null ) ||
				( m_backBuffer.Width < (int)i_event.Graphics.VisibleClipBounds.Width ) ||
				( m_backBuffer.Height < (int)i_event.Graphics.VisibleClipBounds.Height ) )
			{
				// A 400x300 buffer is kept for a 300x200 visible area, but one 500x300 replaces
				// it; the old bitmap is disposed first.
				if( m_backBuffer != null )
				{
					m_backBuffer.Dispose();
				}
				m_backBuffer = new Bitmap(
					(int)i_event.Graphics.VisibleClipBounds.Width,
					(int)i_event.Graphics.VisibleClipBounds.Height );
			}
			
			// Render to back buffer
			Graphics backBufferGraphics = Graphics.FromImage( m_backBuffer );
			// The whole bitmap is cleared every paint, so removed shapes do not linger.
			backBufferGraphics.FillRectangle(
				Brushes.White,
				backBufferGraphics.VisibleClipBounds );
			if( m_server != null )
			{
				// The handler lock inside Render makes this wait while HandleMessage writes the
				// shape table.
				m_server.Render(
					backBufferGraphics,
					m_renderOffset,
					m_renderScale );
			}

			// Copy back buffer to screen
			i_event.Graphics.DrawImage(
				m_backBuffer,
				0,
				0 );

			// Cleanup
			backBufferGraphics.Dispose();
		}

		/// <summary>
		/// Update
		/// </summary>
		private void timerUpdate_Tick(
			object i_sender,
			EventArgs i_event)
		{
			// Refresh the display
			userControlDisplay.Refresh();
		}

		/// <summary>
		/// User wants to move the render display
		/// </summary>
		private void userControlDisplay_MouseDown(
			object i_sender,
			System.Windows.Forms.MouseEventArgs i_event)
		{
			userControlDisplay.Focus();
			// Check event
			if( i_event.Button != MouseButtons.Left )
			{
				return;
			}

			// Start the move
			m_lastMousePosition.X = i_event.X;
			m_lastMousePosition.Y = i_event.Y;
			m_movingDisplay = true;
		}

		/// <summary>
		/// User wants to stop moving the render display
		/// </summary>
		private void userControlDisplay_MouseUp(
			object i_sender,
			System.Windows.Forms.MouseEventArgs i_event)
		{
			// Check event
			if( i_event.Button != MouseButtons.Left )
			{
				return;
			}

			// Stop the move
			m_movingDisplay = false;
		}

		/// <summary>
		/// User wants to move the render display
		/// </summary>
		private void userControlDisplay_MouseMove(
			object i_sender,
			System.Windows.Forms.MouseEventArgs i_event)
		{
			// Check for moving
			if( m_movingDisplay )
			{
				// With the last position (100, 50) and the pointer now at (110, 45), (10, -5) is
				// added, moving every shape 10 pixels right and 5 up; storing the new position
				// makes the next move add only its own step.
				m_renderOffset.X += i_event.X - m_lastMousePosition.X;
				m_renderOffset.Y += i_event.Y - m_lastMousePosition.Y;
				m_lastMousePosition.X = i_event.X;
				m_lastMousePosition.Y = i_event.Y;

				// Refresh the display
				userControlDisplay.Refresh();
			}	
		}

		/// <summary>
		/// Zoom display
		/// </summary>
		private void userControlDisplay_MouseWheel(
			object i_sender,
			System.Windows.Forms.MouseEventArgs i_event)
		{
			// Check delta
			if( i_event.Delta > 0 )
			{
				m_renderScale += 1.0;
			}
			else
			{
				m_renderScale -= 1.0;
			}
			// Each notch moves the scale by one whatever Delta's size, with a floor of 4: at 4 a
			// step down gives 3, raised back to 4, and a step up gives 5.
			if( m_renderScale < 4.0 )
			{
				m_renderScale = 4.0;
			}

			// Refresh the display
			userControlDisplay.Refresh();
		}
	}
}

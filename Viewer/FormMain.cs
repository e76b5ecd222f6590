/*
 * Main window of the viewer. The File menu collects server details through FormConnect, then
 * connects and authenticates a ViewerClient and builds a display simulation sized to the playing
 * field. A 50 ms timer then polls the client: messages go to the log, and robot lifetime events,
 * dynamic state and explosions go into the simulation, then the robot list and details are
 * refreshed. The simulation comes from a factory loaded out of a 2D or 3D display library, and
 * switching view rebuilds it from the current one. A non-null m_client marks a live connection,
 * and failures while viewing go through ErrorReset, which stops polling and disposes the client
 * and simulation.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;

using System.Windows.Forms;

namespace Viewer
{
	public class FormMain : System.Windows.Forms.Form
	{
		// ******** Member variables ********
		private ViewerClient m_client;
		/// <summary>
		/// Replaced on every view switch; used to create the simulation on connect and handed to
		/// ViewerDisplayHelper on each tick.
		/// </summary>
		private ViewerDisplay.IViewerDisplayFactory m_displayFactory;
		/// <summary>
		/// Null until a connection succeeds and again after ErrorReset, so painting, mouse handling
		/// and screenshots each check it first.
		/// </summary>
		private ViewerDisplay.Simulation m_simulation;
		/// <summary>
		/// Client coordinates of the previous mouse move over the display, used to turn absolute
		/// positions into drag deltas.
		/// </summary>
		private System.Drawing.Point m_lastMousePosition;
		/// <summary>
		/// Maps a list box row index to the robot ID shown in that row, because the rows hold only
		/// display strings; rebuilt together with the list.
		/// </summary>
		private Hashtable m_listBoxIndexToRobotID;
        /// <summary>
        /// -1 means no robot is selected.
        /// </summary>
        private int m_selectedRobotID;
		/// <summary>
		/// Set on mouse down and cleared by SelectedIndexChanged; if still set at mouse up, the
		/// click left the selection unchanged, and the selection is then cleared, so clicking the
		/// selected robot deselects it.
		/// </summary>
		private bool m_listBoxRobotsMouseDownActionPending;

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemFileConnect;
        private System.Windows.Forms.MenuItem menuItemFileExit;
        private System.Windows.Forms.MenuItem menuItemFileSeparator1;
        private System.Windows.Forms.Splitter splitterMessageLog;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Splitter splitterInfo;
        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.Timer timerFetchData;
        private Viewer.UserControlDisplay userControlDisplay;
        private System.Windows.Forms.Panel panelDisplayBorder;
        private System.Windows.Forms.ListBox listBoxRobots;
        private System.Windows.Forms.GroupBox groupBoxRobots;
        private System.Windows.Forms.GroupBox groupBoxDetails;
        private System.Windows.Forms.MenuItem menuItemFile;
        private System.Windows.Forms.Label labelID;
        private System.Windows.Forms.TextBox textBoxID;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelOwner;
        private System.Windows.Forms.TextBox textBoxOwner;
        private System.Windows.Forms.Label labelEnergy;
        private System.Windows.Forms.TextBox textBoxEnergy;
        private System.Windows.Forms.Label labelHealth;
        private System.Windows.Forms.TextBox textBoxHealth;
        private System.Windows.Forms.MenuItem menuItemHelp;
        private System.Windows.Forms.MenuItem menuItemAbout;
        private System.Windows.Forms.TextBox textBoxKills;
        private System.Windows.Forms.Label labelKills;
        private System.Windows.Forms.MenuItem menuItemFileTakeScreenshot;
        private System.Windows.Forms.MenuItem menuItemFileSeparator2;
        private System.Windows.Forms.Panel panelRobots;
        private System.Windows.Forms.Panel panelDetails;
        private System.Windows.Forms.Splitter splitterRobots;
        private System.Windows.Forms.MenuItem menuItemView;
        private System.Windows.Forms.MenuItem menuItemView2D;
        private System.Windows.Forms.MenuItem menuItemView3D;
        private System.Windows.Forms.MenuItem menuItemViewSeparator1;
        private System.Windows.Forms.MenuItem menuItemViewFollowSelectedRobot;
        private System.ComponentModel.IContainer components;

		public FormMain()
		{
			InitializeComponent();
			m_listBoxIndexToRobotID = new Hashtable();
			m_selectedRobotID = -1;
			// Loads the 2D factory before any connection exists; with m_simulation still null,
			// only the factory is set and the follow option stays disabled.
			menuItemView2D_Click( this, EventArgs.Empty );
			// The wheel handler is attached here, while Paint and MouseMove are wired in
			// InitializeComponent.
			userControlDisplay.MouseWheel += new System.Windows.Forms.MouseEventHandler( this.userControlDisplay_MouseWheel );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		// ******** Program entry point ********
		[STAThread]
		private static void Main()
		{
			Application.Run( new FormMain() );
		}

		private void LogMessage( string message )
		{
			// Keeps the log bounded: past 60000 characters only the last 30000 survive behind a
			// marker line, so a log of 60010 characters loses its first 30010.
			if ( richTextBox.TextLength > 60000 )
			{
				richTextBox.Text = "Content removed...\n\n" + richTextBox.Text.Substring( richTextBox.TextLength - 30000 );
			}
			richTextBox.AppendText( message + "\n" );
			// When the user is not in the log, the caret moves to the end and the log is briefly
			// focused so ScrollToCaret shows the new line, then focus returns to the display; a
			// log the user is reading is left where it is.
			if ( !richTextBox.Focused )
			{
				richTextBox.SelectionStart = richTextBox.TextLength;
				richTextBox.Focus();
				richTextBox.ScrollToCaret();
				userControlDisplay.Focus();
			}
		}

		private void menuItemFileConnect_Click( object sender, System.EventArgs e )
		{
			// A non-null client means connected; Connect is refused until ErrorReset or a failed
			// attempt sets it back to null.
			if ( m_client != null )
			{
				MessageBox.Show( this, "Already connected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

			FormConnect form = new FormConnect();
			form.ShowDialog( this );
			if ( form.DialogResult == DialogResult.OK )
			{
				try
				{
					// Order matters: connect, authenticate, read the playing field size, build the
					// simulation at that size, and only then start the timer, so ticks never run
					// without a simulation. GetPort can throw here and is caught below.
					m_client = new ViewerClient();
					m_client.Connect( form.GetHostName(), form.GetPort() );
					LogMessage( "Connected to '" + form.GetHostName() + "' on port " + form.GetPort() );
					m_client.Authenticate( form.GetPassword() );
					double playingFieldWidth, playingFieldHeight;
					m_client.GetStaticSimulationState( out playingFieldWidth, out playingFieldHeight );
					m_simulation = m_displayFactory.CreateSimulation( userControlDisplay, playingFieldWidth, playingFieldHeight );
					timerFetchData.Enabled = true;
				}
				catch ( System.Exception ex )
				{
					MessageBox.Show( this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
					// The client is disposed and cleared so Connect can be tried again.
					if ( m_client != null )
					{
						m_client.Dispose();
						m_client = null;
					}
				}
			}
			form.Dispose();
		}

		private void menuItemFileTakeScreenshot_Click( object sender, System.EventArgs e )
		{
            if ( m_simulation == null ) return;
            DateTime now = DateTime.Now;
            // Time fields are zero-padded to two digits, so 9:05:03 becomes 09-05-03; the name is
            // relative, so the file goes to the current working directory, and two shots in the
            // same second get the same name.
            string filename = "screenshot " + now.Year + "-" + now.Month.ToString( "d02" ) + "-" + now.Day.ToString( "d02" ) + " " + now.Hour.ToString( "d02" ) + "-" + now.Minute.ToString( "d02" ) + "-" + now.Second.ToString( "d02" ) + ".png";
            m_simulation.TakeScreenshot( filename );
		}

		private void menuItemFileExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

        private void menuItemView2D_Click( object sender, System.EventArgs e )
        {
            menuItemView2D.Checked = true;
            menuItemView3D.Checked = false;

            try
            {
                // The new factory is loaded first; when connected, the replacement simulation is
                // created from the current one before the old one is disposed. Follow Selected
                // Robot is only offered in 3D. A load failure drops the connection through
                // ErrorReset, while the menu checks already show 2D.
                m_displayFactory = ViewerDisplayHelper.GetFactory( "ViewerDisplay\\Display2D\\ViewerDisplay2D.dll", "ViewerDisplay2D.ViewerDisplayFactory2D" );
                if ( m_simulation != null )
                {
                    ViewerDisplay.Simulation newSimulation = m_displayFactory.CreateSimulation( m_simulation );
                    m_simulation.Dispose();
                    m_simulation = newSimulation;
                }
                userControlDisplay.Refresh();

                menuItemViewFollowSelectedRobot.Enabled = false;
            }
            catch ( System.Exception ex )
            {
                ErrorReset();
                MessageBox.Show( ex.Message );
            }
        }

        private void menuItemView3D_Click( object sender, System.EventArgs e )
        {
            menuItemView2D.Checked = false;
            menuItemView3D.Checked = true;

            try
            {
                // Mirrors the 2D handler with the 3D library, and enables Follow Selected Robot.
                m_displayFactory = ViewerDisplayHelper.GetFactory( "ViewerDisplay\\Display3D\\ViewerDisplay3D.dll", "ViewerDisplay3D.ViewerDisplayFactory3D" );
                if ( m_simulation != null )
                {
                    ViewerDisplay.Simulation newSimulation = m_displayFactory.CreateSimulation( m_simulation );
                    m_simulation.Dispose();
                    m_simulation = newSimulation;
                }
                userControlDisplay.Refresh();

                menuItemViewFollowSelectedRobot.Enabled = true;
            }
            catch ( System.Exception ex )
            {
                ErrorReset();
                MessageBox.Show( ex.Message );
            }
        }

        private void menuItemViewFollowSelectedRobot_Click( object sender, System.EventArgs e )
        {
            // Only flips the check; Paint reads it on every repaint.
            menuItemViewFollowSelectedRobot.Checked = !menuItemViewFollowSelectedRobot.Checked;
        }

        private void menuItemAbout_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show( this, "Battle Viewer v4.2\n\nCopyright (c) 2004 - 2007 Example Makers Pty Ltd\n\nhttp://battle.example", "Battle Viewer", MessageBoxButtons.OK, MessageBoxIcon.Information );
        }

		private void timerFetchData_Tick(object sender, System.EventArgs e)
		{
			if ( m_client == null ) return;
			try
			{
				// The timer is stopped while a tick runs and restarted only at its end, so ticks
				// never overlap and a tick that throws leaves polling stopped.
				timerFetchData.Enabled = false;

				StringCollection messages = m_client.GetQueuedMessages();
				foreach ( string message in messages )
				{
					LogMessage( message );
				}

				ArrayList robotLifetimeEvents = m_client.GetQueuedRobotLifetimeEvents();
				ViewerDisplayHelper.ApplyRobotLifetimeEventsToSimulation( robotLifetimeEvents, m_simulation, m_displayFactory );
				// The list is rebuilt only when lifetime events arrived; each row's key is
				// Items.Count before its Add, so the third robot goes to row 2 and key 2 in the
				// map.
				if ( robotLifetimeEvents.Count > 0 )
				{
                    // Clearing the list may report an empty selection, so the selected robot is kept aside
                    int selectedRobotID = m_selectedRobotID;
                    listBoxRobots.Items.Clear();
                    m_listBoxIndexToRobotID.Clear();
                    foreach ( ViewerDisplay.Robot robot in m_simulation.Robots.Values )
                    {
                        m_listBoxIndexToRobotID.Add( listBoxRobots.Items.Count, robot.ID );
                        listBoxRobots.Items.Add( robot.ID + " - " + robot.Name + " / " + robot.Owner );

                        if ( robot.ID == selectedRobotID )
                        {
                            // Reselecting the saved robot fires SelectedIndexChanged, which writes
                            // its ID back into m_selectedRobotID.
                            listBoxRobots.SelectedIndex = listBoxRobots.Items.Count - 1;
                        }
                    }
				}

				ViewerClient.DynamicSimulationState simulationState = m_client.GetDynamicSimulationState();
				ViewerDisplayHelper.ApplyDynamicStateToSimulation( simulationState, m_simulation, m_displayFactory );

				ArrayList explosions = m_client.GetQueuedExplosions();
				ViewerDisplayHelper.AddExplosionsToSimulation( explosions, m_simulation );

				// When the lookup gives no Robot, as for ID -1 or a robot no longer in the
				// simulation, the fields are emptied and the selection reset to -1.
				ViewerDisplay.Robot selectedRobot = m_simulation.Robots[ m_selectedRobotID ] as ViewerDisplay.Robot;
                if ( selectedRobot != null )
                {
                    textBoxID.Text = selectedRobot.ID.ToString();
                    textBoxName.Text = selectedRobot.Name;
                    textBoxOwner.Text = selectedRobot.Owner;
                    // One decimal each, e.g. energy 42.26 of capacity 80 shows as 42.3 / 80.0;
                    // health is always shown out of 100.0.
                    textBoxEnergy.Text = selectedRobot.Energy.ToString( "f1" ) + " / " + selectedRobot.BatteryCapacity.ToString( "f1" );
                    textBoxHealth.Text = selectedRobot.Health.ToString( "f1" ) + " / 100.0";
                    textBoxKills.Text = selectedRobot.NumKills.ToString();
                }
                else
                {
                    textBoxID.Text = "";
                    textBoxName.Text = "";
                    textBoxOwner.Text = "";
                    textBoxEnergy.Text = "";
                    textBoxHealth.Text = "";
                    textBoxKills.Text = "";
                    m_selectedRobotID = -1;
                }
				
				timerFetchData.Enabled = true;
			}
			catch ( System.Exception ex )
			{
				ErrorReset();
				MessageBox.Show( this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			// Runs on success and failure alike, so after ErrorReset the display repaints as blank
			// white.
			userControlDisplay.Refresh();
		}

		private void userControlDisplay_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
		{
			if ( m_simulation != null )
			{
                // Following is set on every paint, and only with the option checked and a robot
                // selected; -1 turns it off.
                if ( menuItemViewFollowSelectedRobot.Checked && m_selectedRobotID != -1 )
                {
                    m_simulation.FollowRobotID( m_selectedRobotID );
                }
                else
                {
                    m_simulation.FollowRobotID( -1 );
                }
				m_simulation.Render( e );
			}
			else 
			{
				e.Graphics.FillRectangle( Brushes.White, e.Graphics.VisibleClipBounds );
			}
		}

		private void userControlDisplay_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( m_simulation != null )
			{
				if ( e.Button != MouseButtons.None )
				{
					// The delta is measured from the previous move: going from (100, 50) to (103,
					// 48) gives (3, -2).
					m_simulation.MouseDragged( e.Button, new Point( e.X - m_lastMousePosition.X, e.Y - m_lastMousePosition.Y ) );
				}
			}
			// Updated even without a simulation or a held button, so the first drag after
			// connecting starts from the true pointer position.
			m_lastMousePosition.X = e.X;
			m_lastMousePosition.Y = e.Y;
		}

		private void userControlDisplay_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( m_simulation != null )
			{
				// The raw wheel delta is passed on, 120 per notch on a standard mouse, positive
				// when rolled away from the user.
				m_simulation.MouseWheelMoved( e.Delta );
			}
		}

        private void listBoxRobots_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            m_listBoxRobotsMouseDownActionPending = false;
            if ( listBoxRobots.SelectedIndex >= 0 )
            {
                m_selectedRobotID = ( int ) m_listBoxIndexToRobotID[ listBoxRobots.SelectedIndex ];
            }
            else
            {
                m_selectedRobotID = -1;
            }
        }

        private void listBoxRobots_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
        {
            m_listBoxRobotsMouseDownActionPending = true;
        }

        private void listBoxRobots_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
        {
            if ( m_listBoxRobotsMouseDownActionPending == true )
            {
                m_listBoxRobotsMouseDownActionPending = false;
                // Setting -1 fires SelectedIndexChanged, which sets m_selectedRobotID to -1.
                listBoxRobots.SelectedIndex = -1;
            }
        }

		// ******** Private member functions ********
		private void ErrorReset()
		{
			// Returns the window to the disconnected state; the timer stops first so no tick
			// touches the disposed client. The display factory is kept, so the next connect uses
			// the current view.
			timerFetchData.Enabled = false;
			if ( m_client != null )
			{
				m_client.Dispose();
				m_client = null;
			}
			if ( m_simulation != null )
			{
				m_simulation.Dispose();
			}
			m_simulation = null;
            listBoxRobots.Items.Clear();
            m_listBoxIndexToRobotID.Clear();
            m_selectedRobotID = -1;
            textBoxID.Text = "";
            textBoxName.Text = "";
            textBoxOwner.Text = "";
            textBoxEnergy.Text = "";
            textBoxHealth.Text = "";
            textBoxKills.Text = "";
		}

        /// <summary>
        /// The fetch timer is created disabled with a 50 ms interval and is started only by a
        /// successful connect; Follow Selected Robot starts disabled to match the initial 2D view.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemFile = new System.Windows.Forms.MenuItem();
            this.menuItemFileConnect = new System.Windows.Forms.MenuItem();
            this.menuItemFileSeparator1 = new System.Windows.Forms.MenuItem();
            this.menuItemFileTakeScreenshot = new System.Windows.Forms.MenuItem();
            this.menuItemFileSeparator2 = new System.Windows.Forms.MenuItem();
            this.menuItemFileExit = new System.Windows.Forms.MenuItem();
            this.menuItemView = new System.Windows.Forms.MenuItem();
            this.menuItemView2D = new System.Windows.Forms.MenuItem();
            this.menuItemView3D = new System.Windows.Forms.MenuItem();
            this.menuItemHelp = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.splitterMessageLog = new System.Windows.Forms.Splitter();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.panelDetails = new System.Windows.Forms.Panel();
            this.groupBoxDetails = new System.Windows.Forms.GroupBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxID = new System.Windows.Forms.TextBox();
            this.labelID = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelOwner = new System.Windows.Forms.Label();
            this.textBoxOwner = new System.Windows.Forms.TextBox();
            this.labelEnergy = new System.Windows.Forms.Label();
            this.textBoxEnergy = new System.Windows.Forms.TextBox();
            this.labelHealth = new System.Windows.Forms.Label();
            this.textBoxHealth = new System.Windows.Forms.TextBox();
            this.textBoxKills = new System.Windows.Forms.TextBox();
            this.labelKills = new System.Windows.Forms.Label();
            this.splitterRobots = new System.Windows.Forms.Splitter();
            this.panelRobots = new System.Windows.Forms.Panel();
            this.groupBoxRobots = new System.Windows.Forms.GroupBox();
            this.listBoxRobots = new System.Windows.Forms.ListBox();
            this.splitterInfo = new System.Windows.Forms.Splitter();
            this.timerFetchData = new System.Windows.Forms.Timer(this.components);
            this.userControlDisplay = new Viewer.UserControlDisplay();
            this.panelDisplayBorder = new System.Windows.Forms.Panel();
            this.menuItemViewSeparator1 = new System.Windows.Forms.MenuItem();
            this.menuItemViewFollowSelectedRobot = new System.Windows.Forms.MenuItem();
            this.panelInfo.SuspendLayout();
            this.panelDetails.SuspendLayout();
            this.groupBoxDetails.SuspendLayout();
            this.panelRobots.SuspendLayout();
            this.groupBoxRobots.SuspendLayout();
            this.panelDisplayBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFile,
            this.menuItemView,
            this.menuItemHelp});
            // 
            // menuItemFile
            // 
            this.menuItemFile.Index = 0;
            this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFileConnect,
            this.menuItemFileSeparator1,
            this.menuItemFileTakeScreenshot,
            this.menuItemFileSeparator2,
            this.menuItemFileExit});
            this.menuItemFile.Text = "&File";
            // 
            // menuItemFileConnect
            // 
            this.menuItemFileConnect.Index = 0;
            this.menuItemFileConnect.Text = "&Connect";
            this.menuItemFileConnect.Click += new System.EventHandler(this.menuItemFileConnect_Click);
            // 
            // menuItemFileSeparator1
            // 
            this.menuItemFileSeparator1.Index = 1;
            this.menuItemFileSeparator1.Text = "-";
            // 
            // menuItemFileTakeScreenshot
            // 
            this.menuItemFileTakeScreenshot.Index = 2;
            this.menuItemFileTakeScreenshot.Shortcut = System.Windows.Forms.Shortcut.F12;
            this.menuItemFileTakeScreenshot.Text = "Take &Screenshot";
            this.menuItemFileTakeScreenshot.Click += new System.EventHandler(this.menuItemFileTakeScreenshot_Click);
            // 
            // menuItemFileSeparator2
            // 
            this.menuItemFileSeparator2.Index = 3;
            this.menuItemFileSeparator2.Text = "-";
            // 
            // menuItemFileExit
            // 
            this.menuItemFileExit.Index = 4;
            this.menuItemFileExit.Text = "E&xit";
            this.menuItemFileExit.Click += new System.EventHandler(this.menuItemFileExit_Click);
            // 
            // menuItemView
            // 
            this.menuItemView.Index = 1;
            this.menuItemView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemView2D,
            this.menuItemView3D,
            this.menuItemViewSeparator1,
            this.menuItemViewFollowSelectedRobot});
            this.menuItemView.Text = "&View";
            // 
            // menuItemView2D
            // 
            this.menuItemView2D.Checked = true;
            this.menuItemView2D.Index = 0;
            this.menuItemView2D.Text = "&2D";
            this.menuItemView2D.Click += new System.EventHandler(this.menuItemView2D_Click);
            // 
            // menuItemView3D
            // 
            this.menuItemView3D.Index = 1;
            this.menuItemView3D.Text = "&3D";
            this.menuItemView3D.Click += new System.EventHandler(this.menuItemView3D_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.Index = 2;
            this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAbout});
            this.menuItemHelp.Text = "&Help";
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Index = 0;
            this.menuItemAbout.Text = "&About";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // richTextBox
            // 
            this.richTextBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.richTextBox.Location = new System.Drawing.Point(0, 342);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.Size = new System.Drawing.Size(688, 96);
            this.richTextBox.TabIndex = 2;
            this.richTextBox.Text = "";
            // 
            // splitterMessageLog
            // 
            this.splitterMessageLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterMessageLog.Location = new System.Drawing.Point(0, 339);
            this.splitterMessageLog.Name = "splitterMessageLog";
            this.splitterMessageLog.Size = new System.Drawing.Size(688, 3);
            this.splitterMessageLog.TabIndex = 4;
            this.splitterMessageLog.TabStop = false;
            // 
            // panelInfo
            // 
            this.panelInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelInfo.Controls.Add(this.panelDetails);
            this.panelInfo.Controls.Add(this.splitterRobots);
            this.panelInfo.Controls.Add(this.panelRobots);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelInfo.Location = new System.Drawing.Point(0, 0);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(184, 339);
            this.panelInfo.TabIndex = 1;
            // 
            // panelDetails
            // 
            this.panelDetails.Controls.Add(this.groupBoxDetails);
            this.panelDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetails.Location = new System.Drawing.Point(0, 115);
            this.panelDetails.Name = "panelDetails";
            this.panelDetails.Size = new System.Drawing.Size(180, 220);
            this.panelDetails.TabIndex = 6;
            // 
            // groupBoxDetails
            // 
            this.groupBoxDetails.Controls.Add(this.labelName);
            this.groupBoxDetails.Controls.Add(this.textBoxID);
            this.groupBoxDetails.Controls.Add(this.labelID);
            this.groupBoxDetails.Controls.Add(this.textBoxName);
            this.groupBoxDetails.Controls.Add(this.labelOwner);
            this.groupBoxDetails.Controls.Add(this.textBoxOwner);
            this.groupBoxDetails.Controls.Add(this.labelEnergy);
            this.groupBoxDetails.Controls.Add(this.textBoxEnergy);
            this.groupBoxDetails.Controls.Add(this.labelHealth);
            this.groupBoxDetails.Controls.Add(this.textBoxHealth);
            this.groupBoxDetails.Controls.Add(this.textBoxKills);
            this.groupBoxDetails.Controls.Add(this.labelKills);
            this.groupBoxDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDetails.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDetails.Name = "groupBoxDetails";
            this.groupBoxDetails.Size = new System.Drawing.Size(180, 220);
            this.groupBoxDetails.TabIndex = 3;
            this.groupBoxDetails.TabStop = false;
            this.groupBoxDetails.Text = "Robot details";
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(8, 40);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(48, 16);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "Name";
            // 
            // textBoxID
            // 
            this.textBoxID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxID.Location = new System.Drawing.Point(56, 16);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.ReadOnly = true;
            this.textBoxID.Size = new System.Drawing.Size(112, 20);
            this.textBoxID.TabIndex = 1;
            this.textBoxID.Text = "";
            // 
            // labelID
            // 
            this.labelID.Location = new System.Drawing.Point(8, 16);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(48, 16);
            this.labelID.TabIndex = 0;
            this.labelID.Text = "ID";
            // 
            // textBoxName
            // 
            this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxName.Location = new System.Drawing.Point(56, 40);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.ReadOnly = true;
            this.textBoxName.Size = new System.Drawing.Size(112, 20);
            this.textBoxName.TabIndex = 1;
            this.textBoxName.Text = "";
            // 
            // labelOwner
            // 
            this.labelOwner.Location = new System.Drawing.Point(8, 64);
            this.labelOwner.Name = "labelOwner";
            this.labelOwner.Size = new System.Drawing.Size(48, 16);
            this.labelOwner.TabIndex = 2;
            this.labelOwner.Text = "Owner";
            // 
            // textBoxOwner
            // 
            this.textBoxOwner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOwner.Location = new System.Drawing.Point(56, 64);
            this.textBoxOwner.Name = "textBoxOwner";
            this.textBoxOwner.ReadOnly = true;
            this.textBoxOwner.Size = new System.Drawing.Size(112, 20);
            this.textBoxOwner.TabIndex = 1;
            this.textBoxOwner.Text = "";
            // 
            // labelEnergy
            // 
            this.labelEnergy.Location = new System.Drawing.Point(8, 112);
            this.labelEnergy.Name = "labelEnergy";
            this.labelEnergy.Size = new System.Drawing.Size(48, 16);
            this.labelEnergy.TabIndex = 2;
            this.labelEnergy.Text = "Energy";
            // 
            // textBoxEnergy
            // 
            this.textBoxEnergy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEnergy.Location = new System.Drawing.Point(56, 112);
            this.textBoxEnergy.Name = "textBoxEnergy";
            this.textBoxEnergy.ReadOnly = true;
            this.textBoxEnergy.Size = new System.Drawing.Size(112, 20);
            this.textBoxEnergy.TabIndex = 1;
            this.textBoxEnergy.Text = "";
            // 
            // labelHealth
            // 
            this.labelHealth.Location = new System.Drawing.Point(8, 88);
            this.labelHealth.Name = "labelHealth";
            this.labelHealth.Size = new System.Drawing.Size(48, 16);
            this.labelHealth.TabIndex = 2;
            this.labelHealth.Text = "Health";
            // 
            // textBoxHealth
            // 
            this.textBoxHealth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxHealth.Location = new System.Drawing.Point(56, 88);
            this.textBoxHealth.Name = "textBoxHealth";
            this.textBoxHealth.ReadOnly = true;
            this.textBoxHealth.Size = new System.Drawing.Size(112, 20);
            this.textBoxHealth.TabIndex = 1;
            this.textBoxHealth.Text = "";
            // 
            // textBoxKills
            // 
            this.textBoxKills.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxKills.Location = new System.Drawing.Point(56, 136);
            this.textBoxKills.Name = "textBoxKills";
            this.textBoxKills.ReadOnly = true;
            this.textBoxKills.Size = new System.Drawing.Size(112, 20);
            this.textBoxKills.TabIndex = 1;
            this.textBoxKills.Text = "";
            // 
            // labelKills
            // 
            this.labelKills.Location = new System.Drawing.Point(8, 136);
            this.labelKills.Name = "labelKills";
            this.labelKills.Size = new System.Drawing.Size(48, 16);
            this.labelKills.TabIndex = 2;
            this.labelKills.Text = "Kills";
            // 
            // splitterRobots
            // 
            this.splitterRobots.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterRobots.Location = new System.Drawing.Point(0, 112);
            this.splitterRobots.Name = "splitterRobots";
            this.splitterRobots.Size = new System.Drawing.Size(180, 3);
            this.splitterRobots.TabIndex = 5;
            this.splitterRobots.TabStop = false;
            // 
            // panelRobots
            // 
            this.panelRobots.Controls.Add(this.groupBoxRobots);
            this.panelRobots.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRobots.Location = new System.Drawing.Point(0, 0);
            this.panelRobots.Name = "panelRobots";
            this.panelRobots.Size = new System.Drawing.Size(180, 112);
            this.panelRobots.TabIndex = 4;
            // 
            // groupBoxRobots
            // 
            this.groupBoxRobots.Controls.Add(this.listBoxRobots);
            this.groupBoxRobots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRobots.Location = new System.Drawing.Point(0, 0);
            this.groupBoxRobots.Name = "groupBoxRobots";
            this.groupBoxRobots.Size = new System.Drawing.Size(180, 112);
            this.groupBoxRobots.TabIndex = 2;
            this.groupBoxRobots.TabStop = false;
            this.groupBoxRobots.Text = "Robots";
            // 
            // listBoxRobots
            // 
            this.listBoxRobots.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxRobots.Location = new System.Drawing.Point(8, 16);
            this.listBoxRobots.Name = "listBoxRobots";
            this.listBoxRobots.Size = new System.Drawing.Size(160, 82);
            this.listBoxRobots.TabIndex = 1;
            this.listBoxRobots.SelectedIndexChanged += new System.EventHandler(this.listBoxRobots_SelectedIndexChanged);
            this.listBoxRobots.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxRobots_MouseDown);
            this.listBoxRobots.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listBoxRobots_MouseUp);
            // 
            // splitterInfo
            // 
            this.splitterInfo.Location = new System.Drawing.Point(184, 0);
            this.splitterInfo.Name = "splitterInfo";
            this.splitterInfo.Size = new System.Drawing.Size(3, 339);
            this.splitterInfo.TabIndex = 3;
            this.splitterInfo.TabStop = false;
            // 
            // timerFetchData
            // 
            this.timerFetchData.Interval = 50;
            this.timerFetchData.Tick += new System.EventHandler(this.timerFetchData_Tick);
            // 
            // userControlDisplay
            // 
            this.userControlDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlDisplay.Location = new System.Drawing.Point(0, 0);
            this.userControlDisplay.Name = "userControlDisplay";
            this.userControlDisplay.Size = new System.Drawing.Size(497, 335);
            this.userControlDisplay.TabIndex = 5;
            this.userControlDisplay.Paint += new System.Windows.Forms.PaintEventHandler(this.userControlDisplay_Paint);
            this.userControlDisplay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.userControlDisplay_MouseMove);
            // 
            // panelDisplayBorder
            // 
            this.panelDisplayBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDisplayBorder.Controls.Add(this.userControlDisplay);
            this.panelDisplayBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDisplayBorder.Location = new System.Drawing.Point(187, 0);
            this.panelDisplayBorder.Name = "panelDisplayBorder";
            this.panelDisplayBorder.Size = new System.Drawing.Size(501, 339);
            this.panelDisplayBorder.TabIndex = 0;
            // 
            // menuItemViewSeparator1
            // 
            this.menuItemViewSeparator1.Index = 2;
            this.menuItemViewSeparator1.Text = "-";
            // 
            // menuItemViewFollowSelectedRobot
            // 
            this.menuItemViewFollowSelectedRobot.Enabled = false;
            this.menuItemViewFollowSelectedRobot.Index = 3;
            this.menuItemViewFollowSelectedRobot.Text = "&Follow Selected Robot";
            this.menuItemViewFollowSelectedRobot.Click += new System.EventHandler(this.menuItemViewFollowSelectedRobot_Click);
            // 
            // FormMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(688, 438);
            this.Controls.Add(this.panelDisplayBorder);
            this.Controls.Add(this.splitterInfo);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.splitterMessageLog);
            this.Controls.Add(this.richTextBox);
            this.Menu = this.mainMenu;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Battle Viewer";
            this.panelInfo.ResumeLayout(false);
            this.panelDetails.ResumeLayout(false);
            this.groupBoxDetails.ResumeLayout(false);
            this.panelRobots.ResumeLayout(false);
            this.groupBoxRobots.ResumeLayout(false);
            this.panelDisplayBorder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

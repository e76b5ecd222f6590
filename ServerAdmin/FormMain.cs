/*
 * Runs the main window that drives tournaments on a battle server through an AdminClient
 * connection. Connecting authenticates with a password and starts a 200 ms timer. Each tick reads
 * the server's simulation mode to enable the valid tournament menu items, drains queued robot
 * created and left events, turns pending robot IDs into named entries, and redraws the list. The
 * Tournament menu handlers pause that timer while they change the server mode, the round counter
 * or placings, then resume it. They are meant to be used in the order Start, Begin Round, Next
 * Round (repeated), then End. The list columns and the saved HTML page are both built from the
 * same records, with the same round, total and owner column groups.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace ServerAdmin
{
	public class FormMain: System.Windows.Forms.Form
	{
		/// <summary>
		/// Null means not connected: the timer tick and UpdateStatusForSimulationMode check this
		/// before any server call. It is set only when a connection is made, and it is disposed and
		/// reset to null whenever connecting or polling fails.
		/// </summary>
		private AdminClient m_client = null;
		private System.Windows.Forms.MainMenu m_mainMenu;
		private System.Windows.Forms.MenuItem m_menuItemFile;
		private System.Windows.Forms.MenuItem m_menuItemFileConnect;
		private System.Windows.Forms.MenuItem m_menuItemFileSeparator1;
		private System.Windows.Forms.MenuItem m_menuItemFileExit;
		private System.Windows.Forms.Timer m_timerUpdate;
		private System.Windows.Forms.MenuItem m_menuItemHelp;
		private System.Windows.Forms.MenuItem m_menuItemHelpAbout;
		private System.Windows.Forms.MenuItem m_menuItemTournament;
		private System.Windows.Forms.MenuItem m_menuItemTournamentStart;
		private System.Windows.Forms.MenuItem m_menuItemTournamentEnd;
		private System.Windows.Forms.MenuItem m_menuItemTournamentSeparator1;
		private System.Windows.Forms.MenuItem m_menuItemTournamentBeginRound;
		private System.Windows.Forms.ColumnHeader m_columnHeaderOwner;
		private System.Windows.Forms.ColumnHeader m_columnHeaderName;
		private System.Windows.Forms.StatusBar m_statusBar;
		private System.Windows.Forms.MenuItem m_menuItemTournamentNextRound;
		/// <summary>
		/// Holds IDs of robots created during tournament setup whose name or owner the server has
		/// not yet reported. Each tick retries them and keeps only those still incomplete.
		/// </summary>
		private ArrayList m_unidentifiedRobotIDs = new ArrayList();
		private System.Windows.Forms.ListView m_listViewRobotInformation;
		/// <summary>
		/// Holds one record per robot with its per-round placings and points and its totals. A
		/// record whose ID is -1 is no longer tied to a live server robot.
		/// </summary>
		private RobotInformationCollection m_robotInformation = new RobotInformationCollection();
		/// <summary>
		/// Round number counting from 1, where 0 means no round has begun. Begin Round increments
		/// it, and End or a lost connection resets it to 0.
		/// </summary>
		private int m_currentRound = 0;
		/// <summary>
		/// Counts the round column pairs currently in the list view. UpdateRobotInformationDisplay
		/// adds or removes pairs until this equals m_currentRound.
		/// </summary>
		private int m_numRoundsDisplayed = 0;
		private System.Windows.Forms.ColumnHeader m_columnHeaderNotes;
		private System.Windows.Forms.Panel m_panelLayout;
		private System.Windows.Forms.MenuItem m_menuItemView;
		private System.Windows.Forms.MenuItem m_menuItemViewOwnerScores;
		private System.Windows.Forms.MenuItem m_menuItemFileSeparator2;
		private System.Windows.Forms.MenuItem m_menuItemFileSaveResults;
		private System.Windows.Forms.SaveFileDialog m_saveFileDialogSaveResults;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public FormMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// m_client is still null here, so this shows "Not connected" and disables every
			// tournament menu item until a connection succeeds.
			UpdateStatusForSimulationMode();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The update timer was created inside components, so disposing the container also
			// stops further ticks.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_mainMenu = new System.Windows.Forms.MainMenu();
			this.m_menuItemFile = new System.Windows.Forms.MenuItem();
			this.m_menuItemFileConnect = new System.Windows.Forms.MenuItem();
			this.m_menuItemFileSeparator1 = new System.Windows.Forms.MenuItem();
			this.m_menuItemFileExit = new System.Windows.Forms.MenuItem();
			this.m_menuItemTournament = new System.Windows.Forms.MenuItem();
			this.m_menuItemTournamentStart = new System.Windows.Forms.MenuItem();
			this.m_menuItemTournamentEnd = new System.Windows.Forms.MenuItem();
			this.m_menuItemTournamentSeparator1 = new System.Windows.Forms.MenuItem();
			this.m_menuItemTournamentBeginRound = new System.Windows.Forms.MenuItem();
			this.m_menuItemTournamentNextRound = new System.Windows.Forms.MenuItem();
			this.m_menuItemView = new System.Windows.Forms.MenuItem();
			this.m_menuItemViewOwnerScores = new System.Windows.Forms.MenuItem();
			this.m_menuItemHelp = new System.Windows.Forms.MenuItem();
			this.m_menuItemHelpAbout = new System.Windows.Forms.MenuItem();
			this.m_timerUpdate = new System.Windows.Forms.Timer(this.components);
			this.m_listViewRobotInformation = new System.Windows.Forms.ListView();
			this.m_columnHeaderOwner = new System.Windows.Forms.ColumnHeader();
			this.m_columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.m_columnHeaderNotes = new System.Windows.Forms.ColumnHeader();
			this.m_statusBar = new System.Windows.Forms.StatusBar();
			this.m_panelLayout = new System.Windows.Forms.Panel();
			this.m_menuItemFileSeparator2 = new System.Windows.Forms.MenuItem();
			this.m_menuItemFileSaveResults = new System.Windows.Forms.MenuItem();
			this.m_saveFileDialogSaveResults = new System.Windows.Forms.SaveFileDialog();
			this.m_panelLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_mainMenu
			// 
			this.m_mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.m_menuItemFile,
																					   this.m_menuItemTournament,
																					   this.m_menuItemView,
																					   this.m_menuItemHelp});
			// 
			// m_menuItemFile
			// 
			this.m_menuItemFile.Index = 0;
			this.m_menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.m_menuItemFileConnect,
																							this.m_menuItemFileSeparator1,
																							this.m_menuItemFileSaveResults,
																							this.m_menuItemFileSeparator2,
																							this.m_menuItemFileExit});
			this.m_menuItemFile.Text = "&File";
			// 
			// m_menuItemFileConnect
			// 
			this.m_menuItemFileConnect.Index = 0;
			this.m_menuItemFileConnect.Text = "&Connect";
			this.m_menuItemFileConnect.Click += new System.EventHandler(this.m_menuItemFileConnect_Click);
			// 
			// m_menuItemFileSeparator1
			// 
			this.m_menuItemFileSeparator1.Index = 1;
			this.m_menuItemFileSeparator1.Text = "-";
			// 
			// m_menuItemFileExit
			// 
			this.m_menuItemFileExit.Index = 4;
			this.m_menuItemFileExit.Text = "E&xit";
			this.m_menuItemFileExit.Click += new System.EventHandler(this.m_menuItemFileExit_Click);
			// 
			// m_menuItemTournament
			// 
			this.m_menuItemTournament.Index = 1;
			this.m_menuItemTournament.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this.m_menuItemTournamentStart,
																								  this.m_menuItemTournamentEnd,
																								  this.m_menuItemTournamentSeparator1,
																								  this.m_menuItemTournamentBeginRound,
																								  this.m_menuItemTournamentNextRound});
			this.m_menuItemTournament.Text = "&Tournament";
			// 
			// m_menuItemTournamentStart
			// 
			this.m_menuItemTournamentStart.Index = 0;
			this.m_menuItemTournamentStart.Text = "&Start";
			this.m_menuItemTournamentStart.Click += new System.EventHandler(this.m_menuItemTournamentStart_Click);
			// 
			// m_menuItemTournamentEnd
			// 
			this.m_menuItemTournamentEnd.Index = 1;
			this.m_menuItemTournamentEnd.Text = "&End";
			this.m_menuItemTournamentEnd.Click += new System.EventHandler(this.m_menuItemTournamentEnd_Click);
			// 
			// m_menuItemTournamentSeparator1
			// 
			this.m_menuItemTournamentSeparator1.Index = 2;
			this.m_menuItemTournamentSeparator1.Text = "-";
			// 
			// m_menuItemTournamentBeginRound
			// 
			this.m_menuItemTournamentBeginRound.Index = 3;
			this.m_menuItemTournamentBeginRound.Text = "&Begin Round";
			this.m_menuItemTournamentBeginRound.Click += new System.EventHandler(this.m_menuItemTournamentBeginRound_Click);
			// 
			// m_menuItemTournamentNextRound
			// 
			this.m_menuItemTournamentNextRound.Index = 4;
			this.m_menuItemTournamentNextRound.Text = "&Next Round";
			this.m_menuItemTournamentNextRound.Click += new System.EventHandler(this.m_menuItemTournamentNextRound_Click);
			// 
			// m_menuItemView
			// 
			this.m_menuItemView.Index = 2;
			this.m_menuItemView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.m_menuItemViewOwnerScores});
			this.m_menuItemView.Text = "&View";
			// 
			// m_menuItemViewOwnerScores
			// 
			this.m_menuItemViewOwnerScores.Index = 0;
			this.m_menuItemViewOwnerScores.Text = "&Owner Scores";
			this.m_menuItemViewOwnerScores.Click += new System.EventHandler(this.m_menuItemViewOwnerScores_Click);
			// 
			// m_menuItemHelp
			// 
			this.m_menuItemHelp.Index = 3;
			this.m_menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.m_menuItemHelpAbout});
			this.m_menuItemHelp.Text = "&Help";
			// 
			// m_menuItemHelpAbout
			// 
			this.m_menuItemHelpAbout.Index = 0;
			this.m_menuItemHelpAbout.Text = "&About";
			this.m_menuItemHelpAbout.Click += new System.EventHandler(this.m_menuItemHelpAbout_Click);
			// 
			// m_timerUpdate
			// 
			this.m_timerUpdate.Interval = 200;
			this.m_timerUpdate.Tick += new System.EventHandler(this.m_timerUpdate_Tick);
			// 
			// m_listViewRobotInformation
			// 
			this.m_listViewRobotInformation.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																										  this.m_columnHeaderOwner,
																										  this.m_columnHeaderName,
																										  this.m_columnHeaderNotes});
			this.m_listViewRobotInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_listViewRobotInformation.Location = new System.Drawing.Point(0, 0);
			this.m_listViewRobotInformation.Name = "m_listViewRobotInformation";
			this.m_listViewRobotInformation.Size = new System.Drawing.Size(688, 416);
			this.m_listViewRobotInformation.TabIndex = 1;
			this.m_listViewRobotInformation.View = System.Windows.Forms.View.Details;
			// 
			// m_columnHeaderOwner
			// 
			this.m_columnHeaderOwner.Text = "Owner";
			// 
			// m_columnHeaderName
			// 
			this.m_columnHeaderName.Text = "Name";
			this.m_columnHeaderName.Width = 100;
			// 
			// m_columnHeaderNotes
			// 
			this.m_columnHeaderNotes.Text = "Notes";
			this.m_columnHeaderNotes.Width = 150;
			// 
			// m_statusBar
			// 
			this.m_statusBar.Location = new System.Drawing.Point(0, 416);
			this.m_statusBar.Name = "m_statusBar";
			this.m_statusBar.Size = new System.Drawing.Size(688, 22);
			this.m_statusBar.TabIndex = 2;
			this.m_statusBar.Text = "Not connected";
			// 
			// m_panelLayout
			// 
			this.m_panelLayout.Controls.Add(this.m_listViewRobotInformation);
			this.m_panelLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_panelLayout.Location = new System.Drawing.Point(0, 0);
			this.m_panelLayout.Name = "m_panelLayout";
			this.m_panelLayout.Size = new System.Drawing.Size(688, 416);
			this.m_panelLayout.TabIndex = 3;
			// 
			// m_menuItemFileSeparator2
			// 
			this.m_menuItemFileSeparator2.Index = 3;
			this.m_menuItemFileSeparator2.Text = "-";
			// 
			// m_menuItemFileSaveResults
			// 
			this.m_menuItemFileSaveResults.Index = 2;
			this.m_menuItemFileSaveResults.Text = "&Save Results";
			this.m_menuItemFileSaveResults.Click += new System.EventHandler(this.m_menuItemFileSaveResults_Click);
			// 
			// m_saveFileDialogSaveResults
			// 
			this.m_saveFileDialogSaveResults.Filter = "HTML files|*.html;*.htm|All files|*.*";
			// 
			// FormMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(688, 438);
			this.Controls.Add(this.m_panelLayout);
			this.Controls.Add(this.m_statusBar);
			this.Menu = this.m_mainMenu;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Battle Server Administrator";
			this.m_panelLayout.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new FormMain());
		}

		private void m_menuItemFileConnect_Click(object sender, System.EventArgs e)
		{
			// Only one connection is allowed at a time. A failed attempt resets m_client to null,
			// so the user can try again.
			if (m_client != null)
			{
				MessageBox.Show(
					this,
					"Already connected",
					"Error", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				return;
			}
			FormConnect form = new FormConnect();
			form.ShowDialog(this);
			if (form.DialogResult == DialogResult.OK)
			{
				// The steps run in order: connect, then authenticate, and only then enable the
				// timer. If either call throws, the timer stays off and the partly set up client
				// is disposed.
				try
				{
					m_client = new AdminClient();
					m_client.Connect(form.GetHostName(), form.GetPort());
					m_client.Authenticate(form.GetPassword());
					m_timerUpdate.Enabled = true;
				}
				catch (System.Exception ex)
				{
					MessageBox.Show(
						this,
						ex.Message,
						"Error", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
					if (m_client != null)
					{
						m_client.Dispose();
						m_client = null;
					}
				}
			}
			// The dialog is disposed whether the user confirmed or cancelled it.
			form.Dispose();
		}

		private void m_menuItemFileSaveResults_Click(object sender, System.EventArgs e)
		{
			// Pausing the timer keeps ticks from changing the robot records or redrawing the list
			// while the page is written.
			m_timerUpdate.Enabled = false;
			System.IO.StreamWriter writer = null;
			try
			{
				m_saveFileDialogSaveResults.FileName = "results.html";
				if (m_saveFileDialogSaveResults.ShowDialog() == DialogResult.Cancel)
				{
					m_timerUpdate.Enabled = true;
					return;
				}
			
				writer = new System.IO.StreamWriter(m_saveFileDialogSaveResults.FileName);
				writer.WriteLine("<html>");
				writer.WriteLine("<head>");
				writer.WriteLine("<title>Robot Battle Results</title>");
				writer.WriteLine("<style>");
				writer.WriteLine("body");
				writer.WriteLine("{");
				writer.WriteLine("font-family: Verdana;");
				writer.WriteLine("font-size: 12px;");
				writer.WriteLine("}");
				writer.WriteLine("td");
				writer.WriteLine("{");
				writer.WriteLine("font-family: Verdana;");
				writer.WriteLine("font-size: 12px;");
				writer.WriteLine("padding-left: 8px;");
				writer.WriteLine("}");
				writer.WriteLine(".Heading");
				writer.WriteLine("{");
				writer.WriteLine("font-size: 16px;");
				writer.WriteLine("font-weight: bold;");
				writer.WriteLine("}");
				writer.WriteLine("</style>");
				writer.WriteLine("</head>");
				writer.WriteLine("<body>");

				writer.WriteLine("<p class=Heading>");
				writer.WriteLine("Robot Battle Entrants");
				writer.WriteLine("</p>");

				// The page uses two header rows. The first gives each round and the totals a
				// colspan of 2, and the second labels the cells under them. Owner columns appear
				// only while View > Owner Scores is checked, as in the list view.
				writer.WriteLine("<table>");
				writer.WriteLine("<tr>");
				writer.WriteLine("<td></td>");
				writer.WriteLine("<td></td>");
				for (int i = 0; i < m_numRoundsDisplayed; i++)
				{
					writer.WriteLine("<td colspan=2 align=center><b>Round {0}</b></td>", i + 1);
				}
				writer.WriteLine("<td colspan=2 align=center><b>Total</b></td>");
				if (m_menuItemViewOwnerScores.Checked)
				{
					writer.WriteLine("<td colspan=2 align=center><b>Owner</b></td>");
				}
				writer.WriteLine("</tr>");
				writer.WriteLine("<tr>");
				writer.WriteLine("<td><b>Owner</b></td>");
				writer.WriteLine("<td><b>Name</b></td>");
				for (int i = 0; i < m_numRoundsDisplayed; i++)
				{
					writer.WriteLine("<td><b>Placing</b></td>");
					writer.WriteLine("<td><b>Points</b></td>");
				}
				writer.WriteLine("<td><b>Points</b></td>");
				writer.WriteLine("<td><b>Placing</b></td>");
				if (m_menuItemViewOwnerScores.Checked)
				{
					writer.WriteLine("<td><b>Points</b></td>");
					writer.WriteLine("<td><b>Placing</b></td>");
				}
				writer.WriteLine("</tr>");
				// Writes one row per robot, in the collection's order, with the same blank-cell
				// rules as the list view.
				foreach (RobotInformation robot in m_robotInformation.Robots)
				{
					writer.WriteLine("<tr>");
					// Owner and name come from the server, so they are HTML-encoded before being
					// written into the cell.
					writer.WriteLine("<td>{0}</td>", System.Net.WebUtility.HtmlEncode(robot.Owner));
					writer.WriteLine("<td>{0}</td>", System.Net.WebUtility.HtmlEncode(robot.Name));

					for (int i = 0; i < m_numRoundsDisplayed; i++)
					{
						RobotInformation.RoundInformation roundInfo = robot.GetInformationForRound(i + 1);
						// A robot not entered in a round shows "DNE". A placing or point count of
						// zero or less is left blank, so unplaced robots show an empty cell.
						if (roundInfo.Entered)
						{
							if (roundInfo.Placing > 0)
							{
								// Unlike the list view, the number and suffix are joined with no
								// space, so placing 2 is written as "2nd".
								writer.WriteLine("<td>{0}{1}</td>", roundInfo.Placing, GetPlacingSuffix(roundInfo.Placing));
							}
							else
							{
								writer.WriteLine("<td></td>");
							}

							if (roundInfo.Points > 0)
							{
								writer.WriteLine("<td>{0}</td>", roundInfo.Points);
							}
							else
							{
								writer.WriteLine("<td></td>");
							}
						}
						else
						{
							writer.WriteLine("<td>DNE</td>");
							writer.WriteLine("<td></td>");
						}
					}

					if (robot.TotalPoints > 0)
					{
						writer.WriteLine("<td>{0}</td>", robot.TotalPoints);
					}
					else
					{
						writer.WriteLine("<td></td>");
					}
				
					if (robot.TotalPlacing > 0)
					{
						writer.WriteLine("<td>{0}{1}</td>", robot.TotalPlacing, GetPlacingSuffix(robot.TotalPlacing));
					}
					else
					{
						writer.WriteLine("<td></td>");
					}

					if (m_menuItemViewOwnerScores.Checked)
					{
						if (robot.OwnerTotalPoints > 0)
						{
							writer.WriteLine("<td>{0}</td>", robot.OwnerTotalPoints);
						}
						else
						{
							writer.WriteLine("<td></td>");
						}
				
						if (robot.OwnerTotalPlacing > 0)
						{
							writer.WriteLine("<td>{0}{1}</td>", robot.OwnerTotalPlacing, GetPlacingSuffix(robot.OwnerTotalPlacing));
						}
						else
						{
							writer.WriteLine("<td></td>");
						}
					}

					writer.WriteLine("</tr>");
				}
				writer.WriteLine("</table>");

				writer.WriteLine("</body>");
				writer.WriteLine("</html>");
				writer.Close();
			}
			catch (System.Exception ex)
			{
				// The file is released even when its last lines cannot be written
				if (writer != null)
				{
					try { writer.Close(); } catch (System.Exception) { }
				}
				MessageBox.Show(
					this,
					ex.Message,
					"Error", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
			m_timerUpdate.Enabled = true;
		}

		private void m_menuItemFileExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void m_menuItemTournamentStart_Click(object sender, System.EventArgs e)
		{
			// Clears all robot records before the server enters setup mode, so robots that join
			// afterwards start with no history. The menu state catches up on the next tick.
			m_timerUpdate.Enabled = false;
			try
			{
				m_robotInformation.Clear();
				m_client.SetSimulationMode(AdminClient.SimulationMode.eSimulationModeTournamentSetup);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(
					this,
					ex.Message,
					"Error", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
			m_timerUpdate.Enabled = true;
		}

		private void m_menuItemTournamentEnd_Click(object sender, System.EventArgs e)
		{
			m_timerUpdate.Enabled = false;
			try
			{
				// After clearing the records and resetting the round to 0, the redraw removes
				// every round, total and placing column, leaving the owner, name and notes columns
				// (plus owner columns if shown).
				m_robotInformation.Clear();
				m_client.SetSimulationMode(AdminClient.SimulationMode.eSimulationModeNormal);
				m_currentRound = 0;
				UpdateRobotInformationDisplay();
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(
					this,
					ex.Message,
					"Error", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
			m_timerUpdate.Enabled = true;
		}

		private void m_menuItemTournamentBeginRound_Click(object sender, System.EventArgs e)
		{
			m_timerUpdate.Enabled = false;
			try
			{
				// If no robot is tied to a live server robot, the user must confirm before an
				// empty round begins.
				if (m_robotInformation.GetNumAssociatedRobots() == 0)
				{
					if (MessageBox.Show(
						"There are no robots currently running in the simulation.\nAre you sure you want to begin a new round?",
						"Begin Round", 
						MessageBoxButtons.OKCancel, 
						MessageBoxIcon.Warning) == DialogResult.Cancel)
					{
						m_timerUpdate.Enabled = true;
						return;
					}
				}

				// The server is switched to run mode before the counter moves. If the call throws,
				// m_currentRound stays unchanged.
				m_client.SetSimulationMode(AdminClient.SimulationMode.eSimulationModeTournamentRun);
				m_currentRound++;
				// Only robots still tied to a server robot (ID other than -1) are entered in the
				// new round. The rest show DNE for it.
				foreach (RobotInformation robot in m_robotInformation.Robots)
				{
					if (robot.ID != -1)
					{
						robot.GetInformationForRound(m_currentRound).Entered = true;
					}
				}
				UpdateRobotInformationDisplay();
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(
					this,
					ex.Message,
					"Error", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
			m_timerUpdate.Enabled = true;
		}
	
		private void m_menuItemTournamentNextRound_Click(object sender, System.EventArgs e)
		{
			m_timerUpdate.Enabled = false;
			try
			{
				// Get robots remaining in current round
				ArrayList remainingRobots = new ArrayList();
				// Robots still tied to the server at this point survived the round. Robots that
				// left during it were already given a placing by the timer tick.
				foreach (RobotInformation robot in m_robotInformation.Robots)
				{
					if (robot.ID != -1)
					{
						remainingRobots.Add(robot);
					}
				}

				// A lone survivor is given first place directly.
				if (remainingRobots.Count == 1)
				{
					// If only one robot left, then award first place in the sorting algorithm will award the
					// wrong amount of points to this robot, so special case it.
					(remainingRobots[0] as RobotInformation).GetInformationForRound(m_currentRound).Placing = 1;
				}
				else if (remainingRobots.Count > 1)
				{
					// Get health of all robots
					ArrayList healths = new ArrayList();
					// If a robot's health cannot be read, it ranks as 0.0 rather than stopping the
					// ranking.
					foreach (RobotInformation robot in remainingRobots)
					{
						try
						{
							healths.Add(m_client.GetRobotHealth(robot.ID));
						}
						catch
						{
							healths.Add(0.0);
						}
					}

					// Find the placings for the robots that have just died - require at least 2 robots
					int numRobotsToPlace = remainingRobots.Count;
					int placedIndex = -1;
					int nextPlace = 1;
					int lastPlace = -1;
					while (numRobotsToPlace > 0)
					{
						// Find the robot with the largest health that doesn't have a placing yet
						int ourIndex = -1;
						for (int i = 0; i < remainingRobots.Count; i++)
						{
							RobotInformation robot = remainingRobots[i] as RobotInformation;
							RobotInformation.RoundInformation info = robot.GetInformationForRound(m_currentRound);
							if (info.Placing < 0)
							{
								if (ourIndex == -1 || ((double) healths[i]) > ((double) healths[ourIndex]))
								{
									ourIndex = i;
								}
							}
						}

						RobotInformation ourRobot = remainingRobots[ourIndex] as RobotInformation;
						RobotInformation.RoundInformation ourInfo = ourRobot.GetInformationForRound(m_currentRound);

						if (placedIndex != -1 && ((double) healths[placedIndex]) == ((double) healths[ourIndex]))
						{
							// Use the same placing as the robot that was placed last
							ourInfo.Placing = lastPlace;
						}
						else
						{
							// Give sequential placings depending upon the position in the list
							ourInfo.Placing = nextPlace;
						}

						placedIndex = ourIndex;
						lastPlace = ourInfo.Placing;
						numRobotsToPlace--;
						nextPlace++;
					}
				}

				// Removing the survivors' association sets them apart from new entrants, so they
				// are not automatically entered in the next round. Points are then awarded from
				// the round's placings, and setup mode lets robots join again.
				foreach (RobotInformation robot in remainingRobots)
				{
					// Now all robots are eliminated (hopefully!)
					m_robotInformation.RemoveAssociation(robot.ID);
				}

				// Award points for this round
				m_robotInformation.AwardPointsForRound(m_currentRound);
				m_client.SetSimulationMode(AdminClient.SimulationMode.eSimulationModeTournamentSetup);
				UpdateRobotInformationDisplay();
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(
					this,
					ex.Message,
					"Error", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
			m_timerUpdate.Enabled = true;
		}

		private void m_menuItemViewOwnerScores_Click(object sender, System.EventArgs e)
		{
			m_timerUpdate.Enabled = false;
			try
			{
				m_menuItemViewOwnerScores.Checked = !m_menuItemViewOwnerScores.Checked;
				if (m_menuItemViewOwnerScores.Checked)
				{
					// The owner columns are inserted just before Notes, which stays last. Removal
					// takes the two columns before the last one, so it depends on the owner pair
					// staying directly before Notes.
					m_listViewRobotInformation.Columns.Insert(m_listViewRobotInformation.Columns.Count - 1, "Owner points", 80, HorizontalAlignment.Left);
					m_listViewRobotInformation.Columns.Insert(m_listViewRobotInformation.Columns.Count - 1, "Owner placing", 80, HorizontalAlignment.Left);
				}
				else
				{
					m_listViewRobotInformation.Columns.RemoveAt(m_listViewRobotInformation.Columns.Count - 2);
					m_listViewRobotInformation.Columns.RemoveAt(m_listViewRobotInformation.Columns.Count - 2);
				}
				UpdateRobotInformationDisplay();
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(
					this,
					ex.Message,
					"Error", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
			m_timerUpdate.Enabled = true;
		}

		private void m_menuItemHelpAbout_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show(this, "Battle Server Administrator v4.2\n\nCopyright (c) 2005 - 2007 Example Vendor\n\nhttp://www.vendor.example", "Battle Server Administrator", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void m_timerUpdate_Tick(object sender, System.EventArgs e)
		{
			// If not connected to Battle Server, don't do anything
			if (m_client == null)
			{
				return;
			}
			
			try
			{
				// The timer is switched off while server calls run, so no tick starts during a
				// slow poll. It is switched back on only when the poll finishes without an
				// exception.
				m_timerUpdate.Enabled = false;
				
				// The mode is read every tick, which also keeps the status bar and tournament menu
				// items matched to the server.
				AdminClient.SimulationMode currentSimulationMode = UpdateStatusForSimulationMode();
				bool robotInformationChanged = false;

				ArrayList robotLifetimeEvents = m_client.GetQueuedRobotLifetimeEvents();
				foreach (AdminClient.RobotLifetimeEvent lifetimeEvent in robotLifetimeEvents)
				{
					switch (lifetimeEvent.EventType)
					{
						case AdminClient.RobotLifetimeEventType.eRobotLifetimeEventCreated:
							// Created robots are queued for identification only during setup. In
							// other modes the event is ignored.
							if (currentSimulationMode == AdminClient.SimulationMode.eSimulationModeTournamentSetup)
							{
								// Only bother to do this during setup time - mid way through a round a robot can't be added anyway
								m_unidentifiedRobotIDs.Add(lifetimeEvent.RobotID);
							}
							break;
						// A departing robot is dropped from the pending IDs whether or not it was
						// identified.
						case AdminClient.RobotLifetimeEventType.eRobotLifetimeEventLeftSimulation:
							m_unidentifiedRobotIDs.Remove(lifetimeEvent.RobotID);
							if (m_currentRound > 0)
							{
								RobotInformation robot = m_robotInformation.GetRobotByID(lifetimeEvent.RobotID);
								if (robot != null)
								{
									// The placing is the count of associated robots taken before
									// this robot's association is removed, so it counts itself.
									// With 5 robots left, the first to leave places 5th and the
									// next 4th.
									robot.GetInformationForRound(m_currentRound).Placing = m_robotInformation.GetNumAssociatedRobots();
								}
							}
							m_robotInformation.RemoveAssociation(lifetimeEvent.RobotID);
							robotInformationChanged = true;
							break;
						default:
							// An unknown event type throws, which reaches the catch below and
							// drops the connection.
							throw new System.Exception("Invalid robot lifetime event type");
					}
				}

				// IDs that come back with an empty name or owner are carried to the next tick. An
				// ID whose lookup throws is dropped without a message and is never retried.
				ArrayList newUnidentifiedRobotIDs = new ArrayList();
				foreach (int robotID in m_unidentifiedRobotIDs)
				{
					try
					{
						string robotName;
						string robotOwner;
						m_client.GetRobotDetails(robotID, out robotName, out robotOwner);
						if (robotName != string.Empty && robotOwner != string.Empty)
						{
							m_robotInformation.AddOrUpdateRobot(robotID, robotName, robotOwner);
							robotInformationChanged = true;
						}
						else
						{
							newUnidentifiedRobotIDs.Add(robotID);
						}
					}
					catch
					{
					}
				}
				m_unidentifiedRobotIDs = newUnidentifiedRobotIDs;
				
				// Rebuilding the list is skipped when nothing changed, so a quiet tick does not
				// clear and refill the view.
				if (robotInformationChanged)
				{
					UpdateRobotInformationDisplay();
				}

				m_timerUpdate.Enabled = true;
			}
			catch (System.Exception ex)
			{
				// Any polling failure is treated as a lost connection. m_client is set to null
				// before the status update, so that call takes the disconnected branch rather than
				// calling the server again. All round state is cleared and the list is redrawn
				// before the error is shown.
				m_timerUpdate.Enabled = false;
				if (m_client != null)
				{
					m_client.Dispose();
					m_client = null;
				}
				UpdateStatusForSimulationMode();
				m_currentRound = 0;
				m_unidentifiedRobotIDs.Clear();
				m_robotInformation.Clear();
				UpdateRobotInformationDisplay();
				
				MessageBox.Show(
					this,
					ex.Message,
					"Error", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Returns the server's simulation mode and enables only the actions valid in it: Normal
		/// allows Start, Setup allows End and Begin Round, and Run allows End and Next Round. With
		/// no client it disables them all and returns Normal. An unknown mode throws.
		/// </summary>
		private AdminClient.SimulationMode UpdateStatusForSimulationMode()
		{
			if (m_client == null)
			{
				m_statusBar.Text = "Not connected";
				m_menuItemTournamentStart.Enabled = false;
				m_menuItemTournamentEnd.Enabled = false;
				m_menuItemTournamentBeginRound.Enabled = false;
				m_menuItemTournamentNextRound.Enabled = false;
				return AdminClient.SimulationMode.eSimulationModeNormal;
			}
			else
			{
				AdminClient.SimulationMode mode = m_client.GetSimulationMode();
				switch (mode)
				{
					case AdminClient.SimulationMode.eSimulationModeNormal:
						m_statusBar.Text = "Normal simulation";
						m_menuItemTournamentStart.Enabled = true;
						m_menuItemTournamentEnd.Enabled = false;
						m_menuItemTournamentBeginRound.Enabled = false;
						m_menuItemTournamentNextRound.Enabled = false;
						break;
					case AdminClient.SimulationMode.eSimulationModeTournamentSetup:
						m_statusBar.Text = "Tournament, waiting for robots to enter";
						m_menuItemTournamentStart.Enabled = false;
						m_menuItemTournamentEnd.Enabled = true;
						m_menuItemTournamentBeginRound.Enabled = true;
						m_menuItemTournamentNextRound.Enabled = false;
						break;
					case AdminClient.SimulationMode.eSimulationModeTournamentRun:
						m_statusBar.Text = "Tournament in progress";
						m_menuItemTournamentStart.Enabled = false;
						m_menuItemTournamentEnd.Enabled = true;
						m_menuItemTournamentBeginRound.Enabled = false;
						m_menuItemTournamentNextRound.Enabled = true;
						break;
					default:
						throw new System.Exception("Invalid simulation mode");
				}
				return mode;
			}
		}

		/// <summary>
		/// Rebuilds every row from m_robotInformation on each call. The columns are Owner, Name, a
		/// Placing/Points pair per round, Total points, Total placing, the optional Owner points
		/// and Owner placing, and Notes. Subitems are added in that same order, so the columns and
		/// subitems must change together.
		/// </summary>
		private void UpdateRobotInformationDisplay()
		{
			m_listViewRobotInformation.Items.Clear();

			// Create or remove columns in display as necessary
			while (m_currentRound > m_numRoundsDisplayed)
			{
				// The first round also adds the total columns at indexes 2 and 3. Each round pair
				// is inserted at 2 + 2 × rounds shown, which places it before the totals. For
				// example, from 0 rounds, totals go to 2 and 3, then Placing 1 and Points 1 push
				// them to 4 and 5. The next pair then goes to 4.
				if (m_numRoundsDisplayed == 0)
				{
					m_listViewRobotInformation.Columns.Insert(2, "Total points", 70, HorizontalAlignment.Left);
					m_listViewRobotInformation.Columns.Insert(3, "Total placing", 75, HorizontalAlignment.Left);
				}

				int numColumns = 2 + (m_numRoundsDisplayed * 2);
				string placingColumn = "Placing " + (m_numRoundsDisplayed + 1);
				string pointsColumn = "Points " + (m_numRoundsDisplayed + 1);
				m_listViewRobotInformation.Columns.Insert(numColumns, placingColumn, 60, HorizontalAlignment.Left);
				m_listViewRobotInformation.Columns.Insert(numColumns + 1, pointsColumn, 50, HorizontalAlignment.Left);
				m_numRoundsDisplayed++;
			}

			// Each pass removes the two columns at index 2. When the last round pair goes, the
			// total columns, which have then shifted to index 2, are removed as well.
			while (m_numRoundsDisplayed > m_currentRound)
			{
				m_listViewRobotInformation.Columns.RemoveAt(2);
				m_listViewRobotInformation.Columns.RemoveAt(2);

				if (m_numRoundsDisplayed == 1)
				{
					m_listViewRobotInformation.Columns.RemoveAt(2);
					m_listViewRobotInformation.Columns.RemoveAt(2);
				}
				m_numRoundsDisplayed--;
			}
			
			foreach (RobotInformation robot in m_robotInformation.Robots)
			{
				ListViewItem item = m_listViewRobotInformation.Items.Add(robot.Owner);
				item.SubItems.Add(robot.Name);

				for (int i = 0; i < m_numRoundsDisplayed; i++)
				{
					RobotInformation.RoundInformation roundInfo = robot.GetInformationForRound(i + 1);
					if (roundInfo.Entered)
					{
						if (roundInfo.Placing > 0)
						{
							item.SubItems.Add(roundInfo.Placing + " " + GetPlacingSuffix(roundInfo.Placing));
						}
						else
						{
							item.SubItems.Add("");
						}

						if (roundInfo.Points > 0)
						{
							item.SubItems.Add(roundInfo.Points.ToString());
						}
						else
						{
							item.SubItems.Add("");
						}
					}
					else
					{
						item.SubItems.Add("DNE");
						item.SubItems.Add("");
					}
				}

				// Total cells are written only when round columns exist, matching the columns
				// added together with the first round.
				if (m_numRoundsDisplayed > 0)
				{
					if (robot.TotalPoints > 0)
					{
						item.SubItems.Add(robot.TotalPoints.ToString());
					}
					else
					{
						item.SubItems.Add("");
					}
				
					if (robot.TotalPlacing > 0)
					{
						item.SubItems.Add(robot.TotalPlacing + " " + GetPlacingSuffix(robot.TotalPlacing));
					}
					else
					{
						item.SubItems.Add("");
					}
				}

				if (m_menuItemViewOwnerScores.Checked)
				{
					if (robot.OwnerTotalPoints > 0)
					{
						item.SubItems.Add(robot.OwnerTotalPoints.ToString());
					}
					else
					{
						item.SubItems.Add("");
					}
				
					if (robot.OwnerTotalPlacing > 0)
					{
						item.SubItems.Add(robot.OwnerTotalPlacing + " " + GetPlacingSuffix(robot.OwnerTotalPlacing));
					}
					else
					{
						item.SubItems.Add("");
					}
				}

				item.SubItems.Add(robot.Notes);

				// Robots no longer tied to a live server robot are drawn in red.
				if (robot.ID == -1)
				{
					item.ForeColor = Color.Red;
				}
			}
		}

		/// <summary>
		/// 11, 12 and 13 take "th". Any other number uses its last digit: 21 gives "st", 22 gives
		/// "nd", 23 gives "rd", and 12 gives "th". Callers pass only placings above zero.
		/// </summary>
		public static string GetPlacingSuffix(int placing)
		{
			if (placing == 11 || placing == 12 || placing == 13)
			{
				return "th";
			}
			else
			{
				placing = placing % 10;
				if (placing == 1)
				{
					return "st";
				}
				else if (placing == 2)
				{
					return "nd";
				}
				else if (placing == 3)
				{
					return "rd";
				}
				else
				{
					return "th";
				}
			}
		}
	}
}

/*
 * Exercises the server admin tool. It checks the robot information collection: duplicate notes,
 * re-association of a robot that left, and points and placings per robot and per owner with ties.
 * It also checks placing suffixes, and that the form resumes polling when a dialog is cancelled.
 * The last test runs a full round against a BattleServer, where survivors are placed by health.
 * Form handlers are called directly by reflection. Modal dialogs are dismissed by a timer, and a
 * connected admin client is injected into the form's field.
 */
extern alias stand_in;
using System;
using System.Windows.Forms;
using ControllerNet;
using ServerAdmin;
using Xunit;
using BattleServer = stand_in::BattleServer;

namespace Tests
{
    public class ServerAdminTests
    {
        [Fact]
        public void DuplicatesAreNotedAndALeftRobotIsAssociatedAgain()
        {
            RobotInformationCollection collection = new RobotInformationCollection();
            // Two ids with the same name and owner become two entries, and both are noted as
            // duplicates.
            collection.AddOrUpdateRobot(1, "Alpha", "Xavier");
            collection.AddOrUpdateRobot(2, "Alpha", "Xavier");
            Assert.Equal(2, collection.Robots.Count);
            Assert.Equal("Duplicate name and owner", collection.GetRobotByID(1).Notes);
            Assert.Equal("Duplicate name and owner", collection.GetRobotByID(2).Notes);

            RobotInformation first = collection.GetRobotByID(1);
            // Removing id 1's association keeps its entry but leaves only id 2 associated.
            collection.RemoveAssociation(1);
            Assert.Equal(1, collection.GetNumAssociatedRobots());
            // A new id with the name and owner of the left entry reuses that same object, so the
            // count stays at 2.
            collection.AddOrUpdateRobot(3, "Alpha", "Xavier");
            Assert.Equal(2, collection.Robots.Count);
            Assert.Same(first, collection.GetRobotByID(3));
        }

        [Fact]
        public void PointsPlacingsAndOwnerTotalsShareTiedPlaces()
        {
            RobotInformationCollection collection = new RobotInformationCollection();
            collection.AddOrUpdateRobot(1, "A", "Xavier");
            collection.AddOrUpdateRobot(2, "B", "Xavier");
            collection.AddOrUpdateRobot(3, "C", "Yolanda");
            collection.AddOrUpdateRobot(4, "D", "Zoe");
            // Placings 1, 4, 2 and 2: robots 3 and 4 tie for second, so no robot is third.
            collection.GetRobotByID(1).GetInformationForRound(1).Placing = 1;
            collection.GetRobotByID(2).GetInformationForRound(1).Placing = 4;
            collection.GetRobotByID(3).GetInformationForRound(1).Placing = 2;
            collection.GetRobotByID(4).GetInformationForRound(1).Placing = 2;
            collection.AwardPointsForRound(1);

            // Points by placing are 1st 10, 2nd 8 and 4th 4. The owner of robots 1 and 2 totals 10
            // + 4 = 14 and places first. The two other owners have 8 each and tie for second.
            Assert.Equal(new int[] { 10, 4, 8, 8 }, Totals(collection, r => r.TotalPoints));
            Assert.Equal(new int[] { 1, 4, 2, 2 }, Totals(collection, r => r.TotalPlacing));
            Assert.Equal(new int[] { 14, 14, 8, 8 }, Totals(collection, r => r.OwnerTotalPoints));
            Assert.Equal(new int[] { 1, 1, 2, 2 }, Totals(collection, r => r.OwnerTotalPlacing));
        }

        /// <summary>
        /// Collects one value for each of ids 1 to 4, in id order, for the array comparisons.
        /// </summary>
        private static int[] Totals(RobotInformationCollection collection, Func<RobotInformation, int> value)
        {
            int[] totals = new int[4];
            for (int id = 1; id <= 4; ++id)
            {
                totals[id - 1] = value(collection.GetRobotByID(id));
            }
            return totals;
        }

        [Fact]
        public void PlacingSuffixes()
        {
            // 11 takes "th" though it ends in 1, while 21, 22 and 23 take "st", "nd" and "rd".
            Assert.Equal("th", FormMain.GetPlacingSuffix(11));
            Assert.Equal("st", FormMain.GetPlacingSuffix(21));
            Assert.Equal("nd", FormMain.GetPlacingSuffix(22));
            Assert.Equal("rd", FormMain.GetPlacingSuffix(23));
            Assert.Equal("th", FormMain.GetPlacingSuffix(24));
        }

        [Fact]
        public void CancellingSaveResultsOrBeginRoundResumesPolling()
        {
            using (FormMain form = new FormMain())
            {
                form.Show();
                Timer timerUpdate = (Timer)TestSupport.Get(form, "m_timerUpdate");
                // Each handler opens a modal dialog. After it is cancelled, the update timer must
                // be running again.
                foreach (string handler in new[] { "m_menuItemFileSaveResults_Click", "m_menuItemTournamentBeginRound_Click" })
                {
                    // The closer is armed before the call, because the handler blocks in the
                    // dialog until it closes. The timer ticks in the dialog's message loop.
                    CancelNextDialog(form);
                    TestSupport.Call(form, handler, null, EventArgs.Empty);
                    Assert.True(timerUpdate.Enabled, handler);
                }
            }
        }

        /// <summary>Cancels the next modal dialog that opens over the owner, as the user would</summary>
        private static void CancelNextDialog(Form owner)
        {
            // Polls every 100 ms until a modal form other than the owner is open.
            Timer closer = new Timer();
            closer.Interval = 100;
            closer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    // The owner is shown modelessly, so only the dialog matches.
                    if (open != owner && open.Modal)
                    {
                        // The timer is disposed first so it fires no more. Setting DialogResult on
                        // a modal form closes it.
                        closer.Dispose();
                        open.DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
            };
            closer.Start();
        }

        /// <summary>
        /// Authenticates with "pass", the password the round test's server is started with.
        /// </summary>
        private static AdminClient ConnectAdmin(int port)
        {
            AdminClient client = new AdminClient();
            client.Connect("localhost", port);
            client.Authenticate("pass");
            return client;
        }

        private static Controller CreateRobot(int port, string name, string owner)
        {
            Controller controller = new Controller();
            controller.Connect("localhost", port);
            controller.CreateRobot();
            controller.SetName(name);
            controller.SetOwner(owner);
            return controller;
        }

        [Fact]
        public void NextRoundPlacesTheSurvivorsByHealth()
        {
            int port = TestSupport.FreePort();
            // The server's password matches the one ConnectAdmin sends.
            using (BattleServer.Server server = new BattleServer.Server("pass"))
            using (FormMain form = new FormMain())
            {
                server.Start(port);
                // Injects a connected admin client into the form instead of going through its
                // connect dialog.
                TestSupport.Set(form, "m_client", ConnectAdmin(port));
                // The tournament is started before any robot connects.
                TestSupport.Call(form, "m_menuItemTournamentStart_Click", null, EventArgs.Empty);
                Controller[] robots = { CreateRobot(port, "Strong", "Xavier"), CreateRobot(port, "Weak", "Yolanda"), CreateRobot(port, "Weaker", "Zoe") };
                RobotInformationCollection information = (RobotInformationCollection)TestSupport.Get(form, "m_robotInformation");
                // Calls the form's tick handler until all three robots are associated.
                TestSupport.WaitUntil(() =>
                {
                    TestSupport.Call(form, "m_timerUpdate_Tick", null, EventArgs.Empty);
                    return information.GetNumAssociatedRobots() == 3;
                });

                TestSupport.Call(form, "m_menuItemTournamentBeginRound_Click", null, EventArgs.Empty);
                // Health is set while holding the lock on World, so these writes cannot interleave
                // with other code that locks World. Ids 1 to 3 are taken to be the robots in
                // creation order.
                lock (server.World)
                {
                    ((BattleServer.Robot)server.World.Robots[1]).Health = 80.0;
                    ((BattleServer.Robot)server.World.Robots[2]).Health = 50.0;
                    ((BattleServer.Robot)server.World.Robots[3]).Health = 20.0;
                }
                // Placing by health, 80 > 50 > 20, gives places 1, 2 and 3.
                TestSupport.Call(form, "m_menuItemTournamentNextRound_Click", null, EventArgs.Empty);

                Assert.Equal(new int[] { 1, 2, 3 }, Placings(information, "Strong", "Weak", "Weaker"));
                // First and second earn 10 + 8 = 18, and third earns 6.
                Assert.Equal(18, Find(information, "Weak").TotalPoints + Find(information, "Strong").TotalPoints);
                Assert.Equal(6, Find(information, "Weaker").TotalPoints);
                // The list shows the round's placings and points at once
                ListViewItem.ListViewSubItemCollection row = ((ListView)TestSupport.Get(form, "m_listViewRobotInformation")).Items[2].SubItems;
                Assert.Equal(new[] { "Weaker", "3 rd", "6", "6" }, new[] { row[1].Text, row[2].Text, row[3].Text, row[4].Text });
                // The next round drops every association and returns the server to tournament
                // setup.
                Assert.Equal(0, information.GetNumAssociatedRobots());
                Assert.Equal(AdminClient.SimulationMode.eSimulationModeTournamentSetup, ((AdminClient)TestSupport.Get(form, "m_client")).GetSimulationMode());
                foreach (Controller robot in robots)
                {
                    robot.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns null if no robot has the name, which makes Placings throw.
        /// </summary>
        private static RobotInformation Find(RobotInformationCollection information, string name)
        {
            foreach (RobotInformation robot in information.Robots)
            {
                if (robot.Name == name)
                {
                    return robot;
                }
            }
            return null;
        }

        private static int[] Placings(RobotInformationCollection information, params string[] names)
        {
            // Gives each named robot's round 1 placing, in argument order.
            return Array.ConvertAll(names, name => Find(information, name).GetInformationForRound(1).Placing);
        }
    }
}

/*
 * Checks the viewer against a BattleServer on a free port. A 2D simulation built from a viewer
 * client's lifetime events and dynamic state shows a robot's owner, position, taunt and colour,
 * and drops the robot when it leaves. The viewer form keeps the selected robot selected when
 * another enters. A wrong password is refused. The constants name the display assemblies and
 * factory types that ViewerDisplayHelper.GetFactory loads, and Display3DTests uses them too.
 */
extern alias stand_in;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ControllerNet;
using Viewer;
using ViewerDisplay;
using Xunit;
using BattleServer = stand_in::BattleServer;

namespace Tests
{
    public class ViewerTests
    {
        /// <summary>
        /// Relative assembly paths with backslash separators, paired with the factory type names
        /// that follow.
        /// </summary>
        public const string DISPLAY_2D = "ViewerDisplay\\Display2D\\ViewerDisplay2D.dll";
        public const string FACTORY_2D = "ViewerDisplay2D.ViewerDisplayFactory2D";
        public const string DISPLAY_3D = "ViewerDisplay\\Display3D\\ViewerDisplay3D.dll";
        public const string FACTORY_3D = "ViewerDisplay3D.ViewerDisplayFactory3D";

        /// <summary>
        /// Paints the simulation into an off-screen bitmap of the given size, with the clip
        /// covering all of it.
        /// </summary>
        public static Bitmap Render(Simulation simulation, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                simulation.Render(new PaintEventArgs(g, new Rectangle(0, 0, width, height)));
            }
            return bitmap;
        }

        private static bool HasColourNear(Bitmap bitmap, int x, int y, int radius, Color colour)
        {
            // The search square is clipped to the bitmap, so points near an edge do not throw. A
            // radius of 2 covers up to 5 x 5 pixels.
            for (int px = Math.Max(0, x - radius); px <= Math.Min(bitmap.Width - 1, x + radius); ++px)
            {
                for (int py = Math.Max(0, y - radius); py <= Math.Min(bitmap.Height - 1, y + radius); ++py)
                {
                    if (bitmap.GetPixel(px, py).ToArgb() == colour.ToArgb())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [Fact]
        public void AViewerShowsTheRobotsOfTheWorldIn2D()
        {
            int port = TestSupport.FreePort();
            using (BattleServer.Server server = new BattleServer.Server("secret"))
            {
                server.Start(port);
                Controller controller = new Controller();
                controller.Connect("localhost", port);
                int robotID = controller.CreateRobot();
                controller.SetName("Red");
                controller.SetOwner("Tester");
                controller.SetColour(255, 0, 0);
                controller.PurchaseSensor(10.0, 60.0, 0.0);
                controller.EnterSimulation();

                ViewerClient client = new ViewerClient();
                client.Connect("localhost", port);
                // The robot taunts after the viewer has authenticated, and the message is then
                // read from this client's queue.
                client.Authenticate("secret");
                controller.Taunt("Hello viewers");
                double width, height;
                // The field size from the server sizes the simulation.
                client.GetStaticSimulationState(out width, out height);

                IViewerDisplayFactory factory = ViewerDisplayHelper.GetFactory(DISPLAY_2D, FACTORY_2D);
                Control control = new UserControlDisplay();
                control.Size = new Size(400, 300);
                Simulation simulation = factory.CreateSimulation(control, width, height);
                // Lifetime events are applied before dynamic state, so the robot is in the
                // simulation when its state arrives.
                ViewerDisplayHelper.ApplyRobotLifetimeEventsToSimulation(client.GetQueuedRobotLifetimeEvents(), simulation, factory);
                ViewerDisplayHelper.ApplyDynamicStateToSimulation(client.GetDynamicSimulationState(), simulation, factory);
                // Messages read as the robot's name, a colon, then the text.
                Assert.Contains("Red: Hello viewers", client.GetQueuedMessages()[0]);

                Robot robot = (Robot)simulation.Robots[robotID];
                Assert.Equal("Tester", robot.Owner);
                // The x position must match the controller's exactly.
                Assert.Equal(controller.GetPosition().x, robot.PositionX);

                // The field fills 90% of the control's height around its centre; the robot's
                // chassis is drawn in its colour at its position
                Bitmap bitmap = Render(simulation, 400, 300);
                // With the server's 30-unit height, scale is 0.9 * 300 / 30 = 9 pixels per unit,
                // and the field's top edge lies at 150 - 135 = 15.
                double scale = 0.9 * 300 / height;
                Assert.True(HasColourNear(bitmap, 200, 150 - (int)(scale * height / 2), 2, Color.DarkBlue));
                // The robot is drawn at (200 + 9x, 150 + 9y), within 5 pixels.
                Assert.True(HasColourNear(bitmap, 200 + (int)(robot.PositionX * scale), 150 + (int)(robot.PositionY * scale), 5, Color.Red));

                // Leaving the world removes the robot
                controller.Dispose();
                // The removal comes as a lifetime event some time after the disconnect, so this
                // polls.
                TestSupport.WaitUntil(() =>
                {
                    ViewerDisplayHelper.ApplyRobotLifetimeEventsToSimulation(client.GetQueuedRobotLifetimeEvents(), simulation, factory);
                    return simulation.Robots.Count == 0;
                });
                simulation.Dispose();
                client.Dispose();
            }
        }

        [Fact]
        public void TheSelectedRobotStaysSelectedWhenAnotherEnters()
        {
            int port = TestSupport.FreePort();
            using (BattleServer.Server server = new BattleServer.Server("secret"))
            using (Viewer.FormMain form = new Viewer.FormMain())
            {
                server.Start(port);
                form.Show();
                ViewerClient client = new ViewerClient();
                client.Connect("localhost", port);
                client.Authenticate("secret");
                // Injects the client and a fresh 40 x 30 simulation into the form, bypassing its
                // connect dialog.
                TestSupport.Set(form, "m_client", client);
                // The simulation is made by the form's own factory on its display control, so the
                // form renders into it.
                TestSupport.Set(form, "m_simulation", ((IViewerDisplayFactory)TestSupport.Get(form, "m_displayFactory")).CreateSimulation((Control)TestSupport.Get(form, "userControlDisplay"), 40.0, 30.0));
                ListBox list = (ListBox)TestSupport.Get(form, "listBoxRobots");
                Controller first = RobotTests.Connect(port, "First");
                first.EnterSimulation();
                TestSupport.WaitUntil(() =>
                {
                    // The form's tick handler fetches data and refills the robot list.
                    TestSupport.Call(form, "timerFetchData_Tick", null, EventArgs.Empty);
                    return list.Items.Count == 1;
                });
                // Selects First while it is the only robot.
                list.SelectedIndex = 0;

                Controller second = RobotTests.Connect(port, "Second");
                second.EnterSimulation();
                TestSupport.WaitUntil(() =>
                {
                    TestSupport.Call(form, "timerFetchData_Tick", null, EventArgs.Empty);
                    return list.Items.Count == 2;
                });
                // After the list is refilled with two entries, First is still selected and its
                // details are still shown.
                Assert.Contains("First", (string)list.SelectedItem);
                Assert.Equal("First", ((TextBox)TestSupport.Get(form, "textBoxName")).Text);
                first.Dispose();
                second.Dispose();
                client.Dispose();
            }
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            int port = TestSupport.FreePort();
            using (BattleServer.Server server = new BattleServer.Server("secret"))
            {
                server.Start(port);
                ViewerClient client = new ViewerClient();
                client.Connect("localhost", port);
                // Authentication throws an Exception whose message is exactly "Invalid password".
                Assert.Equal("Invalid password", Assert.Throws<Exception>(() => client.Authenticate("guess")).Message);
                client.Dispose();
            }
        }
    }
}

/*
 * Drives the 3D display in a real on-screen form. The first test builds a 3D simulation and reads
 * its ground vertices, explosion particles and camera view through TestSupport reflection. The
 * second converts a populated 2D simulation to 3D and back, checking robot types, state and a
 * screenshot. Both host a UserControlDisplay in a form from ShowForm, so rendering has a window
 * with a handle. Renaming the private fields reached by name here breaks these tests.
 */
using System;
using System.Collections;
using System.IO;
using System.Numerics;
using System.Drawing;
using System.Windows.Forms;
using Viewer;
using ViewerDisplay;
using Xunit;

namespace Tests
{
    public class Display3DTests
    {
        /// <summary>
        /// Places the form at a fixed spot, gives it a 320 x 240 client area and docks the control
        /// to fill it, so the control's ClientSize equals that area. DoEvents lets the window be
        /// created before the caller renders. The caller owns the returned form and disposes it.
        /// </summary>
        private static Form ShowForm(Control control)
        {
            Form form = new Form();
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(50, 50);
            form.ClientSize = new Size(320, 240);
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void A3DSimulationBuildsTheFieldExplosionsAndTheFollowView()
        {
            UserControlDisplay control = new UserControlDisplay();
            using (Form form = ShowForm(control))
            {
                // Loads the 3D factory from the assembly path and type name held as constants in
                // ViewerTests.
                IViewerDisplayFactory factory = ViewerDisplayHelper.GetFactory(ViewerTests.DISPLAY_3D, ViewerTests.FACTORY_3D);
                // A 40 x 30 field; the ground check below expects corners at half of each: 40 / 2
                // = 20 and 30 / 2 = 15.
                Simulation simulation = factory.CreateSimulation(control, 40.0, 30.0);
                Robot robot = factory.CreateRobot(1, "One", "Owner", Color.Red, 10.0, 1.0, 50.0);
                // The follow-view check below reads 1.0 and 2.0 as the robot's position and 0.5 as
                // its heading in radians.
                robot.SetDynamicData(100.0, 1.0, 2.0, 0.5, 0.2, 50.0, 0.0, 0);
                simulation.Robots[1] = robot;
                simulation.Munitions.Add(factory.CreateMunition(3.0, 4.0, 0.0));

                // The ground spans the field around the origin
                Array ground = (Array)TestSupport.Call(TestSupport.Get(TestSupport.Get(simulation, "m_sceneObjectGround"), "m_vertexBuffer"), "Lock", 0, 0);
                // Vertex 0 at (20, -15) and vertex 2 at (-20, 15) are opposite corners, so the
                // ground is centred on the origin.
                Assert.Equal(20f, (float)TestSupport.Get(ground.GetValue(0), "X"));
                Assert.Equal(-15f, (float)TestSupport.Get(ground.GetValue(0), "Y"));
                Assert.Equal(-20f, (float)TestSupport.Get(ground.GetValue(2), "X"));
                Assert.Equal(15f, (float)TestSupport.Get(ground.GetValue(2), "Y"));

                // The particle collection is fetched once and its Count is read after each
                // explosion, so explosions must add to this same collection.
                ICollection particles = (ICollection)TestSupport.Get(TestSupport.Get(simulation, "m_explosions"), "m_particles");
                simulation.AddNewExplosion(Simulation.ExplosionType_e.eMunitionDetonation, 3.0, 4.0);
                // A munition detonation adds 20 particles.
                Assert.Equal(20, particles.Count);
                simulation.AddNewExplosion(Simulation.ExplosionType_e.eRobotDestruction, -3.0, 4.0);
                // A robot destruction then adds 80 more: 20 + 80 = 100.
                Assert.Equal(100, particles.Count);

                // Following robot 1 looks along its heading from 3 m behind it and 1 m up
                simulation.FollowRobotID(1);
                Render(simulation, control);
                // Heading 0.5 gives forward ≈ (0.878, 0.479, 0). The eye is the robot at (1, 2)
                // moved to z = -1 and 3 units back along forward, so negative z is up here.
                Vector3 forward = new Vector3((float)Math.Cos(0.5), (float)Math.Sin(0.5), 0f);
                Vector3 eye = new Vector3(1f, 2f, -1f) - 3f * forward;
                // The up vector (0, 0, -1) matches that sign.
                Matrix4x4 expected = Matrix4x4.CreateLookAt(eye, eye + forward, new Vector3(0f, 0f, -1f));
                object view = TestSupport.Get(TestSupport.Get(TestSupport.Get(simulation, "m_device"), "Transform"), "View");
                // Compares each public field of Matrix4x4, such as M11, with the same-named field
                // of the device's view to 4 decimal places.
                foreach (System.Reflection.FieldInfo element in typeof(Matrix4x4).GetFields())
                {
                    Assert.Equal((float)element.GetValue(expected), (float)TestSupport.Get(view, element.Name), 4);
                }
                // Disposed inside the form's using, so the simulation is released while its
                // control still exists.
                simulation.Dispose();
            }
        }

        /// <summary>
        /// Draws with the control's own Graphics rather than a bitmap, so the frame goes to the
        /// window the display was created on. The clip is the whole client rectangle.
        /// </summary>
        private static void Render(Simulation simulation, Control control)
        {
            using (Graphics g = control.CreateGraphics())
            {
                simulation.Render(new PaintEventArgs(g, control.ClientRectangle));
            }
        }

        [Fact]
        public void Switching2DTo3DAndBackKeepsTheRobots()
        {
            UserControlDisplay control = new UserControlDisplay();
            using (Form form = ShowForm(control))
            {
                IViewerDisplayFactory factory2D = ViewerDisplayHelper.GetFactory(ViewerTests.DISPLAY_2D, ViewerTests.FACTORY_2D);
                Simulation simulation2D = factory2D.CreateSimulation(control, 40.0, 30.0);
                Robot robot = factory2D.CreateRobot(5, "Five", "Owner", Color.Red, 10.0, 1.0, 50.0);
                robot.SetDynamicData(60.0, 1.0, 2.0, 0.5, 0.2, 50.0, 0.0, 2);
                simulation2D.Robots[5] = robot;
                simulation2D.Robots[6] = factory2D.CreateRobot(6, "Six", "Owner", Color.Blue, 10.0, 1.0, 50.0);
                simulation2D.Munitions.Add(factory2D.CreateMunition(3.0, 4.0, 0.0));

                IViewerDisplayFactory factory3D = ViewerDisplayHelper.GetFactory(ViewerTests.DISPLAY_3D, ViewerTests.FACTORY_3D);
                // Builds the 3D simulation from the 2D one; the type check below expects robots to
                // be rebuilt as Robot3D.
                Simulation simulation3D = factory3D.CreateSimulation(simulation2D);
                // The 2D simulation is disposed before the 3D one is used, so the 3D copy must not
                // depend on it.
                simulation2D.Dispose();
                Assert.Equal("ViewerDisplay3D.Robot3D", simulation3D.Robots[5].GetType().FullName);
                // The Viewer's screenshot saves what the screen shows of the display: the 3D clear colour
                string file = Path.Combine(Path.GetTempPath(), "screenshot3d.png");
                // Retries for up to 5 seconds, since the window may not show the rendered frame at
                // once. The shot must be 320 x 240, the client area, and black at its centre.
                TestSupport.WaitUntil(() =>
                {
                    Render(simulation3D, control);
                    Application.DoEvents();
                    simulation3D.TakeScreenshot(file);
                    // The bitmap is disposed each pass so the file is released before the next
                    // TakeScreenshot writes it again.
                    using (Bitmap shot = new Bitmap(file))
                    {
                        return shot.Size == control.ClientSize && shot.GetPixel(shot.Width / 2, shot.Height / 2).ToArgb() == Color.Black.ToArgb();
                    }
                }, 5.0);

                // Converting back to 2D uses the 2D factory on the 3D simulation, so the robots
                // make a round trip.
                Simulation back = factory2D.CreateSimulation(simulation3D);
                simulation3D.Dispose();
                Robot robotBack = (Robot)back.Robots[5];
                Assert.Equal("Five", robotBack.Name);
                // Health 60, set before both conversions, survives them.
                Assert.Equal(60.0, robotBack.Health);
                Assert.Equal("ViewerDisplay2D.Robot2D", robotBack.GetType().FullName);
                // Robot 6 never got SetDynamicData, and that state also survives the round trip.
                Assert.False(((Robot)back.Robots[6]).HasDynamicData);
                // The single munition added to the 2D simulation is carried through both
                // conversions.
                Assert.Single(back.Munitions);
            }
        }
    }
}

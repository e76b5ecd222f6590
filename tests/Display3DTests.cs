using System;
using System.Drawing;
using System.Windows.Forms;
using Viewer;
using ViewerDisplay;
using Xunit;

namespace Tests
{
    public class Display3DTests
    {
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
        public void A3DSimulationRendersRobotsMunitionsAndExplosions()
        {
            UserControlDisplay control = new UserControlDisplay();
            using (Form form = ShowForm(control))
            {
                IViewerDisplayFactory factory = ViewerDisplayHelper.GetFactory(ViewerTests.DISPLAY_3D, ViewerTests.FACTORY_3D);
                Simulation simulation = factory.CreateSimulation(control, 40.0, 30.0);
                Robot robot = factory.CreateRobot(1, "One", "Owner", Color.Red, 10.0, 1.0, 50.0);
                robot.SetDynamicData(100.0, 1.0, 2.0, 0.5, 0.2, 50.0, 0.0, 0);
                simulation.Robots[1] = robot;
                simulation.Robots[2] = factory.CreateRobot(2, "Two", "Owner", Color.Blue, 10.0, 1.0, 50.0);
                simulation.Munitions.Add(factory.CreateMunition(3.0, 4.0, 0.0));
                simulation.AddNewExplosion(Simulation.ExplosionType_e.eMunitionDetonation, 3.0, 4.0);
                simulation.AddNewExplosion(Simulation.ExplosionType_e.eRobotDestruction, -3.0, 4.0);

                simulation.FollowRobotID(1);
                Render(simulation, control);
                simulation.FollowRobotID(-1);
                simulation.MouseDragged(MouseButtons.Right, new Point(10, 5));
                simulation.MouseWheelMoved(120);
                Render(simulation, control);
                simulation.Dispose();
            }
        }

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

                IViewerDisplayFactory factory3D = ViewerDisplayHelper.GetFactory(ViewerTests.DISPLAY_3D, ViewerTests.FACTORY_3D);
                Simulation simulation3D = factory3D.CreateSimulation(simulation2D);
                simulation2D.Dispose();
                Assert.Equal("ViewerDisplay3D.Robot3D", simulation3D.Robots[5].GetType().FullName);
                Render(simulation3D, control);

                Simulation back = factory2D.CreateSimulation(simulation3D);
                simulation3D.Dispose();
                Robot robotBack = (Robot)back.Robots[5];
                Assert.Equal("Five", robotBack.Name);
                Assert.Equal(60.0, robotBack.Health);
                Assert.Equal("ViewerDisplay2D.Robot2D", robotBack.GetType().FullName);
            }
        }

        [Fact]
        public void TheScreenshotTakerCopiesTheScreenArea()
        {
            // The screenshot taker lives in the 3D plug-in, which the Viewer loads first
            ViewerDisplayHelper.GetFactory(ViewerTests.DISPLAY_3D, ViewerTests.FACTORY_3D);
            Panel panel = new Panel();
            panel.BackColor = Color.Magenta;
            using (Form form = ShowForm(panel))
            {
                TestSupport.WaitUntil(() =>
                {
                    Application.DoEvents();
                    Bitmap bitmap = new Bitmap(40, 30);
                    ViewerDisplay3DScreenshot.ScreenshotTaker.TakeScreenshot(panel.PointToScreen(new Point(10, 10)), bitmap);
                    return bitmap.GetPixel(0, 0).ToArgb() == Color.Magenta.ToArgb() && bitmap.GetPixel(39, 29).ToArgb() == Color.Magenta.ToArgb();
                }, 5.0);
            }
        }
    }
}

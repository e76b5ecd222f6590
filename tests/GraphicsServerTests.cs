/*
 * Runs a graphics server on a free local port and connects a graphics client. Checks by rendering
 * into a bitmap that circles, rectangles and a raw line message are drawn, that sending an id
 * again replaces its shape, and that Remove clears it. Also checks that the server takes one
 * client at a time, of the right name and version. Render maps world (x, y) to pixel (100 + 4x,
 * 100 + 4y). HasColour tests a 3 x 3 patch, so an edge one pixel off still matches.
 */
extern alias graphics_server;
using System;
using System.Drawing;
using CommsNet;
using VecNet;
using Xunit;
using GraphicsServer = graphics_server::GraphicsServer;

namespace Tests
{
    public class GraphicsServerTests
    {
        private static Bitmap Render(GraphicsServer.Server server)
        {
            // A 200 x 200 white bitmap whose centre (100, 100) is used below as the world origin.
            Bitmap bitmap = new Bitmap(200, 200);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                // Scale 4 means 4 pixels per world unit, so the circle's rightmost point at x = 15
                // maps to pixel 160.
                server.Render(g, new Point(100, 100), 4.0);
            }
            return bitmap;
        }

        private static bool HasColour(Bitmap bitmap, int x, int y, Color colour)
        {
            // GetPixel throws outside the bitmap, so callers must pass points at least one pixel
            // in from each edge.
            for (int dx = -1; dx <= 1; ++dx)
            {
                for (int dy = -1; dy <= 1; ++dy)
                {
                    if (bitmap.GetPixel(x + dx, y + dy).ToArgb() == colour.ToArgb())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [Fact]
        public void ShapesFromAClientAreDrawnReplacedAndRemoved()
        {
            int port = TestSupport.FreePort();
            using (GraphicsServer.Server server = new GraphicsServer.Server())
            {
                server.Start(port);
                GraphicsNet.Graphics graphics = new GraphicsNet.Graphics();
                graphics.Connect("localhost", port);

                // Circle at (10, 0) radius 5: its rightmost point is at x = 100 + 15 * 4
                graphics.SetToCircle(1, new Vec(10.0, 0.0), 5.0, GraphicsNet.Graphics.LAYER_NORMAL, 255, 0, 0);
                // Rectangle 10 x 4 at (-10, 0): its top edge runs along y = 100 - 2 * 4
                graphics.SetToRectangle(2, new Vec(-10.0, 0.0), 10.0, 4.0, 0.0, GraphicsNet.Graphics.LAYER_BACKGROUND, 0, 0, 255);
                // No client call sends a line: send it as the server reads it
                Message line = new Message();
                // Body fields in order: id 3, end points (0, -20) and (0, 20), a layer value, then
                // red 0, green 128 and blue 0.
                line.AddInt(3);
                line.AddDouble(0.0);
                line.AddDouble(-20.0);
                line.AddDouble(0.0);
                line.AddDouble(20.0);
                line.AddInt(1);
                line.AddInt(0);
                line.AddInt(128);
                line.AddInt(0);
                graphics.SendMessage(3, line);

                Bitmap bitmap = Render(server);
                Assert.True(HasColour(bitmap, 160, 100, Color.FromArgb(255, 0, 0)));
                Assert.True(HasColour(bitmap, 60, 92, Color.FromArgb(0, 0, 255)));
                // Point (0, -15) lies on the line: 100 + 4 * (-15) = 40.
                Assert.True(HasColour(bitmap, 100, 40, Color.FromArgb(0, 128, 0)));

                // Channels are clamped to 0 to 255; the same id replaces the circle
                graphics.SetToCircle(1, new Vec(10.0, 0.0), 5.0, GraphicsNet.Graphics.LAYER_NORMAL, 300, -5, 128);
                // Checks the same pixel as before, now for the new colour.
                bitmap = Render(server);
                Assert.True(HasColour(bitmap, 160, 100, Color.FromArgb(255, 0, 128)));
                // The old red must be gone, so the shape was replaced rather than drawn over.
                Assert.False(HasColour(bitmap, 160, 100, Color.FromArgb(255, 0, 0)));

                graphics.Remove(2);
                bitmap = Render(server);
                Assert.False(HasColour(bitmap, 60, 92, Color.FromArgb(0, 0, 255)));

                // One client at a time, and only a Graphics client of version 1
                Assert.Throws<Exception>(() => new GraphicsNet.Graphics().Connect("localhost", port));
                // After the second client is refused, the first disconnects. The wait below then
                // expects its shapes to go as well, polling because the disconnect is noticed
                // asynchronously.
                graphics.Dispose();
                TestSupport.WaitUntil(() => !HasColour(Render(server), 160, 100, Color.FromArgb(255, 0, 128)));
                // A client named Graphics but with version 2 is refused.
                Assert.Throws<Exception>(() => new Client("Graphics", 2).Connect("localhost", port));
                // A new version-1 client now connects, so the slot has been freed.
                new GraphicsNet.Graphics().Connect("localhost", port);
            }
        }
    }
}

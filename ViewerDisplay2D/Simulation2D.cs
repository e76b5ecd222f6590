/*
 * Renders the whole simulation into an off-screen bitmap, then copies it to the control in one
 * draw, and lets the user pan and zoom with the mouse. Field coordinates map to pixels as
 * m_renderOffset plus coordinate times m_renderScale. The same pair is passed to every robot,
 * munition and explosion render so they stay aligned. The scale is never left below 4 pixels per
 * unit.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using ViewerDisplay;

namespace ViewerDisplay2D
{
	public partial class Simulation2D : ViewerDisplay.Simulation
    {
		private Point m_renderOffset;
		private double m_renderScale;
		/// <summary>
		/// This bitmap is reused between paints and is also the image that TakeScreenshot saves.
		/// </summary>
		private Bitmap m_backBuffer;
		private Explosions2D m_explosions;

		public Simulation2D(IViewerDisplayFactory factory, Control displayControl, double playingFieldWidth, double playingFieldHeight)
			: base(factory, displayControl, playingFieldWidth, playingFieldHeight)
		{
			m_explosions = new Explosions2D();
			CommonInitialisation();
		}

		public Simulation2D(IViewerDisplayFactory factory, Simulation simulation)
			: base(factory, simulation)
		{
			m_explosions = new Explosions2D();
			CommonInitialisation();
		}

		public override void Dispose(bool disposing) 
		{
			if (m_backBuffer != null)
			{
				m_backBuffer.Dispose();
				m_backBuffer = null;
			}

			base.Dispose(disposing);
		}
		
		private void CommonInitialisation()
		{
			// Placing the offset at the control centre draws field point (0,0) there.
			m_renderOffset.X = m_displayControl.Width / 2;
			m_renderOffset.Y = m_displayControl.Height / 2;
			// Fits 90% of the field into the control, with a floor of 4. For example, an 800 by
			// 600 control and a 100 by 50 field give min(8, 12) × 0.9 = 7.2 pixels per unit.
			m_renderScale = System.Math.Max(4.0, 0.9 * System.Math.Min(m_displayControl.Width / m_playingFieldWidth, m_displayControl.Height / m_playingFieldHeight));
		}

		public override void AddNewExplosion(ExplosionType_e type, double positionX, double positionY)
		{
			m_explosions.AddNewExplosion(type, positionX, positionY);
		}

		public override void FollowRobotID(int ID)
		{
		}

		public override void Render(PaintEventArgs paintEventArgs)
		{
			// The bitmap is recreated whenever the visible area changes size, and the old one is
			// disposed first.
			if (m_backBuffer == null || m_backBuffer.Width != (int)paintEventArgs.Graphics.VisibleClipBounds.Width ||
				 m_backBuffer.Height != (int)paintEventArgs.Graphics.VisibleClipBounds.Height)
			{
				if (m_backBuffer != null)
				{
					m_backBuffer.Dispose();
				}

				m_backBuffer = new Bitmap((int)paintEventArgs.Graphics.VisibleClipBounds.Width, (int)paintEventArgs.Graphics.VisibleClipBounds.Height);
			}

			Graphics g = Graphics.FromImage(m_backBuffer);

			// clear the background
			g.FillRectangle(Brushes.White, g.VisibleClipBounds);
			
			// draw the playing rectangle
			Point[] playingRectanglePoints = new Point[4];
			// Each corner is the offset plus or minus half the field size in pixels, so the border
			// is centred on the field origin.
			playingRectanglePoints[0] = m_renderOffset;
			playingRectanglePoints[0].X -= (int)(m_renderScale * m_playingFieldWidth / 2);
			playingRectanglePoints[0].Y -= (int)(m_renderScale * m_playingFieldHeight / 2);

			playingRectanglePoints[1] = m_renderOffset;
			playingRectanglePoints[1].X += (int)(m_renderScale * m_playingFieldWidth / 2);
			playingRectanglePoints[1].Y -= (int)(m_renderScale * m_playingFieldHeight / 2);

			playingRectanglePoints[2] = m_renderOffset;
			playingRectanglePoints[2].X += (int)(m_renderScale * m_playingFieldWidth / 2);
			playingRectanglePoints[2].Y += (int)(m_renderScale * m_playingFieldHeight / 2);

			playingRectanglePoints[3] = m_renderOffset;
			playingRectanglePoints[3].X -= (int)(m_renderScale * m_playingFieldWidth / 2);
			playingRectanglePoints[3].Y += (int)(m_renderScale * m_playingFieldHeight / 2);

			Pen playingRectanglePen = new Pen(Brushes.DarkBlue, 5);

			g.DrawPolygon(playingRectanglePen, playingRectanglePoints);
			playingRectanglePen.Dispose();

			// draw all of the robots
			foreach (Robot2D robot in m_robots.Values)
			{
				robot.Render(g, m_renderOffset, m_renderScale);
			}

			// draw all the munitions
			foreach (Munition2D munition in m_munitions)
			{
				munition.Render(g, m_renderOffset, m_renderScale);
			}

			// draw all the explosion particles
			m_explosions.Render(g, m_renderOffset, m_renderScale);

			// The finished frame is copied in one call, so a partly drawn frame is never shown.
			paintEventArgs.Graphics.DrawImage(m_backBuffer, 0, 0);
			g.Dispose();
		}

		public override void MouseDragged(MouseButtons button, Point delta)
		{
			switch (button)
			{
				case MouseButtons.Left:
					m_renderOffset.X += delta.X;
					m_renderOffset.Y += delta.Y;
					m_displayControl.Refresh();
					break;

				case MouseButtons.Middle:
					// Dragging down 20 pixels zooms out by one pixel per unit, and dragging up
					// zooms in.
					m_renderScale -= delta.Y / 20.0;

					if (m_renderScale < 4.0)
					{
						m_renderScale = 4.0;
					}

					m_displayControl.Refresh();
					break;
			}
		}

		public override void MouseWheelMoved(int delta)
		{
			// Each wheel event changes the scale by exactly one, whatever the size of delta.
			if (delta > 0)
			{
				m_renderScale += 1.0;
			}
			else
			{
				m_renderScale -= 1.0;
			}

			if (m_renderScale < 4.0)
			{
				m_renderScale = 4.0;
			}

			m_displayControl.Refresh();
		}

		public override void TakeScreenshot(string filename)
		{
			// Before the first paint there is no frame, so nothing is saved.
			if (m_backBuffer == null)
			{
				return;
			}

			m_backBuffer.Save(filename, ImageFormat.Png);
		}
	}
}

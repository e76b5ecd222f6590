/*
 * Draws one robot as a rotated outline rectangle, a name and health label, a light blue sensor
 * wedge and a crimson turret line. Every item is placed from the base Robot state and mapped to
 * pixels as offset plus field coordinate times scale.
 */
using System;
using System.Drawing;

using ViewerDisplay;

namespace ViewerDisplay2D
{
	public class Robot2D : Robot
	{
		public Robot2D(int ID, string name, string owner, Color colour, double sensorRange, double sensorBeamWidth, double batteryCapacity)
			:base(ID, name, owner, colour, sensorRange, sensorBeamWidth, batteryCapacity)
		{

		}

		public Robot2D(Robot robot)
			:base(robot)
		{
		}

		public void Render(Graphics g, Point renderOffset, double renderScale)
		{
			// A robot without dynamic data is skipped entirely, so none of the items below appear
			// for it.
			if (!m_hasDynamicData)
			{
				return;
			}

			int x = (int)(renderOffset.X + m_positionX * renderScale);
			int y = (int)(renderOffset.Y + m_positionY * renderScale);

			#region Draw the chassis

			// The corners are the centre plus ±0.5 units along the heading (cos, sin) and ±0.3
			// units across it (−sin, cos). This gives a 1.0 by 0.6 unit rectangle turned by
			// m_orientation. The corner order walks the perimeter, so DrawPolygon gets no crossing
			// edges.
			Point[] chassisPoints = new Point[4];

			chassisPoints[0].X = (int)(x + Math.Cos(m_orientation) * 0.5 * renderScale - Math.Sin(m_orientation) * 0.3 * renderScale);
			chassisPoints[0].Y = (int)(y + Math.Sin(m_orientation) * 0.5 * renderScale + Math.Cos(m_orientation) * 0.3 * renderScale);

			chassisPoints[1].X = (int)(x - Math.Cos(m_orientation) * 0.5 * renderScale - Math.Sin(m_orientation) * 0.3 * renderScale);
			chassisPoints[1].Y = (int)(y - Math.Sin(m_orientation) * 0.5 * renderScale + Math.Cos(m_orientation) * 0.3 * renderScale);

			chassisPoints[2].X = (int)(x - Math.Cos(m_orientation) * 0.5 * renderScale + Math.Sin(m_orientation) * 0.3 * renderScale);
			chassisPoints[2].Y = (int)(y - Math.Sin(m_orientation) * 0.5 * renderScale - Math.Cos(m_orientation) * 0.3 * renderScale);

			chassisPoints[3].X = (int)(x + Math.Cos(m_orientation) * 0.5 * renderScale + Math.Sin(m_orientation) * 0.3 * renderScale);
			chassisPoints[3].Y = (int)(y + Math.Sin(m_orientation) * 0.5 * renderScale - Math.Cos(m_orientation) * 0.3 * renderScale);

			using (Pen chassisPen = new Pen(m_colour))
			{
				g.DrawPolygon(chassisPen, chassisPoints);
			}

			#endregion

			#region Draw the robot name and health

			// Font size is renderScale / 2.5 truncated to an integer, e.g. 4 points at scale 10.
			// The label sits one field unit right of the centre and 0.4 units above it.
			using (Font font = new Font("Verdana", (int)(renderScale / 2.5)))
			using (SolidBrush brush = new SolidBrush(m_colour))
			{
				g.DrawString(m_name + " (" + (int)m_health + ")", font, brush, 
							(float)(x + renderScale), (float)(y - renderScale / 2.5));
			}

			#endregion

			#region Draw the sensor beam

			// The wedge is skipped when its diameter would be under one pixel. DrawPie takes
			// degrees, and starting half the beam width before the sensor heading centres the
			// wedge on that heading.
			if (2.0 * renderScale * m_sensorRange >= 1.0)
			{
				g.DrawPie(Pens.LightBlue, (float)(x - renderScale * m_sensorRange), (float)(y - renderScale * m_sensorRange),
						(float)(2.0 * renderScale * m_sensorRange), (float)(2.0 * renderScale * m_sensorRange), 
						(float)((m_orientation + m_sensorOrientation - m_sensorBeamWidth / 2.0) * 180.0 / Math.PI), 
						(float)(m_sensorBeamWidth * 180.0 / Math.PI));
			}

			#endregion

			#region Draw the direction the turret is pointing in

			// A 2-pixel-wide line one field unit long shows the turret heading, which is measured
			// relative to the robot's orientation.
			using (Pen turretPen = new Pen(Brushes.Crimson, 2))
			{
				g.DrawLine(turretPen, x, y, (int)(x + Math.Cos(m_orientation + m_turretOrientation) * 1 * renderScale),
							(int)(y + Math.Sin(m_orientation + m_turretOrientation) * 1 * renderScale));
			}

			#endregion
		}
	}
}

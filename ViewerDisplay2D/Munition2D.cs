/*
 * Draws a munition, whose position comes from the Munition base, as a red 3-pixel plus sign. Field
 * coordinates map to pixels as offset plus coordinate times scale, and both constructors only
 * forward to the base.
 */
using System.Drawing;

using ViewerDisplay;

namespace ViewerDisplay2D
{
	public class Munition2D : Munition
	{
		public Munition2D(double positionX, double positionY, double orientation)
			:base(positionX, positionY, orientation)
		{

		}

		public Munition2D(Munition munition)
			:base(munition)
		{
		}

		public void Render(Graphics g, Point renderOffset, double renderScale)
		{
			int x = (int)(renderOffset.X + m_positionX * renderScale);
			int y = (int)(renderOffset.Y + m_positionY * renderScale);

			g.DrawLine(Pens.Red, x - 1, y, x + 1, y);
			g.DrawLine(Pens.Red, x, y - 1, x, y + 1);
		}
	}
}

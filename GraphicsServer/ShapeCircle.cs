/*
 * Stores one circle in world units and draws its outline scaled and offset for the view.
 */
using System.Drawing;

namespace GraphicsServer
{
	/// <summary>
	/// Encapsulates a circle shape
	/// </summary>
	public class ShapeCircle : IShape
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ShapeCircle(
			double i_positionX,
			double i_positionY,
			double i_radius,
			int i_lineWidth,
			Color i_colour)
		{
			m_positionX = i_positionX;
			m_positionY = i_positionY;
			m_radius = i_radius;
			m_lineWidth = i_lineWidth;
			m_colour = i_colour;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Render
		/// </summary>
		public void Render(
			Graphics i_g,
			Point i_renderOffset,
			double i_renderScale)
		{
			// The bounding box is offset plus (centre minus radius) times scale, with side 2 times
			// radius times scale; centre (10, 20), radius 5, scale 4 and offset (0, 0) give a 40
			// by 40 box at (20, 60), and sweeping 0 to 360 degrees draws the full circle.
			using ( Pen pen = new Pen( m_colour, m_lineWidth ) )
			{
				i_g.DrawArc(
					pen,
					i_renderOffset.X + (int)( ( m_positionX - m_radius ) * i_renderScale ),
					i_renderOffset.Y + (int)( ( m_positionY - m_radius ) * i_renderScale ),
					(int)( 2.0 * m_radius * i_renderScale ),
					(int)( 2.0 * m_radius * i_renderScale ),
					0,
					360 );
			}
		}

		#endregion

		#region Private variables

		/// <summary>Position</summary>
		double m_positionX;

		/// <summary>Position</summary>
		double m_positionY;

		/// <summary>Radius</summary>
		double m_radius;

		/// <summary>Line width</summary>
		int m_lineWidth;

		/// <summary>Colour</summary>
		Color m_colour;

		#endregion
	}
}

/*
 * Stores a rectangle by centre, width, height and rotation in world units, and draws its outline
 * as a four-corner polygon scaled and offset for the view.
 */
using System;
using System.Drawing;

namespace GraphicsServer
{
	/// <summary>
	/// Encapsulates a rectangle shape
	/// </summary>
	public class ShapeRectangle : IShape
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ShapeRectangle(
			double i_positionX,
			double i_positionY,
			double i_width,
			double i_height,
			double i_orientation,
			int i_lineWidth,
			Color i_colour)
		{
			m_positionX = i_positionX;
			m_positionY = i_positionY;
			m_width = i_width;
			m_height = i_height;
			m_orientation = i_orientation;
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
			// The centre is mapped to screen pixels once; the corners are then placed around it
			// using half sizes already multiplied by the scale.
			int centreX = (int)( i_renderOffset.X + ( m_positionX * i_renderScale ) );
			int centreY = (int)( i_renderOffset.Y + ( m_positionY * i_renderScale ) );
			Point[] pathPoints = new Point[ 4 ];
			// Each corner is the centre plus the half-width and half-height vector rotated by the
			// orientation, which Math.Cos and Math.Sin take in radians; the signs run (+w,+h),
			// (-w,+h), (-w,-h), (+w,-h), going round the rectangle so the edges do not cross.
			pathPoints[0].X = (int)( centreX + System.Math.Cos(m_orientation) * ( m_width / 2.0 ) * i_renderScale - System.Math.Sin(m_orientation) * ( m_height / 2.0 ) * i_renderScale );
			pathPoints[0].Y = (int)( centreY + System.Math.Sin(m_orientation) * ( m_width / 2.0 ) * i_renderScale + System.Math.Cos(m_orientation) * ( m_height / 2.0 ) * i_renderScale );
			pathPoints[1].X = (int)( centreX - System.Math.Cos(m_orientation) * ( m_width / 2.0 ) * i_renderScale - System.Math.Sin(m_orientation) * ( m_height / 2.0 ) * i_renderScale );
			pathPoints[1].Y = (int)( centreY - System.Math.Sin(m_orientation) * ( m_width / 2.0 ) * i_renderScale + System.Math.Cos(m_orientation) * ( m_height / 2.0 ) * i_renderScale );
			pathPoints[2].X = (int)( centreX - System.Math.Cos(m_orientation) * ( m_width / 2.0 ) * i_renderScale + System.Math.Sin(m_orientation) * ( m_height / 2.0 ) * i_renderScale );
			pathPoints[2].Y = (int)( centreY - System.Math.Sin(m_orientation) * ( m_width / 2.0 ) * i_renderScale - System.Math.Cos(m_orientation) * ( m_height / 2.0 ) * i_renderScale );
			pathPoints[3].X = (int)( centreX + System.Math.Cos(m_orientation) * ( m_width / 2.0 ) * i_renderScale + System.Math.Sin(m_orientation) * ( m_height / 2.0 ) * i_renderScale );
			pathPoints[3].Y = (int)( centreY + System.Math.Sin(m_orientation) * ( m_width / 2.0 ) * i_renderScale - System.Math.Cos(m_orientation) * ( m_height / 2.0 ) * i_renderScale );
			// With orientation 0, width 4, height 2, scale 4 and centre (100, 100), the corners
			// are (108, 104), (92, 104), (92, 96) and (108, 96); DrawPolygon closes the outline
			// from the last corner back to the first.
			using ( Pen pen = new Pen( m_colour, m_lineWidth ) )
			{
				i_g.DrawPolygon(
					pen,
					pathPoints);
			}
		}

		#endregion

		#region Private variables

		/// <summary>Position</summary>
		double m_positionX;

		/// <summary>Position</summary>
		double m_positionY;

		/// <summary>Width</summary>
		double m_width;

		/// <summary>Height</summary>
		double m_height;

		/// <summary>Orientation</summary>
		double m_orientation;

		/// <summary>Line width</summary>
		int m_lineWidth;

		/// <summary>Colour</summary>
		Color m_colour;

		#endregion
	}
}

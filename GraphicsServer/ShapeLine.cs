/*
 * Stores one straight line in world units and draws it scaled and offset for the view.
 */
using System.Drawing;

namespace GraphicsServer
{
	/// <summary>
	/// Encapsulates a line
	/// </summary>
	public class ShapeLine : IShape
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ShapeLine(
			double i_startX,
			double i_startY,
			double i_endX,
			double i_endY,
			int i_lineWidth,
			Color i_colour)
		{
			m_startX = i_startX;
			m_startY = i_startY;
			m_endX = i_endX;
			m_endY = i_endY;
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
			// Each end maps to offset plus world coordinate times scale, truncated to whole
			// pixels; (1, 2) to (3, 4) at scale 4 with offset (10, 10) draws from (14, 18) to (22,
			// 26). The pen width is in pixels and does not change with zoom.
			using ( Pen pen = new Pen( m_colour, m_lineWidth ) )
			{
				i_g.DrawLine(
					pen,
					i_renderOffset.X + (int)( m_startX * i_renderScale ),
					i_renderOffset.Y + (int)( m_startY * i_renderScale ) ,
					i_renderOffset.X + (int)( m_endX * i_renderScale ),
					i_renderOffset.Y + (int)( m_endY * i_renderScale ) );
			}
		}

		#endregion

		#region Private variables

		/// <summary>Start position</summary>
		double m_startX;

		/// <summary>Start position</summary>
		double m_startY;

		/// <summary>End position</summary>
		double m_endX;

		/// <summary>End position</summary>
		double m_endY;

		/// <summary>Line width</summary>
		int m_lineWidth;

		/// <summary>Colour</summary>
		Color m_colour;

		#endregion
	}
}

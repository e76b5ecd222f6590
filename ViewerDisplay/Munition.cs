/*
 * Holds a munition's position and orientation in protected fields, so only derived classes can
 * read them; the second constructor copies another munition's three values.
 */
namespace ViewerDisplay
{
	/// <summary>
	/// A munition in flight
	/// </summary>
	public class Munition
	{
		protected double m_positionX;
		protected double m_positionY;
		protected double m_orientation;

		public Munition(double positionX, double positionY, double orientation)
		{
			m_positionX = positionX;
			m_positionY = positionY;
			m_orientation = orientation;
		}

		public Munition(Munition munition)
			: this(munition.m_positionX, munition.m_positionY, munition.m_orientation)
		{
		}
	}
}

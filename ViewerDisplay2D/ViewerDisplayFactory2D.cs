/*
 * Supplies the 2D variant of each display type. Each create method returns a Simulation2D, Robot2D
 * or Munition2D, built either from raw parameters or from an existing object. The simulation is
 * handed this factory itself.
 */
using System.Drawing;

using ViewerDisplay;

namespace ViewerDisplay2D
{
	public class ViewerDisplayFactory2D : IViewerDisplayFactory
	{
		#region IViewerDisplayFactory members

		public Simulation CreateSimulation(System.Windows.Forms.Control displayControl,
													double playingFieldWidth, double playingFieldHeight)
		{
			return new Simulation2D(this, displayControl, playingFieldWidth, playingFieldHeight);
		}

		public Simulation CreateSimulation(Simulation simulation)
		{
			return new Simulation2D(this, simulation);
		}
	
		public Robot CreateRobot(int ID, string name, string owner, Color colour, double sensorRange,
								double sensorBeamWidth, double batteryCapacity)
		{
			return new Robot2D(ID, name, owner, colour, sensorRange, sensorBeamWidth, batteryCapacity);
		}

		/// <summary>
		/// The copy overloads accept any object of the base type and return its 2D subclass, built
		/// through the base copy constructor.
		/// </summary>
		public Robot CreateRobot(Robot robot)
		{
			return new Robot2D(robot);
		}

		public Munition CreateMunition(double positionX, double positionY, double orientation)
		{
			return new Munition2D(positionX, positionY, orientation);
		}

		public Munition CreateMunition(Munition munition)
		{
			return new Munition2D(munition);
		}

		#endregion
	}
}

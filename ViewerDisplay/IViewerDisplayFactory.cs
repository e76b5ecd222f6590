using System.Drawing;
using System.Windows.Forms;

namespace ViewerDisplay
{
	/// <summary>
	/// Creates a display's own simulation, robots and munitions; each display plug-in provides one
	/// </summary>
	public interface IViewerDisplayFactory
	{
		Simulation CreateSimulation(Control displayControl, double playingFieldWidth, double playingFieldHeight);

		Simulation CreateSimulation(Simulation simulation);

		Robot CreateRobot(int ID, string name, string owner, Color colour, double sensorRange,
			double sensorBeamWidth, double batteryCapacity);

		Robot CreateRobot(Robot robot);

		Munition CreateMunition(double positionX, double positionY, double orientation);

		Munition CreateMunition(Munition munition);
	}
}

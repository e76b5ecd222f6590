/*
 * Holds a robot's fixed details from creation and its latest dynamic state. SetDynamicData
 * overwrites the whole dynamic state at once. The copy constructor carries the fixed details over,
 * and the dynamic state only if the source has one.
 */
using System.Drawing;

namespace ViewerDisplay
{
	/// <summary>
	/// A robot as the viewer knows it: its details from entering the simulation, and its dynamic
	/// data once the first state has arrived
	/// </summary>
	public class Robot
	{
		protected int m_ID;
		protected string m_name;
		protected string m_owner;
		protected Color m_colour;
		protected double m_sensorRange;
		protected double m_sensorBeamWidth;
		protected double m_batteryCapacity;

		/// <summary>
		/// False until the first SetDynamicData. Until then, health, position and the other dynamic
		/// getters return 0, so callers check HasDynamicData first, as Simulation3D's chase camera
		/// does.
		/// </summary>
		protected bool m_hasDynamicData = false;
		protected double m_health;
		protected double m_positionX;
		protected double m_positionY;
		protected double m_orientation;
		protected double m_sensorOrientation;
		protected double m_energy;
		protected double m_turretOrientation;
		protected int m_numKills;

		public Robot(int ID, string name, string owner, Color colour, double sensorRange, double sensorBeamWidth, double batteryCapacity)
		{
			m_ID = ID;
			m_name = name;
			m_owner = owner;
			m_colour = colour;
			m_sensorRange = sensorRange;
			m_sensorBeamWidth = sensorBeamWidth;
			m_batteryCapacity = batteryCapacity;
		}

		/// <summary>
		/// The copy's HasDynamicData matches the source's, since SetDynamicData, the only place
		/// that sets the flag, runs only when the source has data.
		/// </summary>
		public Robot(Robot robot)
			: this(robot.m_ID, robot.m_name, robot.m_owner, robot.m_colour, robot.m_sensorRange, robot.m_sensorBeamWidth, robot.m_batteryCapacity)
		{
			if (robot.m_hasDynamicData)
			{
				SetDynamicData(robot.m_health, robot.m_positionX, robot.m_positionY, robot.m_orientation, robot.m_sensorOrientation,
					robot.m_energy, robot.m_turretOrientation, robot.m_numKills);
			}
		}

		/// <summary>
		/// Every dynamic value is replaced together and the flag is set last; there is no partial
		/// update.
		/// </summary>
		public void SetDynamicData(double health, double positionX, double positionY, double orientation, double sensorOrientation,
			double energy, double turretOrientation, int numKills)
		{
			m_health = health;
			m_positionX = positionX;
			m_positionY = positionY;
			m_orientation = orientation;
			m_sensorOrientation = sensorOrientation;
			m_energy = energy;
			m_turretOrientation = turretOrientation;
			m_numKills = numKills;
			m_hasDynamicData = true;
		}

		/// <summary>
		/// Sensor range, beam width and the sensor and turret orientations have no getters here;
		/// being protected, those fields can be read by derived classes.
		/// </summary>
		public bool HasDynamicData { get { return m_hasDynamicData; } }
		public int ID { get { return m_ID; } }
		public string Name { get { return m_name; } }
		public string Owner { get { return m_owner; } }
		public Color Colour { get { return m_colour; } }
		public double BatteryCapacity { get { return m_batteryCapacity; } }
		public double Health { get { return m_health; } }
		public double PositionX { get { return m_positionX; } }
		public double PositionY { get { return m_positionY; } }
		public double Orientation { get { return m_orientation; } }
		public double Energy { get { return m_energy; } }
		public int NumKills { get { return m_numKills; } }
	}
}

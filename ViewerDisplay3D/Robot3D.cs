using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using ViewerDisplay;

namespace ViewerDisplay3D
{
	/// <summary>
	/// 3D extensions to the Robot class
	/// </summary>
	public class Robot3D : Robot
	{
		// Sizes of things for the 3D representation of the robot
		private const double ROBOT_BODYHEIGHT = 0.3;
		private const double ROBOT_BODYOVERHANG = 0.1;

		private const double COCKPIT_LENGTH = 0.5;
		private const double COCKPIT_WIDTH = 0.4;
		private const double COCKPIT_HEIGHT = 0.15;

		private const double TURRET_DIAMETER = 0.1;

		public static float GetTurretCentreZ()
		{
			return -((float)ROBOT_BODYHEIGHT + (float)COCKPIT_HEIGHT/2.0f);
		}

		private bool m_graphicsInitialised;
		private SceneObject_RobotBody m_sceneObjectBody = null;
		private SceneObject_RobotTurret m_sceneObjectTurret = null;
		private SceneObject_RobotSensor m_sceneObjectSensor = null;

		/// <summary>
		/// Constructor for a new robot
		/// </summary>
		/// <param name="ID">Communications ID number</param>
		/// <param name="name">Human readable name, must be unique across all clients</param>
		/// <param name="owner">Human Readable name of robots owner</param>
		/// <param name="colour">Colour to paint the robot, used to differenciate robots</param>
		/// <param name="sensorRange">Range of the senseor in meters</param>
		/// <param name="sensorBeamWidth">Beam width of the sensor in radians</param>
		/// <param name="batteryCapacity">Amount of energy the batteries can store</param>
		public Robot3D(
			int    ID,
			string name,
			string owner,
			System.Drawing.Color colour,
			double sensorRange,
			double sensorBeamWidth,
			double batteryCapacity)
			: base(ID, name, owner, colour, sensorRange, sensorBeamWidth, batteryCapacity)
        {
			CommonInitialisation();
        }

		/// <summary>
		/// Constructor for a robot clone
		/// </summary>
		/// <param name="robot">Robot to clone</param>
		public Robot3D(Robot robot) : base(robot)
        {
			CommonInitialisation();
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~Robot3D()
		{
			Dispose(false);
		}

		#region IDisposable Members
		
		/// <summary>
		/// Dispose of all the resources associated with this object
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose of all the resources associated with this object
		/// </summary>
		/// <param name="disposing">Dispose of managed resources as well as unmanaged</param>
		private void Dispose(bool disposing)
		{
			// The scene objects may already be finalized, so only Dispose releases them
			if (!disposing)
			{
				return;
			}

			if (m_sceneObjectBody != null)
			{
				m_sceneObjectBody.Dispose();
				m_sceneObjectBody = null;
			}

			if (m_sceneObjectTurret != null)
			{
				m_sceneObjectTurret.Dispose();
				m_sceneObjectTurret = null;
			}

			if (m_sceneObjectSensor != null)
			{
				m_sceneObjectSensor.Dispose();
				m_sceneObjectSensor = null;
			}
		}

		#endregion

		/// <summary>
		/// Common initialization for robots
		/// </summary>
		private void CommonInitialisation()
		{
			m_graphicsInitialised = false;

			int red   = m_colour.R;
			int green = m_colour.G;
			int blue  = m_colour.B;
			red   += 80; if (red   > 255) red =   255;
			green += 80; if (green > 255) green = 255;
			blue  += 80; if (blue  > 255) blue =  255;
			System.Drawing.Color twoThirdsColour = System.Drawing.Color.FromArgb(red, green, blue);

			m_sceneObjectBody = new SceneObject_RobotBody(0.6f, 1.0f, (float)ROBOT_BODYHEIGHT, (float)ROBOT_BODYOVERHANG, twoThirdsColour);
			m_sceneObjectTurret = new SceneObject_RobotTurret((float)ROBOT_BODYHEIGHT, (float)COCKPIT_WIDTH, (float)COCKPIT_LENGTH, (float)COCKPIT_HEIGHT, 1.0f, (float)TURRET_DIAMETER, twoThirdsColour);
			m_sceneObjectSensor = new SceneObject_RobotSensor((float)ROBOT_BODYHEIGHT, (float)m_sensorBeamWidth, (float)m_sensorRange, m_ID);
		}
        
		/// <summary>
		/// Call after requested DX reset
		/// </summary>
		public void DeviceReset()
		{
			m_graphicsInitialised = false;
		}

        /// <summary>
        /// Renders the robot object from data that has been previously loaded
        /// </summary>
		/// <param name="device">An initialised DX device</param>
		/// <param name="textureManager">A texture manager</param>
		public void Render(Device device, TextureManager textureManager)
		{
			if (!m_hasDynamicData)
			{
				return;
			}

			if (!m_graphicsInitialised)
			{
				m_sceneObjectBody.Initialise(device, textureManager);
				m_sceneObjectTurret.Initialise(device, textureManager);
				m_sceneObjectSensor.Initialise(device, textureManager);

				m_graphicsInitialised = true;
			}

			Matrix matrix = Matrix.Identity;
			matrix *= Matrix.RotationZ((float)m_orientation);
			matrix *= Matrix.Translation((float)m_positionX, (float)m_positionY, 0);
			device.Transform.World = matrix;

			m_sceneObjectBody.Render(device);

			matrix = Matrix.Identity;
			matrix *= Matrix.RotationZ((float)(m_orientation + m_turretOrientation));
			matrix *= Matrix.Translation((float)m_positionX, (float)m_positionY, 0);
			device.Transform.World = matrix;

			m_sceneObjectTurret.Render(device);
        }

        /// <summary>
        /// Renders the robot object from data that has been previously loaded
        /// </summary>
		/// <param name="device">An initialised DX device</param>
		public void RenderAlpha(Device device)
		{
			if (!m_hasDynamicData)
			{
				return;
			}

			if (!m_graphicsInitialised)
			{
				return;
			}

			Matrix matrix = Matrix.Identity;
			matrix *= Matrix.RotationZ((float)(m_orientation + m_sensorOrientation));
			matrix *= Matrix.Translation((float)m_positionX, (float)m_positionY, 0);
			device.Transform.World = matrix;

			m_sceneObjectSensor.Render(device);
        }
    }
}

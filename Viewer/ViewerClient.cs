/*
 * Requests the state of a robot simulation from a server and turns each reply into plain objects
 * for the viewer. Every public call sends one request tagged with a ViewerMessageIDs_e value
 * through the inherited SendMessage, then reads the reply field by field with GetInt, GetDouble
 * and GetString, so the reads must match the order in which the server writes them. List replies
 * start with a count followed by that many fixed-layout records. Lifetime events announce robots,
 * and later dynamic state refers to them by ID.
 */
using CommsNet;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;

namespace Viewer
{
	public class ViewerClient : Client
	{
		/// <summary>
		/// Request codes sent with each SendMessage call; the numbers are the protocol's values, so
		/// changing one breaks agreement with the server.
		/// </summary>
		private enum ViewerMessageIDs_e
		{
			eGetQueuedMessages = 1,
			eGetDynamicSimulationState = 2,
			eGetQueuedExplosions = 3,
			eAuthenticate = 4,
			eGetQueuedRobotLifetimeEvents = 5,
			eGetStaticSimulationState = 6,
		}

		/// <summary>
		/// Static because it is used in the base(...) constructor initializer, where instance
		/// members cannot be referenced.
		/// </summary>
		private static int eViewerVersion = 3;
		public ViewerClient() : base("Viewer", eViewerVersion)
		{
		}

		/// <summary>
		/// Reads a count, then that many strings, keeping them in reply order.
		/// </summary>
		public StringCollection GetQueuedMessages()
		{
			Message response = SendMessage((int)ViewerMessageIDs_e.eGetQueuedMessages, new Message());
			StringCollection queuedMessages = new StringCollection();
			int numMessages = response.GetInt();
			for(int i = 0; i < numMessages; ++i)
			{
				queuedMessages.Add(response.GetString());
			}

			return queuedMessages;
		}

		/// <summary>
		/// The reply holds a robot count, then per robot an int ID, seven doubles and an int kill
		/// count, then a munition count and three doubles per munition. Reading one field too few
		/// or too many shifts every later value.
		/// </summary>
		public DynamicSimulationState GetDynamicSimulationState()
		{
			Message response = SendMessage((int)ViewerMessageIDs_e.eGetDynamicSimulationState, new Message());
			DynamicSimulationState dynamicSimulationState = new DynamicSimulationState();

			// read robot data
			int numRobots = response.GetInt();
			for(int i = 0; i < numRobots; ++i)
			{
				int ID = response.GetInt();
				double health = response.GetDouble();
				double positionX = response.GetDouble();
				double positionY = response.GetDouble();
				double orientation = response.GetDouble();
				double sensorOrientation = response.GetDouble();
				double energy = response.GetDouble();
				double turretOrientation = response.GetDouble();
				int numKills = response.GetInt();
				DynamicSimulationState.Robot robot = new DynamicSimulationState.Robot(ID, health, positionX, positionY, orientation, sensorOrientation, energy, turretOrientation, numKills);

				dynamicSimulationState.Robots.Add(robot);
			}

			// read munition data
			int numMunitions = response.GetInt();
			for(int i = 0; i < numMunitions; ++i)
			{
				double positionX = response.GetDouble();
				double positionY = response.GetDouble();
				double orientation = response.GetDouble();

				DynamicSimulationState.Munition munition = new DynamicSimulationState.Munition(positionX, positionY, orientation);

				dynamicSimulationState.Munitions.Add(munition);
			}

			return dynamicSimulationState;
		}

		/// <summary>
		/// Robots holds only Robot items and Munitions only Munition items, in reply order; both
		/// are untyped ArrayLists, so readers cast each element.
		/// </summary>
		public class DynamicSimulationState
		{
			private ArrayList m_robots = new ArrayList();
			public ArrayList Robots
			{
				get
				{
					return m_robots;
				}
			}

			private ArrayList m_munitions = new ArrayList();
			public ArrayList Munitions
			{
				get
				{
					return m_munitions;
				}
			}

			/// <summary>
			/// Read-only values from one snapshot; the ID links it to the robot announced earlier
			/// by a lifetime event.
			/// </summary>
			public class Robot
			{
				public Robot(int ID, double health, double positionX, double positionY, double orientation, double sensorOrientation, double energy, double turretOrientation, int numKills)
				{
					m_ID = ID;
					m_health = health;
					m_positionX = positionX;
					m_positionY = positionY;
					m_orientation = orientation;
					m_sensorOrientation = sensorOrientation;
					m_energy = energy;
					m_turretOrientation = turretOrientation;
					m_numKills = numKills;
				}

				private int m_ID;
				public int ID
				{
					get
					{
						return m_ID;
					}
				}

				private double m_health;
				public double Health
				{
					get
					{
						return m_health;
					}
				}

				private double m_positionX;
				public double PositionX
				{
					get
					{
						return m_positionX;
					}
				}

				private double m_positionY;
				public double PositionY
				{
					get
					{
						return m_positionY;
					}
				}

				private double m_orientation;
				public double Orientation
				{
					get
					{
						return m_orientation;
					}
				}

				private double m_sensorOrientation;
				public double SensorOrientation
				{
					get
					{
						return m_sensorOrientation;
					}
				}

				private double m_energy;
				public double Energy
				{
					get
					{
						return m_energy;
					}
				}

				private double m_turretOrientation;
				public double TurretOrientation
				{
					get
					{
						return m_turretOrientation;
					}
				}

				private int m_numKills;
				public int NumKills
				{
					get
					{
						return m_numKills;
					}
				}
			}

			/// <summary>
			/// Munitions carry no ID, so a snapshot only says where each one is now, not which
			/// earlier one it was.
			/// </summary>
			public class Munition
			{
				public Munition(double positionX, double positionY, double orientation)
				{
					m_positionX = positionX;
					m_positionY = positionY;
					m_orientation = orientation;
				}

				private double m_positionX;
				public double PositionX
				{
					get
					{
						return m_positionX;
					}
				}

				private double m_positionY;
				public double PositionY
				{
					get
					{
						return m_positionY;
					}
				}

				private double m_orientation;
				public double Orientation
				{
					get
					{
						return m_orientation;
					}
				}
			}
		}

		/// <summary>
		/// GetQueuedExplosions casts the received int directly, so an unlisted value such as 3 is
		/// kept as-is and only rejected when the explosion is applied.
		/// </summary>
		public enum ExplosionType_e
		{
			eMunitionDetonation = 1,
			eRobotDestruction = 2
		}

		public class ExplosionData
		{
			public double m_positionX;
			public double m_positionY;
			public ExplosionType_e m_type;
		}

		/// <summary>
		/// Each explosion arrives as x, y and an int type, read in that order.
		/// </summary>
		public ArrayList GetQueuedExplosions()
		{
			Message response = SendMessage((int)ViewerMessageIDs_e.eGetQueuedExplosions, new Message());
			int numExplosions = response.GetInt();
			ArrayList explosions = new ArrayList();
			for(int i = 0; i < numExplosions; ++i)
			{
				ExplosionData explosion = new ExplosionData();

				explosion.m_positionX = response.GetDouble();
				explosion.m_positionY = response.GetDouble();
				explosion.m_type = (ExplosionType_e)response.GetInt();

				explosions.Add(explosion);
			}

			return explosions;
		}

		/// <summary>
		/// An empty string reply means success; any other reply text becomes the message of the
		/// thrown Exception.
		/// </summary>
		public void Authenticate(string password)
		{
			Message request = new Message();
			request.AddString(password);

			Message response = SendMessage((int)ViewerMessageIDs_e.eAuthenticate, request);
			string error = response.GetString();
			if(error != string.Empty)
			{
				throw new Exception(error);
			}
		}

		/// <summary>
		/// No explicit values, so entered is 0 and left is 1 on the wire; reordering these members
		/// changes the protocol.
		/// </summary>
		private enum RobotLifetimeEventType_e
		{
			eRobotLifetimeEventEnteredSimulation,
			eRobotLifetimeEventLeftSimulation
		}

		/// <summary>
		/// The shared robot ID is read before construction, and each subclass then reads its own
		/// extra fields from the same reply through ReadFromResponse.
		/// </summary>
		public abstract class RobotLifetimeEvent
		{
			private int m_robotID;
			public int RobotID
			{
				get
				{
					return m_robotID;
				}
			}

			public abstract void ReadFromResponse(Message response);

			public RobotLifetimeEvent(int robotID)
			{
				m_robotID = robotID;
			}
		}

		public class RobotLifetimeEventEnteredSimulation : RobotLifetimeEvent
		{
			private string m_name;
			public string Name
			{
				get
				{
					return m_name;
				}
			}

			private string m_owner;
			public string Owner
			{
				get
				{
					return m_owner;
				}
			}

			private Color m_colour;
			public Color Colour
			{
				get
				{
					return m_colour;
				}
			}

			private double m_sensorRange;
			public double SensorRange
			{
				get
				{
					return m_sensorRange;
				}
			}

			private double m_sensorBeamWidth;
			public double SensorBeamWidth
			{
				get
				{
					return m_sensorBeamWidth;
				}
			}

			private double m_batteryCapacity;
			public double BatteryCapacity
			{
				get
				{
					return m_batteryCapacity;
				}
			}

			public RobotLifetimeEventEnteredSimulation(int robotID) : base(robotID)
			{
			}

			public override void ReadFromResponse(Message response)
			{
				m_name = response.GetString();
				m_owner = response.GetString();
				// The received int carries only the RGB part; OR-ing in 0xFF000000 forces alpha to
				// 255, so for example 0x00336699 becomes 0xFF336699, an opaque colour.
				m_colour = Color.FromArgb(response.GetInt() | unchecked((int)0xFF000000));
				m_sensorRange = response.GetDouble();
				m_sensorBeamWidth = response.GetDouble();
				m_batteryCapacity = response.GetDouble();
			}
		}

		public class RobotLifetimeEventLeftSimulation : RobotLifetimeEvent
		{
			public RobotLifetimeEventLeftSimulation(int robotID) : base(robotID)
			{
			}

			/// <summary>
			/// A left event has no fields beyond the robot ID, so nothing is read.
			/// </summary>
			public override void ReadFromResponse(Message response)
			{
			}
		}

		/// <summary>
		/// Each event is an ID, a type int, then type-specific fields, so the type must be known
		/// before the rest can be parsed.
		/// </summary>
		public ArrayList GetQueuedRobotLifetimeEvents()
		{
			Message response = SendMessage((int)ViewerMessageIDs_e.eGetQueuedRobotLifetimeEvents, new Message());
			int numEvents = response.GetInt();
			ArrayList events = new ArrayList();
			for(int i = 0; i < numEvents; ++i)
			{
				int robotID = response.GetInt();
				RobotLifetimeEventType_e type = (RobotLifetimeEventType_e)response.GetInt();
				RobotLifetimeEvent robotLifetimeEvent = null;
				switch(type)
				{
					case RobotLifetimeEventType_e.eRobotLifetimeEventEnteredSimulation:
						robotLifetimeEvent = new RobotLifetimeEventEnteredSimulation(robotID);
						break;

					case RobotLifetimeEventType_e.eRobotLifetimeEventLeftSimulation:
						robotLifetimeEvent = new RobotLifetimeEventLeftSimulation(robotID);
						break;

					default:
						// An unknown type cannot be skipped because its length is unknown;
						// throwing abandons the whole batch, including events already decoded.
						throw new System.Exception("Invalid robot lifetime event type");
				}

				robotLifetimeEvent.ReadFromResponse(response);
				events.Add(robotLifetimeEvent);
			}

			return events;
		}

		/// <summary>
		/// Width is read before height, matching the reply order.
		/// </summary>
		public void GetStaticSimulationState(out double playingFieldWidth, out double playingFieldHeight)
		{
			Message response = SendMessage((int)ViewerMessageIDs_e.eGetStaticSimulationState, new Message());
			playingFieldWidth = response.GetDouble();
			playingFieldHeight = response.GetDouble();
		}
	}
}

/*
 * Sends administrator requests over the inherited Client connection. Each public method builds a
 * Message, passes it to SendMessage with a request ID from AdminMessageIDs_e, and reads the
 * reply's fields in the order they are laid out. Failed authentication surfaces as an exception
 * carrying the reply's text.
 */
using CommsNet;
using System;
using System.Collections;

namespace ServerAdmin
{
	public class AdminClient : Client
	{
		/// <summary>
		/// Each value is cast to int and passed to SendMessage as the request ID.
		/// </summary>
		private enum AdminMessageIDs_e
		{
			eAuthenticate = 1,
			eGetSimulationMode = 2,
			eSetSimulationMode = 3,
			eGetQueuedRobotLifetimeEvents = 4,
			eGetRobotDetails = 5,
			eGetRobotHealth = 6,
		}

		/// <summary>
		/// Values run 0, 1, 2 in declaration order, and GetSimulationMode casts the reply int
		/// straight to this type, so an unlisted number gives an unnamed value rather than an
		/// error.
		/// </summary>
		public enum SimulationMode
		{
			eSimulationModeNormal,
			eSimulationModeTournamentSetup,
			eSimulationModeTournamentRun
		}

		public enum RobotLifetimeEventType
		{
			eRobotLifetimeEventCreated,
			eRobotLifetimeEventLeftSimulation
		}

		public class RobotLifetimeEvent
		{
			private RobotLifetimeEventType m_eventType;
			public RobotLifetimeEventType EventType
			{
				get
				{
					return m_eventType;
				}
			}

			private int m_robotID;
			public int RobotID
			{
				get
				{
					return m_robotID;
				}
			}

			public RobotLifetimeEvent(RobotLifetimeEventType eventType, int robotID)
			{
				m_eventType = eventType;
				m_robotID = robotID;
			}
		}

		private static int eAdminVersion = 1;
		/// <summary>
		/// The base receives the name "Administrator" and version 1.
		/// </summary>
		public AdminClient() : base("Administrator", eAdminVersion)
		{
		}

		public void Authenticate(string password)
		{
			Message request = new Message();
			request.AddString(password);

			Message response = SendMessage((int)AdminMessageIDs_e.eAuthenticate, request);
			string test = response.GetString();
			// An empty reply string means success. Any other text becomes the exception message.
			if(test != string.Empty)
			{
				throw new Exception(test);
			}
		}

		public SimulationMode GetSimulationMode()
		{
			Message response = SendMessage((int)AdminMessageIDs_e.eGetSimulationMode, new Message());
			return (SimulationMode)response.GetInt();
		}

		public void SetSimulationMode(SimulationMode mode)
		{
			Message request = new Message();
			request.AddInt((int)mode);
			SendMessage((int)AdminMessageIDs_e.eSetSimulationMode, request);
		}

		public ArrayList GetQueuedRobotLifetimeEvents()
		{
			Message response = SendMessage((int)AdminMessageIDs_e.eGetQueuedRobotLifetimeEvents, new Message());
			int numEvents = response.GetInt();
			ArrayList events = new ArrayList();
			// The reply holds a count, then an ID and a type for each event. For example, 2, 7, 0,
			// 9, 1 gives robot 7 created and robot 9 left.
			for(int i = 0; i < numEvents; ++i)
			{
				int robotID = response.GetInt();
				RobotLifetimeEventType type = (RobotLifetimeEventType)response.GetInt();
				events.Add(new RobotLifetimeEvent(type, robotID));
			}

			return events;
		}

		public void GetRobotDetails(int robotID, out string name, out string owner)
		{
			Message request = new Message();
			request.AddInt(robotID);

			Message response = SendMessage((int)AdminMessageIDs_e.eGetRobotDetails, request);
			// Name is read before owner.
			name = response.GetString();
			owner = response.GetString();
		}

		public double GetRobotHealth(int robotID)
		{
			Message request = new Message();
			request.AddInt(robotID);

			Message response = SendMessage((int)AdminMessageIDs_e.eGetRobotHealth, request);
			return response.GetDouble();
		}
	}
}

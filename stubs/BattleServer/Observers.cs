/*
 * STAND-IN: the battle server stand-in's answers to the Battle Viewer and the Battle Server
 * Administrator. Each connection has its own queues, filled by the World; both must authenticate
 * with the server's password first. The message ids mirror ViewerClient's and AdminClient's.
 */
using System;
using System.Collections;
using CommsNet;

namespace BattleServer
{
    /// <summary>
    /// A viewer or admin connection: it must authenticate with the server's password before any
    /// other request, and each request is answered under the world's lock
    /// </summary>
    public abstract class PasswordProtectedHandler : ClientHandler
    {
        protected World m_world;
        private int m_authenticateID;
        private string m_password;
        private bool m_authenticated = false;

        protected PasswordProtectedHandler(World world, string password, int authenticateID)
        {
            m_world = world;
            m_password = password;
            m_authenticateID = authenticateID;
        }

        public Message HandleMessage(int messageID, Message request)
        {
            Message response = new Message();
            lock (m_world)
            {
                if (messageID == m_authenticateID)
                {
                    m_authenticated = request.GetString() == m_password;
                    response.AddString(m_authenticated ? "" : "Invalid password");
                }
                else if (!m_authenticated)
                {
                    throw new Exception("Not authenticated");
                }
                else if (!Answer(messageID, request, response))
                {
                    throw new Exception("Invalid message id " + messageID);
                }
            }
            return response;
        }

        /// <summary>Answers an authenticated request; false for an unknown message id</summary>
        protected abstract bool Answer(int messageID, Message request, Message response);

        public abstract void Disconnected();
    }

    public class ViewerHandler : PasswordProtectedHandler
    {
        private enum ViewerMessageIDs_e
        {
            eGetQueuedMessages = 1,
            eGetDynamicSimulationState = 2,
            eGetQueuedExplosions = 3,
            eAuthenticate = 4,
            eGetQueuedRobotLifetimeEvents = 5,
            eGetStaticSimulationState = 6,
        }

        private const int ENTERED = 0;
        private const int LEFT = 1;

        private ArrayList m_messages = new ArrayList();
        private ArrayList m_lifetimeEvents = new ArrayList();
        private ArrayList m_explosions = new ArrayList();

        public ViewerHandler(World world, string password)
            : base(world, password, (int)ViewerMessageIDs_e.eAuthenticate)
        {
            lock (m_world)
            {
                foreach (Robot robot in m_world.Robots.Values)
                {
                    if (robot.InSimulation)
                    {
                        RobotEntered(robot);
                    }
                }
                m_world.Viewers.Add(this);
            }
        }

        public void RobotEntered(Robot robot)
        {
            m_lifetimeEvents.Add(new object[] { robot, ENTERED });
        }

        public void RobotLeft(Robot robot)
        {
            m_lifetimeEvents.Add(new object[] { robot, LEFT });
        }

        public void AddMessage(string message)
        {
            m_messages.Add(message);
        }

        public void AddExplosion(double x, double y, int type)
        {
            m_explosions.Add(new object[] { x, y, type });
        }

        protected override bool Answer(int messageID, Message request, Message response)
        {
            switch ((ViewerMessageIDs_e)messageID)
            {
                case ViewerMessageIDs_e.eGetStaticSimulationState:
                    response.AddDouble(World.WIDTH);
                    response.AddDouble(World.HEIGHT);
                    break;
                case ViewerMessageIDs_e.eGetQueuedMessages:
                    response.AddInt(m_messages.Count);
                    foreach (string message in m_messages)
                    {
                        response.AddString(message);
                    }
                    m_messages.Clear();
                    break;
                case ViewerMessageIDs_e.eGetQueuedRobotLifetimeEvents:
                    response.AddInt(m_lifetimeEvents.Count);
                    foreach (object[] lifetimeEvent in m_lifetimeEvents)
                    {
                        Robot robot = (Robot)lifetimeEvent[0];
                        response.AddInt(robot.ID);
                        response.AddInt((int)lifetimeEvent[1]);
                        if ((int)lifetimeEvent[1] == ENTERED)
                        {
                            response.AddString(robot.Name);
                            response.AddString(robot.Owner);
                            response.AddInt(robot.Colour);
                            response.AddDouble(robot.SensorRange);
                            response.AddDouble(World.Radians(robot.SensorBeamWidth));
                            response.AddDouble(robot.BatteryCapacity);
                        }
                    }
                    m_lifetimeEvents.Clear();
                    break;
                case ViewerMessageIDs_e.eGetDynamicSimulationState:
                    ArrayList robots = new ArrayList();
                    foreach (Robot robot in m_world.Robots.Values)
                    {
                        if (robot.InSimulation)
                        {
                            robots.Add(robot);
                        }
                    }
                    response.AddInt(robots.Count);
                    foreach (Robot robot in robots)
                    {
                        response.AddInt(robot.ID);
                        response.AddDouble(robot.Health);
                        response.AddDouble(robot.X);
                        response.AddDouble(robot.Y);
                        response.AddDouble(robot.Orientation);
                        response.AddDouble(robot.SensorOrientation);
                        response.AddDouble(robot.BatteryCapacity);
                        response.AddDouble(robot.TurretOrientation);
                        response.AddInt(robot.Kills);
                    }
                    response.AddInt(m_world.Munitions.Count);
                    foreach (Munition munition in m_world.Munitions)
                    {
                        response.AddDouble(munition.X);
                        response.AddDouble(munition.Y);
                        response.AddDouble(munition.Orientation);
                    }
                    break;
                case ViewerMessageIDs_e.eGetQueuedExplosions:
                    response.AddInt(m_explosions.Count);
                    foreach (object[] explosion in m_explosions)
                    {
                        response.AddDouble((double)explosion[0]);
                        response.AddDouble((double)explosion[1]);
                        response.AddInt((int)explosion[2]);
                    }
                    m_explosions.Clear();
                    break;
                default:
                    return false;
            }
            return true;
        }

        public override void Disconnected()
        {
            lock (m_world)
            {
                m_world.Viewers.Remove(this);
            }
        }
    }

    public class AdminHandler : PasswordProtectedHandler
    {
        private enum AdminMessageIDs_e
        {
            eAuthenticate = 1,
            eGetSimulationMode,
            eSetSimulationMode,
            eGetQueuedRobotLifetimeEvents,
            eGetRobotDetails,
            eGetRobotHealth
        }

        private const int CREATED = 0;
        private const int LEFT = 1;

        private ArrayList m_lifetimeEvents = new ArrayList();

        public AdminHandler(World world, string password)
            : base(world, password, (int)AdminMessageIDs_e.eAuthenticate)
        {
            lock (m_world)
            {
                m_world.Admins.Add(this);
            }
        }

        public void RobotCreated(Robot robot)
        {
            m_lifetimeEvents.Add(new int[] { robot.ID, CREATED });
        }

        public void RobotLeft(Robot robot)
        {
            m_lifetimeEvents.Add(new int[] { robot.ID, LEFT });
        }

        protected override bool Answer(int messageID, Message request, Message response)
        {
            switch ((AdminMessageIDs_e)messageID)
            {
                case AdminMessageIDs_e.eGetSimulationMode:
                    response.AddInt(m_world.SimulationMode);
                    break;
                case AdminMessageIDs_e.eSetSimulationMode:
                    m_world.SimulationMode = request.GetInt();
                    break;
                case AdminMessageIDs_e.eGetQueuedRobotLifetimeEvents:
                    response.AddInt(m_lifetimeEvents.Count);
                    foreach (int[] lifetimeEvent in m_lifetimeEvents)
                    {
                        response.AddInt(lifetimeEvent[0]);
                        response.AddInt(lifetimeEvent[1]);
                    }
                    m_lifetimeEvents.Clear();
                    break;
                case AdminMessageIDs_e.eGetRobotDetails:
                    Robot robot = GetRobot(request.GetInt());
                    response.AddString(robot.Name);
                    response.AddString(robot.Owner);
                    break;
                case AdminMessageIDs_e.eGetRobotHealth:
                    response.AddDouble(GetRobot(request.GetInt()).Health);
                    break;
                default:
                    return false;
            }
            return true;
        }

        public override void Disconnected()
        {
            lock (m_world)
            {
                m_world.Admins.Remove(this);
            }
        }

        private Robot GetRobot(int id)
        {
            Robot robot = m_world.Robots[id] as Robot;
            if (robot == null)
            {
                throw new Exception("Unknown robot ID " + id);
            }
            return robot;
        }
    }
}

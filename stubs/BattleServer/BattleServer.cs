/*
 * STAND-IN for the battle server, which is not part of this project: a plain console program that
 * robots (Controller), the Battle Viewer (Viewer) and the Battle Server Administrator
 * (Administrator) connect to. Usage: BattleServer.exe [port] [password]; port 9386 by default,
 * password empty by default. It answers each client's requests from its World, and mirrors the
 * message ids that each client library defines.
 */
using System;
using System.Collections;
using System.Threading;
using CommsNet;
using EquipmentDesigner;

namespace BattleServer
{
    public class Program
    {
        public static int DEFAULT_PORT = 9386;

        static void Main(string[] args)
        {
            try
            {
                int port = args.Length > 0 ? int.Parse(args[0]) : DEFAULT_PORT;
                Server server = new Server(args.Length > 1 ? args[1] : "");
                server.Start(port);
                Console.WriteLine("Battle server stand-in listening on port {0}", port);
                Thread.Sleep(Timeout.Infinite);
            }
            catch (Exception e)
            {
                Console.WriteLine("An exception occurred: {0}", e.Message);
                Environment.Exit(1);
            }
        }
    }

    public class Server : CommsNet.Server
    {
        public readonly World World = new World();
        private string m_password;

        public Server(string password)
        {
            m_password = password;
        }

        public override ClientHandler HandleConnection(ClientInfo clientInfo)
        {
            if (clientInfo.m_name == "Controller" && clientInfo.m_version == 1)
            {
                return new ControllerHandler(World);
            }
            if (clientInfo.m_name == "Viewer" && clientInfo.m_version == 3)
            {
                return new ViewerHandler(World, m_password);
            }
            if (clientInfo.m_name == "Administrator" && clientInfo.m_version == 1)
            {
                return new AdminHandler(World, m_password);
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            World.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Answers one robot's controller</summary>
    public class ControllerHandler : ClientHandler
    {
        // Mirrors ControllerNet.Controller's message ids
        private enum ControllerMessageIDs_e
        {
            eGetPlayingFieldSize = 1,
            eCreateRobot,
            eSetName,
            eSetOwner,
            eSetColour,
            eGetMoney,
            ePurchaseEngine,
            ePurchaseSensor,
            ePurchaseBattery,
            ePurchaseTurret,
            ePurchaseWeapon,
            ePurchaseSolarPanel,
            eEnterSimulation,
            eGetPosition,
            eGetOrientation,
            eGetSensedRobots,
            eSetDesiredOrientation,
            eSetThrottle,
            eSetDesiredSensorOrientation,
            eGetSensorOrientation,
            eGetWeaponCharge,
            eFireWeapon,
            eGetNumKills,
            eTaunt,
            eGetHealth,
            eGetKiller
        }

        private World m_world;
        private Robot m_robot;

        public ControllerHandler(World world)
        {
            m_world = world;
        }

        public Message HandleMessage(int messageID, Message request)
        {
            Message response = new Message();
            ControllerMessageIDs_e id = (ControllerMessageIDs_e)messageID;
            lock (m_world)
            {
                if (id == ControllerMessageIDs_e.eGetPlayingFieldSize)
                {
                    response.AddDouble(World.WIDTH);
                    response.AddDouble(World.HEIGHT);
                    return response;
                }
                if (id == ControllerMessageIDs_e.eCreateRobot)
                {
                    m_robot = m_world.CreateRobot();
                    response.AddInt(m_robot.ID);
                    return response;
                }
                if (m_robot == null)
                {
                    throw new Exception("No robot created");
                }
                if (m_robot.Destroyed && id != ControllerMessageIDs_e.eGetHealth &&
                    id != ControllerMessageIDs_e.eGetKiller && id != ControllerMessageIDs_e.eTaunt)
                {
                    throw new Exception("Robot destroyed");
                }
                Robot robot = m_robot;
                Config config = m_world.Config;
                switch (id)
                {
                    case ControllerMessageIDs_e.eSetName:
                        robot.Name = request.GetString();
                        break;
                    case ControllerMessageIDs_e.eSetOwner:
                        robot.Owner = request.GetString();
                        break;
                    case ControllerMessageIDs_e.eSetColour:
                        int red = request.GetInt();
                        int green = request.GetInt();
                        robot.Colour = (red << 16) | (green << 8) | request.GetInt();
                        break;
                    case ControllerMessageIDs_e.eGetMoney:
                        response.AddInt(robot.Money);
                        break;
                    case ControllerMessageIDs_e.ePurchaseEngine:
                        double topSpeed = request.GetDouble();
                        double turningSpeed = request.GetDouble();
                        Purchase("Engine", new Config.Parameter[] { config.Engine.TopSpeed, config.Engine.TurningSpeed },
                            topSpeed, turningSpeed);
                        robot.TopSpeed = topSpeed;
                        robot.TurningSpeed = turningSpeed;
                        break;
                    case ControllerMessageIDs_e.ePurchaseSensor:
                        double range = request.GetDouble();
                        double beamWidth = request.GetDouble();
                        double sensorTurningSpeed = request.GetDouble();
                        Purchase("Sensor", new Config.Parameter[] { config.Sensor.Range, config.Sensor.BeamWidth, config.Sensor.TurningSpeed },
                            range, beamWidth, sensorTurningSpeed);
                        robot.SensorRange = range;
                        robot.SensorBeamWidth = beamWidth;
                        robot.SensorTurningSpeed = sensorTurningSpeed;
                        break;
                    case ControllerMessageIDs_e.ePurchaseBattery:
                        double capacity = request.GetDouble();
                        Purchase("Battery", new Config.Parameter[] { config.Battery.Capacity }, capacity);
                        robot.BatteryCapacity = capacity;
                        break;
                    case ControllerMessageIDs_e.ePurchaseTurret:
                        double movementRange = request.GetDouble();
                        double turretTurningSpeed = request.GetDouble();
                        Purchase("Turret", new Config.Parameter[] { config.Turret.MovementRange, config.Turret.TurningSpeed },
                            movementRange, turretTurningSpeed);
                        break;
                    case ControllerMessageIDs_e.ePurchaseWeapon:
                        double chargeTime = request.GetDouble();
                        double energyUsage = request.GetDouble();
                        double damage = request.GetDouble();
                        double munitionSpeed = request.GetDouble();
                        Purchase("Weapon", new Config.Parameter[] { config.Weapon.ChargeTime, config.Weapon.EnergyUsage, config.Weapon.Damage, config.Weapon.MunitionSpeed },
                            chargeTime, energyUsage, damage, munitionSpeed);
                        robot.ChargeTime = chargeTime;
                        robot.Damage = damage;
                        robot.MunitionSpeed = munitionSpeed;
                        break;
                    case ControllerMessageIDs_e.ePurchaseSolarPanel:
                        double efficiency = request.GetDouble();
                        Purchase("Solar panel", new Config.Parameter[] { config.SolarPanel.Efficiency }, efficiency);
                        break;
                    case ControllerMessageIDs_e.eEnterSimulation:
                        m_world.EnterSimulation(robot);
                        break;
                    case ControllerMessageIDs_e.eGetPosition:
                        response.AddDouble(robot.X);
                        response.AddDouble(robot.Y);
                        break;
                    case ControllerMessageIDs_e.eGetOrientation:
                        response.AddDouble(robot.Orientation);
                        break;
                    case ControllerMessageIDs_e.eGetSensedRobots:
                        ArrayList sensedRobots = m_world.GetSensedRobots(robot);
                        response.AddInt(sensedRobots.Count);
                        foreach (Robot other in sensedRobots)
                        {
                            response.AddInt(other.ID);
                            response.AddDouble(other.X);
                            response.AddDouble(other.Y);
                            response.AddDouble(other.Orientation);
                            response.AddString(other.Name);
                            response.AddString(other.Owner);
                        }
                        break;
                    case ControllerMessageIDs_e.eSetDesiredOrientation:
                        robot.DesiredOrientation = request.GetDouble();
                        break;
                    case ControllerMessageIDs_e.eSetThrottle:
                        robot.Throttle = Math.Max(-100.0, Math.Min(100.0, request.GetDouble()));
                        break;
                    case ControllerMessageIDs_e.eSetDesiredSensorOrientation:
                        robot.DesiredSensorOrientation = request.GetDouble();
                        break;
                    case ControllerMessageIDs_e.eGetSensorOrientation:
                        response.AddDouble(robot.SensorOrientation);
                        break;
                    case ControllerMessageIDs_e.eGetWeaponCharge:
                        response.AddDouble(robot.WeaponCharge);
                        break;
                    case ControllerMessageIDs_e.eFireWeapon:
                        m_world.FireWeapon(robot);
                        break;
                    case ControllerMessageIDs_e.eGetNumKills:
                        response.AddInt(robot.Kills);
                        break;
                    case ControllerMessageIDs_e.eTaunt:
                        m_world.Taunt(robot, request.GetString());
                        break;
                    case ControllerMessageIDs_e.eGetHealth:
                        response.AddDouble(robot.Health);
                        break;
                    case ControllerMessageIDs_e.eGetKiller:
                        response.AddInt(robot.Killer != null ? robot.Killer.ID : -1);
                        response.AddString(robot.Killer != null ? robot.Killer.Owner : "");
                        response.AddString(robot.Killer != null ? robot.Killer.Name : "");
                        break;
                    default:
                        throw new Exception("Invalid message id " + messageID);
                }
            }
            return response;
        }

        public void Disconnected()
        {
            lock (m_world)
            {
                if (m_robot != null)
                {
                    m_world.RemoveRobot(m_robot);
                }
            }
        }

        /// <summary>Charges the component's price as the Equipment Designer computes it, or refuses the purchase</summary>
        private void Purchase(string component, Config.Parameter[] parameters, params double[] values)
        {
            double cost = 0.0;
            for (int i = 0; i < parameters.Length; ++i)
            {
                double parameterCost;
                string error;
                if (!parameters[i].Evaluate(values[i], out parameterCost, out error))
                {
                    throw new Exception(component + " refused: " + error);
                }
                cost += parameterCost;
            }
            int price = Math.Max(0, (int)cost);
            if (price > m_robot.Money)
            {
                throw new Exception(component + " refused: costs $" + price + ", $" + m_robot.Money + " left");
            }
            m_robot.Money -= price;
        }
    }
}

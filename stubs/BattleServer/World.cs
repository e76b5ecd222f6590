/*
 * STAND-IN: a plain world for the battle server stand-in (the real battle server is not part of
 * this project). A fixed playing field centred on the origin, stepped on a timer: robots turn and
 * drive, sensors turn, weapons charge and munitions fly until they hit a robot or the field's edge.
 * No energy model and no collisions between robots.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using EquipmentDesigner;

namespace BattleServer
{
    public class Robot
    {
        public int ID;
        public string Name = "";
        public string Owner = "";
        public int Colour;
        public int Money = World.STARTING_MONEY;

        // Equipment, in the Equipment Designer's units (m, m/s, degrees, seconds)
        public double TopSpeed, TurningSpeed;
        public double SensorRange, SensorBeamWidth, SensorTurningSpeed;
        public double BatteryCapacity;
        public double ChargeTime, Damage, MunitionSpeed;

        // State; angles in radians
        public bool InSimulation, Destroyed;
        public double X, Y, Orientation, DesiredOrientation, Throttle;
        public double SensorOrientation, DesiredSensorOrientation, TurretOrientation;
        public double WeaponCharge;
        public double Health = 100.0;
        public int Kills;
        public Robot Killer;
    }

    public class Munition
    {
        public Robot Owner;
        public double X, Y, Orientation, Speed, Damage;
    }

    public class World : IDisposable
    {
        public const double WIDTH = 40.0;
        public const double HEIGHT = 30.0;
        public const int STARTING_MONEY = 1000;
        public const double HIT_DISTANCE = 0.5;
        public const int EXPLOSION_MUNITION = 1;
        public const int EXPLOSION_ROBOT = 2;

        public readonly Config Config = new Config();
        public readonly Hashtable Robots = new Hashtable();
        public readonly ArrayList Munitions = new ArrayList();
        public readonly ArrayList Viewers = new ArrayList();
        public readonly ArrayList Admins = new ArrayList();
        public int SimulationMode = 0;

        private int m_nextRobotID = 1;
        private Random m_random = new Random();
        private Stopwatch m_clock = Stopwatch.StartNew();
        private double m_lastStepTime = 0.0;
        private Timer m_timer;

        public World()
        {
            m_timer = new Timer(delegate(object state) { Step(); }, null, 20, 20);
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }

        public Robot CreateRobot()
        {
            Robot robot = new Robot();
            robot.ID = m_nextRobotID++;
            Robots[robot.ID] = robot;
            foreach (AdminHandler admin in Admins)
            {
                admin.RobotCreated(robot);
            }
            return robot;
        }

        public void EnterSimulation(Robot robot)
        {
            robot.X = (m_random.NextDouble() - 0.5) * (WIDTH - 4.0);
            robot.Y = (m_random.NextDouble() - 0.5) * (HEIGHT - 4.0);
            robot.Orientation = Normalise(m_random.NextDouble() * 2.0 * Math.PI);
            robot.DesiredOrientation = robot.Orientation;
            robot.InSimulation = true;
            foreach (ViewerHandler viewer in Viewers)
            {
                viewer.RobotEntered(robot);
            }
        }

        /// <summary>The robot's controller has gone: it leaves the world</summary>
        public void RemoveRobot(Robot robot)
        {
            Robots.Remove(robot.ID);
            if (robot.InSimulation)
            {
                robot.InSimulation = false;
                foreach (ViewerHandler viewer in Viewers)
                {
                    viewer.RobotLeft(robot);
                }
            }
            if (!robot.Destroyed)
            {
                foreach (AdminHandler admin in Admins)
                {
                    admin.RobotLeft(robot);
                }
            }
        }

        public void Taunt(Robot robot, string text)
        {
            foreach (ViewerHandler viewer in Viewers)
            {
                viewer.AddMessage(robot.Name + ": " + text);
            }
        }

        public void FireWeapon(Robot robot)
        {
            if (robot.WeaponCharge < 100.0)
            {
                return;
            }
            robot.WeaponCharge = 0.0;
            Munition munition = new Munition();
            munition.Owner = robot;
            munition.X = robot.X;
            munition.Y = robot.Y;
            munition.Orientation = Normalise(robot.Orientation + robot.TurretOrientation);
            munition.Speed = robot.MunitionSpeed;
            munition.Damage = robot.Damage;
            Munitions.Add(munition);
        }

        /// <summary>The other robots in the robot's sensor range and beam, nearest first</summary>
        public ArrayList GetSensedRobots(Robot robot)
        {
            ArrayList sensed = new ArrayList();
            foreach (Robot other in Robots.Values)
            {
                double dx = other.X - robot.X;
                double dy = other.Y - robot.Y;
                double distance = Math.Sqrt(dx * dx + dy * dy);
                double offBeam = Math.Abs(Normalise(Math.Atan2(dy, dx) - robot.Orientation - robot.SensorOrientation));
                if (other != robot && other.InSimulation && distance <= robot.SensorRange &&
                    offBeam <= Radians(robot.SensorBeamWidth) / 2.0)
                {
                    sensed.Add(other);
                }
            }
            sensed.Sort(new NearestFirst(robot));
            return sensed;
        }

        public void Step()
        {
            lock (this)
            {
                double now = m_clock.Elapsed.TotalSeconds;
                double dt = now - m_lastStepTime;
                m_lastStepTime = now;

                foreach (Robot robot in Robots.Values)
                {
                    if (!robot.InSimulation)
                    {
                        continue;
                    }
                    robot.Orientation = Approach(robot.Orientation, robot.DesiredOrientation, Radians(robot.TurningSpeed) * dt);
                    double speed = robot.Throttle / 100.0 * robot.TopSpeed;
                    robot.X = Clamp(robot.X + Math.Cos(robot.Orientation) * speed * dt, WIDTH);
                    robot.Y = Clamp(robot.Y + Math.Sin(robot.Orientation) * speed * dt, HEIGHT);
                    robot.SensorOrientation = Approach(robot.SensorOrientation, robot.DesiredSensorOrientation, Radians(robot.SensorTurningSpeed) * dt);
                    if (robot.ChargeTime > 0.0)
                    {
                        robot.WeaponCharge = Math.Min(100.0, robot.WeaponCharge + 100.0 * dt / robot.ChargeTime);
                    }
                }

                foreach (Munition munition in Munitions.ToArray())
                {
                    StepMunition(munition, dt);
                }
            }
        }

        private void StepMunition(Munition munition, double dt)
        {
            double endX = munition.X + Math.Cos(munition.Orientation) * munition.Speed * dt;
            double endY = munition.Y + Math.Sin(munition.Orientation) * munition.Speed * dt;
            foreach (Robot robot in Robots.Values)
            {
                if (robot != munition.Owner && robot.InSimulation &&
                    DistanceToSegment(robot.X, robot.Y, munition.X, munition.Y, endX, endY) <= HIT_DISTANCE)
                {
                    Munitions.Remove(munition);
                    AddExplosion(robot.X, robot.Y, EXPLOSION_MUNITION);
                    robot.Health = Math.Max(0.0, robot.Health - munition.Damage);
                    if (robot.Health <= 0.0)
                    {
                        Destroy(robot, munition.Owner);
                    }
                    return;
                }
            }
            if (Math.Abs(endX) > WIDTH / 2.0 || Math.Abs(endY) > HEIGHT / 2.0)
            {
                Munitions.Remove(munition);
                AddExplosion(Clamp(endX, WIDTH), Clamp(endY, HEIGHT), EXPLOSION_MUNITION);
                return;
            }
            munition.X = endX;
            munition.Y = endY;
        }

        private void Destroy(Robot robot, Robot killer)
        {
            robot.Destroyed = true;
            robot.InSimulation = false;
            robot.Killer = killer;
            killer.Kills++;
            AddExplosion(robot.X, robot.Y, EXPLOSION_ROBOT);
            foreach (ViewerHandler viewer in Viewers)
            {
                viewer.RobotLeft(robot);
            }
            foreach (AdminHandler admin in Admins)
            {
                admin.RobotLeft(robot);
            }
        }

        private void AddExplosion(double x, double y, int type)
        {
            foreach (ViewerHandler viewer in Viewers)
            {
                viewer.AddExplosion(x, y, type);
            }
        }

        public static double Radians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        /// <summary>The angle in [-pi, pi)</summary>
        public static double Normalise(double angle)
        {
            angle = Math.IEEERemainder(angle, 2.0 * Math.PI);
            return angle >= Math.PI ? angle - 2.0 * Math.PI : angle;
        }

        private static double Approach(double current, double desired, double maximumStep)
        {
            double difference = Normalise(desired - current);
            if (Math.Abs(difference) <= maximumStep)
            {
                return Normalise(desired);
            }
            return Normalise(current + Math.Sign(difference) * maximumStep);
        }

        private static double Clamp(double value, double size)
        {
            return Math.Max(-size / 2.0, Math.Min(size / 2.0, value));
        }

        private static double DistanceToSegment(double x, double y, double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1;
            double dy = y2 - y1;
            double lengthSquared = dx * dx + dy * dy;
            double t = lengthSquared > 0.0 ? Math.Max(0.0, Math.Min(1.0, ((x - x1) * dx + (y - y1) * dy) / lengthSquared)) : 0.0;
            double px = x1 + t * dx - x;
            double py = y1 + t * dy - y;
            return Math.Sqrt(px * px + py * py);
        }

        private class NearestFirst : IComparer
        {
            private Robot m_robot;

            public NearestFirst(Robot robot)
            {
                m_robot = robot;
            }

            public int Compare(object a, object b)
            {
                return Distance((Robot)a).CompareTo(Distance((Robot)b));
            }

            private double Distance(Robot other)
            {
                return Math.Sqrt((other.X - m_robot.X) * (other.X - m_robot.X) + (other.Y - m_robot.Y) * (other.Y - m_robot.Y));
            }
        }
    }
}

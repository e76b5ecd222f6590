using System;
using System.Collections;
using System.Threading;
using ControllerNet; // Using the controller namespace
using VecNet; // Using the vector namespace

namespace CooperativeRobotsNet
{
    class CooperativeRobots
    {
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Console.WriteLine("Cooperative Robots Sample\n");

                // Handle command line arguments
                string serverName = "localhost";
                if (args.Length % 2 != 0)
                {
                    throw new Exception("Expected an even number of arguments");
                }
                for (int counter = 0; counter < args.Length; counter += 2)
                {
                    if (args[counter] == "/s")
                    {
                        serverName = args[counter + 1];
                    }
                    else
                    {
                        throw new Exception("Invalid argument " + args[counter]);
                    }
                }

                Console.WriteLine("Use ctrl+C to stop\n");

                Robots robots = new Robots(serverName);

                robots.Run();

                Console.WriteLine("\nDone\n");
            }
            catch (Exception e)
            {
                Console.WriteLine("An exception occurred: {0}", e.Message);
            }
        }

        private class Robots
        {
            public Robots(string serverName)
            {
                m_serverName = serverName;
                m_followerRobotID = -1;
                m_leaderEnemyPositionSet = false;
            }

            public void Run()
            {
                // Create the two threads
                Thread leaderThread = new Thread(new ThreadStart(Leader));
                Thread followerThread = new Thread(new ThreadStart(Follower));
                // Start the two threads
                leaderThread.Start();
                Thread.Sleep(100); // Give the leader robot the chance to be created first.
                followerThread.Start();
                // Wait for the robot threads to complete
                leaderThread.Join();
                followerThread.Join();
            }

            private void Leader()
            {
                try
                {
                    Console.WriteLine("Leader thread started\n");

                    // Create a local instance of my robot controller - this is a connection
                    // to the remote controller.
                    // NOTE: first make sure that the remote server is running
                    Controller controller = new Controller();

                    // Connect to the server - this starts a connection to the remote server
                    controller.Connect(m_serverName, Controller.DEFAULT_PORT);

                    // Get the playing field limits
                    double maxX = 75;
                    double maxY = 75;
                    controller.GetPlayingFieldSize(out maxX, out maxY);

                    // Create my robot
                    int robotID = controller.CreateRobot();
                    Console.WriteLine("Leader Robot ID is {0}", robotID);

                    // Set my robot's various attributes, etc
                    controller.SetName("Leader Robot C#");
                    controller.SetOwner("Player One");
                    controller.SetColour(0, 100, 100); // Cyan

                    // Handle purchasing equipment
                    Console.WriteLine("Leader Robot has ${0} to spend on equipment", controller.GetMoney());
                    controller.PurchaseEngine(3.0, 75);
                    controller.PurchaseSensor(10, 60, 60);
                    controller.PurchaseBattery(50);
                    controller.PurchaseTurret(0, 0);
                    controller.PurchaseWeapon(1.3, 4.0, 2.0, 4.5);
                    controller.PurchaseSolarPanel(1.5);
                    Console.WriteLine("Leader Robot has ${0} remaining after purchasing equipment", controller.GetMoney());

                    // Start the simulation
                    controller.EnterSimulation();

                    // Our logic for the leader robot
                    Vec targetPosition = controller.GetPosition(); // This should be the same as the start, so we don't move initially
                    DateTime lastTargetChangeTime = DateTime.Now;
                    while (true) // Exits with an exception
                    {
                        // Get current robot status
                        Vec currentPosition = controller.GetPosition();
                        double currentOrientation = controller.GetOrientation();

                        // Determine if we have sensed an 'enemy' robot and handle it appropriately
                        ArrayList sensedRobots = controller.GetSensedRobots();
                        if (sensedRobots.Count > 0 && (sensedRobots[0] as SensedRobot).m_RobotID == GetFollowerRobotID())
                        {
                            // Ignore our follower robot.
                            sensedRobots.RemoveAt(0);
                        }
                        if (sensedRobots.Count == 0)
                        {
                            // If there are no other robots within sensor range, head to a random target position in the playing field
                            ClearLeaderEnemyPosition();

                            double distance = (targetPosition - currentPosition).Length();
                            if (distance < 1.0 || (DateTime.Now - lastTargetChangeTime).TotalSeconds > 10.0)
                            {
                                // Try to avoid the playing field edges
                                targetPosition.x = RandomBetween(-(0.5 * maxX - 2.0), 0.5 * maxX - 2.0);
                                targetPosition.y = RandomBetween(-(0.5 * maxY - 2.0), 0.5 * maxY - 2.0);
                                Console.WriteLine("New leader target position is {0:f1}, {1:f1}", targetPosition.x, targetPosition.y);
                                distance = (targetPosition - currentPosition).Length();
                                lastTargetChangeTime = DateTime.Now;
                            }

                            // Head towards the target position
                            double angle = (targetPosition - currentPosition).GetAngle();
                            controller.SetDesiredOrientation(angle);

                            double angularDifference = angle - currentOrientation;
                            if (angularDifference < -Math.PI)
                            {
                                angularDifference += 2 * Math.PI;
                            }
                            else if (angularDifference >= Math.PI)
                            {
                                angularDifference -= 2 * Math.PI;
                            }
                            if (Math.Abs(angularDifference) < 5.0 * Math.PI / 180.0)
                            {
                                controller.SetThrottle(100);
                            }
                            else
                            {
                                controller.SetThrottle(0);
                            }

                            // Keep a rolling sensor scan - just doing this can generate sensed robots in the next action timestep
                            controller.SetDesiredSensorOrientation(controller.GetSensorOrientation() + Math.PI / 2.0);
                        }
                        else
                        {
                            // There are other robots within sensor range, take aim at the closest one

                            SensedRobot sensedRobot = sensedRobots[0] as SensedRobot;

                            // Cooperation code - broadcast the position of our enemy to our follower robot
                            SetLeaderEnemyPosition(sensedRobot.m_Position);

                            // Offensive code - weaponry etc
                            Vec toTarget =  sensedRobot.m_Position - currentPosition;
                            double angle = toTarget.GetAngle();
                            controller.SetDesiredOrientation(angle);

                            double angularDifference = angle - currentOrientation;
                            if (angularDifference < -Math.PI)
                            {
                                angularDifference += 2 * Math.PI;
                            }
                            else if (angularDifference >= Math.PI)
                            {
                                angularDifference -= 2 * Math.PI;
                            }
                            if (Math.Abs(angularDifference) < 5.0 * Math.PI / 180.0)
                            {
                                // Our turret is pointed towards the enemy, so control our range to get into range
                                const double minRange = 5.0;
                                const double maxRange = 6.0;
                                double range = Math.Abs(toTarget.Length());
                                if (range < minRange)
                                {
                                    // Too close, move backwards
                                    controller.SetThrottle(-100);
                                }
                                else if (range < maxRange)
                                {
                                    // In range, stop
                                    controller.SetThrottle(0);
                                }
                                else
                                {
                                    // Too far away, move towards
                                    controller.SetThrottle(100);
                                }

                                // Managing weapons - fire if in our max range and if sufficiently charged
                                if (range < maxRange && controller.GetWeaponCharge() >= 100)
                                {
                                    controller.FireWeapon();
                                }
                            }
                            else
                            {
                                // Our turret is not pointed at the enemy, so wait until it is
                                controller.SetThrottle(0);
                            }

                            // Sensor control - try to track onto the enemy robot so we get regular updates on its position
                            controller.SetDesiredSensorOrientation(angle - currentOrientation);
                        }
                    }
                }
                catch (Exception e)
                {
                    // An error occurred - if the connection is working there will be an error message from the remote
                    // controller included.
                    Console.WriteLine("An exception occurred with the leader: {0}", e.Message);
                    ClearLeaderEnemyPosition();
                }
            }

            private void Follower()
            {
                try
                {
                    Console.WriteLine("Follower thread started\n");

                    // Create a local instance of my robot controller - this is a connection
                    // to the remote controller.
                    // NOTE: first make sure that the remote server is running
                    Controller controller = new Controller();

                    // Connect to the server - this starts a connection to the remote server
                    controller.Connect(m_serverName, Controller.DEFAULT_PORT);

                    // Get the playing field limits
                    double maxX = 75;
                    double maxY = 75;
                    controller.GetPlayingFieldSize(out maxX, out maxY);

                    // Create my robot
                    int robotID = controller.CreateRobot();
                    Console.WriteLine("Follower Robot ID is {0}", robotID);
                    SetFollowerRobotID(robotID);

                    // Set my robot's various attributes, etc
                    controller.SetName("Follower Robot C#");
                    controller.SetOwner("Player One");
                    controller.SetColour(0, 100, 100); // Cyan

                    // Handle purchasing equipment
                    Console.WriteLine("Follower Robot has ${0} to spend on equipment", controller.GetMoney());
                    controller.PurchaseEngine(3.0, 75);
                    controller.PurchaseSensor(10, 60, 60);
                    controller.PurchaseBattery(50);
                    controller.PurchaseTurret(0, 0);
                    controller.PurchaseWeapon(1.3, 4.0, 2.0, 4.5);
                    controller.PurchaseSolarPanel(1.5);
                    Console.WriteLine("Follower Robot has ${0} remaining after purchasing equipment", controller.GetMoney());

                    // Start the simulation
                    controller.EnterSimulation();

                    // Our logic for the follower robot
                    Vec targetPosition = controller.GetPosition(); // This should be the same as the start, so we don't move initially
                    DateTime lastTargetChangeTime = DateTime.Now;
                    while (true) // Exits with an exception
                    {
                        // Get current robot status
                        Vec currentPosition = controller.GetPosition();
                        double currentOrientation = controller.GetOrientation();

                        bool leaderEnemyPositionSet; // Tells us if the leader has an enemy in its sensor range
                        Vec leaderEnemyPosition;
                        leaderEnemyPositionSet = GetLeaderEnemyPosition(out leaderEnemyPosition);

                        if (!leaderEnemyPositionSet)
                        {
                            // If there are no other robots within sensor range, head to a random target position in the playing field
                            double distance = (targetPosition - currentPosition).Length();
                            if (distance < 1.0 || (DateTime.Now - lastTargetChangeTime).TotalSeconds > 10.0)
                            {
                                // Try to avoid the playing field edges
                                targetPosition.x = RandomBetween(-(0.5 * maxX - 2.0), 0.5 * maxX - 2.0);
                                targetPosition.y = RandomBetween(-(0.5 * maxY - 2.0), 0.5 * maxY - 2.0);
                                Console.WriteLine("New leader target position is {0:f1}, {1:f1}", targetPosition.x, targetPosition.y);
                                distance = (targetPosition - currentPosition).Length();
                                lastTargetChangeTime = DateTime.Now;
                            }

                            // Head towards the target position
                            double angle = (targetPosition - currentPosition).GetAngle();
                            controller.SetDesiredOrientation(angle);

                            double angularDifference = angle - currentOrientation;
                            if (angularDifference < -Math.PI)
                            {
                                angularDifference += 2 * Math.PI;
                            }
                            else if (angularDifference >= Math.PI)
                            {
                                angularDifference -= 2 * Math.PI;
                            }
                            if (Math.Abs(angularDifference) < 5.0 * Math.PI / 180.0)
                            {
                                controller.SetThrottle(100);
                            }
                            else
                            {
                                controller.SetThrottle(0);
                            }
                        }
                        else
                        {
                            // go after the leader's enemy

                            // Offensive code - weaponry etc
                            Vec toTarget = leaderEnemyPosition - currentPosition;
                            double angle = toTarget.GetAngle();
                            controller.SetDesiredOrientation(angle);

                            double angularDifference = angle - currentOrientation;
                            if (angularDifference < -Math.PI)
                            {
                                angularDifference += 2 * Math.PI;
                            }
                            else if (angularDifference >= Math.PI)
                            {
                                angularDifference -= 2 * Math.PI;
                            }
                            if (Math.Abs(angularDifference) < 5.0 * Math.PI / 180.0)
                            {
                                // Our turret is pointed towards the enemy, so control our range to get into range
                                const double minRange = 5.0;
                                const double maxRange = 6.0;
                                double range = Math.Abs(toTarget.Length());
                                if (range < minRange)
                                {
                                    // Too close, move backwards
                                    controller.SetThrottle(-100);
                                }
                                else if (range < maxRange)
                                {
                                    // In range, stop
                                    controller.SetThrottle(0);
                                }
                                else
                                {
                                    // Too far away, move towards
                                    controller.SetThrottle(100);
                                }

                                // Managing weapons - fire if in our max range and if sufficiently charged
                                if (range < maxRange)
                                {
                                    if (controller.GetWeaponCharge() >= 100)
                                    {
                                        controller.FireWeapon();
                                    }
                                }
                            }
                            else
                            {
                                // Our turret is not pointed at the enemy, so wait until it is
                                controller.SetThrottle(0);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // An error occurred - if the connection is working there will be an error message from the remote
                    // controller included.
                    Console.WriteLine("An exception occurred with the follower: {0}", e.Message);
                }
            }

            private int GetFollowerRobotID()
            {
                lock (this)
                {
                    return m_followerRobotID;
                }
            }

            private void SetFollowerRobotID(int followerRobotID)
            {
                lock (this)
                {
                    m_followerRobotID = followerRobotID;
                }
            }

            private void SetLeaderEnemyPosition(Vec leaderEnemyPosition)
            {
                lock (this)
                {
                    m_leaderEnemyPosition = leaderEnemyPosition;
                    m_leaderEnemyPositionSet = true;
                }
            }

            private void ClearLeaderEnemyPosition()
            {
                lock (this)
                {
                    m_leaderEnemyPositionSet = false;
                }
            }

            private bool GetLeaderEnemyPosition(out Vec leaderEnemyPosition)
            {
                bool positionSet;
                lock (this)
                {
                    leaderEnemyPosition = m_leaderEnemyPosition;
                    positionSet = m_leaderEnemyPositionSet;
                }
                return positionSet; // outside the lock for maximum performance
            }

            private double RandomBetween(double lowerBound, double upperBound)
            {
                double randomNumber;
                lock (m_random)
                {
                    randomNumber = lowerBound + m_random.NextDouble() * (upperBound - lowerBound);
                }
                return randomNumber;
            }

            private string m_serverName;
            private int m_followerRobotID;
            private Vec m_leaderEnemyPosition;
            private bool m_leaderEnemyPositionSet;
            private Random m_random = new Random(); // For wandering around
        }
    }
}

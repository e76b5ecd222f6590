/*
 * Plays a short battle against a BattleServer on a free port. One robot buys equipment within its
 * money, enters the world, turns toward a second robot and drives at it until the target is
 * sensed. It then fires at full charge until the target is destroyed. The test then checks the
 * kill count, the killer's name and owner, and the calls a destroyed robot refuses. A second test
 * runs the two sample programs' Main with bad arguments and checks what they print. Connect is
 * shared with ViewerTests.
 */
extern alias stand_in;
using System;
using System.Collections;
using ControllerNet;
using VecNet;
using Xunit;
using BattleServer = stand_in::BattleServer;

namespace Tests
{
    public class RobotTests
    {
        /// <summary>
        /// Connects, creates a robot and names it. The owner is the name plus " owner", which the
        /// killer check below relies on.
        /// </summary>
        internal static Controller Connect(int port, string name)
        {
            Controller controller = new Controller();
            controller.Connect("localhost", port);
            controller.CreateRobot();
            controller.SetName(name);
            controller.SetOwner(name + " owner");
            return controller;
        }

        private static double Distance(Vec a, Vec b)
        {
            return (a - b).Length();
        }

        [Fact]
        public void ARobotBuysEntersHuntsAndDestroysAnother()
        {
            int port = TestSupport.FreePort();
            // Started with an empty password; robot controllers here never authenticate.
            using (BattleServer.Server server = new BattleServer.Server(""))
            {
                server.Start(port);
                Controller hunter = Connect(port, "Hunter");
                Controller target = Connect(port, "Target");
                double width, height;
                hunter.GetPlayingFieldSize(out width, out height);
                // The server's field is 40 x 30.
                Assert.Equal(40.0, width);
                Assert.Equal(30.0, height);

                Assert.Equal(1000, hunter.GetMoney());
                // A top speed of 100 is refused with the limit of 10 in the message.
                Exception refused = Assert.Throws<Exception>(() => hunter.PurchaseEngine(100.0, 90.0));
                Assert.Contains("Max 10", refused.Message);
                hunter.PurchaseEngine(5.0, 90.0);
                hunter.PurchaseSensor(15.0, 10.0, 0.0);
                hunter.PurchaseWeapon(0.5, 20.0, 10.0, 20.0);
                // Engine 290, sensor 160 and weapon 500 cost 950, leaving 1000 - 950 = 50.
                Assert.Equal(1000 - 290 - 160 - 500, hunter.GetMoney());
                // The refusal names the remaining money.
                refused = Assert.Throws<Exception>(() => hunter.PurchaseBattery(100.0));
                Assert.Contains("$50 left", refused.Message);
                // A refused purchase leaves the money unchanged.
                Assert.Equal(50, hunter.GetMoney());

                hunter.EnterSimulation();
                target.EnterSimulation();
                Vec targetPosition = target.GetPosition();

                // Turn toward the target, then drive at it until it is in sensor range
                double bearing = (targetPosition - hunter.GetPosition()).GetAngle();
                // Turns to the bearing from the hunter to the target's position on entry; the
                // target never moves.
                hunter.SetDesiredOrientation(bearing);
                // Waits until the reported orientation is within 1e-6 of the bearing, so the turn
                // must finish before throttle is applied.
                TestSupport.WaitUntil(() => Math.Abs(hunter.GetOrientation() - bearing) < 1e-6);
                Vec start = hunter.GetPosition();
                hunter.SetThrottle(100.0);
                // The first wait shows the robot is moving. The second waits until it is within 8
                // units, inside the 15-unit sensor range just bought.
                TestSupport.WaitUntil(() => Distance(hunter.GetPosition(), start) > 0.2);
                TestSupport.WaitUntil(() => Distance(hunter.GetPosition(), targetPosition) < 8.0);
                hunter.SetThrottle(0.0);

                ArrayList sensed = hunter.GetSensedRobots();
                Assert.Single(sensed);
                Assert.Equal("Target", ((SensedRobot)sensed[0]).m_Name);
                // The target bought no sensor, so it senses nothing.
                Assert.Empty(target.GetSensedRobots());

                // Fire at every full charge until the target is destroyed
                TestSupport.WaitUntil(() =>
                {
                    // Fires only at full charge, with a 30-second limit for the whole fight.
                    if (hunter.GetWeaponCharge() >= 100.0)
                    {
                        hunter.FireWeapon();
                    }
                    return target.GetHealth() <= 0.0;
                }, 30.0);
                Assert.Equal(1, hunter.GetNumKills());
                int killerId;
                string killerOwner, killerName;
                target.GetKiller(out killerId, out killerOwner, out killerName);
                Assert.Equal("Hunter", killerName);
                Assert.Equal("Hunter owner", killerOwner);
                // Once destroyed, robot queries throw "Robot destroyed".
                Exception destroyed = Assert.Throws<Exception>(() => target.GetPosition());
                Assert.Equal("Robot destroyed", destroyed.Message);
                // A taunt from the destroyed robot does not throw.
                target.Taunt("I'll be back");
                hunter.Dispose();
                target.Dispose();
            }
        }

        [Fact]
        public void TheSamplesRejectBadArguments()
        {
            // Both samples are looked up by assembly-qualified name. If an assembly cannot be
            // found, GetType returns null and RunMain fails.
            Type simpleRobot = Type.GetType("SimpleRobotNet.SimpleRobot, SimpleRobotNet");
            Type cooperativeRobots = Type.GetType("CooperativeRobotsNet.CooperativeRobots, CooperativeRobotsNet");
            // A lone "/s" is an odd count of arguments; "/x 1" is a valid pair with an unknown
            // switch.
            Assert.Contains("Expected an even number of arguments", TestSupport.RunMain(simpleRobot, "/s"));
            Assert.Contains("Invalid argument /x", TestSupport.RunMain(simpleRobot, "/x", "1"));
            Assert.Contains("Expected an even number of arguments", TestSupport.RunMain(cooperativeRobots, "/s", "localhost", "/d"));
            Assert.Contains("Invalid argument /d", TestSupport.RunMain(cooperativeRobots, "/d", "1"));
        }
    }
}

/*
 * Moves decoded server data into a display Simulation whose objects are built through a plug-in
 * factory. GetFactory loads that factory from an assembly beside the running executable, and the
 * Apply methods use it to create Robot and Munition objects. Lifetime events need to be applied
 * before the dynamic state of the same poll, because dynamic updates only reach robots already
 * stored under their ID.
 */
using System;
using System.Collections;
using System.Reflection;
using ViewerDisplay;

namespace Viewer
{
	public class ViewerDisplayHelper
	{
		/// <summary>
		/// Joins the directory of the executing assembly's first module with filename using a
		/// backslash, loads that file and instantiates typeName. The result is null if the type is
		/// not found or does not implement IViewerDisplayFactory.
		/// </summary>
		public static IViewerDisplayFactory GetFactory(string filename, string typeName)
		{
			string executableName = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
			String path = executableName.Substring(0, executableName.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
			Assembly factoryAssembly = Assembly.LoadFile(path + "\\" + filename);
			return factoryAssembly.CreateInstance(typeName) as IViewerDisplayFactory;
		}

		/// <summary>
		/// Events are applied in list order, so an ID that leaves and then re-enters in one batch
		/// ends up present.
		/// </summary>
		public static void ApplyRobotLifetimeEventsToSimulation(ArrayList robotLifetimeEvents, Simulation simulation, IViewerDisplayFactory viewerDisplayFactory)
		{
			foreach (ViewerClient.RobotLifetimeEvent robotLifetimeEvent in robotLifetimeEvents)
			{
				if(robotLifetimeEvent is ViewerClient.RobotLifetimeEventEnteredSimulation)
				{
					ViewerClient.RobotLifetimeEventEnteredSimulation enteredEvent = robotLifetimeEvent as ViewerClient.RobotLifetimeEventEnteredSimulation;
					Robot robot = viewerDisplayFactory.CreateRobot(enteredEvent.RobotID, enteredEvent.Name, enteredEvent.Owner, enteredEvent.Colour, enteredEvent.SensorRange, enteredEvent.SensorBeamWidth, enteredEvent.BatteryCapacity);
					simulation.Robots[enteredEvent.RobotID] = robot;
				}
				else if(robotLifetimeEvent is ViewerClient.RobotLifetimeEventLeftSimulation)
				{
					ViewerClient.RobotLifetimeEventLeftSimulation leftEvent = robotLifetimeEvent as ViewerClient.RobotLifetimeEventLeftSimulation;

					// its now removed
					simulation.Robots.Remove(leftEvent.RobotID);
				}
				else
				{
					throw new System.Exception("Invalid robot lifetime event");
				}
			}
		}

		public static void ApplyDynamicStateToSimulation(ViewerClient.DynamicSimulationState dynamicSimulationState, Simulation simulation, IViewerDisplayFactory viewerDisplayFactory)
		{
			foreach (ViewerClient.DynamicSimulationState.Robot robotData in dynamicSimulationState.Robots)
			{
				Robot robot = simulation.Robots[robotData.ID] as Robot;
				// Data for an ID with no stored robot is skipped.
				if(robot != null)
				{
					robot.SetDynamicData(robotData.Health, robotData.PositionX, robotData.PositionY, robotData.Orientation, robotData.SensorOrientation, robotData.Energy, robotData.TurretOrientation, robotData.NumKills);
				}
			}

			// Munitions have no identity across snapshots, so the list is rebuilt each call rather
			// than updated.
			simulation.Munitions.Clear();
			foreach (ViewerClient.DynamicSimulationState.Munition munitionData in dynamicSimulationState.Munitions)
			{
				Munition munition = viewerDisplayFactory.CreateMunition(munitionData.PositionX, munitionData.PositionY, munitionData.Orientation);
				simulation.Munitions.Add(munition);
			}
		}

		public static void AddExplosionsToSimulation(ArrayList explosions, Simulation simulation)
		{
			foreach (ViewerClient.ExplosionData explosion in explosions)
			{
				// An unknown kind throws, leaving earlier explosions in the list already added.
				switch(explosion.m_type)
				{
					case ViewerClient.ExplosionType_e.eMunitionDetonation:
					{
						simulation.AddNewExplosion(Simulation.ExplosionType_e.eMunitionDetonation, explosion.m_positionX, explosion.m_positionY);
						break;
					}

					case ViewerClient.ExplosionType_e.eRobotDestruction:
					{
						simulation.AddNewExplosion(Simulation.ExplosionType_e.eRobotDestruction, explosion.m_positionX, explosion.m_positionY);
						break;
					}

					default:
					{
						throw new System.Exception("Invalid explosion type");
					}
				}
			}
		}
	}
}

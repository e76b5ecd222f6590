/*
 * Runs a sample combat robot against a simulation server, with an optional display connection.
 * Main parses the command-line pairs, connects, buys equipment, enters the simulation and then
 * loops until an exception ends it. Each pass reads the robot's position and orientation and its
 * sensed robots. With nothing sensed, it wanders towards random target points while sweeping its
 * sensor. Otherwise it steers at the first sensed robot, keeps a set distance and fires when close
 * and fully charged.
 */
using System;

using VecNet;
using ControllerNet;
using GraphicsNet;

namespace SimpleRobotNet
{
	class SimpleRobot
	{
		/// <summary>
		/// Shared by every call to RandomBetween, so successive target points come from one seeded
		/// sequence.
		/// </summary>
		private static Random    m_random = new Random();
		/// <summary>
		/// Returns a value in [lowerBound, upperBound), since NextDouble is below 1; with bounds
		/// -48 and 48, a draw of 0.25 gives -48 + 0.25 * 96 = -24.
		/// </summary>
		private static double RandomBetween( double lowerBound, double upperBound )
		{
		   return lowerBound + ( m_random.NextDouble() * ( upperBound - lowerBound ) );
		}
		/// <summary>
		/// Shape IDs sent to the display; each ID names one shape, so setting an ID again replaces
		/// its shape and Remove clears it.
		/// </summary>
		private static int       GRAPHIC_ID_PLAYING_FIELD = 1;
		private static int       GRAPHIC_ID_ROBOT = 2;
		private static int       GRAPHIC_ID_SEARCH_TARGET = 3;
		private static int       GRAPHIC_ID_ENEMY = 4;

		[STAThread]
		static void Main(string[] args)
		{
			string               hostname;
			int                  i;
			Boolean              useGraphics;
			Controller           controller;
			Graphics             graphics;
			double               playingFieldWidth;
			double               playingFieldHeight;
			int                  robotId;
			Vec                  targetPosition;
			int                  numKills;
			int                  currentKills;
			Vec                  position;
			double               orientation;
			System.Collections.ArrayList sensedRobots;
			Vec                  delta;
			double               deltaOrientation;
			double               deltaAngle;
			SensedRobot          sensedRobot;
			double               distance;
			int                  killerId;
			string               killerOwner;
			string               killerName;

			try
			{
				System.Console.WriteLine( "Simple Robot Sample\n" );

				////////////////////////////////////
				//Parse command-line arguments
				hostname    = "localhost";
				useGraphics = false;

				// Arguments come as switch/value pairs, so an odd count would leave the last
				// switch without a value.
				if( args.Length %2 != 0 )
					throw new Exception( "Expected an even number of arguments" );

				for( i = 0 ; i < args.Length ; i+= 2 )
				{
					if( args[ i ] == "/s" )
					{
						hostname = args[ i + 1 ];
					} /* if */
					else if( args[ i ] == "/d" )
					{
						// Any nonzero integer turns the display on; a non-numeric value makes
						// int.Parse throw, and the outer handler prints that.
						useGraphics = ( int.Parse( args[ i + 1 ] ) == 0 ? false : true );
					} /* if */
					else
					{
						throw new Exception( "Invalid argument " + args[ i ] );
					} /* else */
				} /* for */

				////////////////////////////////////
				//Connect to the server
				controller = new Controller();
				controller.Connect( hostname, Controller.DEFAULT_PORT );

				graphics = new Graphics();
				if( useGraphics )
					graphics.Connect( "localhost", Graphics.DEFAULT_PORT );

				controller.GetPlayingFieldSize( out playingFieldWidth, out playingFieldHeight );
				System.Console.WriteLine( "Playing field size is {0}m x {1}m", playingFieldWidth, playingFieldHeight );
				if( useGraphics )
					graphics.SetToRectangle( GRAPHIC_ID_PLAYING_FIELD, new Vec( 0.0, 0.0 ), playingFieldWidth, playingFieldHeight, 0.0, Graphics.LAYER_BACKGROUND, 0, 0, 139 );

				////////////////////////////////////
				//Create a robot
				robotId = controller.CreateRobot();
				System.Console.WriteLine( "Robot ID is {0}", robotId );

				controller.SetName( "Simple Robot C#" );
				controller.SetOwner( "Jordan" );
				controller.SetColour( 0, 0, 255 );
				
				System.Console.WriteLine( "Robot has ${0} to spend on equipment", controller.GetMoney() );
				controller.PurchaseEngine( 3.0, 75.0 );
				controller.PurchaseSensor( 10.0, 60.0, 60.0 );
				controller.PurchaseBattery( 50.0 );
				controller.PurchaseTurret( 0.0, 0.0 );
				controller.PurchaseWeapon( 1.3, 4.0, 2.0, 4.5 );
				controller.PurchaseSolarPanel( 1.5 );
				System.Console.WriteLine( "Robot has ${0} remaining after purchasing equipment", controller.GetMoney() );

				////////////////////////////////////
				//Enter the simulation
				controller.EnterSimulation();

				// Starting the target at the robot's own position gives a distance under 1 on the
				// first pass, so a random target is picked at once.
				targetPosition = controller.GetPosition();

				numKills = 0;

				try
				{
					System.Console.WriteLine( "\nUse ctrl+C to stop\n" );
					// The loop has no exit condition; only an exception, such as the robot being
					// destroyed, leaves it.
					for(;;)
					{
						position = controller.GetPosition();
						orientation = controller.GetOrientation();

						if( useGraphics )
							graphics.SetToRectangle( GRAPHIC_ID_ROBOT, position, 1.0, 0.6, orientation, Graphics.LAYER_NORMAL, 0, 0, 255 );

						sensedRobots = controller.GetSensedRobots();

						if( sensedRobots.Count == 0 )
						{
							delta = ( targetPosition - position );
							if( delta.Length() < 1.0 )
							{
								// Targets lie in a box centred on the origin, where the field
								// rectangle is drawn, with a 2 m margin; a 100 m wide field gives
								// x in [-48, 48).
								targetPosition.x = RandomBetween( -( playingFieldWidth / 2.0 - 2.0 ), ( playingFieldWidth / 2.0 - 2.0 ) );
								targetPosition.y = RandomBetween( -( playingFieldHeight / 2.0 - 2.0 ), ( playingFieldHeight / 2.0 - 2.0 ) );
								System.Console.WriteLine( "New target position is {0:f1}, {1:f1}", targetPosition.x, targetPosition.y );

								delta = ( targetPosition - position );
							} /* if */

							deltaOrientation = delta.GetAngle();
							controller.SetDesiredOrientation( deltaOrientation );

							// Wraps the heading error into [-PI, PI) with one correction. For
							// example, a bearing of 3.0 and an orientation of -3.0 give 6.0, which
							// becomes about -0.283, a short turn the other way.
							deltaAngle = deltaOrientation - orientation;
							if( deltaAngle < -Math.PI )
							{
								deltaAngle += 2.0 * Math.PI;
							} /* if */
							else if( deltaAngle >= Math.PI )
							{
								deltaAngle -= 2.0 * Math.PI;
							} /* if */

							// Drives forward only while the heading error is within about 0.087
							// radians; otherwise it stops so the robot turns in place first.
							if( Math.Abs( deltaAngle ) < 0.08726646259971647 )
							{
								controller.SetThrottle( 100.0 );
							} /* if */
							else
							{
								controller.SetThrottle( 0.0 );
							} /* if */

							// Adds a quarter turn to the sensor each pass, so it keeps sweeping
							// round while no robot is sensed.
							controller.SetDesiredSensorOrientation( controller.GetSensorOrientation() + ( Math.PI / 2.0 ) );

							if( useGraphics )
							{
								graphics.SetToCircle( GRAPHIC_ID_SEARCH_TARGET, targetPosition, 1.0, Graphics.LAYER_NORMAL, 0x32, 0xC8, 0x32 );
								graphics.Remove( GRAPHIC_ID_ENEMY );
							} /* if */
						} /* if */
						else
						{
							// Only the first entry is engaged when several robots are sensed.
							sensedRobot = ( ( SensedRobot )sensedRobots[ 0 ] );

							delta = ( sensedRobot.m_Position - position );
							deltaOrientation = delta.GetAngle();
							controller.SetDesiredOrientation( deltaOrientation );

							deltaAngle = deltaOrientation - orientation;
							if( deltaAngle < -Math.PI )
							{
								deltaAngle += 2.0 * Math.PI;
							} /* if */
							else if( deltaAngle >= Math.PI )
							{
								deltaAngle -= 2.0 * Math.PI;
							} /* if */

							if( Math.Abs( deltaAngle ) < 0.08726646259971647 )
							{
								distance = delta.Length();

								// Holds the target between 5 and 6 m: under 5 it reverses, from 5
								// up to 6 it stops, and at 6 or more it advances.
								if( distance < 5.0 )
								{
									controller.SetThrottle( -100.0 );
								} /* if */
								else if( distance < 6.0 )
								{
									controller.SetThrottle( 0.0 );
								} /* if */
								else
								{
									controller.SetThrottle( 100.0 );
								} /* else */

								// Firing needs the robot to be aimed, within 6 m and at a charge
								// of at least 100, so it never fires while turning.
								if( distance < 6.0 && controller.GetWeaponCharge() >= 100.0 )
								{
									controller.FireWeapon();
								}
							} /* if */
							else
							{
								controller.SetThrottle( 0.0 );
							} /* else */

							// Points the sensor at the target as the bearing minus the robot's
							// orientation, here without the wrapping applied to deltaAngle.
							controller.SetDesiredSensorOrientation( deltaOrientation - orientation );

							if( useGraphics )
							{
								graphics.SetToCircle( GRAPHIC_ID_ENEMY, sensedRobot.m_Position, 0.5, Graphics.LAYER_NORMAL, 0xFF, 0, 0 );
								graphics.Remove( GRAPHIC_ID_SEARCH_TARGET );
							} /* if */
						} /* else */

						currentKills = controller.GetNumKills();
						// Taunts once per change in the kill count, so two kills between polls
						// give one taunt.
						if( numKills != currentKills )
						{
							controller.Taunt( "Woohoo I killed somebody!" );
							numKills = currentKills;
						} /* if */
					} /* for */
				} /* try */
				catch( Exception exception )
				{
					// A failure with no health left is treated as the robot's death and answered
					// with a taunt at the killer; any other failure is passed on to the outer
					// handler.
					if( controller.GetHealth() <= 0.0 )
					{
						controller.GetKiller( out killerId, out killerOwner, out killerName );
						controller.Taunt( "I don't like you " + killerOwner + " / " + killerName + " !!" );
					} /* if */
					else
					{
						throw exception;
					} /* else */
				} /* catch */
			} /* try */
			catch( Exception error )
			{
				// Setup and loop failures end here, printing only the exception message.
				System.Console.WriteLine( "An exception occurred: {0}", error.Message );
			} /* catch */
		} /* Main */
	}
}

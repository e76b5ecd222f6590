/*
 * Creates the 3D versions of simulations, robots and munitions for the viewer display, including
 * copies built from existing instances. While at least one factory exists, it also hooks assembly
 * resolution so that dependent DLLs are looked up in this library's own folder.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ViewerDisplay;

namespace ViewerDisplay3D
{
	public class ViewerDisplayFactory3D : IViewerDisplayFactory
	{
		// One shared handler serves every factory, so the event holds no factory alive
		private static int s_numFactories = 0;
		public ViewerDisplayFactory3D()
		{
			// Interlocked keeps the count correct when constructors and finalizers run on
			// different threads. Only the first factory subscribes, and only the finalizer that
			// takes the count back to zero unsubscribes.
			if (System.Threading.Interlocked.Increment(ref s_numFactories) == 1) { AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve; }
		}
		~ViewerDisplayFactory3D() 
		{
			if (System.Threading.Interlocked.Decrement(ref s_numFactories) == 0) { AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve; }
		}
		public Simulation CreateSimulation(Control displayControl, double playingFieldWidth, double playingFieldHeight)
		{
			return new Simulation3D(this, displayControl, playingFieldWidth, playingFieldHeight);
		}
		public Simulation CreateSimulation(Simulation simulation)
		{
			return new Simulation3D(this, simulation);
		}
		public Robot CreateRobot(int ID, string name, string owner, Color colour, double sensorRange, double sensorBeamWidth, double batteryCapacity)
		{
			return new Robot3D(ID, name, owner, colour, sensorRange, sensorBeamWidth, batteryCapacity);
		}
		public Robot CreateRobot(Robot robot)
		{
			return new Robot3D(robot);
		}
		public Munition CreateMunition(double positionX, double positionY, double orientation)
		{
			return new Munition3D(positionX, positionY, orientation);
		}
		public Munition CreateMunition(Munition munition)
		{
			return new Munition3D(munition);
		}

		/// <summary>
		/// Takes the folder from this assembly's first module path, cut at its last separator. It
		/// takes the simple name from the requested full name, the part before the first comma, and
		/// tries to load that name plus ".dll" from the folder.
		/// </summary>
		private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			// Find out where to look for additional assemblies
			string urlToLibrary = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
			string pathToLibrary = urlToLibrary.Substring(0, urlToLibrary.LastIndexOfAny(new char[] { '\\', System.IO.Path.DirectorySeparatorChar }));

			// Find the name of the assembly
			string assemblyName = args.Name.Substring(0, args.Name.IndexOf(","));

			// Try to load it from the library's folder
			try { return Assembly.LoadFile(pathToLibrary + "\\" + assemblyName + ".dll"); }
			catch (Exception) { }
			// Returning null leaves resolution to the runtime, which then reports the assembly as
			// not found.
			return null;
		}
	}
}

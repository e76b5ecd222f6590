using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ViewerDisplay
{
	/// <summary>
	/// What a display shows: the playing field, the robots by ID and the munitions, drawn into the
	/// display control
	/// </summary>
	public abstract class Simulation : IDisposable
	{
		public enum ExplosionType_e
		{
			eMunitionDetonation,
			eRobotDestruction
		}

		protected Control m_displayControl;
		protected double m_playingFieldWidth;
		protected double m_playingFieldHeight;
		protected Hashtable m_robots = new Hashtable();
		protected ArrayList m_munitions = new ArrayList();

		public Simulation(IViewerDisplayFactory factory, Control displayControl, double playingFieldWidth, double playingFieldHeight)
		{
			m_displayControl = displayControl;
			m_playingFieldWidth = playingFieldWidth;
			m_playingFieldHeight = playingFieldHeight;
		}

		/// <summary>
		/// Carries over the other simulation's field and control, and rebuilds its robots and
		/// munitions through the factory
		/// </summary>
		public Simulation(IViewerDisplayFactory factory, Simulation simulation)
			: this(factory, simulation.m_displayControl, simulation.m_playingFieldWidth, simulation.m_playingFieldHeight)
		{
			foreach (DictionaryEntry entry in simulation.m_robots)
			{
				m_robots[entry.Key] = factory.CreateRobot((Robot)entry.Value);
			}
			foreach (Munition munition in simulation.m_munitions)
			{
				m_munitions.Add(factory.CreateMunition(munition));
			}
		}

		public Hashtable Robots
		{
			get { return m_robots; }
		}

		public ArrayList Munitions
		{
			get { return m_munitions; }
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public virtual void Dispose(bool disposing)
		{
		}

		public abstract void AddNewExplosion(ExplosionType_e type, double positionX, double positionY);

		public abstract void FollowRobotID(int ID);

		public abstract void Render(PaintEventArgs paintEventArgs);

		public abstract void MouseDragged(MouseButtons button, Point delta);

		public abstract void MouseWheelMoved(int delta);

		public abstract void TakeScreenshot(string filename);
	}
}

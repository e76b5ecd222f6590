/*
 * Spawns and animates short-lived explosion particles. AddNewExplosion appends a burst of
 * particles that share one start time and position. Render draws each live particle at its current
 * straight-line position and drops those whose lifetime has run out, so particles are only removed
 * during a render call.
 */
using System;
using System.Collections;
using System.Drawing;

using ViewerDisplay;

namespace ViewerDisplay2D
{
	public class Explosions2D
	{
		private const double MAX_SPEED = 2.0;

		private ArrayList m_particles;
		private Random m_random;

		public Explosions2D()
		{
			m_particles = new ArrayList();
			m_random = new Random();
		}

		public void AddNewExplosion(Simulation.ExplosionType_e type, double positionX, double positionY)
		{
			// Times are DateTime ticks of 100 ns, so 10,000,000 ticks is one second.
			long now = DateTime.Now.Ticks;

			int particleCount;
			int meanLife;
			switch (type)
			{
				case Simulation.ExplosionType_e.eMunitionDetonation:
					particleCount = 20;
					meanLife = 10000000; // 1 second
					break;
				case Simulation.ExplosionType_e.eRobotDestruction:
					particleCount = 80;
					meanLife = 30000000; // 3 seconds
					break;
				// Any explosion type other than the two listed throws before any particle is
				// added.
				default:
					throw new Exception("Invalid explosion type");
			}

			for (int i = 0; i < particleCount; ++i)
			{
				Particle particle = new Particle();
				particle.m_startPositionX = positionX;
				particle.m_startPositionY = positionY;

				double angle = m_random.NextDouble() * 2.0 * Math.PI;
				// Speed lies in [1.0, 2.0) playing-field units per second, because NextDouble is
				// below 1.
				double velocity = 1.0 + m_random.NextDouble() * MAX_SPEED / 2.0;
				particle.m_velocityX = velocity * Math.Cos(angle);
				particle.m_velocityY = velocity * Math.Sin(angle);

				particle.m_startTime = now;
				// Life runs from half the mean up to just under the mean. For a munition
				// detonation that is 5,000,000 to 9,999,999 ticks, about 0.5 s to nearly 1 s.
				particle.m_life = (meanLife / 2) + m_random.Next(meanLife / 2);

				// Green ranges from 128 to 254, with full red and no blue, which gives orange to
				// yellow shades.
				particle.m_colour = Color.FromArgb(255, 128 + m_random.Next(127), 0);

				m_particles.Add(particle);
			}
		}

		public void Render(Graphics g, Point renderOffset, double renderScale)
		{
			long now = DateTime.Now.Ticks;

			ArrayList remainingParticles = new ArrayList();

			foreach (Particle particle in m_particles)
			{
				if (now <= particle.m_startTime + particle.m_life)
				{
					// This is the elapsed time in seconds, which is multiplied by the per-second
					// velocity.
					double timeMs = (double)(now - particle.m_startTime) / 10000000.0;
					int renderX = (int)(renderOffset.X + renderScale * (particle.m_startPositionX + particle.m_velocityX * timeMs));
					int renderY = (int)(renderOffset.Y + renderScale * (particle.m_startPositionY + particle.m_velocityY * timeMs));

					Pen pen = new Pen(particle.m_colour);

					// Two short lines form a 3-pixel plus sign at the particle position.
					g.DrawLine(pen, renderX - 1, renderY, renderX + 1, renderY);
					g.DrawLine(pen, renderX, renderY - 1, renderX, renderY + 1);
					pen.Dispose();

					remainingParticles.Add(particle);
				}
			}

			// Building a new list drops expired particles without removing anything from
			// m_particles while it is being enumerated.
			m_particles = remainingParticles;
		}

		private class Particle
		{
			public double m_startPositionX;
			public double m_startPositionY;
			public double m_velocityX;
			public double m_velocityY;
			public long m_startTime;
			public int m_life;
			public Color m_colour;
		}
	}
}

using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using System.Drawing;

using System;
using System.Collections;

namespace ViewerDisplay3D
{
	/// <summary>
	/// Handles the rendering of explosions
	/// </summary>
	public class Explosions3D : IDisposable
	{
		/// <summary>
		/// Desctuctor
		/// </summary>
		~Explosions3D()
		{
			Dispose(false);
		}

		#region IDisposable Members
		
		/// <summary>
		/// Dispose of all the resources associated with this object
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose of all the resources associated with this object
		/// </summary>
		/// <param name="disposing">Dispose of managed resources as well as unmanaged</param>
		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				FreeResources();
			}
		}

		#endregion

		private const float MAX_SPEED = 2f;
		private const int MAX_PARTICLES_PER_VERTEXBUFFER = 100;

		private ArrayList    m_particles    = new ArrayList();
		private System.Random m_random = new System.Random();

		private Texture m_texture = null;
		private VertexBuffer m_vertexBuffer = null;

		private class Particle
		{
			public Vector3 m_startPosition;
			public Vector3 m_velocity;
			public long m_startTime;
			public int m_life;
			public System.Drawing.Color m_colour;

			public Particle()
			{}
		}

		/// <summary>
		/// Free off any resources (textures etc)
		/// </summary>
		private void FreeResources()
		{
			if (m_texture != null)
			{
				m_texture.Dispose();
				m_texture = null;
			}

			if (m_vertexBuffer != null)
			{
				m_vertexBuffer.Dispose();
				m_vertexBuffer = null;
			}
		}

		/// <summary>
		/// Sets up the exploisions
		/// </summary>
		/// <param name="device">An initialised DirectX device</param>
		public void Initialise(Device device)
		{
			FreeResources();

			m_texture = TextureLoader.FromFile(device, "ViewerDisplay\\Display3D\\particle.tga");
			m_vertexBuffer = new VertexBuffer(typeof(CustomVertex.PositionColored), MAX_PARTICLES_PER_VERTEXBUFFER, device, Usage.WriteOnly, CustomVertex.PositionColored.Format, Pool.Managed);
		}

		/// <summary>
		/// Adds the particles of a new explosion at a point on the ground
		/// </summary>
		/// <param name="type">A munition detonation (small) or a robot destruction (large)</param>
		/// <param name="positionX">X position</param>
		/// <param name="positionY">Y position</param>
		public void AddNewExplosion(ViewerDisplay.Simulation.ExplosionType_e type, double positionX, double positionY)
		{
			long now = System.DateTime.Now.Ticks;

			int particleCount;
			int meanLife;
			switch (type)
			{
				case ViewerDisplay.Simulation.ExplosionType_e.eMunitionDetonation:
					particleCount = 20;
					meanLife = 10000000; // 1 second
					break;
				case ViewerDisplay.Simulation.ExplosionType_e.eRobotDestruction:
					particleCount = 80;
					meanLife = 30000000; // 3 seconds
					break;
				default:
					throw new Exception("Invalid explosion type");
			}

			for (int i = 0; i < particleCount; ++i)
			{
				Particle particle = new Particle();
				particle.m_startPosition = new Vector3((float)positionX, (float)positionY, 0f);

				// A random direction above the ground (up is negative Z)
				double angle = m_random.NextDouble() * 2.0 * Math.PI;
				double elevation = m_random.NextDouble() * Math.PI / 2.0;
				float speed = 1f + (float)m_random.NextDouble() * MAX_SPEED / 2f;
				particle.m_velocity = new Vector3((float)(Math.Cos(angle) * Math.Cos(elevation)), (float)(Math.Sin(angle) * Math.Cos(elevation)), -(float)Math.Sin(elevation)) * speed;

				particle.m_startTime = now;
				particle.m_life = (meanLife / 2) + m_random.Next(meanLife / 2);

				particle.m_colour = Color.FromArgb(255, 128 + m_random.Next(127), 0);

				m_particles.Add(particle);
			}
		}

		/// <summary>
		/// Render all the explosions!
		/// </summary>
		/// <param name="device">An initialised DirectX device</param>
		public void Render(Device device)
		{
			long now = System.DateTime.Now.Ticks;

			// Put together a new list of particles for next time (ie, remove the dead ones)
			ArrayList newParticles = new ArrayList();

			device.SetTexture(0, m_texture);

			// Set up the material
			Material explosionMaterial = new Material();
			explosionMaterial.Diffuse = Color.White;
			explosionMaterial.Ambient = Color.White;
			device.Material = explosionMaterial;

			device.Transform.World = Matrix.Identity;

			device.TextureState[0].ColorOperation = TextureOperation.Modulate;
			device.TextureState[0].ColorArgument1 = TextureArgument.TextureColor;
			device.TextureState[0].ColorArgument2 = TextureArgument.Diffuse;

			device.TextureState[0].AlphaOperation = TextureOperation.Modulate;
			device.TextureState[0].AlphaArgument1 = TextureArgument.TextureColor;
			device.TextureState[0].AlphaArgument2 = TextureArgument.Diffuse;

			device.RenderState.AlphaBlendEnable = true;
			device.RenderState.SourceBlend = Blend.SourceAlpha;
			device.RenderState.DestinationBlend = Blend.InvSourceAlpha;

			device.RenderState.PointSpriteEnable = true;
			device.RenderState.PointScaleEnable = true;

			device.RenderState.PointSize = 1.0f;
			device.RenderState.PointSizeMin = 0.0f;
			device.RenderState.PointScaleA = 0.0f;
			device.RenderState.PointScaleB = 0.0f;
			device.RenderState.PointScaleC = 1.0f;

			device.RenderState.Lighting = false;
			device.RenderState.ZBufferEnable = false;

			device.SetStreamSource(0, m_vertexBuffer, 0);
			device.VertexFormat = CustomVertex.PositionColored.Format;

			//
			// Write the explosion particles to the vertex cache, drawing each time the buffer is full
			CustomVertex.PositionColored[] vertexBufferArray = (CustomVertex.PositionColored[])m_vertexBuffer.Lock(0, 0);
			int numParticlesInVertexBuffer = 0;

			foreach (Particle particle in m_particles)
			{
				if (now <= particle.m_startTime + particle.m_life)
				{
					// Calculate the particles current position
					float t = (now - particle.m_startTime) / 10000000.0f;
					Vector3 position = particle.m_startPosition + particle.m_velocity * t;

					vertexBufferArray[numParticlesInVertexBuffer].SetPosition (position);
					vertexBufferArray[numParticlesInVertexBuffer].Color = particle.m_colour.ToArgb();
					numParticlesInVertexBuffer++;

					if (numParticlesInVertexBuffer == MAX_PARTICLES_PER_VERTEXBUFFER)
					{
						m_vertexBuffer.Unlock();
						device.DrawPrimitives(PrimitiveType.PointList, 0, numParticlesInVertexBuffer);
						vertexBufferArray = (CustomVertex.PositionColored[])m_vertexBuffer.Lock(0,0);
						numParticlesInVertexBuffer = 0;
					}

					// Add to the list of 'alive' particles
					newParticles.Add(particle);
				}
				else
				{
					// Particle is dead - dont add it to the new list
				}
			}

			m_vertexBuffer.Unlock();

			if (numParticlesInVertexBuffer > 0)
			{
				device.DrawPrimitives(PrimitiveType.PointList, 0, numParticlesInVertexBuffer);
			}

			//
			// Reset the DX state
			device.RenderState.AlphaBlendEnable = false;
			device.RenderState.PointSpriteEnable = false;
			device.RenderState.Lighting = true;
			device.RenderState.ZBufferEnable = true;

			m_particles = newParticles;
		}
	}
}

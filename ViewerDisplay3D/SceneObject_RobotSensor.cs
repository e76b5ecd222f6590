using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace ViewerDisplay3D
{
	/// <summary>
	/// A scene object representing the robot sensor beam (ie the sensor that is used to detect other robots)
	/// </summary>
	public class SceneObject_RobotSensor : SceneObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="bodyHeight">Height of the body</param>
		/// <param name="beamWidth">Width of the beam</param>
		/// <param name="range">Range of the beam</param>
		/// <param name="ID">ID of the robot that this belongs to, so we can vary the height with the ID</param>
		public SceneObject_RobotSensor(float bodyHeight, float beamWidth, float range, int ID)
		{
			m_bodyHeight = bodyHeight;
			m_beamWidth = beamWidth;
			m_range = range;
			m_ID = ID;
			double SEGMENT_WIDTH = (5.0 * System.Math.PI / 180.0);
			m_numSegments = ((int)System.Math.Ceiling(m_beamWidth / SEGMENT_WIDTH));
		}

		private float m_bodyHeight;
		private float m_beamWidth;
		private float m_range;
		private int m_ID;

		private int m_numSegments;

		/// <summary>
		/// Gets the number of vertices for the robot body
		/// </summary>
		/// <returns>The number of vertices</returns>
		public override int GetNumVertices()
		{
			return 1 + 2*m_numSegments + (m_numSegments-1);
		}

		/// <summary>
		/// Sets up and sizes the verticies for the robot body
		/// </summary>
		/// <param name="vertices">The vertex array to fill in</param>
		public override void SetupVertices(CustomVertex.PositionNormalTextured[] vertices)
		{
			float height = -m_bodyHeight/2.0f - m_ID*0.001f;

			vertices[0].SetPosition(new Vector3(0.0f, 0.0f, height));
			for(int i=1 ; i<vertices.Length ; i++)
			{
				float angle = -m_beamWidth/2.0f + (i-1) * m_beamWidth / m_numSegments;
				vertices[i].SetPosition(new Vector3(m_range * (float)System.Math.Cos(angle),  m_range * (float)System.Math.Sin(angle), height));
			}

			for(int i=0 ; i<vertices.Length ; i++)
			{
				vertices[i].SetNormal(new Vector3(0.0f, 0.0f, -1.0f));
			}
		}

		/// <summary>
		/// Gets the number of faces for this object
		/// </summary>
		/// <returns>Number of faces</returns>
		public override int GetNumFaces()
		{
			return m_numSegments; // triangle fan
		}

		/// <summary>
		/// Sets up the indices for this object
		/// </summary>
		/// <param name="indices">Array of indices to set up</param>
		public override void SetupIndices(ushort[] indices)
		{
			for(int i=0 ; i<m_numSegments ; i++)
			{
				indices[3*i  ] = 0;
				indices[3*i+1] = (ushort)(2 + i);
				indices[3*i+2] = (ushort)(1 + i);
			}
		}

		/// <summary>
		/// Gets the filename of the texture for this scene object, returns null if no texture
		/// </summary>
		/// <returns>The filename of the texture to use</returns>
		public override string GetTextureFileName()
		{
			return null;
		}

		/// <summary>
		/// Gets the colour for this object
		/// </summary>
		/// <returns>The diffuse colour to use</returns>
		public override System.Drawing.Color GetColour()
		{
			return System.Drawing.Color.FromArgb(60, System.Drawing.Color.Aquamarine);
		}
	}
}

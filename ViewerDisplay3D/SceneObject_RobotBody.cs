using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace ViewerDisplay3D
{
	/// <summary>
	/// A scene object representing the robot body
	/// </summary>
	public class SceneObject_RobotBody : SceneObject
	{
		private float m_width;
		private float m_length;
		private float m_bodyHeight;
		private float m_bodyOverhang;
		private System.Drawing.Color m_colour;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="width">Width of the body</param>
		/// <param name="length">Length of the body</param>
		/// <param name="bodyHeight">Height of the body</param>
		/// <param name="bodyOverhang">Angle overhand</param>
		/// <param name="colour">The colour for the body</param>
		public SceneObject_RobotBody(float width, float length, float bodyHeight, float bodyOverhang, System.Drawing.Color colour)
		{
			m_width = width;
			m_length = length;
			m_bodyHeight = bodyHeight;
			m_bodyOverhang = bodyOverhang;
			m_colour = colour;
		}

		/// <summary>
		/// Gets the number of vertices for the robot body
		/// </summary>
		/// <returns>The number of vertices</returns>
		public override int GetNumVertices()
		{
			return 4 * 5;
		}

		/// <summary>
		/// Sets up and sizes the verticies for the robot body
		/// </summary>
		/// <param name="vertices">The vertex array to fill in</param>
		public override void SetupVertices(CustomVertex.PositionNormalTextured[] vertices)
		{
			// Bottom
			vertices[0].SetPosition(new Vector3( m_length/2.0f          , -m_width/2.0f,  -m_bodyHeight));
			vertices[1].SetPosition(new Vector3( m_length/2.0f          ,  m_width/2.0f,  -m_bodyHeight));
			vertices[2].SetPosition(new Vector3(-m_length/2.0f          ,  m_width/2.0f,  -m_bodyHeight));
			vertices[3].SetPosition(new Vector3(-m_length/2.0f          , -m_width/2.0f,  -m_bodyHeight));
			for(int i=0 ; i<4 ; i++)
			{
				vertices[i].SetNormal(new Vector3(0.0f, 0.0f, -1.0f));
				vertices[i].Tu = vertices[i].X;
				vertices[i].Tv = vertices[i].Y;
			}
					
			// Start over hang
			vertices[4].SetPosition(new Vector3( m_length/2.0f,  -m_width/2.0f,   -m_bodyHeight));
			vertices[5].SetPosition(new Vector3( m_length/2.0f - m_bodyOverhang, -m_width/2.0f,  0.0f));
			vertices[6].SetPosition(new Vector3( m_length/2.0f - m_bodyOverhang,  m_width/2.0f,  0.0f));
			vertices[7].SetPosition(new Vector3( m_length/2.0f,   m_width/2.0f,   -m_bodyHeight));
			for(int i=4 ; i<8 ; i++)
			{
				Vector3 normal = new Vector3(m_bodyHeight, 0f, m_bodyOverhang);
				normal.Normalize();

				vertices[i].SetNormal(normal);
				vertices[i].Tu = -vertices[i].Y;
				vertices[i].Tv =  vertices[i].Z;
			}

			// End over hang
			vertices[8].SetPosition( new Vector3(-m_length/2.0f,  m_width/2.0f,   -m_bodyHeight));
			vertices[9].SetPosition( new Vector3(-m_length/2.0f + m_bodyOverhang,  m_width/2.0f,  0.0f));
			vertices[10].SetPosition(new Vector3(-m_length/2.0f + m_bodyOverhang, -m_width/2.0f,   0.0f));
			vertices[11].SetPosition(new Vector3(-m_length/2.0f, -m_width/2.0f,   -m_bodyHeight));
			for(int i=8 ; i<12 ; i++)
			{
				Vector3 normal = new Vector3(-m_bodyHeight, 0f, m_bodyOverhang);
				normal.Normalize();

				vertices[i].SetNormal(normal);
				vertices[i].Tu =  vertices[i].Y;
				vertices[i].Tv =  vertices[i].Z;
			}

			// Left side over hang
			vertices[12].SetPosition(new Vector3( m_length/2.0f,           m_width/2.0f,  -m_bodyHeight));
			vertices[13].SetPosition(new Vector3( m_length/2.0f - m_bodyOverhang, m_width/2.0f,  0.0f));
			vertices[14].SetPosition(new Vector3(-m_length/2.0f + m_bodyOverhang, m_width/2.0f,  0.0f));
			vertices[15].SetPosition(new Vector3(-m_length/2.0f,           m_width/2.0f,  -m_bodyHeight));
			for(int i=12 ; i<16 ; i++)
			{
				vertices[i].SetNormal(new Vector3(0.0f, 1.0f, 0.0f));
				vertices[i].Tu =  vertices[i].X;
				vertices[i].Tv =  vertices[i].Z;
			}

			// Right side over hang
			vertices[16].SetPosition(new Vector3(-m_length/2.0f,            -m_width/2.0f,  -m_bodyHeight));
			vertices[17].SetPosition(new Vector3(-m_length/2.0f + m_bodyOverhang,  -m_width/2.0f,  0.0f));
			vertices[18].SetPosition(new Vector3( m_length/2.0f - m_bodyOverhang,  -m_width/2.0f,  0.0f));
			vertices[19].SetPosition(new Vector3( m_length/2.0f,            -m_width/2.0f,  -m_bodyHeight));
			for(int i=16 ; i<20 ; i++)
			{
				vertices[i].SetNormal(new Vector3(0.0f, -1.0f, 0.0f));
				vertices[i].Tu = -vertices[i].X;
				vertices[i].Tv =  vertices[i].Z;
			}
		}

		/// <summary>
		/// Gets the number of faces for this object
		/// </summary>
		/// <returns>Number of faces</returns>
		public override int GetNumFaces()
		{
			return 5 * 2; // Five faces, each made up of two triangles
		}

		/// <summary>
		/// Sets up the indices for this object
		/// </summary>
		/// <param name="indices">Array of indices to set up</param>
		public override void SetupIndices(ushort[] indices)
		{
			int numFaces = GetNumFaces() / 2;
			for(int i=0 ; i<numFaces ; i++)
			{
				indices[6*i  ] = (ushort)(4*i);
				indices[6*i+1] = (ushort)(4*i+2);
				indices[6*i+2] = (ushort)(4*i+1);
				
				indices[6*i+3] = (ushort)(4*i);
				indices[6*i+4] = (ushort)(4*i+3);
				indices[6*i+5] = (ushort)(4*i+2);
			}
		}

		/// <summary>
		/// Gets the filename of the texture for this scene object, returns null if no texture
		/// </summary>
		/// <returns>The filename of the texture to use</returns>
		public override string GetTextureFileName()
		{
			return "ViewerDisplay\\Display3D\\camo.tga";
		}

		/// <summary>
		/// Gets the colour for this object
		/// </summary>
		/// <returns>The diffuse colour to use</returns>
		public override System.Drawing.Color GetColour()
		{
			return m_colour;
		}
	}
}

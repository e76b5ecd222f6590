using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace ViewerDisplay3D
{
	/// <summary>
	/// A scene object representing the ground quad
	/// </summary>
	public class SceneObject_Ground : SceneObject
	{
		private float m_playingFieldWidth = 30.0f;
		private float m_playingFieldHeight = 20.0f;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="playingFieldWidth">Width of the playing field</param>
		/// <param name="playingFieldHeight">Height of the playing field</param>
		public SceneObject_Ground(float playingFieldWidth, float playingFieldHeight)
		{
			m_playingFieldWidth = playingFieldWidth;
			m_playingFieldHeight = playingFieldHeight;
		}

		/// <summary>
		/// Gets the number of vertices for the quad
		/// </summary>
		/// <returns>The number of vertices</returns>
		public override int GetNumVertices()
		{
			return 4;
		}

		/// <summary>
		/// Sets up and sizes the verticies for the quad
		/// </summary>
		/// <param name="vertices">The vertex array to fill in</param>
		public override void SetupVertices(CustomVertex.PositionNormalTextured[] vertices)
		{
			vertices[0].SetPosition(new Vector3( m_playingFieldWidth/2.0f, -m_playingFieldHeight/2.0f, 0.0f));
			vertices[1].SetPosition(new Vector3( m_playingFieldWidth/2.0f,  m_playingFieldHeight/2.0f, 0.0f));
			vertices[2].SetPosition(new Vector3(-m_playingFieldWidth/2.0f,  m_playingFieldHeight/2.0f, 0.0f));
			vertices[3].SetPosition(new Vector3(-m_playingFieldWidth/2.0f, -m_playingFieldHeight/2.0f, 0.0f));

			for(int i=0 ; i<4 ; i++)
			{
				vertices[i].SetNormal(new Vector3(0.0f, 0.0f, 1.0f));
				vertices[i].Tu = vertices[i].X / 2.0f;
				vertices[i].Tv = vertices[i].Y / 2.0f;
			}
		}

		/// <summary>
		/// Gets the number of faces for this object
		/// </summary>
		/// <returns>Number of faces</returns>
		public override int GetNumFaces()
		{
			return 2;
		}

		/// <summary>
		/// Sets up the indices for this object
		/// </summary>
		/// <param name="indices">Array of indices to set up</param>
		public override void SetupIndices(ushort[] indices)
		{
			indices[0] = 0;
			indices[1] = 2;
			indices[2] = 1;
			indices[3] = 0; 
			indices[4] = 3;
			indices[5] = 2;
		}

		/// <summary>
		/// Gets the filename of the texture for this scene object, returns null if no texture
		/// </summary>
		/// <returns>The filename of the texture to use</returns>
		public override string GetTextureFileName()
		{
			return "ViewerDisplay\\Display3D\\ground.tga";
		}

		/// <summary>
		/// Gets the colour for this object
		/// </summary>
		/// <returns>The diffuse colour to use</returns>
		public override System.Drawing.Color GetColour()
		{
			return System.Drawing.Color.White;
		}

	}
}

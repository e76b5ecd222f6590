/*
 * Builds the four walls around a rectangular playing field as twelve textured quads for Direct3D
 * vertex and index arrays. The field is centred on the origin, with its width along x and its
 * height along y. Each wall rises from z = 0 to z = -m_wallHeight and extends m_wallWidth outward
 * from the field edge. SetupVertices writes three quads per wall: an inner face, a cap and an
 * outer face. SetupIndices splits each quad into two triangles using the same four-vertex
 * grouping, so the vertex order and the index pattern must stay in step.
 */
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using Drawing = System.Drawing;

namespace ViewerDisplay3D
{
	/// <summary>
	/// The walls surrounding the playing field.
	/// </summary>
	public class SceneObject_Wall : SceneObject
	{
		/// <summary>
		/// Wall height along z and thickness outward from the field edge, in the same units as the
		/// field size.
		/// </summary>
		private const float m_wallHeight = 1.2f;
		private const float m_wallWidth = 0.5f;
		
		/// <summary>
		/// These initial values are always replaced by the constructor.
		/// </summary>
		private float m_playingFieldWidth = 30f, m_playingFieldHeight = 20f;
		
		public SceneObject_Wall(float playingFieldWidth, float playingFieldHeight)
		{
			m_playingFieldWidth = playingFieldWidth;
			m_playingFieldHeight = playingFieldHeight;
		}
		
		/// <summary>
		/// Twelve quads of four vertices; slots 0 to 47 are written, so the array must be at least
		/// this long.
		/// </summary>
		public override int GetNumVertices() { return 48; }
		/// <summary>
		/// Walls are written in the order -y, +x, +y, -x. Each wall has an inner face on the field
		/// edge with its normal toward the field, a cap at z = -m_wallHeight, and an outer face at
		/// the edge plus m_wallWidth with its normal pointing away. The caps are trapezoids whose
		/// ends run diagonally to the outer corners, so neighbouring caps meet at a mitred corner.
		/// With a 30 by 20 field, halfWidth is 15 and halfHeight is 10, so the outer corners sit at
		/// (±15.5, ±10.5).
		/// </summary>
		public override void SetupVertices(CustomVertex.PositionNormalTextured[] vertices)
		{
			float halfWidth = m_playingFieldWidth/2;
			float halfHeight = m_playingFieldHeight/2;
			
			// Bottom:			
			vertices[0].SetPosition(new Vector3(halfWidth, -halfHeight, -m_wallHeight));
			vertices[1].SetPosition(new Vector3(halfWidth, -halfHeight, 0));
			vertices[2].SetPosition(new Vector3(-halfWidth, -halfHeight, 0));
			vertices[3].SetPosition(new Vector3(-halfWidth, -halfHeight, -m_wallHeight));
			for (int i = 0; i < 4; ++i) 
			{
				vertices[i].SetNormal( new Vector3(0.00f,1.00f,0.00f) ); 
				vertices[i].Tu = vertices[i].X;
				// Tv is 1 on the corners at z = -m_wallHeight and 0 on those at z = 0, so v spans
				// the wall height exactly once whatever that height is. Tu taken from X repeats
				// the texture along the wall once per model unit.
				vertices[i].Tv = (i == 0 || i == 3) ? 1 : 0;
			}
			
			// Front:
			vertices[4].SetPosition(new Vector3(halfWidth+m_wallWidth, -halfHeight-m_wallWidth, -m_wallHeight));
			vertices[5].SetPosition(new Vector3(halfWidth, -halfHeight, -m_wallHeight));
			vertices[6].SetPosition(new Vector3(-halfWidth, -halfHeight, -m_wallHeight));
			vertices[7].SetPosition(new Vector3(-halfWidth-m_wallWidth, -halfHeight-m_wallWidth, -m_wallHeight));
			for (int i = 4; i < 8; ++i) 
			{
				vertices[i].SetNormal( new Vector3(0.00f,0.00f,-1.00f) ); 
				vertices[i].Tu = vertices[i].X;
				// On a cap the first and last corners are the outer ones, so v runs from 0 at the
				// field edge to 1 at the outer edge across the wall's thickness.
				vertices[i].Tv = (i == 4 || i == 7) ? 1 : 0;
			}
			
			// Left 				
			vertices[8].SetPosition(new Vector3(-halfWidth-m_wallWidth, -halfHeight-m_wallWidth, -m_wallHeight));
			vertices[9].SetPosition(new Vector3(-halfWidth-m_wallWidth, -halfHeight-m_wallWidth, 0));
			vertices[10].SetPosition(new Vector3(halfWidth+m_wallWidth, -halfHeight-m_wallWidth, 0));
			vertices[11].SetPosition(new Vector3(halfWidth+m_wallWidth, -halfHeight-m_wallWidth, -m_wallHeight));
			for (int i = 8; i < 12; ++i) 
			{
				vertices[i].SetNormal( new Vector3(0.00f,-1.00f,0.00f) ); 
				vertices[i].Tu = vertices[i].X;
				vertices[i].Tv = (i == 8 || i == 11) ? 1 : 0;
			}
			
			// Right
			vertices[12].SetPosition(new Vector3(halfWidth, halfHeight, -m_wallHeight));
			vertices[13].SetPosition(new Vector3(halfWidth, halfHeight, 0));
			vertices[14].SetPosition(new Vector3(halfWidth, -halfHeight, 0));
			vertices[15].SetPosition(new Vector3(halfWidth, -halfHeight, -m_wallHeight));
			for (int i = 12; i < 16; ++i) 
			{
				vertices[i].SetNormal( new Vector3(-1.00f,0.00f,0.00f) ); 
				// Faces running along y take u from Y, because X is constant across them.
				vertices[i].Tu = vertices[i].Y;
				vertices[i].Tv = (i == 12 || i == 15) ? 1 : 0;
			}
			
			// Back			
			vertices[16].SetPosition(new Vector3(halfWidth+m_wallWidth, halfHeight+m_wallWidth, -m_wallHeight));
			vertices[17].SetPosition(new Vector3(halfWidth, halfHeight, -m_wallHeight));
			vertices[18].SetPosition(new Vector3(halfWidth, -halfHeight, -m_wallHeight));
			vertices[19].SetPosition(new Vector3(halfWidth+m_wallWidth, -halfHeight-m_wallWidth, -m_wallHeight));
			for (int i = 16; i < 20; ++i) 
			{
				vertices[i].SetNormal( new Vector3(0.00f,0.00f,-1.00f) ); 
				vertices[i].Tu = vertices[i].Y;
				vertices[i].Tv = (i == 16 || i == 19) ? 1 : 0;
			}
			
			// Right
			vertices[20].SetPosition(new Vector3(halfWidth+m_wallWidth, -halfHeight-m_wallWidth, -m_wallHeight));
			vertices[21].SetPosition(new Vector3(halfWidth+m_wallWidth, -halfHeight-m_wallWidth, 0));
			vertices[22].SetPosition(new Vector3(halfWidth+m_wallWidth, halfHeight+m_wallWidth, 0));
			vertices[23].SetPosition(new Vector3(halfWidth+m_wallWidth, halfHeight+m_wallWidth, -m_wallHeight));
			for (int i = 20; i < 24; ++i) 
			{
				vertices[i].SetNormal( new Vector3(1.00f,0.00f,0.00f) ); 
				vertices[i].Tu = vertices[i].Y;
				vertices[i].Tv = (i == 20 || i == 23) ? 1 : 0;
			}
			
			// Left 
			vertices[24].SetPosition(new Vector3(-halfWidth, halfHeight, -m_wallHeight));
			vertices[25].SetPosition(new Vector3(-halfWidth, halfHeight, 0));
			vertices[26].SetPosition(new Vector3(halfWidth, halfHeight, 0));
			vertices[27].SetPosition(new Vector3(halfWidth, halfHeight, -m_wallHeight));
			for (int i = 24; i < 28; ++i) 
			{
				vertices[i].SetNormal( new Vector3(0.00f,-1.00f,0.00f) ); 
				vertices[i].Tu = vertices[i].X;
				vertices[i].Tv = (i == 24 || i == 27) ? 1 : 0;
			}
			
			// Front			
			vertices[28].SetPosition(new Vector3(-halfWidth-m_wallWidth, halfHeight+m_wallWidth, -m_wallHeight));
			vertices[29].SetPosition(new Vector3(-halfWidth, halfHeight, -m_wallHeight));
			vertices[30].SetPosition(new Vector3(halfWidth, halfHeight, -m_wallHeight));
			vertices[31].SetPosition(new Vector3(halfWidth+m_wallWidth, halfHeight+m_wallWidth, -m_wallHeight));
			for (int i = 28; i < 32; ++i) 
			{
				vertices[i].SetNormal( new Vector3(0.00f,0.00f,-1.00f) ); 
				vertices[i].Tu = vertices[i].X;
				vertices[i].Tv = (i == 28 || i == 31) ? 1 : 0;
			}
			
			// Top			
			vertices[32].SetPosition(new Vector3(halfWidth+m_wallWidth, halfHeight+m_wallWidth, -m_wallHeight));
			vertices[33].SetPosition(new Vector3(halfWidth+m_wallWidth, halfHeight+m_wallWidth, 0));
			vertices[34].SetPosition(new Vector3(-halfWidth-m_wallWidth, halfHeight+m_wallWidth, 0));
			vertices[35].SetPosition(new Vector3(-halfWidth-m_wallWidth, halfHeight+m_wallWidth, -m_wallHeight));
			for (int i = 32; i < 36; ++i) 
			{
				vertices[i].SetNormal( new Vector3(0.00f,1.00f,0.00f) ); 
				vertices[i].Tu = vertices[i].X;
				vertices[i].Tv = (i == 32 || i == 35) ? 1 : 0;		
			}
			
			// Left			
			vertices[36].SetPosition(new Vector3(-halfWidth, -halfHeight, -m_wallHeight));
			vertices[37].SetPosition(new Vector3(-halfWidth, -halfHeight, 0));
			vertices[38].SetPosition(new Vector3(-halfWidth, halfHeight, 0));
			vertices[39].SetPosition(new Vector3(-halfWidth, halfHeight, -m_wallHeight));
			for (int i = 36; i < 40; ++i) 
			{
				vertices[i].SetNormal( new Vector3(1.00f,0.00f,0.00f) ); 
				vertices[i].Tu = vertices[i].Y;
				vertices[i].Tv = (i == 36 || i == 39) ? 1 : 0;
			}
			
			// Back
			vertices[40].SetPosition(new Vector3(-halfWidth-m_wallWidth, -halfHeight-m_wallWidth, -m_wallHeight));
			vertices[41].SetPosition(new Vector3(-halfWidth, -halfHeight, -m_wallHeight));
			vertices[42].SetPosition(new Vector3(-halfWidth, halfHeight, -m_wallHeight));
			vertices[43].SetPosition(new Vector3(-halfWidth-m_wallWidth, halfHeight+m_wallWidth, -m_wallHeight));
			for (int i = 40; i < 44; ++i) 
			{
				vertices[i].SetNormal( new Vector3(0.00f,0.00f,-1.00f) ); 
				vertices[i].Tu = vertices[i].Y;
				vertices[i].Tv = (i == 40 || i == 43) ? 1 : 0;
			}
			
			// Right
			vertices[44].SetPosition(new Vector3(-halfWidth-m_wallWidth, halfHeight+m_wallWidth, -m_wallHeight));
			vertices[45].SetPosition(new Vector3(-halfWidth-m_wallWidth, halfHeight+m_wallWidth, 0));
			vertices[46].SetPosition(new Vector3(-halfWidth-m_wallWidth, -halfHeight-m_wallWidth, 0));
			vertices[47].SetPosition(new Vector3(-halfWidth-m_wallWidth, -halfHeight-m_wallWidth, -m_wallHeight));
			for (int i = 44; i < 48; ++i) 
			{
				vertices[i].SetNormal( new Vector3(-1.00f,0.00f,0.00f) ); 
				vertices[i].Tu = vertices[i].Y;
				vertices[i].Tv = (i == 44 || i == 47) ? 1 : 0;
			}
		}
		
		/// <summary>
		/// SetupIndices takes its quad count, 24/2 = 12, from this value, so it must match the
		/// twelve quads written by SetupVertices.
		/// </summary>
		public override int GetNumFaces() { return 24; } // 2 triangles for each of the 12 quads
		/// <summary>
		/// Quad i becomes the triangles (4i, 4i+2, 4i+1) and (4i, 4i+3, 4i+2) at slots 6i to 6i+5.
		/// The last quad, i = 11, gives 44, 46, 45, 44, 47, 46, so the array needs 72 entries.
		/// Every quad uses the same winding, which depends on the corner order chosen in
		/// SetupVertices.
		/// </summary>
		public override void SetupIndices(ushort[] indices)
		{
			int halfFaces = GetNumFaces()/2;
			for(int i=0; i<halfFaces; i++)
			{				
				indices[6*i] = (ushort)(4*i);
				indices[6*i+1] = (ushort)(4*i+2);
				indices[6*i+2] = (ushort)(4*i+1);
				indices[6*i+3] = (ushort)(4*i);
				indices[6*i+4] = (ushort)(4*i+3);
				indices[6*i+5] = (ushort)(4*i+2);
			}
		}

		public override string GetTextureFileName()
		{
			// Relative path with escaped backslashes for the wall texture.
			return "ViewerDisplay\\Display3D\\wall.tga";
		}

		public override System.Drawing.Color GetColour()
		{
			// Always white, whereas the robot returns the colour set for each instance.
			return Drawing.Color.White;
		}
	}
}

/*
 * Builds a robot as a box-shaped cockpit with a rectangular cannon on its front, made of nine
 * textured quads for Direct3D vertex and index arrays. SetupVertices fills 36
 * PositionNormalTextured vertices, four per quad. SetupIndices then splits each group of four into
 * two triangles, so the vertex order in one must line up with the index pattern in the other.
 * GetNumVertices and GetNumFaces give the counts those arrays must hold. The dimensions and colour
 * stored by the constructor are read by every later call.
 */
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using Drawing = System.Drawing;

namespace ViewerDisplay3D
{
	/// <summary>
	/// A robot with flat sides and a cannon jutting out of the front.
	/// </summary>
	public class SceneObject_RobotTurret : SceneObject
	{
		/// <summary>
		/// Sizes are in model units, and the cockpit is centred on x and y. m_turretLength is the x
		/// coordinate of the cannon's far end, not a length added to the cockpit front.
		/// </summary>
		private float m_bodyHeight, m_cockpitWidth, m_cockpitLength, m_cockpitHeight, m_turretLength, m_turretDiameter;
		private Drawing.Color m_colour;
		
		public SceneObject_RobotTurret(float bodyHeight, float cockpitWidth, float cockpitLength, float cockpitHeight, float turretLength, float turretDiameter, Drawing.Color colour)
		{
			m_bodyHeight = bodyHeight;
			m_cockpitWidth = cockpitWidth;
			m_cockpitLength = cockpitLength;
			m_cockpitHeight = cockpitHeight;
			m_turretLength = turretLength;
			m_turretDiameter = turretDiameter;
			m_colour = colour;
		}

		/// <summary>
		/// Nine quads of four vertices each; SetupVertices writes slots 0 to 35, so the array
		/// passed in must have at least this many elements.
		/// </summary>
		public override int GetNumVertices() { return 36; }
		/// <summary>
		/// Each quad's four corners share one flat normal. Texture coordinates are copied from the
		/// two position components lying in the face's plane, so one texture unit spans one model
		/// unit. Where a component is negated, u is mirrored so that it runs the other way across
		/// that face.
		/// </summary>
		public override void SetupVertices(CustomVertex.PositionNormalTextured[] vertices)
		{
			// Bottom (z = -bodyHeight - cockpitHeight):
			vertices[0].SetPosition(new Vector3(m_cockpitLength/2.0f, -m_cockpitWidth/2.0f, -m_bodyHeight - m_cockpitHeight));
			vertices[1].SetPosition(new Vector3(m_cockpitLength/2.0f, m_cockpitWidth/2.0f, -m_bodyHeight - m_cockpitHeight));
			vertices[2].SetPosition(new Vector3(-m_cockpitLength/2.0f, m_cockpitWidth/2.0f, -m_bodyHeight - m_cockpitHeight));
			vertices[3].SetPosition(new Vector3(-m_cockpitLength/2.0f, -m_cockpitWidth/2.0f, -m_bodyHeight - m_cockpitHeight));
			for (int i = 0; i < 4; ++i) 
			{
				vertices[i].SetNormal( new Vector3(0.00f,0.00f,-1.00f) ); 
				vertices[i].Tu = vertices[i].X;
				vertices[i].Tv = vertices[i].Y;			 
			}
			
			// Front (x = m_cockpitLength/2.0):
			vertices[4].SetPosition(new Vector3(m_cockpitLength/2.0f, -m_cockpitWidth/2.0f, -m_bodyHeight - m_cockpitHeight));
			vertices[5].SetPosition(new Vector3(m_cockpitLength/2.0f, -m_cockpitWidth/2.0f, -m_bodyHeight));
			vertices[6].SetPosition(new Vector3(m_cockpitLength/2.0f, m_cockpitWidth/2.0f, -m_bodyHeight));
			vertices[7].SetPosition(new Vector3(m_cockpitLength/2.0f, m_cockpitWidth/2.0f, -m_bodyHeight - m_cockpitHeight));
			for (int i = 4; i < 8; ++i) 
			{
				vertices[i].SetNormal( new Vector3(1.00f,0.00f,0.00f) ); 
				// Negating Y mirrors u on this +x face, while the -x face below uses Y as it is.
				vertices[i].Tu = -vertices[i].Y;
				vertices[i].Tv = vertices[i].Z;
			}
			
			// Back (x = -m_cockpitLength/2.0):
			vertices[8].SetPosition(new Vector3(-m_cockpitLength/2.0f, m_cockpitWidth/2.0f, -m_bodyHeight - m_cockpitHeight));
			vertices[9].SetPosition(new Vector3(-m_cockpitLength/2.0f, m_cockpitWidth/2.0f, -m_bodyHeight));
			vertices[10].SetPosition(new Vector3(-m_cockpitLength/2.0f, -m_cockpitWidth/2.0f, -m_bodyHeight));
			vertices[11].SetPosition(new Vector3(-m_cockpitLength/2.0f, -m_cockpitWidth/2.0f, -m_bodyHeight - m_cockpitHeight));
			for (int i = 8; i < 12; ++i) 
			{
				vertices[i].SetNormal( new Vector3(-1.00f,0.00f,0.00f) ); 
				vertices[i].Tu = vertices[i].Y;
				vertices[i].Tv = vertices[i].Z;
			}
			
			// Top (y = m_cockpitWidth/2.0):
			vertices[12].SetPosition(new Vector3(m_cockpitLength/2.0f, m_cockpitWidth/2.0f, -m_bodyHeight - m_cockpitHeight));
			vertices[13].SetPosition(new Vector3(m_cockpitLength/2.0f, m_cockpitWidth/2.0f, -m_bodyHeight));
			vertices[14].SetPosition(new Vector3(-m_cockpitLength/2.0f, m_cockpitWidth/2.0f, -m_bodyHeight));
			vertices[15].SetPosition(new Vector3(-m_cockpitLength/2.0f, m_cockpitWidth/2.0f, -m_bodyHeight - m_cockpitHeight));
			for (int i = 12; i < 16; ++i) 
			{
				vertices[i].SetNormal( new Vector3(0.00f,1.00f,0.00f) ); 
				vertices[i].Tu = vertices[i].X;
				vertices[i].Tv = vertices[i].Z;			 
			}
			
			// Left (y = -m_cockpitWidth/2.0):
			vertices[16].SetPosition(new Vector3(-m_cockpitLength/2.0f, -m_cockpitWidth/2.0f, -m_bodyHeight - m_cockpitHeight));
			vertices[17].SetPosition(new Vector3(-m_cockpitLength/2.0f, -m_cockpitWidth/2.0f, -m_bodyHeight));
			vertices[18].SetPosition(new Vector3(m_cockpitLength/2.0f, -m_cockpitWidth/2.0f, -m_bodyHeight));
			vertices[19].SetPosition(new Vector3(m_cockpitLength/2.0f, -m_cockpitWidth/2.0f, -m_bodyHeight - m_cockpitHeight));
			for (int i = 16; i < 20; ++i) 
			{
				vertices[i].SetNormal( new Vector3(0.00f,-1.00f,0.00f) ); 
				vertices[i].Tu = -vertices[i].X;
				vertices[i].Tv = vertices[i].Z;		
			}
			
			// The cannon spans z from turretCentreZ - m_turretDiameter to turretCentreZ, which
			// centres it on the cockpit's mid-height. For bodyHeight 1, cockpitHeight 2 and
			// turretDiameter 0.5, turretCentreZ is -1 - 1 + 0.25 = -1.75. The cannon then covers
			// -2.25 to -1.75 around the cockpit middle at -2, inside the cockpit's -3 to -1.
			float turretCentreZ = -m_bodyHeight - m_cockpitHeight/2.0f + m_turretDiameter/2.0f;
			// Turret top (z = turretCentreZ - m_turretDiameter):
			vertices[20].SetPosition(new Vector3(m_turretLength, -m_turretDiameter/2.0f, turretCentreZ - m_turretDiameter));
			vertices[21].SetPosition(new Vector3(m_turretLength, m_turretDiameter/2.0f, turretCentreZ - m_turretDiameter));
			// The cannon starts at the cockpit's front plane, x = m_cockpitLength/2, so it only
			// juts out when m_turretLength is larger than that.
			vertices[22].SetPosition(new Vector3(m_cockpitLength/2.0f, m_turretDiameter/2.0f, turretCentreZ - m_turretDiameter));
			vertices[23].SetPosition(new Vector3(m_cockpitLength/2.0f, -m_turretDiameter/2.0f, turretCentreZ - m_turretDiameter));
			for (int i = 20; i < 24; ++i) 
			{
				vertices[i].SetNormal( new Vector3(0.00f,0.00f,-1.00f) ); 
				vertices[i].Tu = vertices[i].X;
				vertices[i].Tv = vertices[i].Y;			 
			}
			
			// Turret right (y = m_turretDiameter/2.0):
			vertices[24].SetPosition(new Vector3(m_turretLength, m_turretDiameter/2.0f, turretCentreZ - m_turretDiameter));
			vertices[25].SetPosition(new Vector3(m_turretLength, m_turretDiameter/2.0f, turretCentreZ));
			vertices[26].SetPosition(new Vector3(m_cockpitLength/2.0f, m_turretDiameter/2.0f, turretCentreZ));
			vertices[27].SetPosition(new Vector3(m_cockpitLength/2.0f, m_turretDiameter/2.0f, turretCentreZ - m_turretDiameter));
			for (int i = 24; i < 28; ++i) 
			{
				vertices[i].SetNormal( new Vector3(0.00f,1.00f,0.00f) ); 
				vertices[i].Tu = vertices[i].X;
				vertices[i].Tv = vertices[i].Z;
			}
			
			// Turret left (y = -m_turretDiameter/2.0):
			vertices[28].SetPosition(new Vector3(m_cockpitLength/2.0f, -m_turretDiameter/2.0f, turretCentreZ - m_turretDiameter));
			vertices[29].SetPosition(new Vector3(m_cockpitLength/2.0f, -m_turretDiameter/2.0f, turretCentreZ));
			vertices[30].SetPosition(new Vector3(m_turretLength, -m_turretDiameter/2.0f, turretCentreZ));
			vertices[31].SetPosition(new Vector3(m_turretLength, -m_turretDiameter/2.0f, turretCentreZ - m_turretDiameter));
			for (int i = 28; i < 32; ++i) 
			{
				vertices[i].SetNormal( new Vector3(0.00f,-1.00f,0.00f) ); 
				vertices[i].Tu = -vertices[i].X;
				vertices[i].Tv = vertices[i].Z;
			}
			
			// Turret end (x = m_turretLength):
			vertices[32].SetPosition(new Vector3(m_turretLength, -m_turretDiameter/2.0f, turretCentreZ - m_turretDiameter));
			vertices[33].SetPosition(new Vector3(m_turretLength, -m_turretDiameter/2.0f, turretCentreZ));
			vertices[34].SetPosition(new Vector3(m_turretLength, m_turretDiameter/2.0f, turretCentreZ));
			vertices[35].SetPosition(new Vector3(m_turretLength, m_turretDiameter/2.0f, turretCentreZ - m_turretDiameter));
			for (int i = 32; i < 36; ++i) 
			{
				vertices[i].SetNormal( new Vector3(1.00f,0.00f,0.00f) ); 
				vertices[i].Tu = -vertices[i].Y;
				vertices[i].Tv = vertices[i].Z;		
			}
		}
		
		/// <summary>
		/// SetupIndices derives its quad count from this value, so it must stay twice the number of
		/// quads written by SetupVertices.
		/// </summary>
		public override int GetNumFaces() { return 18; } // 2 triangles for each of the 9 quads
		/// <summary>
		/// Quad i uses vertices 4i to 4i+3 and fills slots 6i to 6i+5 with the triangles (4i, 4i+2,
		/// 4i+1) and (4i, 4i+3, 4i+2). For i = 2 that gives 8, 10, 9, 8, 11, 10. The array needs 54
		/// entries, and the highest index, 35, fits a ushort. Reversing a quad's corner order
		/// reverses the winding of both its triangles.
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

		/// <summary>
		/// Relative path with escaped backslashes; the whole model uses this one texture.
		/// </summary>
		public override string GetTextureFileName()
		{
			return "ViewerDisplay\\Display3D\\camo.tga";
		}

		/// <summary>
		/// Returns the colour given to the constructor, unchanged.
		/// </summary>
		public override System.Drawing.Color GetColour()
		{
			return m_colour;
		}
	}
}

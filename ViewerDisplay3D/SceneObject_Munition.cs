using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace ViewerDisplay3D
{
	/// <summary>
	/// A scene object representing the munition marker
	/// </summary>
	public class SceneObject_Munition : SceneObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SceneObject_Munition()
		{
		}

		/// <summary>
		/// The size of the munition
		/// </summary>
		private const float LENGTH      = 0.5f;
		private const float NOSE_LENGTH = 0.15f;
		private const float BODY_RADIUS = 0.05f;
		private const float FIN_LENGTH  = 0.15f;
		private const float FIN_RADIUS  = 0.12f;

		/// <summary>
		/// Gets the number of vertices for the munition
		/// </summary>
		/// <returns>The number of vertices</returns>
		public override int GetNumVertices()
		{
			return 4*9 + 8;
		}

		/// <summary>
		/// Sets up and sizes the verticies for the munition
		/// </summary>
		/// <param name="vertices">The vertex array to fill in</param>
		public override void SetupVertices(CustomVertex.PositionNormalTextured[] vertices)
		{
			// The munition is a plain cylinder, with the fins being represented by some larger vertices
			for(int i=0 ; i<4 ; i++)
			{
				for(int j=0 ; j<9 ; j++)
				{
					float x = 0.0f;
					float r = 0.0f;
					switch(i)
					{
						case 0: // nose
							x = LENGTH/2.0f;
							r = 0.0f;
							break;
						case 1: // Body start
							x = LENGTH/2.0f - NOSE_LENGTH;
							r = BODY_RADIUS;
							break;
						case 2: // Fins start
							x = -LENGTH/2.0f + FIN_LENGTH;
							r = BODY_RADIUS;
							break;
						case 3: // Body end
							x = -LENGTH/2.0f;
							if ((j % 2) == 1)
							{
								r = FIN_RADIUS;
							}
							else
							{
								r = BODY_RADIUS;
							}
							break;
						default:
							throw new System.Exception("Invalid i value");
					}

					double theta = j * 2 * System.Math.PI / 8.0; // rotate around the x axis
					vertices[9 * i + j].SetPosition(new Vector3(x, r * (float)System.Math.Cos(theta), r * (float)System.Math.Sin(theta)));
					vertices[9 * i + j].SetNormal(new Vector3(0.0f, (float)System.Math.Cos(theta), (float)System.Math.Sin(theta)));
					vertices[9 * i + j].Tu = (x + LENGTH/2.0f) / LENGTH;
					if (i == 0)
						vertices[9 * i + j].Tv = (j + 0.5f) / 8.0f;
					else
						vertices[9 * i + j].Tv = j / 8.0f;
				}
			}

			// Force end caps automatically to be on the end of the last vertex ring
			for(int i=36 ; i<44 ; i++)
			{
				vertices[i].SetPosition(vertices[i-9].GetPosition());
				vertices[i].SetNormal(new Vector3(-1.0f, 0.0f, 0.0f));
				vertices[i].Tu = vertices[i].Y * 2.0f;
				vertices[i].Tv = -vertices[i].Z * 2.0f;
			}
		}

		/// <summary>
		/// Gets the number of faces for this object
		/// </summary>
		/// <returns>Number of faces</returns>
		public override int GetNumFaces()
		{
			return 46;
		}

		/// <summary>
		/// Sets up the indices for this object
		/// </summary>
		/// <param name="indices">Array of indices to set up</param>
		public override void SetupIndices(ushort[] indices)
		{
			// Nose section
			int ring = 0;
			for(int a=0 ; a<8 ; a++)
			{
				indices[3*a  ] = (ushort)(9*(ring+1) + (a+1));
				indices[3*a+1] = (ushort)(9*ring + a);
				indices[3*a+2] = (ushort)(9*(ring+1) + a);
			}

			// Body and fin sections
			for(ring = 1 ; ring < 3 ; ring++)
			{
				for(int a=0 ; a<8 ; a++)
				{
					indices[24 + 6*(8*(ring-1)+a)  ] = (ushort)(9*(ring+1) + (a+1));
					indices[24 + 6*(8*(ring-1)+a)+1] = (ushort)(9*ring + a);
					indices[24 + 6*(8*(ring-1)+a)+2] = (ushort)(9*(ring+1) + a);

					indices[24 + 6*(8*(ring-1)+a)+3] = (ushort)(9*(ring+1) + (a+1));
					indices[24 + 6*(8*(ring-1)+a)+4] = (ushort)(9*ring + (a+1));
					indices[24 + 6*(8*(ring-1)+a)+5] = (ushort)(9*ring + a);
				}
			}

			// End caps
			indices[120] = 38; indices[121] = 37; indices[122] = 36;
			indices[123] = 40; indices[124] = 39; indices[125] = 38;
			indices[126] = 42; indices[127] = 41; indices[128] = 40;

			indices[129] = 36; indices[130] = 43; indices[131] = 42;
			indices[132] = 38; indices[133] = 36; indices[134] = 40;
			indices[135] = 40; indices[136] = 36; indices[137] = 42;
		}

		/// <summary>
		/// Gets the filename of the texture for this scene object, returns null if no texture
		/// </summary>
		/// <returns>The filename of the texture to use</returns>
		public override string GetTextureFileName()
		{
			return "ViewerDisplay\\Display3D\\munition.tga";
		}

		/// <summary>
		/// Gets the colour for this object
		/// </summary>
		/// <returns>The diffuse colour to use</returns>
		public override System.Drawing.Color GetColour()
		{
			return System.Drawing.Color.Maroon;
		}
	}
}

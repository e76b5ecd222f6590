using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace ViewerDisplay3D
{
	/// <summary>
	/// Base class for an indexed, textured object in the scene
	/// </summary>
	public abstract class SceneObject : System.IDisposable
	{
		private Material m_material;

		/// <summary>
		/// Gets the number of vertices for this object
		/// </summary>
		/// <returns>The number of vertices</returns>
		public abstract int GetNumVertices();

		/// <summary>
		/// Sets up and sizes the verticies for this object
		/// </summary>
		/// <param name="vertices">The vertex array to fill in</param>
		public abstract void SetupVertices(CustomVertex.PositionNormalTextured[] vertices);

		/// <summary>
		/// Gets the number of faces for this object
		/// </summary>
		/// <returns>Number of faces</returns>
		public abstract int GetNumFaces();

		/// <summary>
		/// Sets up the indices for this object
		/// </summary>
		/// <param name="indices">Array of indices to set up</param>
		public abstract void SetupIndices(ushort[] indices);

		/// <summary>
		/// Gets the filename of the texture for this scene object, returns null if no texture
		/// </summary>
		/// <returns>The filename of the texture to use</returns>
		public abstract string GetTextureFileName();

		/// <summary>
		/// Gets the colour for this object
		/// </summary>
		/// <returns>The diffuse colour to use</returns>
		public abstract System.Drawing.Color GetColour();

		private VertexBuffer m_vertexBuffer = null;
		private IndexBuffer m_indexBuffer = null;
		private Texture m_texture = null;

		/// <summary>
		/// Destructor
		/// </summary>
		~SceneObject()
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

		/// <summary>
		/// Free off the vertex and index buffers
		/// </summary>
		private void FreeResources()
		{
			if (m_vertexBuffer != null)
			{
				m_vertexBuffer.Dispose();
				m_vertexBuffer = null;
			}

			if (m_indexBuffer != null)
			{
				m_indexBuffer.Dispose();
				m_indexBuffer = null;
			}
		}

		/// <summary>
		/// Builds the vertex and index buffers, the texture and the material from the object's
		/// description
		/// </summary>
		/// <param name="device">An initialised DX device</param>
		/// <param name="textureManager">A texture manager</param>
		public void Initialise(Device device, TextureManager textureManager)
		{
			FreeResources();

			m_vertexBuffer = new VertexBuffer(typeof(CustomVertex.PositionNormalTextured), GetNumVertices(), device, Usage.WriteOnly, CustomVertex.PositionNormalTextured.Format, Pool.Managed);
			CustomVertex.PositionNormalTextured[] vertices = (CustomVertex.PositionNormalTextured[])m_vertexBuffer.Lock(0, 0);
			SetupVertices(vertices);
			m_vertexBuffer.Unlock();

			m_indexBuffer = new IndexBuffer(typeof(ushort), 3 * GetNumFaces(), device, Usage.WriteOnly, Pool.Managed);
			ushort[] indices = (ushort[])m_indexBuffer.Lock(0, 0);
			SetupIndices(indices);
			m_indexBuffer.Unlock();

			string textureFileName = GetTextureFileName();
			m_texture = textureFileName != null ? textureManager.GetTexture(device, textureFileName) : null;

			m_material = new Material();
			m_material.Diffuse = GetColour();
			m_material.Ambient = GetColour();
		}

		/// <summary>
		/// Renders the object with the current world transform
		/// </summary>
		/// <param name="device">An initialised DX device</param>
		public void Render(Device device)
		{
			device.Material = m_material;

			if (m_texture != null)
			{
				device.SetTexture(0, m_texture);
				device.TextureState[0].ColorOperation = TextureOperation.Modulate;
				device.TextureState[0].ColorArgument1 = TextureArgument.TextureColor;
				device.TextureState[0].ColorArgument2 = TextureArgument.Diffuse;
				device.TextureState[0].AlphaOperation = TextureOperation.Disable;
			}
			else
			{
				device.SetTexture(0, null);
			}

			if (GetColour().A != 255)
			{
				device.RenderState.AlphaBlendEnable = true;
				device.RenderState.SourceBlend = Blend.SourceAlpha;
				device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
			}
			else
			{
				device.RenderState.AlphaBlendEnable = false;
			}

			device.SetStreamSource(0, m_vertexBuffer, 0);
			device.VertexFormat = CustomVertex.PositionNormalTextured.Format;
			device.Indices = m_indexBuffer;
			device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, GetNumVertices(), 0, GetNumFaces());
		}
	}
}

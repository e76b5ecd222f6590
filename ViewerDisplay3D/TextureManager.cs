/*
 * Caches Direct3D textures by file name. The first request loads the file on the given device, and
 * later requests return the same texture. FreeTextures disposes every cached texture and empties
 * the cache, so later requests load the files again.
 */
using System;
using System.Collections;

using Microsoft.DirectX.Direct3D;

namespace ViewerDisplay3D
{
	public class TextureManager : IDisposable
	{
		private Hashtable m_textures = new Hashtable();

		#region Initialise
		public TextureManager()
		{
		}
		~TextureManager()
		{
			Dispose(false);
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				FreeTextures();
			}
		}
		public void FreeTextures()
		{
			foreach (Texture texture in m_textures.Values) { texture.Dispose(); }
			m_textures.Clear();
		}
		#endregion

		#region Actions
		public Texture GetTexture(Device device, string filename)
		{
			// The cache key is only the file name: a later call with another device still returns
			// the texture loaded on the first device.
			Texture t = m_textures[filename] as Texture;
			if (t == null)
			{
				t = TextureLoader.FromFile(device, filename);
				m_textures[filename] = t;
			}
			return t;
		}
		#endregion
	}
}

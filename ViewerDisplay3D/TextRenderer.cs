/*
 * Renders single-line text in Direct3D from a texture atlas of the printable ASCII glyphs of one
 * font. The constructor measures each glyph with GDI+ and packs them into rows of a square
 * texture, doubling its side until they all fit. Initialise then draws the glyphs into that
 * texture on a given device and creates a reusable vertex buffer. Render builds one textured quad
 * per character, tinted by a colour and aligned on the origin, and draws them in batches.
 * Initialise must run before Render, and again whenever the texture and buffer need recreating.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace ViewerDisplay3D
{
	public class TextRenderer : IDisposable
	{
		/// <summary>
		/// Glyph arrays are indexed directly by character code, so they are sized LAST_CHARACTER +
		/// 1 and entries below 32 stay unused.
		/// </summary>
		private const int FIRST_CHARACTER = 32;
		private const int LAST_CHARACTER = 126;
		private const int CHARACTER_SPACING = 2;
		/// <summary>
		/// Each character uses 6 vertices (two triangles), so the buffer holds 60 vertices.
		/// </summary>
		private const int MAX_CHARACTERS_PER_VERTEXBUFFER = 10;

		#region Fields
		private Font m_font = null;
		/// <summary>
		/// Top-left pixel of each glyph's cell in the texture.
		/// </summary>
		private Point[] m_characterPositions = null;
		/// <summary>
		/// Cell size in texture pixels: measured width plus 2 × CHARACTER_SPACING, measured height
		/// plus CHARACTER_SPACING.
		/// </summary>
		private Size[] m_characterSizes = null;
		private int m_textureSize = 0;
		private Texture m_texture = null;
		private VertexBuffer m_vertexBuffer = null;
		#endregion

		#region Initialise
		public TextRenderer(Font font)
		{ 
			m_font = font; 

			// Create bitmap for measuring strings
			Bitmap bitmap = new Bitmap(1, 1);
			Graphics gfx = Graphics.FromImage(bitmap); 
			m_characterPositions = new Point[LAST_CHARACTER + 1];
			m_characterSizes = new Size[LAST_CHARACTER + 1];

			// Calculate the character positions and size the bitmap accordingly
			m_textureSize = FIRST_CHARACTER;
			int x, y;
			char c;
			// The layout starts with a 32-pixel texture. If a row wrap would push the next row
			// past the bottom edge, the size doubles and the whole layout restarts (32, 64, 128,
			// …). The loop ends only when the for loop runs past 126 and leaves c at 127.
			do
			{
				x = 0;
				y = 0;
				for (c = (char)FIRST_CHARACTER; c <= LAST_CHARACTER; ++c)
				{
					Size size;
					// The typographic format leaves trailing whitespace out of measurements, so a
					// lone space would measure almost zero wide; the default format gives it a
					// real width.
					if (c == ' ')
					{
						size = gfx.MeasureString(c.ToString(), font, new Point(0, 0), StringFormat.GenericDefault).ToSize();
					}
					else 
					{ 
						size = gfx.MeasureString(c.ToString(), font, new Point(0, 0), StringFormat.GenericTypographic).ToSize(); 
					}
					size.Height += CHARACTER_SPACING;
					int xSize = size.Width + (2 * CHARACTER_SPACING);
					// On a wrap, the row height is taken from the glyph that did not fit.
					if (x + xSize > m_textureSize) 
					{ 
						x = 0;
						y += size.Height;
						if (y + size.Height > m_textureSize)
						{
							m_textureSize *= 2;
							break;
						}
					}
					m_characterPositions[c].X = x;
					m_characterPositions[c].Y = y;
					m_characterSizes[c] = size + new Size(2 * CHARACTER_SPACING, 0);
					x += xSize;
				}
			}
			while (c != LAST_CHARACTER + 1);
			gfx.Dispose();
			bitmap.Dispose();
		}
		/// <summary>
		/// The finalizer frees nothing, because the Direct3D objects it would touch may already
		/// have been finalised themselves.
		/// </summary>
		~TextRenderer()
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
				FreeResources();
			}
		}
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
		public void Initialise(Device device)
		{
			// Freeing first lets repeated calls replace the old texture and buffer instead of
			// leaving them undisposed.
			FreeResources();

			// Check the texture size is ok with this card
			if (m_textureSize > device.DeviceCaps.MaxTextureWidth || m_textureSize > device.DeviceCaps.MaxTextureHeight)
			{
				throw new Exception("Video card is unable to handle textures large enough to render text");
			}

			// Create texture
			Bitmap bitmap = new Bitmap(m_textureSize, m_textureSize);
			Graphics gfx = Graphics.FromImage(bitmap); 
			gfx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			// Glyphs are drawn in white, shifted CHARACTER_SPACING pixels into their cells, so
			// Render can tint them with any colour.
			for (char c = (char)FIRST_CHARACTER; c <= LAST_CHARACTER; ++c)
			{
				if (c == ' ')
				{
					gfx.DrawString(c.ToString(), m_font, Brushes.White, m_characterPositions[c] + new Size(CHARACTER_SPACING, 0), StringFormat.GenericDefault);
				}
				else 
				{ 
					gfx.DrawString(c.ToString(), m_font, Brushes.White, m_characterPositions[c] + new Size(CHARACTER_SPACING, 0), StringFormat.GenericTypographic); 
				}
			}

			// The bitmap is copied into a managed-pool texture and can then be disposed.
			m_texture = Texture.FromBitmap(device, bitmap, Usage.None, Pool.Managed);
			gfx.Dispose();
			bitmap.Dispose();

			// Create vertex buffer large enough to render a certain number of characters (this prevents having to lock the buffer and rewrite it for each character)
			m_vertexBuffer = new VertexBuffer(typeof(CustomVertex.PositionTextured), 6 * MAX_CHARACTERS_PER_VERTEXBUFFER, device, Usage.WriteOnly, CustomVertex.PositionTextured.Format, Pool.Managed);
		}
		#endregion

		#region Render
		public void Render(Device device, string text, float height, Color colour, Justification justification)
		{
			// Set states
			device.SetTexture(0, m_texture);
			Material material = new Material();
			material.Ambient = colour;
			material.Diffuse = colour;
			device.Material = material;
			// Output colour is texture × material diffuse, so the white glyphs take the requested
			// colour. Alpha also comes from the texture, so blending shows only the glyph strokes.
			device.TextureState[0].ColorOperation = TextureOperation.Modulate;
			device.TextureState[0].ColorArgument1 = TextureArgument.TextureColor;
			device.TextureState[0].ColorArgument2 = TextureArgument.Diffuse;
			device.TextureState[0].AlphaOperation = TextureOperation.Modulate;
			device.TextureState[0].AlphaArgument1 = TextureArgument.TextureColor;
			device.TextureState[0].AlphaArgument2 = TextureArgument.Diffuse;
			device.RenderState.AlphaBlendEnable = true;
			device.RenderState.SourceBlend = Blend.SourceAlpha;
			device.RenderState.DestinationBlend = Blend.InvSourceAlpha;

			// Lock and fill vertex buffer
			CustomVertex.PositionTextured[] vertices = (CustomVertex.PositionTextured[])m_vertexBuffer.Lock(0, 0);
			// The quad spans height units centred on y = 0, with the top texel row placed at
			// −height/2.
			float yMax = -height / 2f;
			float yMin = height / 2f;
			// Converts texel positions to 0–1 texture coordinates; with a 256 texture, pixel 64
			// becomes 0.25.
			float c = 1f / m_textureSize;
			float xMin;
			// Centre and Right shift the start left by half or all of the summed advance. Any
			// other value throws before the buffer is touched.
			switch (justification)
			{
				case Justification.Left: xMin = 0; break;
				case Justification.Centre: xMin = -GetStringRenderedWidth(text, height) / 2f; break;
				case Justification.Right: xMin = -GetStringRenderedWidth(text, height); break;
				default: throw new Exception("Invalid justification");
			}
			int charsToRender = 0;
			for (int i = 0; i < text.Length; ++i) 
			{
				char ch = text[i];
				// Characters outside 32–126 have no glyph and are skipped; GetStringRenderedWidth
				// skips them too, so alignment stays consistent.
				if (ch < FIRST_CHARACTER || ch > LAST_CHARACTER) { continue; }

				Point pos = m_characterPositions[ch];
				Size size = m_characterSizes[ch];
				// Width is scaled to keep the cell's aspect ratio: a 14×20 cell at height 1 gives
				// a quad 0.7 wide.
				float width = (float)size.Width * height / (float)size.Height;

				vertices[(6 * charsToRender) + 0].SetPosition(new Vector3(xMin, yMax, 0));
				vertices[(6 * charsToRender) + 1].SetPosition(new Vector3(xMin, yMin, 0));
				vertices[(6 * charsToRender) + 2].SetPosition(new Vector3(xMin + width, yMax, 0));
				vertices[(6 * charsToRender) + 3].SetPosition(new Vector3(xMin, yMin, 0));
				vertices[(6 * charsToRender) + 4].SetPosition(new Vector3(xMin + width, yMin, 0));
				vertices[(6 * charsToRender) + 5].SetPosition(new Vector3(xMin + width, yMax, 0));
				vertices[(6 * charsToRender) + 0].Tu = c * (pos.X                   ); vertices[(6 * charsToRender) + 0].Tv = c * (pos.Y                    );
				vertices[(6 * charsToRender) + 1].Tu = c * (pos.X                   ); vertices[(6 * charsToRender) + 1].Tv = c * (pos.Y + size.Height);
				vertices[(6 * charsToRender) + 2].Tu = c * (pos.X + size.Width      ); vertices[(6 * charsToRender) + 2].Tv = c * (pos.Y                    );
				vertices[(6 * charsToRender) + 3].Tu = c * (pos.X                   ); vertices[(6 * charsToRender) + 3].Tv = c * (pos.Y + size.Height);
				vertices[(6 * charsToRender) + 4].Tu = c * (pos.X + size.Width      ); vertices[(6 * charsToRender) + 4].Tv = c * (pos.Y + size.Height);
				vertices[(6 * charsToRender) + 5].Tu = c * (pos.X + size.Width      ); vertices[(6 * charsToRender) + 5].Tv = c * (pos.Y                    );
				++charsToRender;
				// When the buffer is full, it is unlocked, its 20 triangles are drawn, and it is
				// relocked for the next ten characters.
				if (charsToRender == MAX_CHARACTERS_PER_VERTEXBUFFER)
				{
					m_vertexBuffer.Unlock();
					device.SetStreamSource(0, m_vertexBuffer, 0);
					device.VertexFormat = CustomVertex.PositionTextured.Format;
					device.DrawPrimitives(PrimitiveType.TriangleList, 0, 2 * charsToRender);
					vertices = (CustomVertex.PositionTextured[])(m_vertexBuffer.Lock(0, 0));
					charsToRender = 0;
				}
				// The advance leaves out the side padding, so neighbouring quads overlap by it.
				// The 14×20 cell advances (14 − 4) / 20 = 0.5.
				xMin += ((float)(size.Width - (2 * CHARACTER_SPACING)) * height / (float)size.Height);
			}
			// The buffer is always unlocked here; only leftover characters are drawn.
			m_vertexBuffer.Unlock();
			if (charsToRender > 0)
			{
				device.SetStreamSource(0, m_vertexBuffer, 0);
				device.VertexFormat = CustomVertex.PositionTextured.Format;
				device.DrawPrimitives(PrimitiveType.TriangleList, 0, 2 * charsToRender);
			}

			// Reset states
			device.RenderState.AlphaBlendEnable = false;
		}
		/// <summary>
		/// Sums the same per-character advance that Render uses. The last quad's right padding
		/// extends past the returned width.
		/// </summary>
		private float GetStringRenderedWidth(string text, float height)
		{
			float width = 0;
			for (int i = 0; i < text.Length; ++i)
			{
				char ch = text[i];
				if (ch < FIRST_CHARACTER || ch > LAST_CHARACTER) { continue; }
				Size size = m_characterSizes[ch];
				width += (float)(size.Width - (2 * CHARACTER_SPACING)) * height / (float)size.Height;
			}
			return width;
		}
		#endregion

		#region Types
		public enum Justification { Left, Centre, Right };
		#endregion
	}
}

/*
 * STAND-IN for Managed DirectX (Microsoft.DirectX and Microsoft.DirectX.Direct3D), which is
 * Windows only: just the members that the 3D display calls. The math is real and hands on to
 * System.Numerics; the device keeps its state but draws nothing beyond clearing its control to the
 * clear colour. Textures open their files, so a missing texture fails as it would on Windows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Numerics = System.Numerics;

namespace Microsoft.DirectX
{
	public struct Vector3
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
		public static Vector3 operator *(Vector3 v, float s) { return new Vector3(v.X * s, v.Y * s, v.Z * s); }
		public static Vector3 operator *(float s, Vector3 v) { return v * s; }

		/// <summary>Transforms this point by the matrix, projecting back to w = 1</summary>
		public void TransformCoordinate(Matrix matrix)
		{
			Numerics.Vector4 v = Numerics.Vector4.Transform(new Numerics.Vector3(X, Y, Z), matrix.ToNumerics());
			X = v.X / v.W;
			Y = v.Y / v.W;
			Z = v.Z / v.W;
		}

		public void Normalize()
		{
			Numerics.Vector3 v = Numerics.Vector3.Normalize(ToNumerics());
			X = v.X;
			Y = v.Y;
			Z = v.Z;
		}

		internal Numerics.Vector3 ToNumerics()
		{
			return new Numerics.Vector3(X, Y, Z);
		}
	}

	/// <summary>A row-major 4x4 matrix that transforms row vectors, as Direct3D's</summary>
	public struct Matrix
	{
		public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

		public static Matrix Identity { get { return From(Numerics.Matrix4x4.Identity); } }

		public static Matrix RotationX(float angle) { return From(Numerics.Matrix4x4.CreateRotationX(angle)); }
		public static Matrix RotationY(float angle) { return From(Numerics.Matrix4x4.CreateRotationY(angle)); }
		public static Matrix RotationZ(float angle) { return From(Numerics.Matrix4x4.CreateRotationZ(angle)); }
		public static Matrix Translation(float x, float y, float z) { return From(Numerics.Matrix4x4.CreateTranslation(x, y, z)); }

		public static Matrix LookAtRH(Vector3 eye, Vector3 target, Vector3 up)
		{
			return From(Numerics.Matrix4x4.CreateLookAt(eye.ToNumerics(), target.ToNumerics(), up.ToNumerics()));
		}

		public static Matrix PerspectiveFovRH(float fieldOfViewY, float aspectRatio, float nearPlane, float farPlane)
		{
			return From(Numerics.Matrix4x4.CreatePerspectiveFieldOfView(fieldOfViewY, aspectRatio, nearPlane, farPlane));
		}

		public static Matrix operator *(Matrix a, Matrix b)
		{
			return From(Numerics.Matrix4x4.Multiply(a.ToNumerics(), b.ToNumerics()));
		}

		public void Invert()
		{
			Numerics.Matrix4x4 inverse;
			if (!Numerics.Matrix4x4.Invert(ToNumerics(), out inverse))
			{
				throw new InvalidOperationException("Matrix cannot be inverted");
			}
			this = From(inverse);
		}

		internal Numerics.Matrix4x4 ToNumerics()
		{
			return new Numerics.Matrix4x4(M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44);
		}

		private static Matrix From(Numerics.Matrix4x4 m)
		{
			Matrix result;
			result.M11 = m.M11; result.M12 = m.M12; result.M13 = m.M13; result.M14 = m.M14;
			result.M21 = m.M21; result.M22 = m.M22; result.M23 = m.M23; result.M24 = m.M24;
			result.M31 = m.M31; result.M32 = m.M32; result.M33 = m.M33; result.M34 = m.M34;
			result.M41 = m.M41; result.M42 = m.M42; result.M43 = m.M43; result.M44 = m.M44;
			return result;
		}
	}
}

namespace Microsoft.DirectX.Direct3D
{
	public enum DeviceType { Hardware = 1 }
	[Flags] public enum CreateFlags { SoftwareVertexProcessing = 0x20 }
	public enum SwapEffect { Discard = 1 }
	public enum DepthFormat { D16 = 80 }
	[Flags] public enum ClearFlags { Target = 1, ZBuffer = 2 }
	public enum Cull { Clockwise = 2 }
	public enum LightType { Directional = 3 }
	public enum TextureFilter { Linear = 2 }
	public enum TextureOperation { Disable = 1, Modulate = 4 }
	public enum TextureArgument { Diffuse = 0, TextureColor = 2 }
	public enum Blend { SourceAlpha = 5, InvSourceAlpha = 6 }
	public enum PrimitiveType { PointList = 1, TriangleList = 4 }
	[Flags] public enum Usage { None = 0, WriteOnly = 8 }
	public enum Pool { Managed = 1 }
	[Flags] public enum VertexFormats { Position = 2, Normal = 16, Diffuse = 64, Texture1 = 256 }

	public class PresentParameters
	{
		public bool Windowed;
		public SwapEffect SwapEffect;
		public bool EnableAutoDepthStencil;
		public DepthFormat AutoDepthStencilFormat;
	}

	public struct Caps
	{
		public int MaxTextureWidth;
		public int MaxTextureHeight;
	}

	public struct Material
	{
		public Color Diffuse;
		public Color Ambient;
	}

	public class Transforms
	{
		public Matrix World = Matrix.Identity;
		public Matrix View = Matrix.Identity;
		public Matrix Projection = Matrix.Identity;
	}

	public class RenderStates
	{
		public Cull CullMode;
		public bool Lighting;
		public Color Ambient;
		public bool AlphaBlendEnable;
		public Blend SourceBlend;
		public Blend DestinationBlend;
		public bool ZBufferEnable = true;
		public bool PointSpriteEnable;
		public bool PointScaleEnable;
		public float PointSize;
		public float PointSizeMin;
		public float PointScaleA;
		public float PointScaleB;
		public float PointScaleC;
	}

	public class Light
	{
		public LightType Type;
		public Vector3 Direction;
		public Color Diffuse;
		public bool Enabled;

		/// <summary>
		/// Empty here, so the light's settings are applied nowhere; in Managed DirectX, Commit
		/// applies them to the device.
		/// </summary>
		public void Commit()
		{
		}
	}

	public class Sampler
	{
		public TextureFilter MinFilter;
		public TextureFilter MagFilter;
		public TextureFilter MipFilter;
	}

	public class TextureStage
	{
		public TextureOperation ColorOperation;
		public TextureArgument ColorArgument1;
		public TextureArgument ColorArgument2;
		public TextureOperation AlphaOperation;
		public TextureArgument AlphaArgument1;
		public TextureArgument AlphaArgument2;
	}

	/// <summary>Fixed-size indexed state, as the device's lights, samplers and texture stages</summary>
	public class StateList<T> where T : new()
	{
		private T[] m_items = new T[8];

		public T this[int index]
		{
			get
			{
				if (m_items[index] == null)
				{
					m_items[index] = new T();
				}
				return m_items[index];
			}
		}
	}

	public class Device : IDisposable
	{
		private Control m_control;

		public event EventHandler DeviceReset;
		public event CancelEventHandler DeviceResizing;

		public Transforms Transform = new Transforms();
		public RenderStates RenderState = new RenderStates();
		public StateList<Light> Lights = new StateList<Light>();
		public StateList<Sampler> SamplerState = new StateList<Sampler>();
		public StateList<TextureStage> TextureState = new StateList<TextureStage>();
		public Material Material;
		public VertexFormats VertexFormat;
		public IndexBuffer Indices;

		/// <summary>
		/// The adapter, device type, creation flags and presentation parameters are ignored, so
		/// creation cannot fail here, whereas Managed DirectX creates a real device from them and
		/// throws when none can be made.
		/// </summary>
		public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, PresentParameters presentationParameters)
		{
			m_control = renderWindow;
			m_control.Resize += new EventHandler(OnResize);
		}

		/// <summary>
		/// A fixed 4096 by 4096 limit, where Managed DirectX reports the capabilities of the actual
		/// device.
		/// </summary>
		public Caps DeviceCaps
		{
			get
			{
				Caps caps;
				caps.MaxTextureWidth = 4096;
				caps.MaxTextureHeight = 4096;
				return caps;
			}
		}

		public void Dispose()
		{
			m_control.Resize -= new EventHandler(OnResize);
		}

		/// <summary>
		/// Only the Target flag has an effect here, painting the control directly through GDI, and
		/// the depth and stencil values are ignored; Direct3D clears the back buffer instead, which
		/// shows only after Present.
		/// </summary>
		public void Clear(ClearFlags flags, Color colour, float zDepth, int stencil)
		{
			if ((flags & ClearFlags.Target) != 0)
			{
				using (Graphics g = m_control.CreateGraphics())
				{
					g.Clear(colour);
				}
			}
		}

		/// <summary>
		/// These do nothing, so no geometry is ever drawn; in Managed DirectX they bracket, submit
		/// and show each frame's draw calls.
		/// </summary>
		public void BeginScene() { }
		public void EndScene() { }
		public void Present() { }
		public void SetTexture(int stage, Texture texture) { }
		public void SetStreamSource(int streamNumber, VertexBuffer streamData, int offsetInBytes) { }
		public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount) { }
		public void DrawIndexedPrimitives(PrimitiveType primitiveType, int baseVertex, int minVertexIndex, int numVertices, int startIndex, int primCount) { }

		/// <summary>A resized window resets the device unless a DeviceResizing handler cancels it</summary>
		private void OnResize(object sender, EventArgs e)
		{
			CancelEventArgs resizing = new CancelEventArgs();
			if (DeviceResizing != null)
			{
				DeviceResizing(this, resizing);
			}
			if (!resizing.Cancel && DeviceReset != null)
			{
				DeviceReset(this, EventArgs.Empty);
			}
		}
	}

	public class Texture : IDisposable
	{
		private Bitmap m_bitmap;

		internal Texture(Bitmap bitmap)
		{
			m_bitmap = bitmap;
		}

		public static Texture FromBitmap(Device device, Bitmap image, Usage usage, Pool pool)
		{
			return new Texture(new Bitmap(image));
		}

		public void Dispose()
		{
			if (m_bitmap != null)
			{
				m_bitmap.Dispose();
				m_bitmap = null;
			}
		}
	}

	public class TextureLoader
	{
		/// <summary>Opens the texture file, which must exist; its pixels are not used</summary>
		public static Texture FromFile(Device device, string srcFile)
		{
			// A file that exists but is not a valid image still succeeds here, unlike Managed
			// DirectX, which throws when it cannot load the image.
			File.ReadAllBytes(srcFile);
			return new Texture(null);
		}
	}

	/// <summary>Vertex or index data in an array of the element type</summary>
	public class GraphicsBuffer : IDisposable
	{
		private Array m_data;

		internal GraphicsBuffer(Type elementType, int count)
		{
			m_data = Array.CreateInstance(elementType, count);
		}

		public Array Lock(int offsetToLock, int flags)
		{
			return m_data;
		}

		public void Unlock() { }

		public void Dispose() { }
	}

	public class VertexBuffer : GraphicsBuffer
	{
		public VertexBuffer(Type typeVertexType, int numVerts, Device device, Usage usage, VertexFormats vertexFormat, Pool pool)
			: base(typeVertexType, numVerts)
		{
		}
	}

	public class IndexBuffer : GraphicsBuffer
	{
		public IndexBuffer(Type typeIndexType, int numberIndices, Device device, Usage usage, Pool pool)
			: base(typeIndexType, numberIndices)
		{
		}
	}

	public class CustomVertex
	{
		public struct PositionNormalTextured
		{
			public const VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Texture1;
			public float X, Y, Z, Nx, Ny, Nz, Tu, Tv;

			public Vector3 GetPosition() { return new Vector3(X, Y, Z); }
			public void SetPosition(Vector3 value) { X = value.X; Y = value.Y; Z = value.Z; }
			public void SetNormal(Vector3 value) { Nx = value.X; Ny = value.Y; Nz = value.Z; }
		}

		public struct PositionColored
		{
			public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse;
			public float X, Y, Z;
			public int Color;

			public void SetPosition(Vector3 value) { X = value.X; Y = value.Y; Z = value.Z; }
		}

		public struct PositionTextured
		{
			public const VertexFormats Format = VertexFormats.Position | VertexFormats.Texture1;
			public float X, Y, Z, Tu, Tv;

			public void SetPosition(Vector3 value) { X = value.X; Y = value.Y; Z = value.Z; }
		}
	}
}

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using ViewerDisplay;

namespace ViewerDisplay3D
{
	/// <summary>
	/// 3D extensions to the Munition class
	/// </summary>
	public class Munition3D : Munition
	{
		/// <summary>
		/// Creates a munition
		/// </summary>
		/// <param name="positionX">X position</param>
		/// <param name="positionY">Y position</param>
		/// <param name="orientation">Orientation</param>
		public Munition3D(double positionX, double positionY, double orientation) : base(positionX, positionY, orientation)            
        {}

		/// <summary>
		/// Creates a munition from an existing one
		/// </summary>
		/// <param name="munition">Munition object to clone</param>
		public Munition3D(Munition munition) : base(munition)            
        {}

        /// <summary>
        /// Renders the munition object from data that has been previously loaded
        /// </summary>
		/// <param name="device">An initialised DX device</param>
		/// <param name="sceneObject">Object to use as a munition marker</param>
		/// <param name="positionZ">Z position to draw the munition at</param>
		public void Render(Device device, SceneObject sceneObject, float positionZ)
		{
			Matrix matrix = Matrix.Identity;
			matrix *= Matrix.RotationZ((float)m_orientation);
			matrix *= Matrix.Translation((float)m_positionX, (float)m_positionY, positionZ);		
			device.Transform.World = matrix;

			sceneObject.Render(device);
        }
    }
}

using System.Drawing;

namespace GraphicsServer
{
	/// <summary>
	/// Interface to shapes
	/// </summary>
	public interface IShape
	{
		#region Public Methods

		/// <summary>
		/// Render the shape
		/// </summary>
		void Render(
			Graphics i_g,
			Point i_renderOffset,
			double i_renderScale);

		#endregion
	}
}

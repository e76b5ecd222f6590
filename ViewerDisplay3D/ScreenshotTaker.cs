using System.Drawing;

namespace ViewerDisplay3DScreenshot
{
	/// <summary>
	/// Takes screenshots of what the 3D display shows, which only the screen holds
	/// </summary>
	public class ScreenshotTaker
	{
		/// <summary>
		/// Copies the screen area at the given position, the size of the bitmap, into the bitmap
		/// </summary>
		public static void TakeScreenshot(Point screenPosition, Bitmap bitmap)
		{
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.CopyFromScreen(screenPosition, Point.Empty, bitmap.Size);
			}
		}
	}
}

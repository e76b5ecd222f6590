/*
 * Draws the viewer's simulation in 3D with Direct3D into the display control. The constructors
 * create the device and the scene objects, and OnDeviceReset builds the device-dependent resources
 * at start and again after each reset. Render picks an orbit camera or a chase camera behind the
 * followed robot. It then draws the field, robots, munitions, explosions and labels from the base
 * class's m_robots and m_munitions. The mouse handlers only change the orbit camera values that
 * the next Render reads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using ViewerDisplay;
using ViewerDisplay3DScreenshot;

namespace ViewerDisplay3D
{
	public class Simulation3D : Simulation
	{
		private Device m_device = null;

		/// <summary>
		/// Orbit camera, with angles in radians; m_cameraAngleY starts at 0.3·π/2 ≈ 0.47 rad, about
		/// 27°.
		/// </summary>
		private Vector3 m_cameraTargetPosition = new Vector3();
		private float m_cameraDistance = 40f;
		private float m_cameraAngleX = 0f;
		private float m_cameraAngleY = (float)(0.3f * Math.PI / 2f);

		private TextureManager m_textureManager;
		private SceneObject m_sceneObjectGround = null;
		private SceneObject m_sceneObjectWall = null;
		private SceneObject m_sceneObjectMunition = null;
		private TextRenderer m_textRenderer = null;
		/// <summary>
		/// -1 means no robot is followed; RenderRobotNames also uses it to pick a label layout.
		/// </summary>
		private int m_followRobotID = -1;

		private Explosions3D m_explosions;

		#region Initialise
		/// <summary>
		/// m_explosions must exist before CommonInitialisation runs, because its call to
		/// OnDeviceReset initialises the explosions.
		/// </summary>
		public Simulation3D(IViewerDisplayFactory factory, Control displayControl, double playingFieldWidth, double playingFieldHeight)
			: base(factory, displayControl, playingFieldWidth, playingFieldHeight)
		{
			m_explosions = new Explosions3D();
			CommonInitialisation();
		}
		public Simulation3D(IViewerDisplayFactory factory, Simulation simulation)
			: base(factory, simulation)
		{
			m_explosions = new Explosions3D();
			CommonInitialisation();
		}
		/// <summary>
		/// The device is released last, after everything built on it. Each value in m_robots must
		/// be a Robot3D, or the loop's cast throws.
		/// </summary>
		public override void Dispose(bool disposing)
		{
			if (m_sceneObjectGround != null) { m_sceneObjectGround.Dispose(); m_sceneObjectGround = null; }
			if (m_sceneObjectWall != null) { m_sceneObjectWall.Dispose(); m_sceneObjectWall = null; }
			if (m_sceneObjectMunition != null) { m_sceneObjectMunition.Dispose(); m_sceneObjectMunition = null; }
			foreach (Robot3D r in m_robots.Values) { r.Dispose(); }
			m_textureManager.Dispose();
			if (m_textRenderer != null) { m_textRenderer.Dispose(); m_textRenderer = null; }
			if (m_explosions != null) { m_explosions.Dispose(); m_explosions = null; }
			if (m_device != null) { m_device.Dispose(); m_device = null; }
			base.Dispose(disposing);
		}
		private void CommonInitialisation()
		{
			PresentParameters presentParams = new PresentParameters();
			presentParams.Windowed = true;
			presentParams.SwapEffect = SwapEffect.Discard;
			presentParams.EnableAutoDepthStencil = true;
			presentParams.AutoDepthStencilFormat = DepthFormat.D16;
			m_device = new Device(0, DeviceType.Hardware, m_displayControl, CreateFlags.SoftwareVertexProcessing, presentParams);

			m_textureManager = new TextureManager();

			Font font = new Font("Arial", 24f);
			m_textRenderer = new TextRenderer(font);

			m_sceneObjectGround = new SceneObject_Ground((float)m_playingFieldWidth, (float)m_playingFieldHeight);
			m_sceneObjectWall = new SceneObject_Wall((float)m_playingFieldWidth, (float)m_playingFieldHeight);
			m_sceneObjectMunition = new SceneObject_Munition();

			// The handler is also called once here, with arguments it ignores, so resources and
			// render states exist before the first Render.
			m_device.DeviceReset += new EventHandler(OnDeviceReset);
			OnDeviceReset(m_device, null);

			m_device.DeviceResizing += new CancelEventHandler(OnDeviceResizing);
		}
		private void OnDeviceReset(object sender, EventArgs e)
		{
			m_textureManager.FreeTextures();
			m_textRenderer.Initialise(m_device);
			m_explosions.Initialise(m_device);
			m_sceneObjectGround.Initialise(m_device, m_textureManager);
			m_sceneObjectWall.Initialise(m_device, m_textureManager);
			m_sceneObjectMunition.Initialise(m_device, m_textureManager);
			foreach (Robot3D r in m_robots.Values) { r.DeviceReset(); }

			// A Direct3D reset returns render states to their defaults, so they are set here on
			// every reset.
			m_device.RenderState.CullMode = Cull.Clockwise;
			m_device.RenderState.Lighting = true;
			m_device.RenderState.Ambient = Color.DarkGray;
		}
		private void OnDeviceResizing(object sender, CancelEventArgs e)
		{
			// Cancel resize when minimising window
			if (m_displayControl.ClientSize.Width <= 0 || m_displayControl.ClientSize.Height <= 0) { e.Cancel = true; }
		}
		#endregion

		#region State
		public override void AddNewExplosion(Simulation.ExplosionType_e type, double positionX, double positionY)
		{
			m_explosions.AddNewExplosion(type, positionX, positionY);
		}
		/// <summary>
		/// Render keeps the orbit camera while the lookup gives null or the robot has no dynamic
		/// data yet.
		/// </summary>
		public override void FollowRobotID(int ID)
		{
			m_followRobotID = ID;
		}
		#endregion

		#region Render
		public override void Render(PaintEventArgs paintEventArgs)
		{
			m_device.Clear(ClearFlags.Target | ClearFlags.ZBuffer, Color.Black, 1f, 0);
			m_device.BeginScene();

			Transforms transforms = m_device.Transform;
			float fovY = (float)Math.PI / 4f;
			// Uses a 45° vertical field of view, an aspect ratio taken from the client area
			// (800×600 gives 1.33), and depth from 1 to 100.
			transforms.Projection = Matrix.PerspectiveFovRH(fovY, (float)m_displayControl.ClientSize.Width / (float)m_displayControl.ClientSize.Height, 1f, 100f);

			Robot robot = m_robots[m_followRobotID] as Robot;
			if (robot == null || !robot.HasDynamicData)
			{
				// The offset (0, 0, -distance) is turned about Y, then about X, and added to the
				// target: distance 40 with both angles 0 puts the eye at target + (0, 0, -40).
				Vector3 cameraOffset = new Vector3(0, 0, -m_cameraDistance);
				cameraOffset.TransformCoordinate(Matrix.RotationY(-m_cameraAngleX));
				cameraOffset.TransformCoordinate(Matrix.RotationX(m_cameraAngleY));
				m_device.Transform.View = Matrix.LookAtRH(m_cameraTargetPosition + cameraOffset, m_cameraTargetPosition, new Vector3(0, -1, 0));
			}
			else
			{
				Vector3 forward = new Vector3((float)Math.Cos(robot.Orientation), (float)Math.Sin(robot.Orientation), 0f);
				Vector3 position = new Vector3((float)robot.PositionX, (float)robot.PositionY, 0);
				// The eye sits 3 units behind the robot and 1 unit along -Z, which is the up
				// direction of this view.
				Vector3 eyePosition = position - 3f * forward + new Vector3(0, 0, -1f);
				// The field spans ±width/2 and ±height/2 about the origin, and an eye beyond an
				// edge moves along the heading by its overshoot. Example: with width 40, a robot
				// at x = 19 facing -X gives eye x = 22, which is moved 2 to x = 20.
				if (eyePosition.X > (float)m_playingFieldWidth / 2f) { eyePosition = eyePosition + forward * (eyePosition.X - (float)m_playingFieldWidth / 2f); }
				else if (eyePosition.X < -(float)m_playingFieldWidth / 2f) { eyePosition = eyePosition + forward * (-(float)m_playingFieldWidth / 2f - eyePosition.X); }
				if (eyePosition.Y > (float)m_playingFieldHeight / 2f) { eyePosition = eyePosition + forward * (eyePosition.Y - (float)m_playingFieldHeight / 2f); }
				else if (eyePosition.Y < -(float)m_playingFieldHeight / 2f) { eyePosition = eyePosition + forward * (-(float)m_playingFieldHeight / 2f - eyePosition.Y); }
				transforms.View = Matrix.LookAtRH(eyePosition, eyePosition + forward + new Vector3(0, 0, 0), new Vector3(0, 0, -1));
			}

			m_device.Lights[0].Type = LightType.Directional;
			m_device.Lights[0].Direction = new Vector3(1, 1, 1);
			m_device.Lights[0].Diffuse = Color.White;
			m_device.Lights[0].Commit();
			m_device.Lights[0].Enabled = true;

			m_device.SamplerState[0].MinFilter = TextureFilter.Linear;
			m_device.SamplerState[0].MagFilter = TextureFilter.Linear;
			m_device.SamplerState[0].MipFilter = TextureFilter.Linear;

			m_device.Transform.World = Matrix.Identity;
			m_sceneObjectGround.Render(m_device);
			m_sceneObjectWall.Render(m_device);

			// Drawing order is robots, munitions, each robot's RenderAlpha, explosions, then
			// labels; the labels have depth testing off, so they show over the scene.
			foreach (Robot3D robot3D in m_robots.Values) { robot3D.Render(m_device, m_textureManager); }

			{
				// Every item in m_munitions must be a Munition3D, or the loop's cast throws.
				float robotCentreZ = Robot3D.GetTurretCentreZ();
				foreach (Munition3D munition in m_munitions) {
					munition.Render(m_device, m_sceneObjectMunition, robotCentreZ);
				}
			}
			foreach (Robot3D robot3D in m_robots.Values) { robot3D.RenderAlpha(m_device); }

			m_explosions.Render(m_device);

			RenderRobotNames();

			m_device.EndScene();
			m_device.Present();
		}
		#endregion

		#region Mouse
		/// <summary>
		/// Left drag pans along world X and Y by 25 units per client height, so at 500 px high a
		/// 100 px drag moves 5 units. Middle drag changes the distance by 1 per 20 px, kept within
		/// 2 to 80. Right drag turns the camera by 0.01 rad per px, kept within ±80°.
		/// </summary>
		public override void MouseDragged(MouseButtons button, Point delta)
		{
			switch (button)
			{
				case System.Windows.Forms.MouseButtons.Left:
					m_cameraTargetPosition.X -= delta.X * 25f / m_displayControl.ClientSize.Height;
					m_cameraTargetPosition.Y -= delta.Y * 25f / m_displayControl.ClientSize.Height;
					break;
				case System.Windows.Forms.MouseButtons.Middle:
					m_cameraDistance += delta.Y / 20f;
					if (m_cameraDistance < 2) { m_cameraDistance = 2; }
					if (m_cameraDistance > 80) { m_cameraDistance = 80; }
					break;
				case System.Windows.Forms.MouseButtons.Right:
					m_cameraAngleX -= delta.X / 100f;
					m_cameraAngleY -= delta.Y / 100f;
					float limit = (float)(80.0 * Math.PI / 180.0);
					if (m_cameraAngleX < -limit) { m_cameraAngleX = -limit; }
					if (m_cameraAngleX > limit) { m_cameraAngleX = limit; }
					if (m_cameraAngleY < -limit) { m_cameraAngleY = -limit; }
					if (m_cameraAngleY > limit) { m_cameraAngleY = limit; }
					break;
			}
		}
		/// <summary>
		/// Moves one unit per wheel event whatever delta's size, closer for a positive delta.
		/// </summary>
		public override void MouseWheelMoved(int delta)
		{
			if (delta > 0)
			{
				--m_cameraDistance;
			}
			else
			{
				++m_cameraDistance;
			}
			if (m_cameraDistance < 2) { m_cameraDistance = 2; }
			if (m_cameraDistance > 80) { m_cameraDistance = 80; }
		}
		#endregion

		/// <summary>
		/// CopyFromScreen reads the pixels on screen, so anything covering the client area is
		/// captured too. The file is written as PNG whatever its extension.
		/// </summary>
		public override void TakeScreenshot(string filename)
		{
			Point clientPosition = m_displayControl.PointToScreen(m_displayControl.ClientRectangle.Location);
			Size clientSize = m_displayControl.ClientRectangle.Size;
			using (Bitmap bmp = new Bitmap(clientSize.Width, clientSize.Height))
			{
				// Get the screenshot
				ScreenshotTaker.TakeScreenshot(clientPosition, bmp);

				// Save; the bitmap is released even if saving fails
				bmp.Save(filename, ImageFormat.Png);
			}
		}

		private void RenderRobotNames()
		{
			m_device.RenderState.ZBufferEnable = false;

			// Compute inverse view matrix, used to always render billboard direct towards camera
			Matrix view = m_device.Transform.View;
			// Only the 3×3 part is copied, so the inverse turns the label to face the camera
			// without moving it.
			Matrix inverseView = Matrix.Identity;
			inverseView.M11 = view.M11; inverseView.M12 = -view.M12; inverseView.M13 = view.M13;
			inverseView.M21 = view.M21; inverseView.M22 = -view.M22; inverseView.M23 = view.M23;
			inverseView.M31 = view.M31; inverseView.M32 = -view.M32; inverseView.M33 = view.M33;
			inverseView.Invert();

			// Mode can be either screen aligned or following robot
			float xPos, yPos, height;
			TextRenderer.Justification justification;
			// With the free camera, labels are offset (0.8, -0.8), 0.7 high and left-justified;
			// when following, they are centred, 0.2 high and offset 0.7 along -Y.
			if (m_followRobotID == -1) { xPos = 0.8f; yPos = -0.8f; height = 0.7f; justification = TextRenderer.Justification.Left; }
			else { xPos = 0f; yPos = -0.7f; height = 0.2f; justification = TextRenderer.Justification.Centre; }

			foreach (Robot robot in m_robots.Values)
			{
				if (robot.ID != m_followRobotID)
				{
					// Direct3D uses row vectors, so the offset applies first, then the turn
					// towards the camera, then the move to the robot at z = 0.
					m_device.Transform.World = Matrix.Translation(xPos, yPos, 0) * inverseView * Matrix.Translation((float)robot.PositionX, (float)robot.PositionY, 0);
					// Health is truncated, so 57.9 shows as "Name (57)"; a robot without dynamic
					// data shows 0 and sits at the origin.
					string str = robot.Name + " (" + (int)robot.Health + ")";
					m_textRenderer.Render(m_device, str, height, robot.Colour, justification);
				}
			}

			m_device.RenderState.ZBufferEnable = true;
		}
	}
}

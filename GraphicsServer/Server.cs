/*
 * Receives shape commands from one network client and keeps them for drawing. One Handler lives as
 * long as the server: HandleConnection gives it to a client with the right name and version only
 * when Capture finds it free, and Disconnected drops every shape and frees it. HandleMessage
 * stores, replaces or removes shapes by integer id while Render draws them, both under a lock on
 * the handler, so painting never sees the table mid-change.
 */
using System;
using System.Collections;
using System.Drawing;

namespace GraphicsServer
{
	/// <summary>
	/// Server for receiving graphics commands
	/// </summary>
	public class Server : CommsNet.Server
	{
		#region Types

		/// <summary>Message handler</summary>
		private class Handler : CommsNet.ClientHandler
		{
			/// <summary>Message ids</summary>
			private enum MessageIDs_e
			{
				eSetToCircle = 1,
				eSetToRectangle,
				eSetToLine,
				eRemove
			};

			#region Constructor

			/// <summary>
			/// Constructor
			/// </summary>
			public Handler()
			{
			}

			#endregion

			/// <summary>
			/// Prevent multiple clients and capture this handler
			/// </summary>
			public bool Capture()
			{
				// Check if handler is available
				lock ( this )
				{
					// Test and set share one lock, so two connections arriving together cannot
					// both capture the handler.
					if( m_inUse == false )
					{
						m_inUse = true;
						return true;
					}
					else
					{
						return false;
					}
				}
			}

			/// <summary>
			/// Render
			/// </summary>
			public void Render(
				Graphics i_g,
				Point i_renderOffset,
				double i_renderScale)
			{
				lock( this )
				{
					// Hashtable enumeration order is not defined, so where shapes overlap the
					// drawing order does not follow ids or arrival.
					foreach( DictionaryEntry dictionaryEntry in m_shapes )
					{
						IShape shape = (IShape)dictionaryEntry.Value;
						shape.Render(
							i_g,
							i_renderOffset,
							i_renderScale);
					}
				}
			}

			/// <summary>
			/// Handle a message from the client by setting or removing a shape
			/// </summary>
			public CommsNet.Message HandleMessage(
				int i_messageID,
				CommsNet.Message i_message )
			{
				CommsNet.Message result = new CommsNet.Message();
				// A message too short for its fields throws while being read, before the table
				// write, and the empty catch swallows it, so it changes nothing and the empty
				// reply is still returned.
				try
				{
					MessageIDs_e messageType = (MessageIDs_e)i_messageID;
					switch( messageType )
					{
					case MessageIDs_e.eSetToCircle:
						{
							// Fields are read in a fixed order: id, centre x and y, radius, line
							// width, red, green, blue; the other cases follow the same pattern.
							int id = i_message.GetInt();
							double positionX = i_message.GetDouble();
							double positionY = i_message.GetDouble();
							double radius = i_message.GetDouble();
							int lineWidth = i_message.GetInt();
							int red = i_message.GetInt();
							int green = i_message.GetInt();
							int blue = i_message.GetInt();
							ShapeCircle shape = new ShapeCircle(
								positionX,
								positionY,
								radius,
								lineWidth,
								RGBToColour(
									red,
									green,
									blue));

							// Only the table write is locked, keeping Render's wait short; writing
							// by index replaces any shape with this id, even one of another type.
							lock( this )
							{
								m_shapes[id] = shape;
							}
						}
						break;
					case MessageIDs_e.eSetToRectangle:
						{
							int id = i_message.GetInt();
							double positionX = i_message.GetDouble();
							double positionY = i_message.GetDouble();
							double width = i_message.GetDouble();
							double height = i_message.GetDouble();
							double orientation = i_message.GetDouble();
							int lineWidth = i_message.GetInt();
							int red = i_message.GetInt();
							int green = i_message.GetInt();
							int blue = i_message.GetInt();
							ShapeRectangle shape = new ShapeRectangle(
								positionX,
								positionY,
								width,
								height,
								orientation,
								lineWidth,
								RGBToColour(
									red,
									green,
									blue));

							lock( this )
							{
								m_shapes[id] = shape;
							}
						}
						break;
					case MessageIDs_e.eSetToLine:
						{
							int id = i_message.GetInt();
							double startX = i_message.GetDouble();
							double startY = i_message.GetDouble();
							double endX = i_message.GetDouble();
							double endY = i_message.GetDouble();
							int lineWidth = i_message.GetInt();
							int red = i_message.GetInt();
							int green = i_message.GetInt();
							int blue = i_message.GetInt();
							ShapeLine shape = new ShapeLine(
								startX,
								startY,
								endX,
								endY,
								lineWidth,
								RGBToColour(
									red,
									green,
									blue));

							lock( this )
							{
								m_shapes[id] = shape;
							}
						}
						break;
					case MessageIDs_e.eRemove:
						{
							int id = i_message.GetInt();
							lock( this )
							{
								// Removing an id that is not present leaves the table unchanged.
								m_shapes.Remove(id);
							}
						}
						break;
					}
				}
				catch( Exception )
				{
				}
				return result;
			}

			/// <summary>
			/// The client has disconnected
			/// </summary>
			public void Disconnected()
			{
				lock( this )
				{
					// Clearing shapes and freeing the handler together gives the next client an
					// empty view.
					m_shapes.Clear();
					m_inUse = false;
				}
			}

			/// <summary>
			/// Convert a RGB tripple to a colour
			/// </summary>
			private static Color RGBToColour(
				long i_red,
				long i_green,
				long i_blue)
			{
				// Each channel is clamped to 0 to 255 before packing; (300, -5, 128) becomes (255,
				// 0, 128).
				if( i_red > 255 )
				{
					i_red = 255;
				}
				else if( i_red < 0 )
				{
					i_red = 0;
				}
				if( i_green > 255 )
				{
					i_green = 255;
				}
				else if( i_green < 0 )
				{
					i_green = 0;
				}
				if( i_blue > 255 )
				{
					i_blue = 255;
				}
				else if( i_blue < 0 )
				{
					i_blue = 0;
				}
				// The channels sit below an alpha byte of 0xFF, so every shape colour is fully
				// opaque.
				return Color.FromArgb( (int)( 0xff000000 | ( i_red << 16 ) | ( i_green << 8 ) | i_blue ) );
			}

			#region Private Variables

			/// <summary>In use flag</summary>
			private bool m_inUse = false;

			/// <summary>Shapes</summary>
			private Hashtable m_shapes = new Hashtable();

			#endregion
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public Server()
		{
		}

		#endregion

		/// <summary>
		/// Render
		/// </summary>
		public void Render(
			Graphics i_g,
			Point i_renderOffset,
			double i_renderScale)
		{
			m_handler.Render(
				i_g,
				i_renderOffset,
				i_renderScale );
		}

		#region Public methods

		/// <summary>
		/// Handle a new client connecting to us
		/// </summary>
		public override CommsNet.ClientHandler HandleConnection(
			ClientInfo i_clientInfo )
		{
			// Accepted only with the name Graphics, a version equal to eGraphicsVersion and a free
			// handler; Capture runs last, so a mismatched client never marks the handler in use.
			if( ( i_clientInfo.m_name == "Graphics" ) &&
				( i_clientInfo.m_version == eGraphicsVersion ) &&
				m_handler.Capture() )
			{
				return m_handler;
			}
			return null;
		}

		#endregion

		#region Private variables
		
		/// <summary>Client handler</summary>
		private Handler m_handler = new Handler();

		/// <summary>Graphics client version</summary>
		private static int eGraphicsVersion = 1;

		#endregion
	}
}

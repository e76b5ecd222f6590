/*
 * Draws on a graphics server through the CommsNet client it extends: each method packs one shape's
 * id, geometry, layer and colour into a request in a fixed field order and sends it, so a refusal
 * from the server surfaces as the exception from SendMessage.
 */
using CommsNet;
using VecNet;

namespace GraphicsNet
{
    /// <summary>
    /// Client of the Graphics Server: sets shapes by id, replacing any shape with that id, and
    /// removes them. The layer is sent as the shape's line width.
    /// </summary>
    public class Graphics : Client
    {
        /// <summary>
        /// Wire ids numbered from 1 in declaration order: eSetToLine holds 3, so eRemove is 4.
        /// </summary>
        private enum MessageIDs_e
        {
            eSetToCircle = 1,
            eSetToRectangle,
            eSetToLine,
            eRemove
        }

        private static int eGraphicsVersion = 1;

        /// <summary>
        /// A static field rather than a constant, so it can be changed at run time.
        /// </summary>
        public static int DEFAULT_PORT = 9387;
        public static int LAYER_BACKGROUND = 1;
        public static int LAYER_NORMAL = 2;

        public Graphics() : base("Graphics", eGraphicsVersion)
        {
        }

        /// <summary>
        /// Field order is id, x, y, radius, layer, red, green, blue; the server reads them back in
        /// that order.
        /// </summary>
        public void SetToCircle(int id, Vec centre, double radius, int layer, int red, int green, int blue)
        {
            Message request = new Message();
            request.AddInt(id);
            request.AddDouble(centre.x);
            request.AddDouble(centre.y);
            request.AddDouble(radius);
            request.AddInt(layer);
            request.AddInt(red);
            request.AddInt(green);
            request.AddInt(blue);
            SendMessage((int)MessageIDs_e.eSetToCircle, request);
        }

        /// <summary>
        /// Same pattern as a circle, with width, height and orientation after the centre and before
        /// the layer.
        /// </summary>
        public void SetToRectangle(int id, Vec centre, double width, double height, double orientation, int layer, int red, int green, int blue)
        {
            Message request = new Message();
            request.AddInt(id);
            request.AddDouble(centre.x);
            request.AddDouble(centre.y);
            request.AddDouble(width);
            request.AddDouble(height);
            request.AddDouble(orientation);
            request.AddInt(layer);
            request.AddInt(red);
            request.AddInt(green);
            request.AddInt(blue);
            SendMessage((int)MessageIDs_e.eSetToRectangle, request);
        }

        public void Remove(int id)
        {
            // Only the id is sent.
            Message request = new Message();
            request.AddInt(id);
            SendMessage((int)MessageIDs_e.eRemove, request);
        }
    }
}

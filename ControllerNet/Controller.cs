/*
 * The controller behind Controller: a CommsNet client named "Controller" that drives one robot on
 * the battle server. Each call is one request; a refused request throws the server's message.
 * Angles are radians; equipment is bought in the Equipment Designer's units.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using CommsNet;
using VecNet;

/// <summary>The native controller: its connection to the battle server, held through a GCHandle</summary>
public struct Controller_t
{
    /// <summary>
    /// GCHandle to the Client that carries every request; Dispose frees it.
    /// </summary>
    public IntPtr m_client;
}

namespace ControllerNet
{
    public unsafe partial class Controller : IDisposable
    {
        /// <summary>
        /// The values are the message ids on the wire, numbered from 1 in declaration order, so
        /// eGetKiller is 26; inserting or moving a member shifts every id after it.
        /// </summary>
        private enum ControllerMessageIDs_e
        {
            eGetPlayingFieldSize = 1,
            eCreateRobot,
            eSetName,
            eSetOwner,
            eSetColour,
            eGetMoney,
            ePurchaseEngine,
            ePurchaseSensor,
            ePurchaseBattery,
            ePurchaseTurret,
            ePurchaseWeapon,
            ePurchaseSolarPanel,
            eEnterSimulation,
            eGetPosition,
            eGetOrientation,
            eGetSensedRobots,
            eSetDesiredOrientation,
            eSetThrottle,
            eSetDesiredSensorOrientation,
            eGetSensorOrientation,
            eGetWeaponCharge,
            eFireWeapon,
            eGetNumKills,
            eTaunt,
            eGetHealth,
            eGetKiller
        }

        public static int DEFAULT_PORT = 9386;

        ~Controller()
        {
            Dispose(false);
        }

        /// <summary>
        /// The client is disposed, closing its connection, before its handle and the struct are
        /// freed; the null check makes a repeat call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_Controller != null)
            {
                GCHandle handle = GCHandle.FromIntPtr(m_Controller->m_client);
                ((Client)handle.Target).Dispose();
                handle.Free();
                Module.delete(m_Controller);
                m_Controller = null;
            }
        }

        public void Connect(string host, int port)
        {
            // Sends the handshake with name "Controller" and eControllerVersion; a refusal throws
            // with the server's text.
            GetClient().Connect(host, port);
        }

        public void GetPlayingFieldSize(out double width, out double height)
        {
            Message response = Send(ControllerMessageIDs_e.eGetPlayingFieldSize, new Message());
            // Width and height are read in the order the server wrote them.
            width = response.GetDouble();
            height = response.GetDouble();
        }

        public int CreateRobot()
        {
            // The new robot's id is the first int of the reply.
            return Send(ControllerMessageIDs_e.eCreateRobot, new Message()).GetInt();
        }

        public void SetName(string name)
        {
            SendString(ControllerMessageIDs_e.eSetName, name);
        }

        public void SetOwner(string owner)
        {
            SendString(ControllerMessageIDs_e.eSetOwner, owner);
        }

        public void SetColour(byte red, byte green, byte blue)
        {
            Message request = new Message();
            // Each colour byte goes out as a 4-byte int, red first, so the request holds 12 bytes.
            request.AddInt(red);
            request.AddInt(green);
            request.AddInt(blue);
            Send(ControllerMessageIDs_e.eSetColour, request);
        }

        public int GetMoney()
        {
            return Send(ControllerMessageIDs_e.eGetMoney, new Message()).GetInt();
        }

        public void PurchaseEngine(double topSpeed, double turningSpeed)
        {
            // Each Purchase call sends its doubles in parameter order; a refusal surfaces as the
            // exception from Send.
            SendDoubles(ControllerMessageIDs_e.ePurchaseEngine, topSpeed, turningSpeed);
        }

        public void PurchaseSensor(double range, double beamWidth, double turningSpeed)
        {
            SendDoubles(ControllerMessageIDs_e.ePurchaseSensor, range, beamWidth, turningSpeed);
        }

        public void PurchaseBattery(double capacity)
        {
            SendDoubles(ControllerMessageIDs_e.ePurchaseBattery, capacity);
        }

        public void PurchaseTurret(double movementRange, double turningSpeed)
        {
            SendDoubles(ControllerMessageIDs_e.ePurchaseTurret, movementRange, turningSpeed);
        }

        public void PurchaseWeapon(double chargeTime, double energyUsage, double damage, double munitionSpeed)
        {
            SendDoubles(ControllerMessageIDs_e.ePurchaseWeapon, chargeTime, energyUsage, damage, munitionSpeed);
        }

        public void PurchaseSolarPanel(double efficiency)
        {
            SendDoubles(ControllerMessageIDs_e.ePurchaseSolarPanel, efficiency);
        }

        public void EnterSimulation()
        {
            Send(ControllerMessageIDs_e.eEnterSimulation, new Message());
        }

        public Vec GetPosition()
        {
            Message response = Send(ControllerMessageIDs_e.eGetPosition, new Message());
            // x is read into a local first so the reads follow the reply's order, x before y.
            double x = response.GetDouble();
            return new Vec(x, response.GetDouble());
        }

        public double GetOrientation()
        {
            return Send(ControllerMessageIDs_e.eGetOrientation, new Message()).GetDouble();
        }

        /// <summary>The robots in the sensor beam, nearest first</summary>
        public ArrayList GetSensedRobots()
        {
            Message response = Send(ControllerMessageIDs_e.eGetSensedRobots, new Message());
            ArrayList sensedRobots = new ArrayList();
            // The reply holds a count, then for each robot its id, x, y, orientation, name and
            // owner; a count of 0 gives an empty list.
            int numRobots = response.GetInt();
            for (int i = 0; i < numRobots; ++i)
            {
                SensedRobot sensedRobot = new SensedRobot();
                sensedRobot.m_RobotID = response.GetInt();
                sensedRobot.m_Position.x = response.GetDouble();
                sensedRobot.m_Position.y = response.GetDouble();
                sensedRobot.m_Orientation = response.GetDouble();
                sensedRobot.m_Name = response.GetString();
                sensedRobot.m_Owner = response.GetString();
                sensedRobots.Add(sensedRobot);
            }
            return sensedRobots;
        }

        public void SetDesiredOrientation(double orientation)
        {
            SendDoubles(ControllerMessageIDs_e.eSetDesiredOrientation, orientation);
        }

        /// <summary>Throttle from -100 (full reverse) to 100 (full ahead)</summary>
        public void SetThrottle(double throttle)
        {
            SendDoubles(ControllerMessageIDs_e.eSetThrottle, throttle);
        }

        /// <summary>Sensor orientation relative to the robot's heading</summary>
        public void SetDesiredSensorOrientation(double orientation)
        {
            SendDoubles(ControllerMessageIDs_e.eSetDesiredSensorOrientation, orientation);
        }

        public double GetSensorOrientation()
        {
            return Send(ControllerMessageIDs_e.eGetSensorOrientation, new Message()).GetDouble();
        }

        /// <summary>Weapon charge from 0 to 100</summary>
        public double GetWeaponCharge()
        {
            return Send(ControllerMessageIDs_e.eGetWeaponCharge, new Message()).GetDouble();
        }

        public void FireWeapon()
        {
            Send(ControllerMessageIDs_e.eFireWeapon, new Message());
        }

        public int GetNumKills()
        {
            return Send(ControllerMessageIDs_e.eGetNumKills, new Message()).GetInt();
        }

        public void Taunt(string text)
        {
            SendString(ControllerMessageIDs_e.eTaunt, text);
        }

        public double GetHealth()
        {
            return Send(ControllerMessageIDs_e.eGetHealth, new Message()).GetDouble();
        }

        public void GetKiller(out int id, out string owner, out string name)
        {
            Message response = Send(ControllerMessageIDs_e.eGetKiller, new Message());
            // The reply order is id, owner, name.
            id = response.GetInt();
            owner = response.GetString();
            name = response.GetString();
        }

        private Client GetClient()
        {
            // Resolves the handle on every call rather than caching the Client.
            return (Client)GCHandle.FromIntPtr(m_Controller->m_client).Target;
        }

        private Message Send(ControllerMessageIDs_e messageID, Message request)
        {
            // One request and its reply; a non-OK status throws before any response is returned.
            return GetClient().SendMessage((int)messageID, request);
        }

        private void SendString(ControllerMessageIDs_e messageID, string value)
        {
            // The request holds one length-prefixed UTF-8 string.
            Message request = new Message();
            request.AddString(value);
            Send(messageID, request);
        }

        private void SendDoubles(ControllerMessageIDs_e messageID, params double[] values)
        {
            // Each value takes 8 bytes, so PurchaseSensor's three values make a 24-byte request.
            Message request = new Message();
            foreach (double value in values)
            {
                request.AddDouble(value);
            }
            Send(messageID, request);
        }
    }
}

internal unsafe partial class Module
{
    /// <summary>
    /// Sent as the version in the handshake frame.
    /// </summary>
    private static int eControllerVersion = 1;

    public static void* @new(uint size)
    {
        // The memory is not cleared, so each caller must set every field before use.
        return Marshal.AllocHGlobal((int)size).ToPointer();
    }

    public static void delete(void* ptr)
    {
        Marshal.FreeHGlobal(new IntPtr(ptr));
    }

    /// <summary>Constructs a controller with its (not yet connected) client</summary>
    public static Controller_t* ControllerConstruct(Controller_t* controller)
    {
        // The client is created but not connected; Connect must run before any request.
        controller->m_client = GCHandle.ToIntPtr(GCHandle.Alloc(new Client("Controller", eControllerVersion)));
        return controller;
    }
}

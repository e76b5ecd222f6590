/*
 * Holds sensed robot and munition data, and a Controller that owns a pointer to a native
 * controller object, which is allocated and constructed in its constructor; Dispose suppresses
 * finalization before calling ReleaseNative.
 */
using System;
using System.Runtime.CompilerServices;
using VecNet;

namespace ControllerNet
{
    public class SensedRobot
    {
        public int m_RobotID;
        public Vec m_Position;
        public double m_Orientation;
        public string m_Name;
        public string m_Owner;

        public SensedRobot()
        {
        }
    }

    public class SensedMunition
    {
        public int m_MunitionID;
        public Vec m_Position;

        public SensedMunition()
        {
        }
    }

    public partial class Controller
    {
        unsafe private Controller_t* m_Controller;

        unsafe public Controller()
        {
            Controller_t* ptr = (Controller_t*)Module.@new(8u);
            Controller_t* result;

            try
            {
                // If the allocation returns null, construction is skipped and m_Controller is left
                // null.
                if (ptr == null)
                {
                    result = null;
                }
                else
                {
                    result = Module.ControllerConstruct(ptr);
                }
            }
            catch
            {
                // If construction throws, the raw allocation is freed so it does not leak, and the
                // same exception is rethrown.
                Module.delete(ptr);
                throw;
            }
            this.m_Controller = result;
        }
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            this.ReleaseNative();
        }
    }
}

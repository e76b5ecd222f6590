/*
 * Wraps a native controller object for managed code and defines plain data holders for sensed
 * robots and munitions. The constructor allocates and builds the native object, while Dispose and
 * __dtor both suppress finalization and pass different flags to Dispose(bool).
 */
namespace ControllerNet
{
    using System;
    using System.Runtime;
    using VecNet;

    public class SensedRobot
    {
        public int m_RobotID;
        public Vec m_Position;
        public double m_Orientation;
        public string m_Name;
        public string m_Owner;
    }

    public class SensedMunition
    {
        public int m_MunitionID;
        public Vec m_Position;
    }

    public unsafe partial class Controller
    {
        private Controller_t* m_Controller;

        public Controller()
        {
            // Allocates 8 bytes of native memory, and if the allocation yields null, m_Controller
            // is left null.
            Controller_t* memory = (Controller_t*)Module.@new(8u);
            try
            {
                m_Controller = memory != null ? Module.ControllerConstruct(memory) : null;
            }
            catch
            {
                // Construction threw, so the raw block is freed before rethrowing, or it would
                // leak.
                Module.delete(memory);
                throw;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public void __dtor()
        {
            System.GC.SuppressFinalize(this);
            this.Dispose(false);
        }
    }
}

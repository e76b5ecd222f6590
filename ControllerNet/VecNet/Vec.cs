using System;

namespace VecNet
{
    /// <summary>A 2D vector in metres on the playing field</summary>
    public struct Vec
    {
        public double x;
        public double y;

        public Vec(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vec operator -(Vec a, Vec b)
        {
            return new Vec(a.x - b.x, a.y - b.y);
        }

        public double Length()
        {
            return Math.Sqrt(x * x + y * y);
        }

        /// <summary>The direction of the vector in radians</summary>
        public double GetAngle()
        {
            return Math.Atan2(y, x);
        }
    }
}

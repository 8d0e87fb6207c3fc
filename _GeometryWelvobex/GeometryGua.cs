using System;
using TypesPoint;

namespace _GeometryWelvobex
{
    public static class GeometryGua
    {
        public static class Angle
        {
            /// <summary>
            /// Puts value into the caller's moving window and returns the circular mean, within
            /// [0, 2PI), of the newest count values, so that angles near 0 and 2PI do not cancel.
            /// </summary>
            public static float AverageRadian360(float[] buffer, int count, float value)
            {
                int n = Push(buffer, count, value);
                double sin = 0, cos = 0;
                for (int i = 0; i < n; i++)
                {
                    sin += Math.Sin(buffer[i]);
                    cos += Math.Cos(buffer[i]);
                }
                double mean = Math.Atan2(sin, cos);
                if (mean < 0)
                    mean += 2 * Math.PI;
                return (float)mean;
            }
        }

        /// <summary>
        /// Puts value into the caller's moving window and returns the mean of the newest count
        /// values.
        /// </summary>
        public static float AverageStdFloat(float[] buffer, int count, float value)
        {
            int n = Push(buffer, count, value);
            float sum = 0;
            for (int i = 0; i < n; i++)
                sum += buffer[i];
            return sum / n;
        }

        public static float ConvertRadToGrades(float radians)
        {
            return (float)(radians * 180 / Math.PI);
        }

        public static float DistanceTwoPointF(CPointF a, CPointF b)
        {
            float dx = b.X - a.X;
            float dy = b.Y - a.Y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Shifts the window one slot, dropping the oldest value, puts value first, and returns
        /// how many of the newest values to average: count, at most the window's length.
        /// </summary>
        static int Push(float[] buffer, int count, float value)
        {
            Array.Copy(buffer, 0, buffer, 1, buffer.Length - 1);
            buffer[0] = value;
            return Math.Min(count, buffer.Length);
        }
    }
}

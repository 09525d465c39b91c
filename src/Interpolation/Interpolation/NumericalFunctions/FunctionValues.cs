using System;

namespace NumericalFunctions
{
    public static class FunctionValues
    {
        /// <summary>
        /// splits [start, stop] into equidistant points with the given step; the last point is stop
        /// </summary>
        public static double[] SplitIntervalWithPresicion(double start, double stop, double step)
        {
            // Rounding the interval count keeps floating error from dropping a point: 0 to 1 with
            // step 0.1 gives 11 points.
            double[] points = new double[(int)Math.Round((stop - start) / step) + 1];
            for (int i = 0; i < points.Length - 1; i++)
            {
                points[i] = start + i * step;
            }
            // Setting stop exactly avoids accumulated drift in the last point.
            points[points.Length - 1] = stop;
            return points;
        }
    }
}

namespace GraphEntities
{
    /// <summary>
    /// point of a plane
    /// </summary>
    public class Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Coordinates are fixed after construction.
        /// </summary>
        public double X { get; private set; }

        public double Y { get; private set; }
    }
}

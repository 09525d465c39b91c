/*
 * Holds an ordered list of points that can only be appended to, indexed and counted. It can start
 * empty or be filled from a jagged array of {x, y} pairs. Enumeration is non-generic and yields
 * the stored Point objects.
 */
using System.Collections;
using System.Collections.Generic;

namespace GraphEntities
{
    /// <summary>
    /// ordered list of points
    /// </summary>
    public class Points : IEnumerable
    {
        List<Point> _points = new List<Point>();

        public Points()
        {
        }

        /// <summary>
        /// each inner array is one point {x, y}
        /// </summary>
        public Points(double[][] values)
        {
            // Each inner array needs at least two entries, and entries past the second are
            // ignored. A shorter array throws an IndexOutOfRangeException.
            foreach (double[] value in values)
            {
                Add(new Point(value[0], value[1]));
            }
        }

        /// <summary>
        /// The indexer is read-only, so points already stored cannot be replaced.
        /// </summary>
        public Point this[int index]
        {
            get { return _points[index]; }
        }

        public int Count
        {
            get { return _points.Count; }
        }

        public void Add(Point point)
        {
            _points.Add(point);
        }

        /// <summary>
        /// The enumerator yields object, so a foreach over Point relies on an implicit cast of each
        /// item.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _points.GetEnumerator();
        }
    }
}

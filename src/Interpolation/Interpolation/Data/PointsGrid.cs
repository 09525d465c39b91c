/*
 * PointsGrid wraps a Points collection with indexed access and enumeration. EquidistantPointsGrid
 * adds a step. Its constructors accept the points only if every gap between consecutive x values
 * matches the first gap within 1e-7. Otherwise the points are dropped, leaving Values null, Count
 * 0 and Step null, which ExpressionContainer reports as not equidistant. Two static factories
 * produce grids: one samples an expression at evenly split x values, and the other parses a
 * two-column text file. Both then pass through the same spacing check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GraphEntities;
using System.Collections;

namespace NumericalData.Interpolation.Data
{
    /// <summary>
    /// grid of points
    /// </summary>
    public class PointsGrid : IEnumerable
    {
        protected Points pointsGrid;

        /// <summary>
        /// Leaves Values null; Item and enumeration need a grid built by the other constructors.
        /// </summary>
        public PointsGrid()
        {
            pointsGrid = null;                     
        }

        public PointsGrid(double[][] values)
        {
            pointsGrid = new Points(values);
        }

        public PointsGrid(Points pts)
        {
            pointsGrid = pts;
        }

        public Points Values
        {
            get { return pointsGrid; }
        }

        public Point Item(int index)
        {
            return pointsGrid[index];
        }

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return pointsGrid.GetEnumerator();
        }
        #endregion
    }

    public class EquidistantPointsGrid : PointsGrid
    {
        double? _step;
        /// <summary>
        /// Holds no points and no step, so Count is 0.
        /// </summary>
        public EquidistantPointsGrid() : base()
        {
             _step = null;
        }

        public EquidistantPointsGrid(double[][] values) : base(values)
        {
            // The check runs on a second Points built from the same array; the stored grid comes
            // from the base constructor.
            Points pts = new Points(values);
            if (!IsEquidistant(pts))
            {
                pointsGrid = null;
                _step = null;
            }
            else _step = GetStep(pts);
        }

        public EquidistantPointsGrid(Points pts)
            : base(pts)
        {
            if (!IsEquidistant(pts))
            {
                pointsGrid = null;
                _step = null;
            }
            else _step = GetStep(pts);
        }

        /// <summary>
        /// Null when the default constructor was used or the spacing check failed.
        /// </summary>
        public double? Step
        {
            get
            {
                if (this._step.HasValue)
                    return _step.Value;
                else return null;
            }
        }

        /// <summary>
        /// Unlike Values, Count tolerates a rejected grid by reporting 0.
        /// </summary>
        public int Count
        {
            get
            {
                if (pointsGrid != null)
                    return pointsGrid.Count;
                else return 0;
            }
        }

        public static EquidistantPointsGrid ExecuteFromFunction(string expression, string variableName, double startX, double stopX, int pointsNum)
        {
            if (startX > stopX)
                throw new Exception("Start coordinate shouldn't be greater than stop");

            double interval = stopX - startX;
            // Example: 0 to 1 with 5 points gives step 0.25; equal start and stop are allowed.
            double step = interval / (pointsNum - 1);
            double[] xPoints = NumericalFunctions.FunctionValues.SplitIntervalWithPresicion(startX, stopX, step);
            Points pts = CalculateValues(expression, variableName,  xPoints);
            return new EquidistantPointsGrid(pts);
        }

        /// <summary>
        /// Each line's first two fields, split on space, tab or semicolon, are parsed as x and y
        /// with the current culture. A blank line, a missing second field or doubled separators
        /// (which yield an empty field) rejects the whole file.
        /// </summary>
        public static EquidistantPointsGrid ExecuteFromFile(string path)
        {
            using (System.IO.StreamReader inputStreamReader = new System.IO.StreamReader(path))
            {
                Points pts = new Points();
                char[] split = new char[] { ' ', '\t', ';' };
                string buffer="";
                while (!inputStreamReader.EndOfStream)
                {
                    try
                    {
                        buffer = inputStreamReader.ReadLine();
                        string[] values = buffer.Split(split);
                        double x = double.Parse(values[0]);
                        double y = double.Parse(values[1]);
                        pts.Add(new Point(x, y));
                    }
                    catch(Exception)
                    {
                        // The underlying parse or index error is replaced by this single message.
                        throw new Exception("File has wrong format");
                    }
                }

                return new EquidistantPointsGrid(pts);
            }
        }

        /// <summary>
        /// One parser is reused for every x: the variable is registered once with 0.0 and then
        /// reassigned before each parse. A NaN result stops the whole sampling and names the
        /// failing x. The y values are then paired with the x values in order.
        /// </summary>
        private static Points CalculateValues(string expression,string variableName, double[] xPoints)
        {
            info.lundin.math.ExpressionParser pd = new info.lundin.math.ExpressionParser();

            List<double> yValues = new List<double> (xPoints.Length);
            pd.Values.Add(variableName, 0.0);

            foreach (double x in xPoints)
            {
                pd.Values[variableName].SetValue(x);
                double value = pd.Parse(expression);
                if (double.IsNaN(value))
                    throw new Exception(String.Format("Function can't be calculated in {0}",x));

                yValues.Add(value);

            }

            Points pts = new Points();
            for (int i = 0; i < xPoints.Length; i++)
            {
                pts.Add(new Point(xPoints[i], yValues[i]));
            }

            return pts;
        }

        /// <summary>
        /// Fewer than three points always count as equidistant. The step is the absolute first gap
        /// while h keeps its sign, so decreasing x such as 3, 2, 1 (h=-1 against step 1) fails.
        /// Repeated equal x values (step 0) pass.
        /// </summary>
        private bool IsEquidistant(Points values)
        {
            if (values.Count <= 2)
                return true;

            //calculating step
            double step = GetStep(values);
            for (int i = 1; i < values.Count; i++)
            {
                double h = values[i].X - values[i - 1].X;
                if (Math.Abs(h - step) > 0.0000001)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Absolute gap between the first two x values.
        /// </summary>
        private double GetStep(Points values)
        {
            return Math.Abs(values[1].X - values[0].X);
        }

    }
}

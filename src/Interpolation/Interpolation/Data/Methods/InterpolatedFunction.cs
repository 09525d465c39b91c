/*
 * Base for interpolants built from an ExpressionContainer: subclasses implement Invoke for a
 * single x, and CalculateValues maps an array of x through Invoke into Points in input order.
 */
using GraphEntities;

namespace NumericalData.Interpolation.Data.Methods
{
    public abstract class InterpolatedFunction
    {
        protected ExpressionContainer _container;

        public InterpolatedFunction()
        {

        }

        public InterpolatedFunction(ExpressionContainer exp)
        {
            // An invalid container is replaced by null rather than kept.
            _container = exp.IsValid ? exp : null;
        }

        public abstract double Invoke(double x);

        public GraphEntities.Points CalculateValues(double[] xValues)
        {
            GraphEntities.Points pts = new Points();
            foreach(double x in xValues)
            {
                pts.Add(new Point(x, Invoke(x)));
            }

            return pts;
        }

        public ExpressionContainer ExpressionContainer { get { return _container; } set { _container = value; } }

       
    }
}

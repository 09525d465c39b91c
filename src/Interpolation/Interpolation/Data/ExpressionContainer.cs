/*
 * Bundles an expression, its variable name, interval, method order and an equidistant grid, plus a
 * status text and validity flag that are fixed in the constructor. One constructor takes a ready
 * grid and is valid only when the grid and its Values are non-null. The other builds the grid by
 * sampling the expression, and turns any exception into the status text. InterpolatedFunction
 * keeps a container only when IsValid is true, and StirlingFunction reads Grid, interval and
 * MethodOrder from it.
 */
using System;
using info.lundin.math;

namespace NumericalData.Interpolation.Data
{
    /// <summary>
    /// conteins expression we want to interpolate
    /// </summary>
    public class ExpressionContainer
    {
        double _intervalStart;
        double _intervalStop;
        string _expression;
        string _variableName;
        EquidistantPointsGrid _ptsGrid = null;
        string _status;
        bool _expressionIsValid = false;
        int _methodOrder;
        bool _loadedFromFile;

        /// <summary>
        /// initializes a new instance of expression container
        /// </summary>
        public ExpressionContainer(string exp, string name, double start, double stop, EquidistantPointsGrid grid, int methodOrder)
        {
            _expression = exp;
            _intervalStart = start;
            _intervalStop = stop;
            _ptsGrid = grid;
            _variableName = name;

            if(_ptsGrid==null)
            {
                _status = "Grid is null";
                _expressionIsValid = false;
            }
            else if (_ptsGrid.Values == null)
            {
                // EquidistantPointsGrid sets Values to null when its x spacing is uneven, which is
                // why a null Values is reported this way.
                _status = "Grid is not equidistant";
                _expressionIsValid = false;
            }
            else
            {
                _status = "Expression is Valid";
                _expressionIsValid = true;
            }

            // The order is stored unchecked; StirlingFunction checks it against the grid bounds
            // only when a point is evaluated.
            _methodOrder = methodOrder;
        }

        public ExpressionContainer(string exp, string name,double start, double stop,int numberOfPoints, int methodOrder)
        {
            _expression = exp;
            _intervalStart = start;
            _intervalStop = stop;
            _variableName = name;
            // Errors from sampling, such as start greater than stop or a NaN value at some x, end
            // up in Status instead of propagating.
            try
            {
                _ptsGrid = EquidistantPointsGrid.ExecuteFromFunction(exp, name, start, stop, numberOfPoints);
                _status = "Expression is Valid";
                _expressionIsValid = true;

            }
            catch(Exception e)
            {
                _ptsGrid = null;
                _status = e.Message;
                _expressionIsValid = false;
            }

            _methodOrder = methodOrder;
        }

        public string Expression
        {
            get { return _expression; }
        }

        public double IntervalStart
        {
            get { return _intervalStart; }
        }

        public double IntervalStop
        {
            get { return _intervalStop; }
        }

        public EquidistantPointsGrid Grid
        {
            get { return _ptsGrid; }
        }

        public string VariableName
        {
            get { return _variableName; }
        }

        public string Status
        {
            get { return _status; }
        }

        /// <summary>
        /// indicates if expression is valid
        /// </summary>
        public bool IsValid
        {
            get { return _expressionIsValid; }
        }

        public int MethodOrder
        {
            get { return _methodOrder; }
        }

        /// <summary>
        /// Neither constructor sets this flag; it stays false until a caller assigns it.
        /// </summary>
        public bool LoadedFromFile
        {
            get { return _loadedFromFile; }
            set { _loadedFromFile = value; }
        }

        public override int GetHashCode()
        {
            // Example: 11 points, interval 0 to 10, order 2 gives 11 + 0 + 1 + 2 plus the
            // expression's hash; it requires a non-null grid.
            int hash = 0;
            hash += _ptsGrid.Count + (int)Math.Abs(_intervalStart*2) + (int)Math.Abs(_intervalStop*0.1) +this._methodOrder+
                this._expression.GetHashCode();
             return hash;
        }
    }
}

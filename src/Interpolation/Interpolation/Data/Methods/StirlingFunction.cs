/*
 * Evaluates Stirling central-difference interpolation on an equidistant grid. Invoke finds the
 * node nearest x and checks that N nodes exist on each side. It sets q = (x - x0)/h and adds N
 * correction terms to the node's value. Each term combines an Ei coefficient with central
 * differences from a fresh DeltasContainer centered on that node. The step h is read once from the
 * grid in the constructor.
 */
using System;
using NumericalData.Interpolation.Data;

namespace NumericalData.Interpolation.Data.Methods
{
    public class StirlingFunction : InterpolatedFunction
    {
        double _h;

        public StirlingFunction(ExpressionContainer exp)
            : base(exp)
        {
            // Nullable Value throws when the grid has no step, which happens for a rejected grid.
            _h = exp.Grid.Step.Value;
        }

        public override double Invoke(double x)
        {
            int N = _container.MethodOrder;

            GraphEntities.Points pts = _container.Grid.Values;

            //finding point which is closest 
            int zeroIndex = CalculateClosestPoint(x);
            
            double zero = pts[zeroIndex].X;
            double zeroValue = pts[zeroIndex].Y;
            
            // Order N uses differences up to order 2N spanning nodes zeroIndex-N..zeroIndex+N; for
            // example, N=2 with zeroIndex 1 throws.
            if (zeroIndex-N < 0 || zeroIndex+N > pts.Count-1)
                throw new Exception("Can't calculate interpolation function with this order in this point");

            // Example: x0=1, h=0.5, x=1.2 gives q=0.4.
            double q = (x - zero) / _h;
            double res = zeroValue;
            DeltasContainer delCont = new DeltasContainer(this._container.Grid, zeroIndex);

            for (int i = 1; i <= N; i++)
            {
                Console.WriteLine(String.Format("iteration {0}", i)); 

                double ei2 = Ei(q, i) * q;

                // Since Ei(q,i) equals q·Π(q²−j²)/(2i)!, the factor 2i and the halving leave
                // q·Π/(2i−1)! times the mean of the two odd differences; for i=1 this is
                // q·(Δ₋₁+Δ₀)/2.
                double d1 = 2 * i * Ei(q, i) * 
                    (delCont.GetDelta(-i, 2 * i - 1) + delCont.GetDelta(-i+1, 2 * i-1));
                d1 /= 2;
                // Even term q·Ei·δ^{2i}; for i=1 this is q²/2·Δ²₋₁.
                double d2 = ei2 * delCont.GetDelta(-i, 2 * i);

                res += d2 + d1;
            }

            return res;
        }

        /// <summary>
        /// Walks forward while the distance to x keeps shrinking and returns the last node before
        /// it grew; at nodes 0, 0.5, 1, 1.5 and x=1.2 the distances are 1.2, 0.7, 0.2, 0.3, so
        /// index 2 is returned. On equal distances the lower node wins, and when the loop runs off
        /// the end Count-1 is returned.
        /// </summary>
        private int CalculateClosestPoint(double x)
        {
            if (x > _container.IntervalStop + double.Epsilon || x < _container.IntervalStart - double.Epsilon)
                throw new Exception("CalculateClosestPoint: x is out of range");

            int index = 0;            

            for (double minDif = Math.Abs(x - _container.Grid.Values[index].X); 
                ++index < _container.Grid.Count && minDif > Math.Abs(x-_container.Grid.Values[index].X);
                minDif = Math.Abs(x - _container.Grid.Values[index].X)) ;
            
            return index-1;
        }

        /// <summary>
        /// Product q/2·Π_{j=1}^{i-1}(q²−j²)/((2j+1)(2j+2)), equal to q·Π(q²−j²)/(2i)!; for example
        /// Ei(q,2) = q(q²−1)/24.
        /// </summary>
        private double Ei(double q, int i)
        {
            double res = q/2;

            for (int j = 1; j <= i-1; j++)
            {
                res *= (q * q - j * j) / ((1 + 2*j)*(2 + 2*j));
            }
            return res;
        }

    }
}

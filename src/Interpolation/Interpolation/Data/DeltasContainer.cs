/*
 * Computes finite differences of the grid's Y values around one center node, and memoizes them in
 * a dictionary keyed by (index, order). GetDelta returns a cached value or calls CalculateDelta.
 * For order 1, CalculateDelta subtracts two neighbouring Y values; for higher orders it recurses
 * back through GetDelta. Every result goes through Save. Indices are relative to the center, so
 * they may be negative.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GraphEntities;

namespace NumericalData.Interpolation.Data
{
    public class DeltasContainer
    {
        PointsGrid _grid;
        int _offset;

        /// <summary>
        /// Key - (Index, Order) value - deltaValue
        /// Index - index of point in grid
        /// Offset - offset between _grid.Values index and real point index
        /// Order - Order of delta
        /// taken from formulae
        /// delta[i][j] = delta[i+1][j-1] - delta[i][j-1]
        /// </summary>
        Dictionary<SearchPair, double> _deltas;

        /// <summary>
        /// centerIndex becomes the offset, so pointIndex 0 maps to grid position centerIndex and
        /// pointIndex -2 maps to centerIndex-2.
        /// </summary>
        public DeltasContainer(PointsGrid grid, int centerIndex)
        {
            _grid = grid;
            _offset = centerIndex;
            _deltas = new Dictionary<SearchPair, double>();
        }

        public double GetDelta(int pointIndex, int order)
        {
            SearchPair sp = new SearchPair(){Index=pointIndex, Order = order};
            double res;
            if (!_deltas.TryGetValue(sp, out res))
                return CalculateDelta(sp);
            else return res;
        }

        private double CalculateDelta(SearchPair pair)
        {
            int index = pair.Index;
            int order = pair.Order;

            if (order == 1)
            {
                // Example: offset 5, index -2 gives Values[4].Y - Values[3].Y; no bounds check is
                // made here.
                int indexUp = _offset + index + 1;
                int indexDown = _offset + index;

                double delta = _grid.Values[indexUp].Y - _grid.Values[indexDown].Y;

                Save(index, 1, delta);
                return delta;
            }
            else
            {
                //taken from formulae
                //delta[i][j] = delta[i+1][j-1] - delta[i][j-1]
                double delta1 = GetDelta(index+1, order-1);
                // Neighbouring higher-order deltas request the same lower-order entries, so the
                // cache makes each (index, order) be computed once.
                double delta2 = GetDelta(index, order-1);
                double delta = delta1 - delta2;
                Save(index, order, delta);
                return delta;
            }
        }

        private void Save(int index, int order, double value)
        {
            SearchPair save = new SearchPair() {Index = index, Order=order};
            _deltas[save] = value;
        }
        
        /// <summary>
        /// Dictionary key; Equals compares both fields by value, since the default class equality
        /// would compare references and never hit the cache.
        /// </summary>
        class SearchPair
        {
            public int Index { get; set; }
            public int Order { get; set; }

            public override bool Equals(object obj)
            {
                SearchPair sp = obj as SearchPair;
                if (sp == null) return false;
                else return sp.Index == this.Index && sp.Order == this.Order;
            }

            public override int GetHashCode()
            {
                // Example: (Index -2, Order 3) gives 20+3=23; (1,3), (-1,3) and (0,13) all give
                // 13, and Equals separates them.
                return Math.Abs( Index*10) + Math.Abs(Order);
            }
        }
    }
}

/*
 * Checks four things: how ExpressionContainer validates its input and reports the result through
 * IsValid and Status, the values returned by Stirling interpolation, the exceptions raised when a
 * point cannot be interpolated, and the central differences computed by DeltasContainer.
 */
using System;
using GraphEntities;
using NumericalData.Interpolation.Data;
using NumericalData.Interpolation.Data.Methods;
using Xunit;

namespace NumericalData.Interpolation.Tests
{
    public class StirlingTests
    {
        [Fact]
        public void ExpressionContainerBuildsGrid()
        {
            // Eleven points over [0, 10] give step 1. The last argument is the interpolation
            // order.
            ExpressionContainer container = new ExpressionContainer("x^2", "x", 0, 10, 11, 1);
            Assert.True(container.IsValid);
            Assert.Equal("Expression is Valid", container.Status);
            Assert.Equal(11, container.Grid.Count);

            // A parse error does not throw. It is reported through Status instead.
            container = new ExpressionContainer("x^", "x", 0, 10, 11, 1);
            Assert.False(container.IsValid);
            Assert.Equal("Wrong number of arguments to operator ^", container.Status);

            container = new ExpressionContainer("x", "x", 0, 10, null, 1);
            Assert.False(container.IsValid);
            Assert.Equal("Grid is null", container.Status);

            // The x gaps 1 and 0.5 are unequal, so validation fails even though the grid object
            // exists.
            container = new ExpressionContainer("x", "x", 0, 2, new EquidistantPointsGrid(new double[][]
            {
                new double[] { 0, 0 }, new double[] { 1, 1 }, new double[] { 1.5, 2 }
            }), 1);
            Assert.False(container.IsValid);
            Assert.Equal("Grid is not equidistant", container.Status);
        }

        [Fact]
        public void StirlingReturnsPolynomialOfDegreeTwoN()
        {
            ExpressionContainer container = new ExpressionContainer("x^4", "x", 0, 10, 11, 2);
            InterpolatedFunction function = new StirlingMethod().ExecuteFunction(container);

            // With order 2 the result reproduces x^4 to within 1e-9: 4.3^2 = 18.49 and 18.49^2 =
            // 341.8801, while 5.5^2 = 30.25 and 30.25^2 = 915.0625.
            Points pts = function.CalculateValues(new double[] { 4.3, 5.5 });
            Assert.Equal(341.8801, pts[0].Y, 1e-9);
            Assert.Equal(915.0625, pts[1].Y, 1e-9);
            // The function keeps a reference to the same container it was built from.
            Assert.Same(container, function.ExpressionContainer);
        }

        [Fact]
        public void StirlingErrors()
        {
            InterpolatedFunction function = new StirlingMethod().ExecuteFunction(new ExpressionContainer("x", "x", 0, 10, 11, 2));

            // 10.5 lies outside the grid's x range [0, 10].
            Exception e = Assert.Throws<Exception>(() => function.Invoke(10.5));
            Assert.Equal("CalculateClosestPoint: x is out of range", e.Message);
            // 9.6 lies inside the range but close to its end. With order 2 the evaluation fails
            // with a different message.
            e = Assert.Throws<Exception>(() => function.Invoke(9.6));
            Assert.Equal("Can't calculate interpolation function with this order in this point", e.Message);
        }

        [Fact]
        public void DeltasAroundCenter()
        {
            // The grid holds y = x^3 for x = 0 to 4.
            PointsGrid grid = new PointsGrid(new double[][]
            {
                new double[] { 0, 0 }, new double[] { 1, 1 }, new double[] { 2, 8 }, new double[] { 3, 27 }, new double[] { 4, 64 }
            });
            DeltasContainer deltas = new DeltasContainer(grid, 2);

            // These values are forward differences of 0, 1, 8, 27, 64, starting at node 2 plus the
            // first argument. At node 2 the first difference is 27-8 = 19. At node 1 the second
            // difference is 27-16+1 = 12. At node 0 the third difference is 6.
            Assert.Equal(19, deltas.GetDelta(0, 1));
            Assert.Equal(12, deltas.GetDelta(-1, 2));
            Assert.Equal(6, deltas.GetDelta(-2, 3));
        }
    }
}

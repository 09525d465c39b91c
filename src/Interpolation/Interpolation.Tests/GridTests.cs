/*
 * Checks how EquidistantPointsGrid is built from an expression, from a text file and from raw
 * values, and which error messages it reports. It also checks PointsGrid indexing. File cases go
 * through WriteFile, which puts the text into a fresh temporary file and passes its path to
 * ExecuteFromFile.
 */
using System;
using System.IO;
using GraphEntities;
using NumericalData.Interpolation.Data;
using Xunit;

namespace NumericalData.Interpolation.Tests
{
    public class GridTests
    {
        [Fact]
        public void ExecuteFromFunctionTabulatesExpression()
        {
            // Four points over [0, 3] give step (3-0)/(4-1) = 1, so x is 0, 1, 2, 3 and y is 1, 2,
            // 5, 10.
            EquidistantPointsGrid grid = EquidistantPointsGrid.ExecuteFromFunction("x^2+1", "x", 0, 3, 4);

            Assert.Equal(4, grid.Count);
            Assert.Equal(1, grid.Step);
            Assert.Equal(3, grid.Item(3).X);
            double sum = 0;
            foreach (Point p in grid)
            {
                sum += p.Y;
            }
            Assert.Equal(1 + 2 + 5 + 10, sum);
        }

        [Fact]
        public void ExecuteFromFunctionErrors()
        {
            Exception e = Assert.Throws<Exception>(() => EquidistantPointsGrid.ExecuteFromFunction("x", "x", 1, 0, 3));
            Assert.Equal("Start coordinate shouldn't be greater than stop", e.Message);
            // sqrt(x-1) has no value at x = 0, and the message names the point where evaluation
            // failed.
            e = Assert.Throws<Exception>(() => EquidistantPointsGrid.ExecuteFromFunction("sqrt(x-1)", "x", 0, 2, 3));
            Assert.Equal("Function can't be calculated in 0", e.Message);
        }

        [Fact]
        public void ExecuteFromFileReadsPoints()
        {
            // Space, tab and semicolon are all accepted as separators. The x values 0, 0.5, 1 give
            // step 0.5.
            EquidistantPointsGrid grid = EquidistantPointsGrid.ExecuteFromFile(WriteFile("0 1\n0.5\t2\n1;4\n"));

            Assert.Equal(3, grid.Count);
            Assert.Equal(0.5, grid.Step);
            Assert.Equal(4, grid.Values[2].Y);
        }

        [Fact]
        public void ExecuteFromFileRefusesBadFiles()
        {
            // A line holding only one number is rejected with an exception.
            Exception e = Assert.Throws<Exception>(() => EquidistantPointsGrid.ExecuteFromFile(WriteFile("0 1\n1\n")));
            Assert.Equal("File has wrong format", e.Message);

            // The x gaps here are 1, 0.5 and 1, which are unequal. The file is still read without
            // an exception, but the grid comes back empty: Values and Step are null and Count is
            // 0.
            EquidistantPointsGrid grid = EquidistantPointsGrid.ExecuteFromFile(WriteFile("0 0\n1 1\n1.5 2\n2.5 3\n"));
            Assert.Null(grid.Values);
            Assert.Equal(0, grid.Count);
            Assert.Null(grid.Step);
        }

        [Fact]
        public void GridsAreBuiltFromValues()
        {
            double[][] values = new double[][] { new double[] { 0, 1 }, new double[] { 0.5, 2 }, new double[] { 1, 3 } };

            // Item(1) is the second point, (0.5, 2), so its Y is 2.
            Assert.Equal(2, new PointsGrid(values).Item(1).Y);
            EquidistantPointsGrid grid = new EquidistantPointsGrid(new Points(values));
            Assert.Equal(0.5, grid.Step);
            Assert.Equal(3, grid.Count);
        }

        private static string WriteFile(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }
    }
}

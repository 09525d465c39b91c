/*
 * Empty base tying an interpolation method to the InterpolatedFunction type it produces.
 */
namespace NumericalData.Interpolation.Data.Methods
{
    public abstract class AbstractInterpolationMethod<T> where T : InterpolatedFunction
    {
    }
}

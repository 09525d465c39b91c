/*
 * Factory contract: each method turns an ExpressionContainer into an InterpolatedFunction.
 */
using NumericalData.Interpolation.Data;

namespace NumericalData.Interpolation.Data.Methods
{
    public abstract class InterpolationMethod : AbstractInterpolationMethod<InterpolatedFunction>
    {
        public abstract InterpolatedFunction ExecuteFunction(ExpressionContainer exp);
    }
}

/*
 * Factory returning a StirlingFunction over the container; the computation happens only in Invoke.
 */
namespace NumericalData.Interpolation.Data.Methods
{
    public class StirlingMethod : InterpolationMethod
    {
        public override InterpolatedFunction ExecuteFunction(ExpressionContainer exp)
        {
            return new StirlingFunction(exp);
        }
    }
}

/*
 * Base class for calculators that compute one number from a cube, its data, parameters, a measure
 * and selected members; Calculate returns 0 unless a subclass overrides it.
 */
namespace Obdetec.Cubed.Structures
{
    using System.Collections.Generic;

    public abstract class SimpleFunctionCalculator
    {
        public virtual double Calculate(Cube cube, DataMatrix data, GenericKeyCollection<string, CubedFunctionParameter> parameters, Measure measure, List<Member> selectedmembers)
        {
            return 0;
        }
    }
}

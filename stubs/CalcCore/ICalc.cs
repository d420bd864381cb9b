// Stand-in for the CalcCore library: only what the calc plug-ins call.
using System.Collections.Generic;

namespace CalcCore
{
    public interface ICalc
    {
        List<CalcValueBase> GetInputs();
    }
}

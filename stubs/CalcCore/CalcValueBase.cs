// Stand-in for the CalcCore library: one named input value, held as text.
namespace CalcCore
{
    public class CalcValueBase
    {
        public string Name { get; set; }

        public string ValueAsString { get; set; }
    }
}

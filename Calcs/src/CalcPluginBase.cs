/*
 * Base for plugins that pair a UserControl with a held calculation, which subclasses assign
 * through _calc. Both copy methods move input values as strings between that calculation and
 * another one, matching inputs by name.
 */
using CalcCore;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Calcs {
    public abstract class CalcPluginBase {
        protected ICalc _calc = null;
        public abstract UserControl Control { get; }

        public abstract void Initialise(ICalc calc);
        public abstract void Update();
        public ICalc Calc => _calc;

        /// <summary>
        /// Copies from the held calculation into calc. Every input of calc needs a same-named input
        /// in the held calculation, or First throws.
        /// </summary>
        public void CopyValuesBack(ICalc calc) {
            List<CalcValueBase> existingInputs = calc.GetInputs();
            List<CalcValueBase> inputs = Calc.GetInputs();

            foreach (CalcValueBase input in existingInputs) {
                CalcValueBase corresponding = inputs.Where(a => a.Name == input.Name).First();
                input.ValueAsString = corresponding.ValueAsString;
            }
        }

        /// <summary>
        /// Copies the other way, filling the held calculation from calc. Here every held input
        /// needs a match in calc.
        /// </summary>
        public void CopyValuesFrom(ICalc calc) {
            List<CalcValueBase> existingInputs = calc.GetInputs();
            List<CalcValueBase> inputs = Calc.GetInputs();

            foreach (CalcValueBase input in inputs) {
                CalcValueBase corresponding = existingInputs.Where(a => a.Name == input.Name).First();
                input.ValueAsString = corresponding.ValueAsString;
            }
        }
    }
}

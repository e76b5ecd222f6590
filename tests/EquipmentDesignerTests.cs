/*
 * Checks the equipment designer form's cost labels through reflection: the default presets' costs
 * and total, the effect of changing the engine preset, and the texts shown when a value falls
 * outside its allowed range.
 */
using System.Windows.Forms;
using EquipmentDesigner;
using Xunit;

namespace Tests
{
    public class EquipmentDesignerTests
    {
        /// <summary>
        /// Reads the Text of a private Label field by its name.
        /// </summary>
        private static string Label(Form form, string name)
        {
            return ((Label)TestSupport.Get(form, name)).Text;
        }

        [Fact]
        public void TheFormPricesPresetsAndShowsErrors()
        {
            // The form is never shown; its labels are expected to update as soon as values change.
            using (Form form = (Form)new FormMain())
            {
                // The first presets: the turret's negative cost counts as $0 in the total
                Assert.Equal("$195", Label(form, "m_labelEngineCost"));
                // The turret range cost is shown with cents, unlike the whole-dollar part and
                // total costs.
                Assert.Equal("-$30.00", Label(form, "m_labelTurretMovementRangeCost"));
                Assert.Equal("-$50", Label(form, "m_labelTurretCost"));
                Assert.Equal("$754", Label(form, "m_labelTotalCost"));

                ((ComboBox)TestSupport.Get(form, "m_comboBoxEnginePresets")).SelectedIndex = 2;
                // Preset 2 raises the engine cost by 180, from 195 to 375, and the total rises by
                // the same 180, from 754 to 934.
                Assert.Equal("$375", Label(form, "m_labelEngineCost"));
                Assert.Equal("$934", Label(form, "m_labelTotalCost"));

                ((NumericUpDown)TestSupport.Get(form, "m_numericUpDownSensorRange")).Value = 40.0M;
                // A range of 40 over the limit of 30 shows the limit, and "error" spreads to the
                // sensor cost and the total.
                Assert.Equal("Max 30", Label(form, "m_labelSensorRangeCost"));
                Assert.Equal("error", Label(form, "m_labelSensorCost"));
                Assert.Equal("error", Label(form, "m_labelTotalCost"));

                ((NumericUpDown)TestSupport.Get(form, "m_numericUpDownEngineTopSpeed")).Value = 0.5M;
                // Below the minimum, the label shows the lower limit in the same way.
                Assert.Equal("Min 1", Label(form, "m_labelEngineTopSpeedCost"));
            }
        }
    }
}

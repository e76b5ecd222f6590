/*
 * The equipment cost rules, read from EquipmentCosts.xml beside the program. Each parameter has a
 * valid range and costs base + perUnit × value inside it, in the Equipment Designer's units; a
 * cost may be negative. The battle server prices purchases with the same rules.
 */
using System.Globalization;
using System.IO;
using System.Xml;

namespace EquipmentDesigner
{
    /// <summary>
    /// Every rule group is read once in the constructor, from the child of the root element with
    /// the group's name.
    /// </summary>
    public class Config
    {
        public const string FILE_NAME = "EquipmentCosts.xml";

        /// <summary>Valid range and cost rule of one parameter</summary>
        public class Parameter
        {
            private double m_minimum;
            private double m_maximum;
            private double m_base;
            private double m_perUnit;

            /// <summary>
            /// Reads four attributes from the child element called name; an absent or non-numeric
            /// attribute makes double.Parse throw.
            /// </summary>
            public Parameter(XmlElement parent, string name)
            {
                XmlElement element = parent[name];
                m_minimum = Read(element, "minimum");
                m_maximum = Read(element, "maximum");
                m_base = Read(element, "base");
                m_perUnit = Read(element, "perUnit");
            }

            /// <summary>
            /// The range is inclusive at both ends and the minimum is checked first. With minimum
            /// 1, maximum 10, base 50 and perUnit 5, a value of 4 costs 50 + 5 × 4 = 70, and 12
            /// returns false with "Max 10" and a cost of 0. A NaN value passes both checks and
            /// gives a NaN cost.
            /// </summary>
            public bool Evaluate(double value, out double cost, out string error)
            {
                cost = 0.0;
                error = null;
                if (value < m_minimum)
                {
                    error = "Min " + m_minimum;
                    return false;
                }
                if (value > m_maximum)
                {
                    error = "Max " + m_maximum;
                    return false;
                }
                cost = m_base + m_perUnit * value;
                return true;
            }

            private static double Read(XmlElement element, string attribute)
            {
                // The invariant culture makes "2.5" parse the same under any machine locale.
                return double.Parse(element.GetAttribute(attribute), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Each rules class reads its parameters from child elements with the names given here.
        /// </summary>
        public class EngineRules
        {
            public readonly Parameter TopSpeed;
            public readonly Parameter TurningSpeed;

            public EngineRules(XmlElement element)
            {
                TopSpeed = new Parameter(element, "TopSpeed");
                TurningSpeed = new Parameter(element, "TurningSpeed");
            }
        }

        public class SensorRules
        {
            public readonly Parameter Range;
            public readonly Parameter BeamWidth;
            public readonly Parameter TurningSpeed;

            public SensorRules(XmlElement element)
            {
                Range = new Parameter(element, "Range");
                BeamWidth = new Parameter(element, "BeamWidth");
                TurningSpeed = new Parameter(element, "TurningSpeed");
            }
        }

        public class BatteryRules
        {
            public readonly Parameter Capacity;

            public BatteryRules(XmlElement element)
            {
                Capacity = new Parameter(element, "Capacity");
            }
        }

        public class TurretRules
        {
            public readonly Parameter MovementRange;
            public readonly Parameter TurningSpeed;

            public TurretRules(XmlElement element)
            {
                MovementRange = new Parameter(element, "MovementRange");
                TurningSpeed = new Parameter(element, "TurningSpeed");
            }
        }

        public class WeaponRules
        {
            public readonly Parameter ChargeTime;
            public readonly Parameter EnergyUsage;
            public readonly Parameter Damage;
            public readonly Parameter MunitionSpeed;

            public WeaponRules(XmlElement element)
            {
                ChargeTime = new Parameter(element, "ChargeTime");
                EnergyUsage = new Parameter(element, "EnergyUsage");
                Damage = new Parameter(element, "Damage");
                MunitionSpeed = new Parameter(element, "MunitionSpeed");
            }
        }

        public class SolarPanelRules
        {
            public readonly Parameter Efficiency;

            public SolarPanelRules(XmlElement element)
            {
                Efficiency = new Parameter(element, "Efficiency");
            }
        }

        public readonly EngineRules Engine;
        public readonly SensorRules Sensor;
        public readonly BatteryRules Battery;
        public readonly TurretRules Turret;
        public readonly WeaponRules Weapon;
        public readonly SolarPanelRules SolarPanel;

        public Config()
        {
            XmlDocument document = new XmlDocument();
            // The file is looked up beside the assembly, not in the working directory; a missing
            // file makes Load throw and no Config is built.
            document.Load(Path.Combine(Path.GetDirectoryName(typeof(Config).Assembly.Location), FILE_NAME));
            XmlElement root = document.DocumentElement;
            Engine = new EngineRules(root["Engine"]);
            Sensor = new SensorRules(root["Sensor"]);
            Battery = new BatteryRules(root["Battery"]);
            Turret = new TurretRules(root["Turret"]);
            Weapon = new WeaponRules(root["Weapon"]);
            SolarPanel = new SolarPanelRules(root["SolarPanel"]);
        }
    }
}

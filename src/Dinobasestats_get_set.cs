/*
 * Plain data holder pairing six base stat values with a per-level increase for each, all settable
 * doubles with no validation or computed logic.
 */
namespace aguide
{
    public class Dinobasestats_get_set
    {
        // Base stats
        public double Health { get; set; }
        public double Stamina { get; set; }
        public double Oxygen { get; set; }
        public double Food { get; set; }
        public double Weight { get; set; }
        public double Melee { get; set; }

        // Increase per level
        public double HealthPerLVL { get; set; }
        public double StaminaPerLVL { get; set; }
        public double OxygenPerLVL { get; set; }
        public double FoodPerLVL { get; set; }
        public double WeightPerLVL { get; set; }
        public double MeleePerLVL { get; set; }
    }
}

/*
 * Holds one extreme food entry: its id, reduce percent, consumption amount and on/off switch.
 */
namespace aguideA
{
    class ExtremeFoodValue
    {
        public int ExtremeFoodId { get; set; }
        public int ExtremeFoodReducePercent { get; set; }
        public int ExtremeFoodConAmount { get; set; }
        public bool ExtremeFoodSwitch { get; set; }
    }
}

/*
 * Static class of five string constants named after donation targets; each value is the member
 * name with "Button" appended, for example DonateIron holds "DonateIronButton".
 */
namespace UILogic
{
    public static class EGuildDonateButtonName
    {
        public const string DonateAmethyst = "DonateAmethystButton";
        public const string DonateIron = "DonateIronButton";
        public const string DonateHeavyOil = "DonateHeavyOilButton";
        public const string DonateNickel = "DonateNickelButton";
        public const string DonateDU = "DonateDUButton";
    }
}

/*
 * Maps an attack type number to its name and icon.
 */
namespace Config
{
    public class AttackTypeInfo
    {
        public uint type;
        public string name;
        public string icon;
    }
}

/*
 * Links each Id to a previous and a next Id, forming a chain that can be walked both ways.
 */
namespace Config
{
    public class TankShowSequenceInfo
    {
        public uint Id;
        public uint PreId;
        public uint NextId;
    }
}

/*
 * Holds an attack count, an exercise item ID and its count price.
 */
using LitJson;

namespace Config
{
    public class PracticeFormulaInfo
    {
        public uint AtkCnt;
        public uint ExerciseItemID;
        public uint ExerciseCntPrice;
    }
}

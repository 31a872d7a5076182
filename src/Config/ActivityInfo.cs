/*
 * Holds one activity entry as plain public fields with no logic: identifiers, ordering values,
 * display text, an icon and an effect flag.
 */
namespace Config
{
    public class ActivityInfo
    {
        public uint ID;
        public uint ActivityID;
        public int tabType;
        public int SortIndex;
        public uint InWelcomePriority;
        public string Name;
        public string Desc;
        public string Icon;
        public string GoToFunction;
        public uint HaveEffect;
    }
}

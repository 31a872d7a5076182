/*
 * Two edges, Top=1 and Bottom=2, so zero names neither edge.
 */
namespace UILogic
{
    public enum EListEdge
    {
        Top = 1,
        Bottom
    }
}

/*
 * A geographic region that tests containment and gives the distance from its center.
 */
namespace TeamWork.Core
{
    public interface IRegion
    {
        bool IsInside(Coordinate c);
        float DistanceFromCenter(Coordinate c);
    }
}

/*
 * Holds Cartesian points as a list and derives figures from them. GetListFromCoordinates turns
 * each coordinate into a point through Cartesian.FromCoordinate, so every point lies at radius
 * 100. GetCenter averages the points, and GetRadius measures from that average to the farthest
 * point.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    /// <summary>
    ///     This is a list of cartesian points with overrite pertaining to those points.
    /// </summary>
    [Serializable]
    public class CartesianList : List<Cartesian>
    {
        public CartesianList()
        {
        }

        public static CartesianList GetListFromCoordinates(CoordinateList clist)
        {
            var carts = new CartesianList();
            foreach (var coord in clist)
            {
                carts.Add(Cartesian.FromCoordinate(coord));
            }

            return carts;
        }

        public Cartesian GetCenter()
        {
            double lat = 0, lng = 0, alt = 0;
            foreach (var point in this)
            {
                lat += point.X;
                lng += point.Y;
                alt += point.Z;
            }

            // On an empty list Count is 0, so each division is 0.0 by 0 and the center comes back
            // with NaN parts instead of throwing.
            double size = Count;

            // For example, points (100, 0, 0) and (0, 100, 0) sum to (100, 100, 0) and give a
            // center of (50, 50, 0).
            return new Cartesian(lat / size, lng / size, alt / size);
        }

        /// <summary>
        /// Calls GetCenter once, then keeps the largest distance to it, so one point gives 0 and an
        /// empty list also returns 0 because the loop never runs.
        /// </summary>
        public double GetRadius()
        {
            var center = GetCenter();
            double maximum = 0;

            foreach (var point in this)
            {
                var distance = point.Distance(center);

                if (distance > maximum)
                {
                    maximum = distance;
                }
            }

            return maximum;
        }

        /// <summary>
        /// Hands the test to Cartesian.IsInside, with this list as the polygon.
        /// </summary>
        public bool IsInside(Cartesian point)
        {
            return point.IsInside(this);
        }
    }
}

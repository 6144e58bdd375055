/*
 * Converts the vector direction to latitude and longitude in degrees, and tests by ray casting
 * whether the point lies inside a polygon in the X-Y plane.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace TeamWork.Core
{
    public partial class Cartesian
    {
        public Coordinate GetCoordinate()
        {
            double mag, lon;
            float lat;

            // At the origin mag is zero, so Z / mag and the result are NaN.
            mag = Math.Sqrt(X * X + Y * Y + Z * Z);

            lat = (float)RadtoDeg(Math.Asin(Z / mag));
            lon = (float)RadtoDeg(Math.Atan2(Y, X));

            return new Coordinate(lat, (float)lon);
        }
        private double DegtoRad(double x)
        {
            return (x * Math.PI) / 180;
        }
        private double RadtoDeg(double x)
        {
            return (x * 180) / Math.PI;
        }
        public bool IsInside(List<Cartesian> poly)
        {
            bool inside = false;
            int i, j;
            // j starts at the last vertex so the first edge closes the polygon; an empty list
            // returns false.
            j = poly.Count - 1;
            for (i = 0; i < poly.Count; i++)
            {
                // The half-open test skips horizontal edges, so the division below never divides
                // by zero.
                if (poly[i].Y < Y && poly[j].Y >= Y || poly[j].Y < Y && poly[i].Y >= Y)
                {
                    // Each edge crossing left of the point flips inside.
                    if (poly[i].X + (Y - poly[i].Y) / (poly[j].Y - poly[i].Y) * (poly[j].X - poly[i].X) < X)
                        inside = !inside;
                }
                j = i;
            }
            return inside;
        }
    }
}

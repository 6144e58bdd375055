using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace TeamWork.Core
{
    public class Cartesian
    {
        public Cartesian(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public static Cartesian FromCoordinate(Coordinate c)
        {
            // Mean Earth radius in kilometres, so Distance scales by 1000 for metres.
            float r = 6371f;

            double lat = 0.017453292519943295 * c.Latitude;
            double lon = 0.017453292519943295 * c.Longitude;

            double x = r * Math.Cos(lat) * Math.Cos(lon);
            double y = r * Math.Cos(lat) * Math.Sin(lon);
            double z = r * Math.Sin(lat);

            return new Cartesian(x, y, z);
        }
        public Coordinate GetCoordinate()
        {
            double mag, lon;
            float lat;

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
        /// <summary>
        /// Ray casting on X and Y only; Z is ignored and an empty list gives false.
        /// </summary>
        public bool IsInside(List<Cartesian> poly)
        {
            bool inside = false;
            int i, j;
            j = poly.Count - 1;
            for (i = 0; i < poly.Count; i++)
            {
                // Half-open bounds count a shared vertex once and make the two Y values differ, so
                // the division below never divides by zero.
                if (poly[i].Y < Y && poly[j].Y >= Y || poly[j].Y < Y && poly[i].Y >= Y)
                {
                    if (poly[i].X + (Y - poly[i].Y) / (poly[j].Y - poly[i].Y) * (poly[j].X - poly[i].X) < X)
                        inside = !inside;
                }
                j = i;
            }
            return inside;
        }
        public double Distance(Cartesian c)
        {
            // Straight chord through the sphere, not the surface path; points one degree apart
            // give about 111195 m.
            return Math.Sqrt(Math.Pow(c.X - X, 2) + Math.Pow(c.Y - Y, 2) + Math.Pow(c.Z - Z, 2)) * 1000.0;
        }
    }
}

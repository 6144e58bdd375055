using System;

namespace TeamWork.Core
{
    /// <summary>
    ///     This represents a point on a 3-D Cartesian graph.  The z-axis is the one extending perpendicular from the center
    ///     of a sphere, through it's center, and on to the opposite side.  The x and y axis' are the 2-D axises and
    ///     intersect
    ///     the sphere at any point along the surface of the sphere.  Because longitude and latitude are polar coordinates the
    ///     user
    ///     must determine which of those will intersect the x and y axis', because they can currently be at any rotation
    ///     relative
    ///     to those.  For example, an object at (x = 100, y = 0, z = 200) will be a point on a sphere that is directly above
    ///     the
    ///     point at equator 0 longitude or latitude (in example pointing out from the back of a flat world map).  If I were to
    ///     rotate that sphere on its axis, say forward, the point would be at the same (x = 100, y = 0, z = 200), but in the
    ///     relative
    ///     position the object appears to have moved when rotating just the sphere alone upward.
    /// </summary>
    [Serializable]
    public partial class Cartesian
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

        public override string ToString()
        {
            // Casting to decimal prints plain digits rather than exponent notation. A NaN or
            // infinite part throws OverflowException, and so does a part beyond the decimal range.
            return "{X=" + (decimal) X + " Y=" + (decimal) Y + " Z=" + (decimal) Z + "}";
        }

        /// <summary>
        /// Maps latitude and longitude in degrees onto a sphere of radius 100.
        /// </summary>
        public static Cartesian FromCoordinate(double lat, double lng)
        {
            var cart = new Cartesian(0, 0, 0);
            cart.ChangeCoordinate(lat, lng);
            return cart;
        }

        public static Cartesian FromCoordinate(Coordinate coord)
        {
            return FromCoordinate(coord.Latitude, coord.Longitude);
        }

        /// <summary>
        /// Radius 100, so the equator at longitude 0 gives (100, 0, 0) and latitude 90 gives (0, 0,
        /// 100).
        /// </summary>
        public void ChangeCoordinate(double lat, double lng)
        {
            var r = 100;
            X = r * Math.Cos(DegreesToRadians(lat)) * Math.Cos(DegreesToRadians(lng));
            Y = r * Math.Cos(DegreesToRadians(lat)) * Math.Sin(DegreesToRadians(lng));
            Z = r * Math.Sin(DegreesToRadians(lat));
        }

        /// <summary>
        /// Longitude in degrees from X and Y, in the range -180 to 180.
        /// </summary>
        public double Longitude()
        {
            return Math.Atan2(Y, X) * 180 / Math.PI;
        }

        /// <summary>
        /// Latitude in degrees from Z over radius 100, as ToCoordinate gives it, so a point at
        /// (100, 0, 0) gives 0 and one at (0, 0, 100) gives 90.
        /// </summary>
        public double Latitude()
        {
            return Math.Asin(Z / 100) * 180 / Math.PI;
        }

        /// <summary>
        /// Latitude comes from Z over radius 100. Longitude comes from the unit projection onto the
        /// XY plane, in the range 0 to 360.
        /// </summary>
        public Coordinate ToCoordinate()
        {
            double lat, lng;

            // A point on the X axis cannot be normalized in XY without dividing by zero, so this
            // branch handles it apart.
            if (Z == 0 && Y == 0)
            {
                lat = Math.Asin(Z / 100);
                lng = Math.Atan2(Y, X);
                if (X < 0)
                {
                    lng = Math.PI;
                }
            }
            else
            {
                // Drops Z so that the XY projection can be made unit length.
                var cart = new Cartesian(X, Y, Z) {Z = 0};
                cart.MakeUnit();
                lat = Math.Asin(Z / 100);
                // Acos only gives 0 to pi, so the sign of Y picks the half circle below.
                lng = Math.Acos(cart.X);
                if (cart.Y < 0)
                {
                    lng = 2 * Math.PI - lng;
                }
            }

            return new Coordinate(lat * (180 / Math.PI), lng * (180 / Math.PI));
        }

        public static Cartesian FromSheetNotation(string notationLat, string notationLng)
        {
            return FromCoordinate(Coordinate.FromSheetNotation(notationLat, notationLng));
        }

        public string ToSheetLatitude()
        {
            return ToCoordinate().ToSheetLatitude();
        }

        public string ToSheetLongitude()
        {
            return ToCoordinate().ToSheetLongitude();
        }

        /// <summary>
        /// Changes this point in place and returns it. A zero vector gives NaN.
        /// </summary>
        public Cartesian MakeUnit()
        {
            var mag = Magnitude();
            X /= mag;
            Y /= mag;
            Z /= mag;
            return this;
        }

        /// <summary>
        /// Exact comparison of the three parts.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return X == ((Cartesian) obj).X && Y == ((Cartesian) obj).Y && Z == ((Cartesian) obj).Z;
        }

        public bool Equals(Cartesian point)
        {
            // Compares this point with the point argument to 10 digits.
            return ApproxEqual(10, point);
        }

        public bool ApproxEqual(int digits)
        {
            return ApproxEqual(digits, this);
        }

        /// <summary>
        /// Compares the three parts, each within 10 to the power of minus digits.
        /// </summary>
        public bool ApproxEqual(int digits, Cartesian obj)
        {
            return Math.Abs(X - obj.X) < Math.Pow(10, -digits) && Math.Abs(Y - obj.Y) < Math.Pow(10, -digits) && Math.Abs(Z - obj.Z) < Math.Pow(10, -digits);
        }

        /// <summary>
        /// Compares the three parts to 10 digits.
        /// </summary>
        public bool ApproxEqual(Cartesian obj)
        {
            return ApproxEqual(10, obj);
        }


        /// <summary>
        /// A new instance, so later changes to the copy leave this point alone.
        /// </summary>
        public Cartesian Copy()
        {
            return new Cartesian(X, Y, Z);
        }

        public bool Equals(Coordinate coord)
        {
            return ApproxEqual(2, coord);
        }

        public void Add(Cartesian point)
        {
            X += point.X;
            Y += point.Y;
            Z += point.Z;
        }

        public void Add(double amt)
        {
            X += amt;
            Y += amt;
            Z += amt;
        }

        public void Multiply(Cartesian point)
        {
            X *= point.X;
            Y *= point.Y;
            Z *= point.Z;
        }

        public void Multiply(double amt)
        {
            X *= amt;
            Y *= amt;
            Z *= amt;
        }

        /// <summary>
        /// Divides part by part; a zero divisor gives 0 instead of infinity.
        /// </summary>
        public void Divide(Cartesian point)
        {
            X = point.X == 0 ? 0 : X / point.X;
            Y = point.Y == 0 ? 0 : Y / point.Y;
            Z = point.Z == 0 ? 0 : Z / point.Z;
        }

        /// <summary>
        /// Dividing by zero sets every part to 0 and does not throw.
        /// </summary>
        public void Divide(double amt)
        {
            if (amt == 0)
            {
                X = 0;
                Y = 0;
                Z = 0;
                return;
            }

            X /= amt;
            Y /= amt;
            Z /= amt;
        }

        public double Distance(Cartesian point)
        {
            return Distance(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// Built from the three parts, so points that Equals calls equal hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            return (X == 0 ? 0.0 : X).GetHashCode() ^ (Y == 0 ? 0.0 : Y).GetHashCode() ^ (Z == 0 ? 0.0 : Z).GetHashCode();
        }

        /// <summary>
        /// Returns radians in the range 0 to pi. An X outside -100 to 100 gives NaN.
        /// </summary>
        public double GetLatFromX()
        {
            return Math.Acos(X / 100);
        }

        public double GetLatFromY()
        {
            return Math.Acos(Y / 100);
        }

        public double Distance(double aX, double aY, double aZ)
        {
            return Math.Sqrt(Math.Pow(X - aX, 2) + Math.Pow(Y - aY, 2) + Math.Pow(Z - aZ, 2));
        }

        //          X                               Y                               Z            //
        // ((aP.Y * bP.Z) - (aP.Z * bP.Y))    ((aP.Z * bP.X) - (aP.X * bP.Z))    ((aP.X * bP.Y) - (aP.Y * bP.X)) //

        public Cartesian GetCross(Cartesian point)
        {
            // Cross product with this point on the left; a parallel point gives (0, 0, 0).
            return new Cartesian(Y * point.Z - Z * point.Y, Z * point.X - X * point.Z, X * point.Y - Y * point.X);
        }

        /// <summary>
        /// Angle in degrees to the point at latitude lat and longitude lng, both given in
        /// radians.
        /// </summary>
        public double GetAngle(double lat, double lng)
        {
            if (X == 0 && Y == 0 && Z == 0 || lat == 0 && lng == 0)
            {
                return 0;
            }

            // Lat and lng are read as radians, as the helper points below read them.
            var point = FromCoordinate(lat * 180 / Math.PI, lng * 180 / Math.PI);
            var dot = X * point.X + Y * point.Y + Z * point.Z;
            var cross = X * point.Y - Y * point.X;
            // A dot product of zero gives a result of 90 or -90.
            var angle = Math.Atan2(cross, dot) * 180 / Math.PI;
            // Angles below 1E-14 are rounded to 0 to hide floating noise.
            return Math.Abs(angle) < 1E-14 ? 0 : angle;
        }

        public double GetAngle(Cartesian point)
        {
            return GetAngle(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// As a side effect this sets Delta, the z part of the cross product.
        /// </summary>
        public double GetAngle(double x, double y, double z)
        {
            if (X == 0 && Y == 0 && Z == 0 || x == 0 && y == 0 && z == 0)
            {
                return 0;
            }

            // Delta is the z part of the cross product.
            Delta = X * y - Y * x;
            var dot = X * x + Y * y + Z * z;
            // Atan2 keeps the quadrant, so opposite directions return 180 or -180.
            var angle = Math.Atan2(Delta, dot) * 180 / Math.PI;
            return Math.Abs(angle) < 1E-14 ? 0 : angle;
        }

        /// <summary>
        /// Square of the z part of the cross product.
        /// </summary>
        public double Cross(double x, double y, double z)
        {
            return (X * y - Y * x) * (X * y - Y * x);
        }

        /// <summary>
        /// Length of the vector.
        /// </summary>
        public double Magnitude()
        {
            return Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        public bool IsInside(CartesianList polygon)
        {
            return false;
        }

        public Cartesian FromGuess(double lat, double lng)
        {
            return this;
        }

        public Cartesian FromX(double lat, double lng)
        {
            var r = 100;
            return new Cartesian(r * Math.Cos(lat), r * Math.Cos(lntX(lng)), r * Math.Cos(lntX(lng) - Math.PI / 2));
        }

        public Cartesian FromY(double lat, double lng)
        {
            var r = 100;
            return new Cartesian(r * Math.Cos(lntY(lng)), r * Math.Cos(lat), r * Math.Cos(latY(lat) + Math.PI / 2));
        }

        public Cartesian FromZ(double lat, double lng)
        {
            var r = 100;
            return new Cartesian(r * Math.Cos(lat - Math.PI / 2), r * Math.Cos(latZ(lat)), r * Math.Cos(lat));
        }

        public double lntX(double lng)
        {
            return lng - Math.PI / 2;
        }

        public double lntY(double lng)
        {
            return lng + Math.PI / 2;
        }

        public double latY(double lat)
        {
            if (Math.Cos(lat - Math.PI / 2) < 0)
            {
                lat += Math.PI;
            }
            else if (Math.Cos(lat + Math.PI / 2) < 0)
            {
                lat -= Math.PI;
            }

            return lat;
        }

        public double latZ(double lat)
        {
            if (Math.Cos(lat - Math.PI / 2) < 0)
            {
                lat += Math.PI;
            }

            return lat;
        }



        /// <summary>
        /// Degrees to radians: 180 gives pi.
        /// </summary>
        public double DegreesToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        public double Delta { get; set; }

        /// <summary>
        /// Casting to int cuts toward zero, so 1.239 and 1.231 both give 123 at 2 digits.
        /// </summary>
        public bool CoordinateEquals(double alat, double alng, double blat, double blng, int digits)
        {
            var a = (int) (alat * Math.Pow(10, digits));
            var b = (int) (alng * Math.Pow(10, digits));
            var c = (int) (blat * Math.Pow(10, digits));
            var d = (int) (blng * Math.Pow(10, digits));
            return a == c && b == d;
        }

        /// <summary>
        /// X, Y and Z are checked against the point that the coordinate maps to, each within 10
        /// to the power of minus digits.
        /// </summary>
        public bool ApproxEqual(int digits, Coordinate coord)
        {
            var point = FromCoordinate(coord);
            if (!(Math.Abs(X - point.X) < Math.Pow(10, -digits)))
            {
                return false;
            }

            if (Math.Abs(Y - point.Y) >= Math.Pow(10, -digits))
            {
                return false;
            }

            return Math.Abs(Z - point.Z) < Math.Pow(10, -digits);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Text;

namespace TeamWork.Core
{
	/// <summary>
	/// Defines a collection of geographic coordinates and provides several methods for manipulating the list.
	/// </summary>
	[Serializable]
	public class CoordinateList : List<Coordinate>
	{
		public CoordinateList()
		{
		}
		/// <summary>
		/// Returns a string representation of the list of Coordinates expressed in ISO 19115 format.
		/// </summary>
		/// <returns>A string representation of the list of Coordinates expressed in ISO 19115 format.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach( Coordinate c in this )
			{
				// ParseIsoString below splits on '/' and re-appends it to each piece, so this
				// output reads back only if each coordinate's ISO text ends in '/'. Pieces are
				// joined with no separator.
				sb.Append( c.ToString( "ISO" ) );
			}
			return sb.ToString();
		}

		/// <summary>
		/// Gets a string that can be displayed on the screen in a text form.
		/// </summary>
		/// <returns>A display string</returns>
		public string GetDisplayList()
		{
			// An empty list gives null, not an empty string.
			if( Count == 0 ) return null;
			string returnString = "";
			foreach( Coordinate c in this )
			{
				// "; " goes only between entries, e.g. two points give "1, 2; 3, 4". The numbers
				// are formatted with the current culture, so the decimal separator varies.
				if( returnString != "" ) returnString += "; ";
				returnString += c.Latitude.ToString() + ", " + c.Longitude.ToString();
			}
			return returnString;
		}

		/// <summary>
		/// Parses the string, and build the List of Coordinates
		/// </summary>
		/// <param name="isoStr">An ISO 19115 formatted string, representing
		/// a list of Coordinates.</param>
		public void ParseIsoString( string isoStr )
		{
			//break the string up into coordinate objects
			string[] sa = isoStr.Split( '/' );
			//clear the list
			this.Clear();
			// The loop starts at 1 and reads sa[i - 1], so any text after the last '/' is dropped.
			// "A/B/" gives two coordinates; "A/B" gives only A. The list is already cleared, so a
			// throw partway through leaves it holding only the pieces parsed so far.
			for( int i = 1; i < sa.Length; i++ )
			{
				Coordinate c = new Coordinate();
				c.ParseIsoString( sa[i - 1] + "/" );
				this.Add( c );
			}
		}

		/// <summary>
		/// Tests the given Coordinate to see if it is inside the region defined
		/// by the Coordinates in this list.
		/// If the Coordinate is on the border, then it is considered inside.
		/// Coordinate should be Lat/long (not Cartesian)
		/// </summary>
		/// <param name="c">The Coordinate to test for being inside the region</param>
		/// <returns>True if the Coordinate is inside the region (or on the boundary)</returns>
		public bool IsInRegion( Coordinate c )
		{
			//convert everything to cartesian points
			Cartesian p1 = Cartesian.FromCoordinate( c );
			// Vertices keep the list's order when converted.
			List<Cartesian> region = new List<Cartesian>( );
			foreach( Coordinate coord in this )
			{
				region.Add( Cartesian.FromCoordinate( coord ) );
			}
			return p1.IsInside( region );
		}
		#region Static/Shared Constructors
		/// <summary>
		/// Gets a Coordinate List from delimited ISO String
		/// </summary>
		/// <param name="isoString">String consisting of delimited ISO coordinate output</param>
		/// <returns>A collection of Coordinate</returns>
		public static CoordinateList GetListISO( string isoString )
		{
			//filter out the non-polygon string input for this algorithm
			if( isoString == null || isoString.Contains( " " ) || isoString.Contains( ", " ) ) return null;
			// An empty string passes the filter and yields an empty list, not null.
			CoordinateList hitBox = new CoordinateList();
			try
			{
				hitBox.ParseIsoString( isoString );
			}
			catch
			{
				// Any parse failure is reported only as null; the exception is discarded.
				return null;
			}
			return hitBox;
		}
		/// <summary>
		/// Gets a Coordinates List from a string like "lat, lon; lat, lon; lat, lon"
		/// </summary>
		/// <param name="latLongString">List of Latitudes and Longitudes formatted as
		/// "lat, lon; lat, lon; lat, lon"</param>
		/// <returns>The populated CoordinateList</returns>
		public static CoordinateList GetCoordinateListLatLong( string latLongString )
		{
			if( String.IsNullOrEmpty( latLongString ) ) return null;
			// Empty entries are removed, so "a, b;;c, d;" gives two entries.
			string[] coordArray = latLongString.Split( new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries );
			// Input made only of ';' characters ends here with null.
			if( coordArray.Length == 0 ) return null;
			CoordinateList coordList = new CoordinateList();
			foreach( string ps in coordArray )
			{
				Coordinate coord = Coordinate.GetCoordinateLatLong( ps );
				// Entries that fail to parse are skipped silently. If every entry fails, the
				// result is an empty list rather than null.
				if( coord != null ) coordList.Add( coord );
			}
			return coordList;
		}
		#endregion
	}
	public class CircleRegion : IRegion
	{
		/// <summary>
		/// Establishes a circular region by identifying the center point,
		/// and a distance from that point to form a circle (sphere) around the point.
		/// </summary>
		public CircleRegion( Coordinate point, double radius )
		{
			center = point;
			distance = radius;
		}
		/// <summary>
		/// Determines if the given coordinate/point is within the circular
		/// or spherical region identified by this CircleRegion object.
		/// </summary>
		/// <param name="c">The coordinate/point to test for inclusion in this region.</param>
		public bool IsInside( Coordinate c )
		{
			// The boundary counts as inside. The radius must be in the same unit that Distance
			// returns.
			return center.Distance( c ) <= distance;
		}
		/// <summary>
		/// Determines the distance from the center of this region to the given Coordinate.
		/// </summary>
		/// <param name="c">The Coordinate to test against the center of this CircleRegion</param>
		/// <returns>A distance in Meters</returns>
		public float DistanceFromCenter( Coordinate c )
		{
			return center.Distance( c );
		}
		/// <summary>
		/// Center point of this region
		/// </summary>
		private Coordinate center;
		/// <summary>
		/// Radius of this region
		/// </summary>
		private double distance;
	}

	/// <summary>
	/// This class defines the outline of a polygon region outlining the area in which
	/// a locaiton must fall into to be valid.
	/// </summary>
	public class PolygonRegion : IRegion
	{
		/// <summary>
		/// Defines the region using a set of coordinates defining the region
		/// </summary>
		/// <param name="coordinates">A list of two or more coordinates defining the station's region.</param>
		public PolygonRegion( CoordinateList coordinates )
		{
			// This keeps the caller's list object itself. IsInside re-reads that list on every
			// call, but points and centerPoint are computed only here. Later edits to the list
			// therefore change IsInside but not DistanceFromCenter.
			region = coordinates;
			points = CartesianList.GetListFromCoordinates( region );
			centerPoint = points.GetCenter();
		}
		/// <summary>
		/// Determines if the given Coordinate is inside this region
		/// </summary>
		/// <param name="c">The Coordinate to test.</param>
		/// <returns>True if the coordinate is inside</returns>
		public bool IsInside( Coordinate c )
		{
			// Every vertex is converted to Cartesian again on each call, so the cost grows with
			// the vertex count.
			return region.IsInRegion( c );
		}
		/// <summary>
		/// Determines the distance from the center of this region to the given Coordinate.
		/// </summary>
		/// <param name="c">The Coordinate to test against the center of this PolygonRegion</param>
		/// <returns>A distance in Meters</returns>
		public float DistanceFromCenter( Coordinate c )
		{
			Cartesian cart = Cartesian.FromCoordinate( c );
			// The distance is measured in Cartesian space and narrowed to float.
			return ( float )centerPoint.Distance( cart );
		}
		/// <summary>
		/// The location (center point) of the polygon (approximated by using geometric averaging
		/// </summary>
		private Cartesian centerPoint;
		/// <summary>
		/// Cartesian conversion of the coordinates.
		/// </summary>
		private CartesianList points;
		/// <summary>
		/// The list of Coordinates providing the the region.
		/// </summary>
		private CoordinateList region;
	}
}

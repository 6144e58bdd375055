/*
 * Extends BaseShift with client and location geo values kept as strings.
 */
namespace TeamWork.Core
{
	public class GeoShift : BaseShift
	{
		public string ClientGeo { get; set; }
		public string LocationGeo { get; set; }
	}
}

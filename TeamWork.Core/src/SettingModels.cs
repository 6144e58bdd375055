/*
 * Holds forecast setup data: links that can limit a forecast model to chosen locations, stations
 * and clients, and a data feed row of twelve text columns, twelve nullable flags, and optional
 * StationColumn, ClientColumn and BusinessColumn numbers.
 */
using System.Collections.Generic;

namespace TeamWork.Core;

public class ForecastModelLinks
{
    /// <summary>
    /// Each Limit flag sits beside a matching id list; the lists have no initializer and are null
    /// until assigned.
    /// </summary>
    public bool LimitLocations { get; set; }
    public bool LimitStations { get; set; }
    public bool LimitClients { get; set; }

    public List<int> LocationIds { get; set; }
    public List<int> StationIds { get; set; }
    public List<int> ClientIds { get; set; }
}

public class ForecastDataFeed : BaseItem
{
    public string Column01 { get; set; }
    public string Column02 { get; set; }
    public string Column03 { get; set; }
    public string Column04 { get; set; }
    public string Column05 { get; set; }
    public string Column06 { get; set; }
    public string Column07 { get; set; }
    public string Column08 { get; set; }
    public string Column09 { get; set; }
    public string Column10 { get; set; }
    public string Column11 { get; set; }
    public string Column12 { get; set; }
    /// <summary>
    /// Number01 to Number12 are nullable bools, so each holds true, false or no value.
    /// </summary>
    public bool? Number01 { get; set; }
    public bool? Number02 { get; set; }
    public bool? Number03 { get; set; }
    public bool? Number04 { get; set; }
    public bool? Number05 { get; set; }
    public bool? Number06 { get; set; }
    public bool? Number07 { get; set; }
    public bool? Number08 { get; set; }
    public bool? Number09 { get; set; }
    public bool? Number10 { get; set; }
    public bool? Number11 { get; set; }
    public bool? Number12 { get; set; }
    public int? StationColumn { get; set; }
    public int? ClientColumn { get; set; }
    public int? BusinessColumn { get; set; }
    public string ExternalId { get; set; }
    public int? FeedTypeId { get; set; }

}

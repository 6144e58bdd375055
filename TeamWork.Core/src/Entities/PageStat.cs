/*
 * Holds aggregated timing for one page on one server and application over the DateStart to DateEnd
 * span: hit and error counts, total, average and maximum seconds, and a histogram of counts spread
 * across the Bin properties. The class only stores these numbers; it neither computes nor checks
 * that the bins add up to Hits.
 */
using System;

namespace TeamWork.Core.Entities
{
    public class PageStat
    {
        public int? Id { get; set; }

        public string ServerName { get; set; }
        public string ServerIP { get; set; }
        public string AppPath { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public string PagePath { get; set; }
        public int? Hits { get; set; }
        public int? Errors { get; set; }
        public double? SecondsTotal { get; set; }
        public double? SecondsAvg { get; set; }
        public double? SecondsMax { get; set; }
        /// <summary>
        /// The Bin suffixes rise from 010 to 600000 with BinOver last for anything past the
        /// largest; this class does not fix their units or whether each bound is inclusive.
        /// </summary>
        public int? Bin010 { get; set; }
        public int? Bin020 { get; set; }
        public int? Bin050 { get; set; }
        public int? Bin100 { get; set; }
        public int? Bin200 { get; set; }
        public int? Bin500 { get; set; }
        public int? Bin1000 { get; set; }
        public int? Bin2000 { get; set; }
        public int? Bin5000 { get; set; }
        public int? Bin10000 { get; set; }
        public int? Bin20000 { get; set; }
        public int? Bin60000 { get; set; }
        public int? Bin120000 { get; set; }
        public int? Bin300000 { get; set; }
        public int? Bin600000 { get; set; }
        public int? BinOver { get; set; }

    }
}

/*
 * Extends Emp with the data used to set up an employee. This covers a password, a weekly hour cap,
 * a notifications flag, location, station and client id lists, and seven Avl slots.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace TeamWork.Core
{
    public class EmpSetup : Emp
    {
        /// <summary>
        /// Creates all three id lists empty, so callers can add ids without checking for null. The
        /// Avl slots stay null until they are assigned.
        /// </summary>
        public EmpSetup()
        {
            LocationIds = new List<int>();
            StationIds = new List<int>();
            ClientIds = new List<int>();
        }

        public string Password { get; set; }

        public double? MaxHoursPerWeek { get; set; }

        public bool Notifications { get; set; }

        public List<int> LocationIds { get; set; }

        public List<int> StationIds { get; set; }

        public List<int> ClientIds { get; set; }

        public Avl Avl1 { get; set; }

        public Avl Avl2 { get; set; }

        public Avl Avl3 { get; set; }

        public Avl Avl4 { get; set; }

        public Avl Avl5 { get; set; }

        public Avl Avl6 { get; set; }

        public Avl Avl7 { get; set; }
        /// <summary>
        /// One slot holding an int On and an optional From and To DateTime.
        /// </summary>
        public class Avl
        {
            public int On { get; set; }

            public DateTime? From { get; set; }

            public DateTime? To { get; set; }
        }
    }
}

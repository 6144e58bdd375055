/*
 * Adds a specific Date and BusinessId to the AvailDay fields.
 */
using System;

namespace TeamWork.Core
{
    public class AvailOverride : AvailDay
    {
        public DateTime Date { get; set; }
        public int BusinessId { get; set; }
    }
}

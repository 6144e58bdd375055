/*
 * Extends Emp with edit permissions, attribute values, text opt-in, time zone and culture for an
 * employee's settings.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class EmpSettings : Emp
    {
		public bool CanEdit { get; set; }

		public bool CanEditNames { get; set; }

		public List<AttributeValue> Attributes { get; set; }

		public bool TextOptIn { get; set; }

		public string TimeZone { get; set; }

		public string Culture { get; set; }
	}
}

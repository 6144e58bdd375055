/*
 * Optional person, employee, survey result and qualification ids, plus an id list that starts
 * null.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class DocumentFilter
    {

        public int? PersonId { get; set; }

        public int? EmployeeId { get; set; }

        public int? SurveyResultId { get; set; }

        public int? EmpQualId { get; set; }

        public List<int> Ids { get; set; }
    }

}

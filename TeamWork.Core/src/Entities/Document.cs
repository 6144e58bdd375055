/*
 * File record with name, type, description, size, location and creation data, which can be tied to
 * a person, employee, survey result or employee qual.
 */
namespace TeamWork.Core.Entities
{
    public class Document
    {
        public int? DocumentId { get; set; }
        public int? PersonId { get; set; }
        public string? Name { get; set; }
        public int? TypeId { get; set; }
        public string? Description { get; set; }
        /// <summary>
        /// Size is a double rather than an integer count.
        /// </summary>
        public double? Size { get; set; }
        public string? FileLocation { get; set; }
        public DateTime? Created { get; set; }
        public int? CreatedBy { get; set; }
        public int? EmployeeId { get; set; }
        public int? SurveyResultId { get; set; }
        public int? EmpQualId { get; set; }
    }
}

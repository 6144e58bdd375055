/*
 * Base class for policy sections that gives each one a ComponentVersion record and an On flag. The
 * constructor makes Version non-null and sets On to false, so a new section starts switched off.
 * ComponentVersion holds creation and optional start and end dates, user and profile ids, and
 * names.
 */
namespace TeamWork.Core.EmpPolicies
{
    using System;

    public abstract class PolicyComponent
    {
        public PolicyComponent()
        {
            Version = new ComponentVersion();
            On = false;
        }

        public ComponentVersion Version { get; set; }

        public bool On { get; set; }
    }

    public class ComponentVersion
    {
        public DateTime Created { get; set; }

        public DateTime? Start { get; set; }

        public DateTime? End { get; set; }

        public int? UserId { get; set; }

        public int? Id { get; set; }

        public Nullable<int> ProfileId { get; set; }

        public string UserName { get; set; }

        public string Name { get; set; }
    }
}

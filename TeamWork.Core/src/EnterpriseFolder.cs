using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class EnterpriseFolder : BaseItem
    {
        public string Name { get; set; }
        public int Depth { get; set; }
        public int? ParentId { get; set; }
        public string ExternalId { get; set; }
        public List<BaseItem> Locations { get; set; }
        public List<EnterpriseFolder> Children { get; set; }

        //constructor, setting the initial default values
        public EnterpriseFolder()
        {
            // Both lists start empty so callers can add to them without null checks.
            Children = new List<EnterpriseFolder>();
            Locations = new List<BaseItem>();
        }


        //this is a function to assist with getting the needed path string up to the needed depth
        //so if I need to get everything upto the site depth or working location depth for example
        //' where their depth is one step more than their parent
        public string PathToDepth(int depth)
        {
            int depth_index = -1;
            for (int i = 0; i < depth; i++)
            {
                depth_index = Title.IndexOf('\\', depth_index + 1);
                if (depth_index < 0)
                    return Title;
            }
            return Title.Substring(0, depth_index);
        }


        //this gets the folder title at a given depth that is passed
        public string GetFolderName(int depth)
        {
            string[] folder_split = Title.Split('\\');
            // Level 0 is the first path segment, so "A\B\C" at depth 1 gives "B"; a negative or
            // too-large depth returns null.
            if (depth > -1 && depth < folder_split.Length)
                return folder_split[depth];
            return null;
        }



        /// <summary>
        /// Two folders are equal when their Ids match, even if names or children differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is EnterpriseFolder)
            {
                return this.Id.Equals(((EnterpriseFolder)obj).Id);
            }
            return false;
        }

        /// <summary>
        /// This uses the same Id that Equals compares, so equal folders hash alike in sets and
        /// dictionaries.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}

/*
 * Plain settings classes: AppSettings holds a list of Instance entries, each pairing a key with an
 * endpoint and sign-on and sign-off strings.
 */
using System.Collections.Generic;

namespace TeamApp.Data
{
    public class AppSettings
    {
        public List<Instance> Instances { get; set; }


    }

    public class Instance
    {
        public string Key { get; set; }
        public string Endpoint { get; set; }

        public string SingleSignOn { get; set; }

        public string SingleSignOff { get; set; }

    }

}

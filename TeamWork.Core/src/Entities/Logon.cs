/*
 * Holds one logon attempt as a nullable property bag: the business, user name and type that tried,
 * when, from which IP and host, the try count, a Success value, notes, the server that handled it,
 * the enterprise and a session id, with no logic.
 */
using System;

namespace TeamWork.Core.Entities
{
    public class Logon
    {
        public int? Id { get; set; }
        public int? BusinessId { get; set; }
        public string BusinessCode { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string UserType { get; set; }
        public DateTime? LogonDate { get; set; }
        public Int16? TryCount { get; set; }
        public string UserIP { get; set; }
        public string Host { get; set; }
        public Int16? Success { get; set; }
        public string Notes { get; set; }
        public string ServerName { get; set; }
        public int? EnterpriseId { get; set; }
        public int? XmlSessionId { get; set; }
    }
}

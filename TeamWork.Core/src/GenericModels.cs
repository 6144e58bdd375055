/*
 * Defines the request and response envelopes exchanged with callers. A request pairs an external
 * id with a payload, and the auth and email variants replace that payload with typed objects. A
 * response stamps its creation time in UTC, gathers messages, and reports elapsed seconds once
 * CalcElapsed is called.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace TeamWork.Core;


public class GenericRequest
{
    public string ExternalId { get; set; }

    public JObject Request { get; set; }
}

public class GenericAuth : GenericRequest
{
    /// <summary>
    /// The new modifier hides the base JObject Request rather than overriding it, so code holding
    /// this object as a GenericRequest reads and writes the separate base property, not this
    /// AuthRequest.
    /// </summary>
    public new AuthRequest Request { get; set; }
}

public class AuthRequest
{
    public string AuthToken { get; set; }
    public string AuthField { get; set; }
    public string Portal { get; set; }
    public string Code { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
    public bool IsCheck { get; set; }
}

public class AuthResponse
{
    public string Error { get; set; }
    public bool Success { get; set; }
    public string CookieId { get; set; }
    public string SessionKey { get; set; }
    public string SessionId { get; set; }
    public string APIKey { get; set; }
    public string APIToken { get; set; }
}

public class EmailAuth : GenericRequest
{
    public EmailAuth()
    {
        // Both the typed request and the message list are created here, so neither is null after
        // construction.
        Request = new EmailRequest();
        Messages = new List<GenericMessage>();
    }

    public new EmailRequest Request { get; set; }
    public List<GenericMessage> Messages { get; set; }
}

public class EmailRequest
{
    public string Portal { get; set; }
    public string Code { get; set; }
    public string Email { get; set; }
    public string Password { get; set; }
    public bool ProvideEmail { get; set; }
    public bool ProvidePortal { get; set; }
    public bool ProvideCode { get; set; }

}

public class GenericResponse
{
    public GenericResponse()
    {
        // Requested is set at construction, so Elapsed is measured from when the object was
        // created, not from any later point.
        Requested = DateTime.UtcNow;
        Messages = new List<GenericMessage>();
    }

    public string ExternalId { get; set; }

    public DateTime Requested { get; set; }

    public double Elapsed { get; set; }

    public void CalcElapsed()
    {
        // Example: created at 10:00:00.000 UTC and called at 10:00:02.500 UTC gives Elapsed 2.5;
        // until this runs, Elapsed stays 0.
        Elapsed = (DateTime.UtcNow - Requested).TotalSeconds;
    }

    /// <summary>
    /// Nullable, so a response can carry no outcome at all as well as true or false.
    /// </summary>
    public bool? Success { get; set; }

    public object Response { get; set; }

    public List<GenericMessage> Messages { get; set; }

}

public class GenericMessage : BaseItem
{
    public string Text { get; set; }
}

using System.Collections.Generic;


namespace PlayerIOClient.Internal {
// Represents an HTTP response
internal class HttpResponse
{
/// <summary>
/// Plain data holder whose defaults describe a 200 OK reply. Content may stay null.
/// </summary>
public byte[] Content; // Body of the response
public int StatusCode = 200; // 200, 404, 500 etc... 
public string StatusText = "OK"; // OK, Not found, Internal Server Error etc...
public Dictionary<string, string> Headers = new Dictionary<string, string>(); // collection of additional response headers
public string ContentType = "text/text"; // Content type, e.g. text/html
}
}

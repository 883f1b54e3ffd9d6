// Stand-in for Microsoft's Azure AD sign-in service (login.microsoftonline.com) that MSAL calls for
// the board's Azure AD log-on: instance discovery, the authorize page (the browser step) and the
// token endpoint. The real service can't be reached here; this one answers on localhost over
// HttpListener and signs in the one account it is started with: the authorize page signs it in at
// once for the board's client id (no password asked), and refuses another client or another
// account asked for.
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace AzureAdService
{
    public class SignInServer : IDisposable
    {
        private const string TenantId = "99999999-8888-7777-6666-555555555555";
        private readonly HttpListener listener = new HttpListener();
        private readonly string clientId;
        private readonly string account;
        private readonly string accountId;
        // The authorization codes and refresh tokens given and not yet used.
        private readonly HashSet<string> codes = new HashSet<string>();

        /// <summary>
        /// The address the service answers on, ending without a slash.
        /// </summary>
        public string Address { get; private set; }

        public SignInServer(string address, string clientId, string account, string accountId)
        {
            Address = address.TrimEnd('/');
            this.clientId = clientId;
            this.account = account;
            this.accountId = accountId;
            listener.Prefixes.Add(Address + "/");
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void OnContext(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                lock (codes)
                {
                    Handle(context.Request, context.Response);
                }
            }
            catch (Exception ex)
            {
                Write(context.Response, 500, ex.Message);
            }
        }

        private void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath.TrimEnd('/');
            Console.WriteLine("{0} {1}", request.HttpMethod, path);
            if (path.EndsWith("/discovery/instance"))
            {
                Write(response, 200, JsonConvert.SerializeObject(new Dictionary<string, object>
                {
                    ["tenant_discovery_endpoint"] = "https://login.microsoftonline.com/tenant/v2.0/.well-known/openid-configuration",
                    ["api-version"] = "1.1",
                    ["metadata"] = new[] { new { preferred_network = "login.microsoftonline.com", preferred_cache = "login.windows.net",
                        aliases = new[] { "login.microsoftonline.com", "login.windows.net", "login.microsoft.com" } } }
                }));
            }
            else if (path.EndsWith("/oauth2/v2.0/authorize"))
            {
                string hint = request.QueryString["login_hint"];
                string[] answer = { "error", "access_denied" };
                if (request.QueryString["client_id"] != clientId)
                {
                    answer = new[] { "error", "unauthorized_client" };
                }
                else if (string.IsNullOrEmpty(hint) || string.Equals(hint, account, StringComparison.OrdinalIgnoreCase))
                {
                    answer = new[] { "code", Guid.NewGuid().ToString("N") };
                    // Codes never expire here, while Azure AD's authorization codes are valid for
                    // only a few minutes.
                    codes.Add(answer[1]);
                }
                Console.WriteLine("sign-in of {0}: {1}", hint ?? account, answer[0] == "code" ? "signed in" : answer[1]);
                // The answer goes back to the client's redirect address as a form the page posts
                // there (response_mode form_post, as MSAL asks).
                Write(response, 200, string.Format("<html><body onload=\"document.forms[0].submit()\">\n<form method=\"post\" action=\"{0}\">\n"
                    + "<input type=\"hidden\" name=\"{1}\" value=\"{2}\"/>\n<input type=\"hidden\" name=\"state\" value=\"{3}\"/>\n</form></body></html>",
                    WebUtility.HtmlEncode(request.QueryString["redirect_uri"]), answer[0], answer[1], WebUtility.HtmlEncode(request.QueryString["state"])));
            }
            else if (path.EndsWith("/oauth2/v2.0/token") && request.HttpMethod == "POST")
            {
                Dictionary<string, string> form;
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    form = reader.ReadToEnd().Split('&').Select(p => p.Split(new[] { '=' }, 2))
                        .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => p.Length > 1 ? Uri.UnescapeDataString(p[1].Replace('+', ' ')) : string.Empty);
                }
                // An authorization code, or a refresh token given with the last tokens, is used once.
                string grant;
                if (!form.TryGetValue("code", out grant))
                {
                    form.TryGetValue("refresh_token", out grant);
                }
                // Only client_id and the one-time grant are checked; the redirect_uri and PKCE
                // code_verifier, which Azure AD matches against the authorize request, are not
                // looked at.
                if (!form.ContainsKey("client_id") || form["client_id"] != clientId || grant == null || !codes.Remove(grant))
                {
                    Write(response, 400, "{\"error\":\"invalid_grant\",\"error_description\":\"The sign-in is not valid.\"}");
                    return;
                }
                string refresh = Guid.NewGuid().ToString("N");
                codes.Add(refresh);
                long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                // The ID token is unsigned, with alg none and an empty signature part, while Azure
                // AD signs its tokens, so a client that checks signatures would refuse this one.
                string idToken = Encode("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Encode(JsonConvert.SerializeObject(new
                {
                    aud = clientId,
                    iss = "https://login.microsoftonline.com/" + TenantId + "/v2.0",
                    iat = now,
                    nbf = now,
                    exp = now + 3600,
                    name = account,
                    oid = accountId,
                    preferred_username = account,
                    sub = accountId,
                    tid = TenantId,
                    ver = "2.0"
                })) + ".";
                // The scope and lifetimes are fixed whatever the request asked for, and the access
                // token is a random string rather than a token issued for a resource.
                Write(response, 200, JsonConvert.SerializeObject(new
                {
                    token_type = "Bearer",
                    scope = "User.Read openid profile offline_access",
                    expires_in = 3600,
                    ext_expires_in = 3600,
                    access_token = Guid.NewGuid().ToString("N"),
                    refresh_token = refresh,
                    id_token = idToken,
                    client_info = Encode(JsonConvert.SerializeObject(new { uid = accountId, utid = TenantId }))
                }));
            }
            else
            {
                Write(response, 404, string.Empty);
            }
        }

        private static string Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static void Write(HttpListenerResponse response, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            response.StatusCode = status;
            response.ContentType = body.StartsWith("<") ? "text/html" : "application/json";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}

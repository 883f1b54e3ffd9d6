// Stand-in for the online-meeting REST service that GlobalDALRETRO's DALRETROFactory calls
// (activation over OAuth, create, list, read and delete meetings). The real service can't be had;
// this one answers on localhost over HttpListener and keeps the meetings in memory.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace MeetingService
{
    public class MeetingServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly HashSet<string> developerKeys;
        private readonly Dictionary<string, string> codes = new Dictionary<string, string>();
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly Dictionary<long, JObject> meetings = new Dictionary<long, JObject>();
        private readonly Random random = new Random();

        /// <summary>
        /// The address the service answers on, ending without a slash.
        /// </summary>
        public string Address { get; private set; }

        public MeetingServer(string address, IEnumerable<string> developerKeys)
        {
            Address = address.TrimEnd('/');
            this.developerKeys = new HashSet<string>(developerKeys);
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
                lock (meetings)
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
            if (path == "/oauth/authorize")
            {
                string key = request.QueryString["client_id"];
                if (key == null || !developerKeys.Contains(key))
                {
                    Write(response, 200, "{\"error\":\"invalid_client\"}");
                    return;
                }
                string code = Guid.NewGuid().ToString("N");
                codes[code] = key;
                string redirect = request.QueryString["redirect_uri"];
                if (!string.IsNullOrEmpty(redirect))
                {
                    response.Redirect(redirect + (redirect.Contains("?") ? "&" : "?") + "code=" + code);
                    response.Close();
                    return;
                }
                Write(response, 200, "<html><body>Authorization code: <span id=\"code\">" + code + "</span></body></html>");
            }
            else if (path == "/oauth/access_token")
            {
                string code = request.QueryString["code"];
                string key;
                if (code == null || !codes.TryGetValue(code, out key) || key != request.QueryString["client_id"])
                {
                    Write(response, 400, "{\"error\":\"invalid_grant\"}");
                    return;
                }
                codes.Remove(code);
                string token = Guid.NewGuid().ToString("N");
                // Tokens stay valid until the process ends, although expires_in announces 3600
                // seconds; under OAuth a token is refused once its lifetime has passed.
                tokens.Add(token);
                Write(response, 200, JsonConvert.SerializeObject(new { access_token = token, expires_in = 3600 }));
            }
            else if (path == "/oauth/authorized")
            {
                Write(response, 200, "<html><body>Signed in; the activation goes on in the board.</body></html>");
            }
            else if (path.StartsWith("/join/"))
            {
                Write(response, 200, "<html><body>Meeting " + path.Substring(6) + "</body></html>");
            }
            else if (path.StartsWith("/G2M/rest/meetings"))
            {
                string authorization = request.Headers["Authorization"] ?? string.Empty;
                if (!tokens.Contains(authorization.Replace("OAuth oauth_token=", string.Empty).Trim()))
                {
                    Write(response, 401, "{\"error\":\"invalid_token\"}");
                    return;
                }
                long id;
                bool hasId = long.TryParse(path.Substring("/G2M/rest/meetings".Length).Trim('/'), out id);
                if (!hasId && request.HttpMethod == "POST")
                {
                    Create(request, response);
                }
                else if (!hasId && request.HttpMethod == "GET")
                {
                    List(request, response);
                }
                else if (hasId && meetings.ContainsKey(id) && request.HttpMethod == "GET")
                {
                    Write(response, 200, new JArray(meetings[id]).ToString());
                }
                else if (hasId && meetings.ContainsKey(id) && request.HttpMethod == "DELETE")
                {
                    meetings.Remove(id);
                    Write(response, 204, string.Empty);
                }
                else
                {
                    Write(response, 404, "{\"error\":\"not found\"}");
                }
            }
            else
            {
                Write(response, 404, string.Empty);
            }
        }

        private void Create(HttpListenerRequest request, HttpListenerResponse response)
        {
            JObject body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = JObject.Parse(reader.ReadToEnd());
            }
            if (string.IsNullOrEmpty((string)body["subject"]) || (string)body["MeetingType"] == "none")
            {
                Write(response, 400, "{\"error\":\"subject and meeting type are required\"}");
                return;
            }
            long id;
            do
            {
                id = random.Next(100000000, 999999999);
            }
            while (meetings.ContainsKey(id));
            bool immediate = (string)body["MeetingType"] == "immediate";
            JObject meeting = new JObject(
                new JProperty("MeetingID", id),
                new JProperty("JoinURL", Address + "/join/" + id),
                new JProperty("Subject", body["subject"]),
                new JProperty("StartTime", body["StartTime"]),
                new JProperty("EndTime", body["EndTime"]),
                new JProperty("PasswordRequired", body["PasswordRequired"]),
                new JProperty("MeetingType", body["MeetingType"]),
                new JProperty("Status", immediate ? "Active" : "Inactive"));
            meetings[id] = meeting;
            Write(response, 201, new JArray(new JObject(
                new JProperty("MeetingID", id),
                new JProperty("JoinURL", meeting["JoinURL"]))).ToString());
        }

        private void List(HttpListenerRequest request, HttpListenerResponse response)
        {
            bool history = request.QueryString["history"] == "true";
            DateTime from = request.QueryString["startDate"] != null ? DateTime.Parse(request.QueryString["startDate"]) : DateTime.MinValue;
            DateTime to = request.QueryString["endDate"] != null ? DateTime.Parse(request.QueryString["endDate"]) : DateTime.MaxValue;
            DateTime now = DateTime.Now;
            IEnumerable<JObject> found = meetings.Values.Where(m =>
            {
                DateTime end = (DateTime)m["EndTime"];
                return history ? end < now && end >= from && (DateTime)m["StartTime"] <= to : end >= now;
            });
            Write(response, 200, new JArray(found.OrderBy(m => (DateTime)m["StartTime"])).ToString());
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

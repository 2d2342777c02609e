// Stand-in for the utility's servers (sign-in service, SOAP services, content REST API, parking API,
// video API), which are not reachable from here: one HttpListener on 127.0.0.1 at the port of
// ZENNOREX_BACKEND_URL (default http://localhost:8088/) that computes every answer from the request and
// the data file it ships (data.json next to the assembly). Paths are those of zennorex.Core.Constants.
// Changes (meter readings, customer data, budget billing amounts) and mails are kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace zennorex.Backend
{
    public partial class BackendServer : IDisposable
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly HttpListener listener = new HttpListener();
        readonly object gate = new object();
        readonly JObject data;
        readonly List<JObject> mails = new List<JObject>(), changes = new List<JObject>();
        readonly Dictionary<string, Grant> codes = new Dictionary<string, Grant>();
        readonly List<Grant> sessions = new List<Grant>();

        class Grant { public string User, Redirect, Access, Refresh; public DateTime Until; }
        class Reply { public int Status = 200; public string Type, Body; public Dictionary<string, string> Headers = new Dictionary<string, string>(); }

        /// <summary>baseUrl defaults to $ZENNOREX_BACKEND_URL or http://localhost:8088/; dataFile to data.json next to this assembly.</summary>
        public BackendServer(string baseUrl = null, string dataFile = null)
        {
            var url = string.IsNullOrEmpty(baseUrl) ? Environment.GetEnvironmentVariable("ZENNOREX_BACKEND_URL") : baseUrl;
            if (string.IsNullOrEmpty(url)) url = "http://localhost:8088/";
            BaseUrl = new Uri(url.EndsWith("/") ? url : url + "/");
            DataFile = dataFile ?? new[] { Path.GetDirectoryName(new Uri(typeof(BackendServer).Assembly.CodeBase).LocalPath), AppDomain.CurrentDomain.BaseDirectory }
                .Select(d => Path.Combine(d, "data.json")).FirstOrDefault(File.Exists) ?? "data.json";
            data = JsonConvert.DeserializeObject<JObject>(File.ReadAllText(DataFile),
                new JsonSerializerSettings { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal });
            listener.Prefixes.Add("http://127.0.0.1:" + BaseUrl.Port + BaseUrl.AbsolutePath);
            listener.Prefixes.Add("http://localhost:" + BaseUrl.Port + BaseUrl.AbsolutePath);
        }

        public Uri BaseUrl { get; }
        public string DataFile { get; }
        /// <summary>Called with one line per request ("GET /path -> 200") when set.</summary>
        public Action<string> RequestLog { get; set; }
        /// <summary>A copy of the live data: customer, contracts with meters, readings and payments as changed so far.</summary>
        public JObject Data { get { lock (gate) return (JObject)data.DeepClone(); } }
        /// <summary>Mails kept so far: path ("mail", "errormail/true|false"), errorMail, generic, body, time.</summary>
        public IList<JObject> Mails { get { lock (gate) return mails.Select(m => (JObject)m.DeepClone()).ToList(); } }
        /// <summary>Changes accepted so far: operation, contract, time and the changed values.</summary>
        public IList<JObject> Changes { get { lock (gate) return changes.Select(m => (JObject)m.DeepClone()).ToList(); } }
        /// <summary>Lets every access token issued so far expire now (refresh tokens stay valid).</summary>
        public void ExpireAccessTokens() { lock (gate) sessions.ForEach(s => s.Until = DateTime.UtcNow.AddSeconds(-1)); }

        public void Start()
        {
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = await listener.GetContextAsync(); } catch (Exception) { break; }
                    _ = Task.Run(() => Handle(ctx));
                }
            });
        }

        public void Stop() { if (listener.IsListening) listener.Stop(); }
        public void Dispose() { Stop(); listener.Close(); }

        void Handle(HttpListenerContext ctx)
        {
            Reply r;
            var rq = ctx.Request;
            string raw = rq.RawUrl, path = raw.Split('?')[0];
            path = "/" + path.Substring(Math.Min(path.Length, BaseUrl.AbsolutePath.Length));
            try
            {
                string body;
                using (var sr = new StreamReader(rq.InputStream, Encoding.UTF8)) body = sr.ReadToEnd();
                var q = ParseForm(raw.Contains("?") ? raw.Substring(raw.IndexOf('?') + 1) : "");
                lock (gate) r = Route(rq, path, q, body);
            }
            catch (Exception e) { r = Text(500, e.ToString()); }
            RequestLog?.Invoke(rq.HttpMethod + " " + raw + " -> " + r.Status);
            try
            {
                var res = ctx.Response;
                res.StatusCode = r.Status;
                foreach (var h in r.Headers) if (h.Key == "Location") res.RedirectLocation = h.Value; else res.Headers[h.Key] = h.Value;
                if (r.Body != null)
                {
                    var bytes = Encoding.UTF8.GetBytes(r.Body);
                    res.ContentType = r.Type;
                    res.ContentLength64 = bytes.Length;
                    res.OutputStream.Write(bytes, 0, bytes.Length);
                }
                res.Close();
            }
            catch (Exception) { }
        }

        Reply Route(HttpListenerRequest rq, string path, Dictionary<string, string> q, string body)
        {
            var s = path.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            string m = rq.HttpMethod, auth = rq.Headers["Authorization"];
            var bearer = auth != null && auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? auth.Substring(7).Trim() : null;
            bool cdp = auth == Secret("cdpToken");
            switch (s[0])
            {
                case "oauth" when s.Length == 2 && s[1] == "authorize": return Authorize(q);
                case "oauth" when s.Length == 2 && s[1] == "token": return m == "POST" ? Token(ParseForm(body)) : Text(405, "POST only");
                case "oauth" when s.Length == 2 && s[1] == "logout": return Logout(bearer);
                case "soap" when s.Length == 2: return m == "POST" ? Soap(s[1], body, bearer) : Text(405, "POST only");
                case "cdp" when s.Length > 1: return cdp ? Cdp(m, s, q, body) : Text(401, "missing or wrong Authorization token");
                case "chargepoints" when s.Length == 1: return m == "POST" ? ChargePoints(body) : Text(405, "POST only");
                case "parking" when s.Length == 2 && s[1] == "api": return Parking(path.Substring("/parking".Length), q);
                case "content" when s.Length == 1: return !cdp ? Text(401, "missing or wrong Authorization token") : m == "POST" ? Content(body) : Text(405, "POST only");
                case "imprint" when s.Length == 1: return Imprint(rq.Headers["If-Modified-Since"]);
                case "youtube" when s.Length == 3 && s[1] == "v3": return Youtube(s[2], q);
            }
            var page = data["pages"]?[string.Join("/", s)];
            return page != null && m == "GET" ? Text(200, (string)page, "text/html; charset=utf-8") : Text(404, "not found: " + path);
        }

        // ---- sign-in -------------------------------------------------------------------------------------

        Reply Authorize(Dictionary<string, string> q)
        {
            var redirect = Get(q, "redirect_uri");
            if (Get(q, "client_id") != Secret("clientId") || string.IsNullOrEmpty(redirect)) return Text(400, "unknown client_id or missing redirect_uri");
            var tail = Get(q, "state") == null ? "" : "&state=" + Uri.EscapeDataString(q["state"]);
            redirect += redirect.Contains("?") ? "&" : "?";
            if (Get(q, "response_type") != "code") return Redirect(redirect + "error=unsupported_response_type" + tail);
            var code = NewId();
            codes[code] = new Grant { User = (string)data["user"]["username"], Redirect = q["redirect_uri"], Until = DateTime.UtcNow.AddSeconds((int)data["oauth"]["codeSeconds"]) };
            return Redirect(redirect + "code=" + code + tail);
        }

        Reply Token(Dictionary<string, string> f)
        {
            if (Get(f, "client_id") != Secret("clientId") || Get(f, "client_secret") != Secret("clientSecret"))
                return OAuthError(401, "invalid_client", "unknown client_id or wrong client_secret");
            Grant g;
            switch (Get(f, "grant_type"))
            {
                case "authorization_code":
                    // A request without redirect_uri passes this check, though RFC 6749 requires
                    // it at the token endpoint when the authorization request carried one; a given
                    // one must equal the stored value exactly.
                    if (!codes.TryGetValue(Get(f, "code") ?? "", out g) || g.Until < DateTime.UtcNow || (Get(f, "redirect_uri") ?? g.Redirect) != g.Redirect)
                        return OAuthError(400, "invalid_grant", "unknown, used or expired authorization code");
                    codes.Remove(f["code"]);
                    break;
                case "refresh_token":
                    g = sessions.FirstOrDefault(x => x.Refresh == Get(f, "refresh_token"));
                    if (g == null) return OAuthError(400, "invalid_grant", "unknown or revoked refresh token");
                    sessions.Remove(g);
                    break;
                default: return OAuthError(400, "unsupported_grant_type", "grant_type must be authorization_code or refresh_token");
            }
            int seconds = (int)data["oauth"]["expiresIn"];
            var s = new Grant { User = g.User, Access = NewId(), Refresh = NewId(), Until = DateTime.UtcNow.AddSeconds(seconds) };
            sessions.Add(s);
            return Json(new JObject
            {
                ["access_token"] = s.Access, ["refresh_token"] = s.Refresh, ["expires_in"] = seconds, ["token_type"] = "Bearer",
                ["scope"] = "offline_access openid", ["id_token"] = IdToken(s.User, seconds)
            });
        }

        /// <summary>A signed (HS256) JWT whose sub is "realm/username".</summary>
        string IdToken(string user, int seconds)
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var cu = data["customer"];
            var payload = new JObject
            {
                ["iss"] = BaseUrl + "oauth", ["sub"] = data["oauth"]["realm"] + "/" + user, ["aud"] = Secret("clientId"), ["iat"] = now, ["exp"] = now + seconds,
                ["preferred_username"] = user, ["name"] = (cu["firstname"] + " " + cu["lastname1"]).Trim()
            };
            var head = B64("{\"alg\":\"HS256\",\"typ\":\"JWT\"}") + "." + B64(payload.ToString(Formatting.None));
            using (var h = new HMACSHA256(Encoding.UTF8.GetBytes(Secret("jwtKey"))))
                return head + "." + B64(h.ComputeHash(Encoding.ASCII.GetBytes(head)));
        }

        Reply Logout(string bearer)
        {
            var s = sessions.FirstOrDefault(x => x.Access == bearer);
            if (s == null) return OAuthError(401, "invalid_token", "unknown access token");
            sessions.Remove(s);
            return Json(new JObject { ["success"] = "true" });
        }

        /// <summary>The user of a live access token, else null.</summary>
        string UserFor(string token) => sessions.FirstOrDefault(x => x.Access == token && x.Until > DateTime.UtcNow)?.User;

        // ---- content REST API (Authorization: CDP token) -------------------------------------------------

        Reply Cdp(string m, string[] s, Dictionary<string, string> q, string body)
        {
            switch (s[1])
            {
                case "stores": case "resellers": case "gasstations":
                    if (s.Length == 3 && s[2] == "lastupdate") return LastUpdate(s[1]);
                    if (s.Length == 2) return Json(new JObject { [s[1] == "gasstations" ? "gasstations" : "stores"] = data[s[1]] });
                    break;
                case "hotspots" when s.Length == 2: return Json(data["hotspots"]);
                case "locations": case "events": case "news": return Paged(s[1], s.Skip(2).ToArray(), q);
                case "garbage" when s.Length >= 4: return Garbage(s);
                case "mail": case "errormail": return Mail(m, string.Join("/", s.Skip(1)), body);
            }
            return Text(404, "not found: " + string.Join("/", s));
        }

        /// <summary>The newest "updated" stamp of the list, in milliseconds since 1970 (rawPropertyValue).</summary>
        Reply LastUpdate(string kind)
        {
            var t = data[kind].Select(p => D(p["updated"])).DefaultIfEmpty(new DateTime(1970, 1, 1)).Max();
            return Json(new JObject
            {
                ["id"] = Array.IndexOf(new[] { "stores", "resellers", "gasstations" }, kind) + 1, ["propertyKey"] = kind + "_lastupdate",
                ["propertyValue"] = t.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'"), ["rawPropertyValue"] = ((long)(t - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString()
            });
        }

        /// <summary>[region/]count and [region/]page: a region lists its own items and the supra-regional ones; the
        /// supra-regional region (and no region) lists all. category= filters (comma list, empty = all).</summary>
        Reply Paged(string kind, string[] rest, Dictionary<string, string> q)
        {
            var regio = data["regio"];
            string all = (string)regio["allRegion"], region = rest.Length == 2 ? rest[0] : null;
            if (rest.Length < 1 || rest.Length > 2) return Text(404, "expected [region/]count or [region/]page");
            if (region != null && !regio["regions"].Values<string>().Contains(region)) return Text(404, "unknown region " + region);
            var cats = (Get(q, "category") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim()).ToList();
            var items = regio[kind].Children<JObject>()
                .Where(i => region == null || region == all || i["regions"].Values<string>().Any(r => r == region || r == all))
                .Where(i => cats.Count == 0 || cats.Contains((string)i["category"]));
            items = kind == "events" ? items.OrderBy(i => (string)i["startDate"]) : kind == "news" ? items.OrderByDescending(i => (string)i["date"]) : items.OrderBy(i => (string)i["title"]);
            if (rest.Last() == "count") return Json(items.Count());
            if (!int.TryParse(rest.Last(), out var page) || page < 0) return Text(404, "bad page " + rest.Last());
            int size = int.TryParse(Get(q, "pageSize"), out var n) && n > 0 ? Math.Min(n, 100) : 30;
            return Json(new JArray(items.Skip(page * size).Take(size).Select(i => { var o = (JObject)i.DeepClone(); o.Remove("regions"); return o; })));
        }

        /// <summary>garbage/streets/region, garbage/housenumbers/region/street (one entry per number of each range),
        /// garbage/dates/region/area (the area's schedules expanded from January of last year to December of next year).</summary>
        Reply Garbage(string[] s)
        {
            var g = data["garbage"]?[s[3]];
            if (s[2] == "streets" && s.Length == 4)
                return Json(new JArray((g?["streets"] as JObject)?.Properties().Select(p => p.Name).OrderBy(x => x, StringComparer.Ordinal) ?? Enumerable.Empty<string>()));
            if (s[2] == "housenumbers" && s.Length == 5)
                return Json(new JArray((g?["streets"]?[s[4]] ?? new JArray()).SelectMany(r => Enumerable.Range((int)r[0], (int)r[1] - (int)r[0] + 1).Select(i => new JObject
                    { ["streetName"] = s[4], ["houseNumber"] = i.ToString(), ["hnr_from"] = r[0].ToString(), ["hnr_to"] = r[1].ToString(), ["areaUid"] = r[2] }))));
            if (s[2] != "dates" || s.Length != 5) return Text(404, "not found: " + string.Join("/", s));
            DateTime from = new DateTime(DateTime.Today.Year - 1, 1, 1), to = new DateTime(DateTime.Today.Year + 1, 12, 31);
            var days = new SortedDictionary<DateTime, JArray>();
            foreach (var rule in g?["areas"]?[s[4]] ?? new JArray())
            {
                var months = rule["months"]?.Values<int>().ToList();
                for (var d = D(rule["first"]); d <= to; d = d.AddDays((int)rule["every"]))
                    if (d >= from && (months == null || months.Contains(d.Month)))
                        (days.TryGetValue(d, out var l) ? l : days[d] = new JArray()).Add(new JObject { ["value"] = rule["type"] });
            }
            return Json(new JArray(days.Select(kv => new JObject { ["dateValue"] = kv.Key.ToString("yyyy-MM-dd"), ["garbageTypes"] = kv.Value })));
        }

        /// <summary>POST keeps the mail and answers {"success":"true"} ("false" for an empty body); GET lists the path's mails.</summary>
        Reply Mail(string m, string path, string body)
        {
            if (path != "mail" && path != "errormail/true" && path != "errormail/false") return Text(404, "not found: " + path);
            if (m == "GET") return Json(new JArray(mails.Where(x => (string)x["path"] == path).Select(x => x.DeepClone())));
            if (string.IsNullOrWhiteSpace(body)) return Json(new JObject { ["success"] = "false" });
            mails.Add(new JObject { ["path"] = path, ["errorMail"] = path != "mail", ["generic"] = path == "errormail/true", ["body"] = body, ["time"] = DateTime.UtcNow.ToString("o") });
            return Json(new JObject { ["success"] = "true" });
        }

        /// <summary>POST with a JSON object; its properties (e.g. {"zip":"26122"}) filter on the address fields.</summary>
        Reply ChargePoints(string body)
        {
            JObject filter;
            try { filter = JObject.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body); } catch (JsonException) { return Text(400, "body must be a JSON object"); }
            var list = data["chargePoints"].Where(c => filter.Properties().All(f => (string)c["address"]?[f.Name] == (string)f.Value)).ToList();
            return Json(new JObject { ["timestamp"] = DateTime.UtcNow.ToString("o"), ["totalCount"] = list.Count, ["chargePoints"] = new JArray(list) });
        }

        /// <summary>Checks cid and the MD5 signature as CDPService computes it, then lists the spaces inside the
        /// bounding box with only the keys of keys_include.</summary>
        Reply Parking(string path, Dictionary<string, string> q)
        {
            var enc = q.Where(p => p.Key != "sig").ToDictionary(p => p.Key, p => { var e = WebUtility.UrlEncode(p.Value); return e.Length > 32 ? Md5(e) : e; });
            enc["_path"] = path;
            var subject = Secret("parkingSecret") + string.Concat(enc.OrderBy(p => p.Key).Select(p => p.Key + p.Value));
            if (Get(q, "cid") != Secret("parkingCid") || Get(q, "sig") != Md5(subject)) return Json(new JObject { ["status"] = "ERROR", ["message"] = "invalid cid or signature" }, 403);
            var box = new[] { "swlat", "swlng", "nelat", "nelng" }.Select(k => double.TryParse(Get(q, k), NumberStyles.Float, Inv, out var v) ? v : double.NaN).ToArray();
            if (box.Any(double.IsNaN)) return Json(new JObject { ["status"] = "ERROR", ["message"] = "swlat, swlng, nelat and nelng are required" }, 400);
            var keys = Get(q, "keys_include")?.Split(',');
            var spaces = data["parkingSpaces"].Children<JObject>().Where(p =>
            {
                double lat = double.Parse((string)p["lat"], Inv), lng = double.Parse((string)p["lng"], Inv);
                return lat >= box[0] && lat <= box[2] && lng >= box[1] && lng <= box[3];
            }).Select(p => keys == null ? p : new JObject(p.Properties().Where(x => keys.Contains(x.Name))));
            return Json(new JObject { ["status"] = "OK", ["result"] = new JObject { ["spaces"] = new JArray(spaces) } });
        }

        /// <summary>POST {"date":"dd.MM.yyyy HH:mm:ss"}: 304 when the content has not changed since, else start and offers.</summary>
        Reply Content(string body)
        {
            var since = DateTime.MinValue;
            try { since = DateTime.ParseExact((string)JObject.Parse(body)["date"], "dd.MM.yyyy HH:mm:ss", Inv); } catch (Exception) { }
            var c = data["content"];
            return since >= D(c["modified"]) ? new Reply { Status = 304 } : Json(new JObject { ["start"] = c["start"], ["offers"] = c["offers"] });
        }

        Reply Imprint(string ifModifiedSince)
        {
            var mod = D(data["imprint"]["modified"]);
            mod = mod.AddTicks(-(mod.Ticks % TimeSpan.TicksPerSecond));
            var r = DateTime.TryParse(ifModifiedSince, Inv, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var since) && since >= mod
                ? new Reply { Status = 304 } : Json(data["imprint"]["nodes"]);
            r.Headers["Last-Modified"] = mod.ToString("r");
            return r;
        }

        // ---- video API (youtube/v3) ----------------------------------------------------------------------

        Reply Youtube(string resource, Dictionary<string, string> q)
        {
            if (Get(q, "key") != Secret("youtubeKey")) return YtError(400, "API key not valid. Please pass a valid API key.");
            var yt = data["youtube"];
            int max = int.TryParse(Get(q, "maxResults"), out var n) ? Math.Max(0, Math.Min(n, 50)) : 5;
            var ids = (Get(q, "id") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            JToken Video(string id) => yt["videos"].FirstOrDefault(v => (string)v["id"] == id);
            string ChannelOf(string id) => (string)yt["playlists"].FirstOrDefault(p => p["videos"].Values<string>().Contains(id))?["channelId"];
            // Thumbnail URLs point at this server's youtube/img path, where the YouTube Data API
            // gives URLs on YouTube's own image host.
            JObject Snippet(JToken o, string channel) => new JObject
            {
                ["publishedAt"] = o["publishedAt"], ["channelId"] = channel, ["title"] = o["title"], ["description"] = o["description"],
                ["thumbnails"] = new JObject(new[] { ("default", "default", 120, 90), ("medium", "mqdefault", 320, 180), ("high", "hqdefault", 480, 360) }.Select(t =>
                    new JProperty(t.Item1, new JObject { ["url"] = BaseUrl + "youtube/img/" + o["id"] + "/" + t.Item2 + ".jpg", ["width"] = t.Item3, ["height"] = t.Item4 })))
            };
            switch (resource)
            {
                case "channels":
                    return List("channel", yt["channels"].Where(c => ids.Contains((string)c["id"])).Take(max).Select(c =>
                    {
                        var videos = yt["playlists"].Where(p => (string)p["channelId"] == (string)c["id"]).SelectMany(p => p["videos"].Values<string>()).Distinct().Select(Video).Where(v => v != null).ToList();
                        return new JObject { ["kind"] = "youtube#channel", ["id"] = c["id"], ["snippet"] = Snippet(c, (string)c["id"]),
                            ["statistics"] = new JObject { ["videoCount"] = videos.Count.ToString(), ["viewCount"] = videos.Sum(v => (long)v["views"]).ToString() } };
                    }));
                case "playlistItems":
                    var pl = yt["playlists"].FirstOrDefault(p => (string)p["id"] == Get(q, "playlistId"));
                    if (pl == null) return YtError(404, "The playlist identified with the request's playlistId parameter cannot be found.");
                    // Only the first maxResults videos of the playlist are returned and no
                    // nextPageToken is given, so later items can't be reached, unlike the YouTube
                    // Data API, which pages with pageToken.
                    return List("playlistItem", pl["videos"].Values<string>().Take(max).Select((v, i) => new JObject
                        { ["kind"] = "youtube#playlistItem", ["id"] = pl["id"] + "." + i, ["contentDetails"] = new JObject { ["videoId"] = v, ["videoPublishedAt"] = Video(v)?["publishedAt"] } }),
                        new JObject { ["totalResults"] = pl["videos"].Count(), ["resultsPerPage"] = max });
                case "videos":
                    return List("video", ids.Select(Video).Where(v => v != null).Select(v => new JObject
                        { ["kind"] = "youtube#video", ["id"] = v["id"], ["snippet"] = Snippet(v, ChannelOf((string)v["id"])), ["statistics"] = new JObject { ["viewCount"] = v["views"].ToString() } }));
            }
            return YtError(404, "Unknown resource " + resource);
        }

        static Reply List(string kind, IEnumerable<JObject> items, JObject pageInfo = null)
        {
            var a = new JArray(items);
            pageInfo = pageInfo ?? new JObject { ["totalResults"] = a.Count, ["resultsPerPage"] = a.Count };
            return Json(new JObject { ["kind"] = "youtube#" + kind + "ListResponse", ["pageInfo"] = pageInfo, ["items"] = a });
        }
        static Reply YtError(int code, string message) => Json(new JObject { ["error"] = new JObject { ["code"] = code, ["message"] = message } }, code);

        // ---- helpers -------------------------------------------------------------------------------------

        string Secret(string name) => (string)data["secrets"][name];
        static string Get(Dictionary<string, string> d, string key) => d.TryGetValue(key, out var v) ? v : null;
        static string NewId() => Guid.NewGuid().ToString("N");
        /// <summary>A date of the data file or of a request, read as UTC.</summary>
        static DateTime D(JToken t) => DateTime.Parse((string)t, Inv, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        static string B64(string s) => B64(Encoding.UTF8.GetBytes(s));
        static string B64(byte[] b) => Convert.ToBase64String(b).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        static string Md5(string s) { using (var md5 = MD5.Create()) return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2"))); }
        static Reply Text(int status, string text, string type = "text/plain; charset=utf-8") => new Reply { Status = status, Type = type, Body = text };
        static Reply Json(JToken t, int status = 200) => new Reply { Status = status, Type = "application/json; charset=utf-8", Body = t.ToString(Formatting.None) };
        static Reply OAuthError(int status, string error, string text) => Json(new JObject { ["error"] = error, ["error_description"] = text }, status);
        static Reply Redirect(string url) { var r = new Reply { Status = 302 }; r.Headers["Location"] = url; return r; }

        static Dictionary<string, string> ParseForm(string s)
        {
            var d = new Dictionary<string, string>();
            foreach (var p in s.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var i = p.IndexOf('=');
                d[WebUtility.UrlDecode(i < 0 ? p : p.Substring(0, i))] = i < 0 ? "" : WebUtility.UrlDecode(p.Substring(i + 1));
            }
            return d;
        }

        void Log(string operation, string contract, JObject details)
        {
            details.AddFirst(new JProperty("time", DateTime.UtcNow.ToString("o")));
            if (contract != null) details.AddFirst(new JProperty("contract", contract));
            details.AddFirst(new JProperty("operation", operation));
            changes.Add(details);
        }
    }
}

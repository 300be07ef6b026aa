// Stand-in for the game's server: HTTP, CDN, WebSocket dispatcher and in-memory player store.
using System.Globalization;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.FileProviders;

namespace GameServer
{
    public static class Server
    {
        public static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        public static void Run(int port, string seedFile, string cdnFolder)
        {
            WebApplication app = Start(port, seedFile, cdnFolder);
            app.WaitForShutdown();
        }

        public static WebApplication Start(int port, string seedFile, string cdnFolder)
        {
            var store = new Store(seedFile);
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = Array.Empty<string>() });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            var app = builder.Build();

            app.UseWebSockets();
            if (cdnFolder != null && Directory.Exists(cdnFolder))
            {
                string root = Path.GetFullPath(cdnFolder);
                app.UseStaticFiles(new StaticFileOptions
                {
                    FileProvider = new PhysicalFileProvider(root), RequestPath = "/cdn", ServeUnknownFileTypes = true
                });
            }
            app.UseRouting();
            app.MapGet("/cdn/{**path}", () => Results.NotFound());

            string[] getPost = { "GET", "POST" };
            app.MapMethods("/System/getAccessUrl", getPost, () =>
            {
                string b = "http://127.0.0.1:" + store.Port + "/";
                var data = new JsonObject
                {
                    ["ServerUrl"] = b, ["WebSocketUrl"] = "ws://127.0.0.1:" + store.Port + "/ws",
                    ["AvatarUrl"] = b + "avatar/", ["CdnUrl"] = b + "cdn/", ["BackupCdnUrl"] = b + "cdn/",
                    ["ShareDownloadUrl"] = b + "download"
                };
                return Json(Store.Result(0, "", data));
            });
            app.MapMethods("/System/getSystemConfig", getPost, () => Json(Store.Result(0, "", store.SystemConfig.DeepClone())));
            app.MapPost("/{module}/{action}", async (HttpContext ctx, string module, string action) =>
            {
                string body = await new StreamReader(ctx.Request.Body).ReadToEndAsync();
                JsonObject p = null;
                try
                {
                    p = (JsonNode.Parse(body) as JsonObject)?["params"] as JsonObject;
                }
                catch (Exception)
                {
                }
                return Json(store.Dispatch(module, action, p));
            });
            app.Map("/ws", async ctx =>
            {
                if (!ctx.WebSockets.IsWebSocketRequest)
                {
                    ctx.Response.StatusCode = 400;
                    return;
                }
                using WebSocket ws = await ctx.WebSockets.AcceptWebSocketAsync();
                await Serve(ws, store);
            });

            app.Start();
            var addresses = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>();
            string first = addresses?.Addresses.FirstOrDefault();
            store.Port = first != null ? new Uri(first).Port : port;
            Console.WriteLine("GameServer listening on http://127.0.0.1:" + store.Port + "/");
            return app;
        }

        public static string FindDefaultCdn()
        {
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    if (File.Exists(Path.Combine(d.FullName, "GameServer.csproj")))
                    {
                        string cdn = Path.Combine(d.FullName, "cdn");
                        return Directory.Exists(cdn) ? cdn : null;
                    }
                }
            }
            string local = Path.Combine(Directory.GetCurrentDirectory(), "cdn");
            return Directory.Exists(local) ? local : null;
        }

        public static double Now()
        {
            double offset = 0;
            string env = Environment.GetEnvironmentVariable("GAMESERVER_TIME_OFFSET");
            if (!string.IsNullOrEmpty(env))
            {
                double.TryParse(env, NumberStyles.Float, CultureInfo.InvariantCulture, out offset);
            }
            return Math.Round(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0 + offset, 3);
        }

        private static IResult Json(JsonNode node)
        {
            return Results.Text(node.ToJsonString(Server.JsonOptions), "application/json");
        }

        private static async Task Serve(WebSocket ws, Store store)
        {
            var buffer = new byte[16384];
            var message = new MemoryStream();
            while (ws.State == WebSocketState.Open)
            {
                WebSocketReceiveResult r = await ws.ReceiveAsync(buffer, CancellationToken.None);
                if (r.MessageType == WebSocketMessageType.Close)
                {
                    await ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                    break;
                }
                message.Write(buffer, 0, r.Count);
                if (!r.EndOfMessage)
                {
                    continue;
                }
                string text = Encoding.UTF8.GetString(message.GetBuffer(), 0, (int)message.Length);
                message.SetLength(0);
                byte[] reply = Encoding.UTF8.GetBytes(store.HandleFrame(text));
                await ws.SendAsync(reply, WebSocketMessageType.Text, true, CancellationToken.None);
            }
        }
    }

    internal sealed class Player
    {
        public long Id;
        public string HashId, Name, FacebookId;
        public long CreateTime;
        public int Level = 1;
        public JsonObject Tables = new JsonObject();
        public JsonArray NextTrades = new JsonArray();
    }

    internal sealed class Store
    {
        private const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        private readonly object gate = new object();
        private readonly Dictionary<long, Player> players = new Dictionary<long, Player>();
        private long nextId = 10001;
        public JsonObject SystemConfig = new JsonObject();
        public int Port;

        public Store(string seedFile)
        {
            if (string.IsNullOrEmpty(seedFile))
            {
                return;
            }
            var seed = JsonNode.Parse(File.ReadAllText(seedFile)) as JsonObject;
            if (seed?["systemConfig"] is JsonObject config)
            {
                SystemConfig = (JsonObject)config.DeepClone();
            }
            foreach (var pair in seed?["players"] as JsonObject ?? new JsonObject())
            {
                long id = long.Parse(pair.Key, CultureInfo.InvariantCulture);
                var user = pair.Value?["user"] as JsonObject ?? new JsonObject();
                players[id] = new Player
                {
                    Id = id,
                    HashId = Str(user["hashId"]) ?? NewHash(),
                    Name = Str(user["name"]) ?? "Guest" + id,
                    FacebookId = Str(user["facebookId"]),
                    CreateTime = user["createTime"] is JsonValue t ? (long)t.GetValue<double>() : (long)Server.Now(),
                    Level = user["userLevel"] is JsonValue level ? (int)level.GetValue<double>() : 1,
                    Tables = pair.Value?["tables"]?.DeepClone() as JsonObject ?? new JsonObject(),
                    NextTrades = pair.Value?["nextTrades"]?.DeepClone() as JsonArray ?? new JsonArray()
                };
                nextId = Math.Max(nextId, id + 1);
            }
        }

        public static JsonObject Result(int code, string msg, JsonNode data)
        {
            return new JsonObject { ["errorCode"] = code, ["errorMsg"] = msg, ["data"] = data ?? new JsonObject() };
        }

        public string HandleFrame(string text)
        {
            JsonObject request = null;
            try
            {
                request = JsonNode.Parse(text) as JsonObject;
            }
            catch (Exception)
            {
            }
            if (request == null)
            {
                return new JsonObject { ["answer"] = "", ["requestDataMd5"] = "", ["time"] = Server.Now(), ["message"] = "" }.ToJsonString(Server.JsonOptions);
            }
            JsonObject result = Dispatch(Str(request["module"]), Str(request["action"]), request["params"] as JsonObject);
            return new JsonObject
            {
                ["answer"] = Str(request["answer"]) ?? request["answer"]?.ToJsonString() ?? "",
                ["requestDataMd5"] = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text))),
                ["time"] = Server.Now(),
                ["message"] = result.ToJsonString(Server.JsonOptions)
            }.ToJsonString(Server.JsonOptions);
        }

        public JsonObject Dispatch(string module, string action, JsonObject p)
        {
            p ??= new JsonObject();
            lock (gate)
            {
                players.TryGetValue(ReadId(p["userId"]), out Player player);
                switch (module + "/" + action)
                {
                    case "User/register":
                        string fb = Str(p["facebookId"]);
                        player = string.IsNullOrEmpty(fb) ? null : players.Values.FirstOrDefault(x => x.FacebookId == fb);
                        if (player == null)
                        {
                            long id = nextId++;
                            player = new Player
                            {
                                Id = id, HashId = Str(p["hashId"]) ?? NewHash(), FacebookId = fb, CreateTime = (long)Server.Now(),
                                Name = string.IsNullOrEmpty(fb) ? "Guest" + id : "FB" + fb.Substring(0, Math.Min(6, fb.Length))
                            };
                            players[id] = player;
                        }
                        return Result(0, "", LoginData(player));
                    case "User/login":
                        return player == null ? Result(1001, "user not found", null) : Result(0, "", LoginData(player));
                    case "User/saveTable":
                        if (player == null)
                        {
                            return Result(1001, "user not found", null);
                        }
                        if (Str(p["table"]) == null)
                        {
                            return Result(1002, "table missing", null);
                        }
                        player.Tables[Str(p["table"])] = p["data"]?.DeepClone();
                        return Result(0, "", null);
                    case "Order/complete":
                        return Act(player, () => Actions.CompleteOrder(player, p));
                    case "Order/openRewardBox":
                        return Act(player, () => Actions.OpenRewardBox(player));
                    case "Trade/complete":
                        return Act(player, () => Actions.CompleteTrade(player, p));
                    case "GiftPack/canBuy":
                    case "GiftPack/buy":
                        return Act(player, () => Actions.BuyPack(player, p, action == "buy"));
                    case "Alliance/create":
                    case "Alliance/modify":
                        return SaveAlliance(player, p, action == "create");
                    default:
                        if (player != null && Str(p["table"]) != null && p.ContainsKey("data"))
                        {
                            player.Tables[Str(p["table"])] = p["data"]?.DeepClone();
                        }
                        return Result(0, "", null);
                }
            }
        }

        private static JsonObject Act(Player player, Func<JsonObject> action)
        {
            return player == null ? Result(1001, "user not found", null) : action();
        }

        /// <summary>
        /// Keeps the alliance that the player creates (with a new id, for its cost) or edits in its "allianceUser"
        /// table as {"allianceId", "alliance": {the given fields}}, and answers the alliance and the changed tables.
        /// </summary>
        private JsonObject SaveAlliance(Player player, JsonObject p, bool create)
        {
            if (player == null)
            {
                return Result(1001, "user not found", null);
            }
            var changes = new JsonObject();
            if (create && !Actions.SpendAllianceCost(player, changes))
            {
                return Result((int)ServerErrorCode.OBJECT_NOT_ENOUGH, "OBJECT_NOT_ENOUGH", null);
            }
            var table = player.Tables["allianceUser"]?.DeepClone() as JsonObject ?? new JsonObject();
            var alliance = table["alliance"]?.DeepClone() as JsonObject ?? new JsonObject();
            if (create)
            {
                long id = 1 + players.Values.Select(x => ReadId(x.Tables["allianceUser"]?["allianceId"])).DefaultIfEmpty(0).Max();
                table["allianceId"] = id;
                alliance = new JsonObject { ["allianceId"] = id };
            }
            foreach (string key in new[] { "name", "desc", "symbol", "joinType", "minLevel" })
            {
                if (p.ContainsKey(key))
                {
                    alliance[key] = p[key]?.DeepClone();
                }
            }
            table["alliance"] = alliance;
            player.Tables["allianceUser"] = table;
            changes["allianceUser"] = table.DeepClone();
            return Result(0, "", new JsonObject { ["alliance"] = alliance.DeepClone(), ["changeObject"] = changes });
        }

        private static JsonObject LoginData(Player p)
        {
            var user = new JsonObject
            {
                ["userId"] = p.Id, ["hashId"] = p.HashId, ["name"] = p.Name, ["facebookId"] = p.FacebookId, ["createTime"] = p.CreateTime,
                ["userLevel"] = p.Level
            };
            return new JsonObject { ["user"] = user, ["tables"] = p.Tables.DeepClone(), ["serverTime"] = Server.Now() };
        }

        private string NewHash()
        {
            string hash;
            do
            {
                hash = RandomNumberGenerator.GetString(Alphabet, 8);
            }
            while (players.Values.Any(x => x.HashId == hash));
            return hash;
        }

        internal static string Str(JsonNode node)
        {
            return node is JsonValue v && v.TryGetValue(out string s) ? s : null;
        }

        internal static long ReadId(JsonNode node)
        {
            if (node is not JsonValue v)
            {
                return 0;
            }
            if (v.TryGetValue(out long l))
            {
                return l;
            }
            if (v.TryGetValue(out double d))
            {
                return (long)d;
            }
            return long.TryParse(Str(node), NumberStyles.Integer, CultureInfo.InvariantCulture, out long s) ? s : 0;
        }
    }
}

using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// One run of the game as a player would have it: the server stand-in in this process, the game in
/// the player stand-in (a child process, so each run starts fresh), fed a script of commands.
/// </summary>
public sealed class GameRun : IDisposable
{
    static readonly Dictionary<string, string> PlayerCopies = new Dictionary<string, string>();

    readonly Microsoft.AspNetCore.Builder.WebApplication _server;
    readonly string _playerFolder;

    public int Port { get; }
    public string DataFolder { get; }

    /// <summary>
    /// settings: values put over src/Resources/settings.json; seed: the server's seed file content.
    /// </summary>
    public GameRun(JsonObject settings = null, JsonObject seed = null, string cdnFolder = null)
    {
        Port = FreePort();
        DataFolder = Directory.CreateTempSubdirectory("player").FullName;
        string seedFile = null;
        if (seed != null)
        {
            seedFile = Path.Combine(DataFolder, "..", Path.GetFileName(DataFolder) + "-seed.json");
            File.WriteAllText(seedFile, seed.ToJsonString());
        }
        _server = GameServer.Server.Start(Port, seedFile, cdnFolder);
        settings ??= new JsonObject();
        settings["GetServerUrl"] = "http://127.0.0.1:" + Port + "/";
        _playerFolder = PlayerCopy(settings);
    }

    /// <summary>
    /// The player's files with their own settings.json.
    /// </summary>
    static string PlayerCopy(JsonObject settings)
    {
        lock (PlayerCopies)
        {
            var key = settings.ToJsonString();
            if (!PlayerCopies.TryGetValue(key, out var folder))
            {
                folder = Directory.CreateTempSubdirectory("program").FullName;
                foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*", SearchOption.AllDirectories))
                {
                    var target = Path.Combine(folder, Path.GetRelativePath(AppContext.BaseDirectory, file));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
                PlayerCopies[key] = folder;
            }
            var settingsFile = Path.Combine(folder, "Resources", "settings.json");
            var values = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "settings.json"))).AsObject();
            foreach (var pair in settings)
            {
                values[pair.Key] = pair.Value?.DeepClone();
            }
            File.WriteAllText(settingsFile, values.ToJsonString());
            return folder;
        }
    }

    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Starts the game, types the commands, quits, and gives back all it printed.
    /// </summary>
    public string Play(params string[] commands)
    {
        var info = new ProcessStartInfo("dotnet", new[] { Path.Combine(_playerFolder, "UnityPlayer.dll"), "--data", DataFolder })
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            WorkingDirectory = _playerFolder,
        };
        using var process = Process.Start(info);
        var output = process.StandardOutput.ReadToEndAsync();
        var errors = process.StandardError.ReadToEndAsync();
        foreach (var command in commands)
        {
            process.StandardInput.WriteLine(command);
        }
        // Time for what the last action sent to reach the server before the game ends.
        process.StandardInput.WriteLine("wait 4");
        process.StandardInput.WriteLine("quit");
        process.StandardInput.Close();
        if (!process.WaitForExit(120000))
        {
            process.Kill();
        }
        return output.Result + errors.Result;
    }

    /// <summary>
    /// What the server holds for the player, read as a login over HTTP.
    /// </summary>
    public JsonObject Login(long userId)
    {
        using var client = new HttpClient();
        var body = new StringContent("{\"params\":{\"userId\":" + userId + "}}");
        var text = client.PostAsync("http://127.0.0.1:" + Port + "/User/login", body).Result.Content.ReadAsStringAsync().Result;
        return JsonNode.Parse(text)["data"].AsObject();
    }

    /// <summary>
    /// The game's own login in this process (configs, WebSocket, the player's tables), without the
    /// screens, for the data handlers' jobs.
    /// </summary>
    public void LoginHere(long userId)
    {
        if (GlobalController.Instance == null)
        {
            // The start component without its start: its loading screen is not wanted here.
            new UnityEngine.GameObject("GlobalController").AddComponent<GlobalController>();
            UnityEngine.Player.Reset();
        }
        UnityEngine.Application.persistentDataPath = DataFolder;
        var modules = ConfigHandler<ModuleManager>.Instance;
        modules.LoadConfig();
        foreach (var handler in modules.configHandlers.Values)
        {
            handler.LoadConfig();
        }
        CommonConfig.WebSocketUrl = "ws://127.0.0.1:" + Port + "/ws";
        bool opened = false, loggedIn = false;
        GameLib.NotificationCenter.NotificationCenter.Default.Register("Opened", this, msg => opened = true);
        GameLib.NotificationCenter.NotificationCenter.Default.Register("UserLoginEnd", this, msg => loggedIn = true);
        GameHTTP.WebSocketManager.Instance.Open();
        UnityEngine.Player.RunUntil(() => opened);
        DataHandler<UserDataHandler>.Instance.Login(userId);
        UnityEngine.Player.RunUntil(() => loggedIn);
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister(this);
    }

    /// <summary>
    /// Settings that ask for the user id at login, so that the seeded player is played.
    /// </summary>
    public static JsonObject SeededPlayerSettings
    {
        get { return new JsonObject { ["testInputUserId"] = true }; }
    }

    /// <summary>
    /// Logs the seeded player in, then lets the main screen settle for the given seconds.
    /// </summary>
    public static string[] LoginCommands(int settleSeconds)
    {
        return new[] { "waitfor userIdInput", "type userIdInput 10001", "tap okBtn", "waitfor EducationNode", "wait " + settleSeconds };
    }

    public static JsonObject Seed(JsonObject tables, int userLevel = 1)
    {
        return new JsonObject { ["players"] = new JsonObject { ["10001"] = new JsonObject { ["user"] = new JsonObject { ["hashId"] = "SEED0001", ["userLevel"] = userLevel }, ["tables"] = tables } } };
    }

    /// <summary>
    /// A guide table with every guide of src/Resources/guide.txt complete but those left open, so
    /// that only the guide tried can run.
    /// </summary>
    public static JsonObject GuidesComplete(params int[] open)
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "src", "Resources", "guide.txt")))
        {
            dir = dir.Parent;
        }
        var guides = new JsonObject();
        foreach (Match m in Regex.Matches(File.ReadAllText(Path.Combine(dir.FullName, "src", "Resources", "guide.txt")), @"key: (\d+)"))
        {
            int id = int.Parse(m.Groups[1].Value);
            if (!open.Contains(id))
            {
                guides[id.ToString()] = new JsonObject { ["id"] = id, ["complete"] = true, ["completeCount"] = 1, ["isUpload"] = true };
            }
        }
        return guides;
    }

    /// <summary>
    /// The guide ended in the output and the server holds it complete and uploaded.
    /// </summary>
    public void AssertGuideEnded(int guideId, string output)
    {
        Assert.Contains("StopGuideData " + guideId, output);
        AssertGuideSaved(guideId);
    }

    /// <summary>
    /// The server holds the guide complete and uploaded.
    /// </summary>
    public void AssertGuideSaved(int guideId)
    {
        var guide = Login(10001)["tables"]["guide"][guideId.ToString()];
        Assert.True((bool)guide["complete"]);
        Assert.True((bool)guide["isUpload"]);
    }

    public void Dispose()
    {
        GameHTTP.WebSocketManager.Instance.Close();
        _server.StopAsync().Wait();
    }
}

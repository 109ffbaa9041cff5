using System;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Runs the player as a person would: a new process on a save folder, fed commands, its output read back.
/// </summary>
public sealed class Player
{
    public readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "archer-" + Guid.NewGuid().ToString("N"));

    /// <summary>A player who has finished the tutorial, with this saved game data (JSON fields) besides.</summary>
    public static Player AtHome(string gameData = "")
    {
        var player = new Player();
        Directory.CreateDirectory(player.SaveFolder);
        // Empty gameData adds no comma, so the object stays valid JSON. GameData is stored as a
        // JSON string holding JSON, hence the second Serialize.
        string data = "{\"hasTutorial\":true" + (gameData == "" ? "" : "," + gameData) + "}";
        File.WriteAllText(Path.Combine(player.SaveFolder, "PlayerPrefs.json"),
            "{\"GameData\":" + System.Text.Json.JsonSerializer.Serialize(data) + "}");
        return player;
    }

    public string Run(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false
        };
        start.Environment["PERSISTENT_DATA_PATH"] = SaveFolder;
        using (Process process = Process.Start(start))
        {
            process.StandardInput.WriteLine("wait 3");
            foreach (string command in commands) process.StandardInput.WriteLine(command);
            // Closing input ends the command stream. Output is read to the end before WaitForExit
            // so a full output pipe cannot block both sides.
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    /// <summary>Makes the first session an hour old.</summary>
    public void AgeFirstSession()
    {
        string file = Path.Combine(SaveFolder, "PlayerPrefs.json");
        // Every value must be a string, or deserializing throws.
        var prefs = System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.Dictionary<string, string>>(File.ReadAllText(file));
        prefs["FirstSessionTime"] = (DateTime.Now.Ticks - TimeSpan.TicksPerHour).ToString();
        File.WriteAllText(file, System.Text.Json.JsonSerializer.Serialize(prefs));
    }

    public string Saved()
    {
        return File.ReadAllText(Path.Combine(SaveFolder, "PlayerPrefs.json")).Replace("\\u0022", "\"");
    }
}

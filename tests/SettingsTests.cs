/*
 * Checks that SConfig values written by SaveConfig come back unchanged through LoadConfig, and
 * that loading XML without an element leaves that property as an empty string.
 */
using System.IO;
using BellaNex;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void SavedSettingsLoadBackAndAMissingElementStaysEmpty()
    {
        string file = Path.GetTempFileName();
        new SConfig { ServerUrl = "http://127.0.0.1/", AdoKey = "Data Source=127.0.0.1,1", UserCode = "u1", CourtCode = "7" }.SaveConfig(file);
        SConfig loaded = SConfig.LoadConfig(file);
        Assert.Equal(new[] { "http://127.0.0.1/", "Data Source=127.0.0.1,1", "u1", "7" },
            new[] { loaded.ServerUrl, loaded.AdoKey, loaded.UserCode, loaded.CourtCode });

        // Overwrites the same temp file with XML holding only UserCode, so AdoKey is absent on
        // load.
        File.WriteAllText(file, "<?xml version=\"1.0\"?><SConfig><UserCode>u2</UserCode></SConfig>");
        loaded = SConfig.LoadConfig(file);
        Assert.Equal("u2", loaded.UserCode);
        Assert.Equal("", loaded.AdoKey);
        File.Delete(file);
    }
}

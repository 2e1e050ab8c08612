// The plugin's jobs through AppPlugin; runs read the site stand-in that .ci/run starts.
using System;
using System.Linq;
using System.Windows.Forms;
using Obsalin;
using Xunit;

/// <summary>
/// Drives AppPlugin end to end, and xUnit builds a fresh instance, and so a fresh plugin, for each
/// test. Run sets a keyword and zero-second intervals, lets the test adjust the session, starts and
/// maybe stops the run, then waits for the run to end.
/// </summary>
public class PluginTests
{
    private readonly AppPlugin Plugin = new AppPlugin(new Account { Id = 7, Code = "ACC" }, new Form());

    private AppSession Run(Action<AppSession> set, bool stop = false)
    {
        var session = Plugin.FrmPlugin.Session;
        session.SearchKeyword = "kopi";
        session.Cfg = new AppSettings { IntervalListMax = 0, IntervalListMin = 0, IntervalDetailMax = 0, IntervalDetailMin = 0, IntervalNextPageMax = 0, IntervalNextPageMin = 0 };
        set(session);
        Plugin.Start();
        if (stop)
            Plugin.Stop();
        // Polls for up to 20 seconds, with DoEvents keeping this thread's message queue moving
        // while the run proceeds. A run that hangs fails the assert below.
        for (var end = DateTime.Now.AddSeconds(20); session.IsProcessing && DateTime.Now < end;)
            Application.DoEvents();
        Assert.False(session.IsProcessing);
        return session;
    }

    [Fact]
    public void NameIsCodeThenId()
    {
        Assert.StartsWith("ACC", Plugin.Name());
        Assert.EndsWith("7", Plugin.Name());
    }

    [Fact]
    public void PluginFormHoldsTheWorker() => Assert.Same(Plugin.PluginForm(), Plugin.FrmPlugin.Parent);

    [Fact]
    public void StartKeepsSellersWithPhonesAndResetZeroesCounts()
    {
        var session = Run(s => s.Cfg.IsSaveOnlyHasPhone = true);
        Assert.Equal(new[] { "081234567", "021765432" }, session.Results.Select(r => r.Phone));
        Assert.Equal(1, session.JmlIgnored);
        Plugin.ResetCount();
        Assert.Equal(0, session.JmlInsert + session.JmlIgnored);
    }

    [Fact]
    public void TargetLimitEndsTheRun() => Assert.Equal(new[] { "101" }, Run(s => s.TargetLimit = 1).ListIds);

    [Fact]
    public void StopEndsTheRunWithNoResult() => Assert.Empty(Run(s => { }, true).Results);
}

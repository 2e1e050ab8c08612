// One account's worker: searches the directory and keeps the sellers that pass the settings.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin;

/// <summary>
/// Pages through a directory search, fetches each newly listed company's user record and keeps the
/// name and phone of sellers that pass Session.Cfg's filters. Wait comes before every request,
/// sleeping a random number of seconds and telling Start whether to go on. Session holds all run
/// state, so a later Start resumes at the stored page and skips ids already seen.
/// </summary>
public class FrmPritaVia : Form
{
    public readonly AppSession Session;

    private readonly WebClient Web = new WebClient { Encoding = Encoding.UTF8 };

    /// <summary>
    /// Read from the environment so that runs can use another site.
    /// </summary>
    private readonly string SiteUrl = Environment.GetEnvironmentVariable("INDONETWORK_URL") ?? "https://www.indonetwork.co.id";

    private readonly Random Random = new Random();

    private readonly ListBox LogBox = new ListBox { Dock = DockStyle.Fill };

    public FrmPritaVia(Account account, dynamic frmMenu)
    {
        Session = new AppSession(account.Code, account.Name, new AppSettings());
        Controls.Add(LogBox);
    }

    /// <summary>
    /// False once the form is disposed or TargetLimit results have been kept.
    /// </summary>
    private bool Going => !IsDisposed && Session.Results.Count < Session.TargetLimit;

    /// <summary>
    /// Async void, so callers cannot await it and watch Session.IsProcessing instead.
    /// </summary>
    public async void Start()
    {
        var cfg = Session.Cfg;
        Session.IsProcessing = true;
        try
        {
            while (await Wait(cfg.IntervalListMin, cfg.IntervalListMax))
            {
                var page = await Web.DownloadStringTaskAsync($"{SiteUrl}/search?q={Uri.EscapeDataString(Session.SearchKeyword)}&page={Session.Page}");
                // Except drops ids seen on earlier pages and repeats within this page; if none are
                // left, the next line ends the run.
                var ids = Regex.Matches(page, @"/company/([\w-]+)").Cast<Match>().Select(m => m.Groups[1].Value).Except(Session.ListIds).ToList();
                if (ids.Count == 0)
                    break;
                foreach (var id in ids)
                {
                    if (!await Wait(cfg.IntervalDetailMin, cfg.IntervalDetailMax))
                        return;
                    var user = JsonConvert.DeserializeObject<IndonetworkUser>(await Web.DownloadStringTaskAsync($"{SiteUrl}/api/user/{id}")).data;
                    // Recorded before filtering, so ignored sellers are not fetched again either.
                    Session.ListIds.Add(id);
                    var phone = user.phone ?? "";
                    // A seller is skipped when its phone does not start with FilterPhoneInitial,
                    // or when it is empty while a phone is required.
                    if (cfg.IsSaveOnlyHasPhone && phone == "" || !phone.StartsWith(cfg.FilterPhoneInitial))
                    {
                        Session.JmlIgnored++;
                        continue;
                    }
                    Session.Results.Add(new Lead { Name = user.name, Phone = phone });
                    Session.JmlInsert++;
                    var line = user.name + " " + phone;
                    Session.Logs.Add(new Log { Time = DateTime.Now, Message = line });
                    LogBox.Items.Add(line);
                }
                Session.Page++;
                await Wait(cfg.IntervalNextPageMin, cfg.IntervalNextPageMax);
            }
        }
        finally
        {
            // Cleared on every exit, even a failed download.
            Session.IsProcessing = false;
        }
    }

    private async Task<bool> Wait(int min, int max)
    {
        // Random.Next excludes its upper bound, hence max + 1: with min 2 and max 5, this sleeps 2
        // to 5 seconds.
        if (Going)
            await Task.Delay(Random.Next(min, max + 1) * 1000);
        return Going;
    }

    public void ResetCount()
    {
        // Results, ListIds and Page are left as they are.
        Session.JmlInsert = Session.JmlUpdate = Session.JmlIgnored = 0;
    }
}

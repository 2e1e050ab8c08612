/*
 * Connects one account's worker form to the host's plugin interface. The constructor builds the
 * worker and a settings form around it. Every later call is passed on to the worker.
 */
using System.Threading.Tasks;

namespace Obsalin;

public class AppPlugin : IPlugin2
{
    public readonly Account Account;

    public readonly FrmPritaVia FrmPlugin;

    public readonly FrmTemplate FrmTemplate;

    public AppPlugin(Account account, dynamic frmMenu)
    {
        Account = account;
        FrmPlugin = new FrmPritaVia(account, frmMenu);
        // The settings form gets the same worker instance, so the host and the settings window
        // share one form.
        FrmTemplate = new FrmTemplate(account, frmMenu, FrmPlugin);
    }

    public string Name()
    {
        // The name is the account code, then the text SERT returns for this string and key, then
        // the id.
        return Account.Code + Module1.SERT("溋", 2128899750) + Account.Id;
    }

    public FrmTemplate PluginForm()
    {
        return FrmTemplate;
    }

    /// <summary>
    /// Nothing here is awaited, so the task has already finished when Start returns.
    /// </summary>
    public async Task Start()
    {
        FrmPlugin.Start();
    }

    public void Stop()
    {
        FrmPlugin.Close();
    }

    public void ResetCount()
    {
        FrmPlugin.ResetCount();
    }
}

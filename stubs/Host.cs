// Stands in for the host program that loads the plugin: its contract, account and menu.
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obsalin;

public interface IPlugin2
{
    string Name();
    FrmTemplate PluginForm();
    Task Start();
    void Stop();
    void ResetCount();
}

public class Account
{
    public int Id { get; set; }

    public string Code { get; set; }

    public string Name { get; set; }
}

public static class Host
{
    [STAThread]
    public static void Main()
    {
        var frmMenu = new Form();
        IPlugin2 plugin = new AppPlugin(new Account { Id = 1, Code = "IDN", Name = "Indonetwork" }, frmMenu);
        frmMenu.Text = plugin.Name();
        var menu = new ToolStrip();
        menu.Items.Add("Setting", null, (s, e) => plugin.PluginForm().ShowDialog());
        menu.Items.Add("Start", null, (s, e) => plugin.Start());
        menu.Items.Add("Stop", null, (s, e) => plugin.Stop());
        menu.Items.Add("Reset", null, (s, e) => plugin.ResetCount());
        frmMenu.Controls.Add(menu);
        Application.Run(frmMenu);
    }
}

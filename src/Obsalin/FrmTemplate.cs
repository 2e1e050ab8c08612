// The account's settings window: the session's fields, the settings dialog and the worker's log.
using System.Windows.Forms;

namespace Obsalin;

/// <summary>
/// Shows the session in a property grid, a Setting button for Session.Cfg's dialog, and the worker
/// form embedded to fill the rest of the window.
/// </summary>
public class FrmTemplate : Form
{
    public FrmTemplate(Account account, dynamic frmMenu, FrmPritaVia frmPlugin)
    {
        Text = account.Name;
        Width = 800;
        var setting = new Button { Text = "Setting", Dock = DockStyle.Top };
        setting.Click += (s, e) => new FrmIndonetworkCoIdSetting(frmPlugin.Session.Cfg).ShowDialog();
        // WinForms refuses a top-level Form as a child control.
        frmPlugin.TopLevel = false;
        frmPlugin.Dock = DockStyle.Fill;
        Controls.Add(frmPlugin);
        Controls.Add(setting);
        Controls.Add(new PropertyGrid { SelectedObject = frmPlugin.Session, Dock = DockStyle.Left, Width = 300 });
        Shown += (s, e) => frmPlugin.Show();
    }
}

// Stands in for SunnyUI's UIEditForm.
using System.Windows.Forms;

namespace Sunny.UI { public class UIEditForm : Form { } }

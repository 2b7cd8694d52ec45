using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using Newtonsoft.Json;
using System.Web;

namespace page
{
    public partial class Form1 : Form
    {
    }
}

// Stand-in for Cliver's IconRoutines (an outside icon library that is not served):
// only HostIcon, the icon of the running executable.
using System.Drawing;
using System.Windows.Forms;

namespace Cliver
{
    public static class IconRoutines
    {
        public static Icon HostIcon
        {
            get { return Icon.ExtractAssociatedIcon(Application.ExecutablePath); }
        }
    }
}

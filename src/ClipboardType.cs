/*
 * Names the kinds of clipboard content, from Empty through Other.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SideBar
{
    enum ClipboardType
    {
        Empty,
        Audio,
        FileList,
        Image,
        Text,
        Other
    }
}

//data contained in the clipboard
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Specialized;

namespace SideBar
{
    /// <summary>
    /// Snapshot of the clipboard: every format's data is kept for restoring with WriteToClipboard,
    /// beside a short text and image preview and a type that FillControl uses to draw it on a
    /// button.
    /// </summary>
    public class ClipboardData
    {
        //display
        private ClipboardType type= ClipboardType.Empty;
        private string displayText=null;
        private Image displayImage=null;
        //actual data
        private Dictionary<string, object> data=null;
        /// <summary>
        /// Private, so instances come only from ReadClipboard, which always fills data.
        /// </summary>
        private ClipboardData(){}

        /// <summary>
        /// Shortens str to fit size pixels in the control's font by keeping only its tail after
        /// "...": n, the kept length, is halved until the text fits, then grown one character at a
        /// time, and the last length that fit is returned; if halving stops at n = 1 and one
        /// character still does not fit, the result is just "...".
        /// </summary>
        string reduceString(Control con, int size, string str)
        {
            using (Graphics g = con.CreateGraphics())
            {
                int n = str.Length;
                string s = str;

                float width = g.MeasureString(s, con.Font).Width;
                if (width < size) return str;
                while (n > 1)
                {
                    s = "..." + str.Substring(str.Length - n);
                    width = g.MeasureString(s, con.Font).Width;
                    if(width>size) n /= 2;
                    else break;
                }
                while (n < str.Length)
                {
                    s = "..." + str.Substring(str.Length - n);
                    width = g.MeasureString(s, con.Font).Width;
                    if (width < size) n++;
                    else return "..." + str.Substring(str.Length - (n - 1));
                }
                return s;
            }
        }

        /// <summary>
        /// Changes the case of a text snapshot: id 0 UpperCase, 1 LowerCase, 2 InvertCase,
        /// 3 WordCase, 4 SentanceCase. The preview and every string format change together;
        /// another id, or a snapshot that is not text, is left as it is.
        /// </summary>
        public void ChangeCase(int id)
        {
            Func<string, string>[] changes = { StringAdvanced.UpperCase, StringAdvanced.LowerCase,
                StringAdvanced.InvertCase, StringAdvanced.WordCase, StringAdvanced.SentanceCase };
            if (type != ClipboardType.Text || id < 0 || id >= changes.Length)
                return;
            displayText = changes[id](displayText);
            // Keys are copied with ToList because assigning to the dictionary while enumerating
            // Keys directly would throw.
            foreach (string format in data.Keys.ToList())
            {
                // Formats whose data is not a string are left untouched.
                string text = data[format] as string;
                if (text != null)
                    data[format] = changes[id](text);
            }
        }
        //put Image and Text onto a Button or something like that
        public void FillControl(ButtonBase target)
        {
            target.Text = displayText;
            target.Image = displayImage;
            // Text and Audio snapshots leave ImageAlign as the control had it.
            if (type == ClipboardType.Empty)
                target.ImageAlign = ContentAlignment.MiddleRight;
            else if (type == ClipboardType.FileList)
                target.ImageAlign = ContentAlignment.MiddleLeft;
            else if (type == ClipboardType.Image)
                target.ImageAlign = ContentAlignment.MiddleCenter;
            else if (type == ClipboardType.Other)
                target.ImageAlign = ContentAlignment.MiddleRight;
        }
        public void WriteToClipboard()
        {
            DataObject dao = new DataObject();
            foreach (var kvp in data)
                dao.SetData(kvp.Key, kvp.Value);
            // Passing true asks Windows to keep the data on the clipboard after this program
            // exits.
            Clipboard.SetDataObject(dao, true);
        }
        public static ClipboardData ReadClipboard()
        {
            ClipboardData cd = new ClipboardData();
            // Only the first matching kind sets the preview: audio, then file list, then image,
            // then text.
            if (Clipboard.ContainsAudio())
            {
                // The label holds the stream object's hash code in hex, not anything read from the
                // audio.
                cd.displayText = "Audio "+Clipboard.GetAudioStream().GetHashCode().ToString("X");
                cd.displayImage = Properties.Resources.sound;
                cd.type = ClipboardType.Audio;
            }
            else if (Clipboard.ContainsFileDropList())
            {
                StringCollection scol = Clipboard.GetFileDropList();
                int i = 0;
                foreach (string s in scol)
                {
                    // Each path shows as "..." plus its last 15 characters, even when it is
                    // shorter; since the check comes after the append, up to six paths are listed
                    // (i from 0 to 5).
                    cd.displayText += "..." + s.Substring(Math.Max(0, s.Length-15)) + "\n";
                    if (i++ >= 5) break;
                }
                cd.displayImage = Properties.Resources.files;
                cd.type = ClipboardType.FileList;
            }
            else if (Clipboard.ContainsImage())
            {
                cd.displayText = "";
                using (Image image = Clipboard.GetImage())
                    cd.displayImage = new Bitmap(image, 128, 64);
                cd.type = ClipboardType.Image;
            }
            else if (Clipboard.ContainsText())
            {
                cd.displayText = Clipboard.GetText();
                cd.type = ClipboardType.Text;
            }

            {
                // Every format is copied whichever preview was chosen, so WriteToClipboard and
                // ChangeCase work on the full data.
                IDataObject ido = Clipboard.GetDataObject();
                Dictionary<string, object> tempData = new Dictionary<string, object>();
                string[] formats = ido.GetFormats();
                string formatString = "";
                foreach (string s in formats)
                {
                    tempData.Add(s, ido.GetData(s));
                    formatString += s + "\n";
                }
                cd.data = tempData;

                // Both are still null when none of the four kinds above set a preview; the preview
                // then becomes the format names, one per line.
                if (cd.displayText == null && cd.displayImage == null)
                {   
                    cd.displayText = formatString;
                    cd.displayImage = Properties.Resources.gear;
                    cd.type = ClipboardType.Other;
                }
            }
            return cd;
        }
    }
}

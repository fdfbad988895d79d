/*
 * Builds a window with the SideBar docked left and a button filling the rest, and runs it. Four
 * single-colour 32x32 bitmaps form the ImageList the bar draws its icons from. In each string
 * array the first entry names a group and the others become its items. An item click puts the
 * item's text in the title, and a button click reads the clipboard afresh and shows it on the
 * button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SideBarDemo
{
    /// <summary>
    /// The SideBar on a form: three groups over plain coloured icons, items that can be dragged,
    /// and a button that shows what the clipboard holds.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "SideBarDemo";
            form.Size = new Size(480, 400);

            ImageList images = new ImageList();
            images.ImageSize = new Size(32, 32);
            foreach (Color color in new[] { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod })
            {
                Bitmap bmp = new Bitmap(32, 32);
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(color);
                images.Images.Add(bmp);
            }

            SideBar.SideBar sideBar = new SideBar.SideBar();
            sideBar.Dock = DockStyle.Left;
            sideBar.ImageList = images;
            sideBar.AllowDragItem = true;
            string[][] groups = {
                new[] { "Mail", "Inbox", "Outbox", "Sent", "Drafts" },
                new[] { "Files", "Home", "Documents", "Pictures", "Music", "Videos", "Downloads", "Desktop", "Trash" },
                new[] { "Tools", "Settings", "Search" } };
            foreach (string[] names in groups)
            {
                SideBar.SbGroup group = new SideBar.SbGroup(names[0]);
                for (int i = 1; i < names.Length; i++)
                    group.Items.Add(new SideBar.SbItem(names[i], i % images.Images.Count));
                sideBar.AddGroup(group);
            }
            sideBar.ItemClick += e => form.Text = e.Item.Text;

            Button button = new Button();
            button.Dock = DockStyle.Fill;
            button.Text = "Show the clipboard";
            button.Click += (sender, e) => SideBar.ClipboardData.ReadClipboard().FillControl(button);

            form.Controls.Add(button);
            // Docking is laid out from the last added control back, so the bar takes the left edge
            // first and the Fill button gets what remains.
            form.Controls.Add(sideBar);
            Application.Run(form);
        }
    }
}

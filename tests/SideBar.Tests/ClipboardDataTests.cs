/*
 * Each test puts data on the real system clipboard, takes a snapshot with ReadClipboard and shows
 * it on a Button with FillControl. Where write-back is checked, the clipboard is overwritten
 * before WriteToClipboard, which proves that the snapshot and not the current contents is
 * restored. All tests share the one clipboard, so they rely on the assembly's disabled test
 * parallelization.
 */
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace SideBar.Tests
{
    /// <summary>
    /// Mono's X11 clipboard hands back no image that was put on it, so the image snapshot is
    /// not tested here.
    /// </summary>
    public class ClipboardDataTests
    {
        [Fact]
        public void TextSnapshotShowsOnAButtonAndGoesBack()
        {
            Clipboard.SetText("Copied text");
            ClipboardData snapshot = ClipboardData.ReadClipboard();
            Button button = new Button();
            snapshot.FillControl(button);
            Assert.Equal("Copied text", button.Text);
            Assert.Null(button.Image);

            Clipboard.SetText("something else");
            snapshot.WriteToClipboard();
            Assert.Equal("Copied text", Clipboard.GetText());
        }

        [Fact]
        public void FileListSnapshotShowsPathTailsWithTheFilesImage()
        {
            StringCollection files = new StringCollection();
            for (int i = 0; i < 8; i++)
                files.Add("/home/user/documents/report" + i + ".txt");
            Clipboard.SetFileDropList(files);
            ClipboardData snapshot = ClipboardData.ReadClipboard();
            Button button = new Button();
            snapshot.FillControl(button);
            // The first line is three dots, then the path's last 15 characters, then a newline: 19
            // characters in all.
            Assert.Equal("...nts/report0.txt\n", button.Text.Substring(0, 19));
            // Eight files give six line breaks, so the button does not list every path, yet the
            // write-back restores all eight.
            Assert.Equal(6, button.Text.Split('\n').Length - 1);
            Assert.Equal(new Size(16, 16), button.Image.Size);
            Assert.Equal(ContentAlignment.MiddleLeft, button.ImageAlign);

            Clipboard.SetText("something else");
            snapshot.WriteToClipboard();
            Assert.Equal(8, Clipboard.GetFileDropList().Count);
        }

        [Fact]
        public void OtherFormatsShowTheirNamesWithTheGearImage()
        {
            Clipboard.SetData("SideBar.Tests.Custom", "value");
            ClipboardData snapshot = ClipboardData.ReadClipboard();
            Button button = new Button();
            snapshot.FillControl(button);
            // Only checks for the name followed by a newline, so the text may hold more than this
            // name.
            Assert.Contains("SideBar.Tests.Custom\n", button.Text);
            Assert.Equal(new Size(16, 16), button.Image.Size);
        }

        [Fact]
        public void ChangeCaseChangesTextSnapshotsOnly()
        {
            Clipboard.SetText("mixed CASE text. second sentence");
            ClipboardData snapshot = ClipboardData.ReadClipboard();
            // Code 4 gives sentence case here, and both the button and the write-back show the
            // changed text.
            snapshot.ChangeCase(4);
            Button button = new Button();
            snapshot.FillControl(button);
            Assert.Equal("Mixed case text. Second sentence", button.Text);
            snapshot.WriteToClipboard();
            Assert.Equal("Mixed case text. Second sentence", Clipboard.GetText());

            // Code 5 leaves this already changed text as it is.
            snapshot.ChangeCase(5);
            snapshot.WriteToClipboard();
            Assert.Equal("Mixed case text. Second sentence", Clipboard.GetText());

            StringCollection files = new StringCollection();
            files.Add("/tmp/a.txt");
            Clipboard.SetFileDropList(files);
            snapshot = ClipboardData.ReadClipboard();
            // A case change leaves a file snapshot's paths as they were.
            snapshot.ChangeCase(0);
            snapshot.WriteToClipboard();
            Assert.Equal("/tmp/a.txt", Clipboard.GetFileDropList()[0]);
        }
    }
}

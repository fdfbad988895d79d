/*
 * Each test runs on a new instance: a shown form holds a 120x320 bar with a First group of three
 * items and two empty groups. The bar is painted once so every header and item has Bounds, and
 * Dispose closes the form afterwards. Points come from components' Bounds through Centre, so the
 * tests follow the layout rather than fixed pixels. A paint is repeated wherever a step changes
 * what is shown before the next mouse call.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono is not thread-safe.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SideBar.Tests
{
    /// <summary>
    /// Drives the SideBar as a user does: the protected mouse calls raise the events that its own
    /// handlers listen to, and a paint lays the items out as the screen would.
    /// </summary>
    public class SideBarTests : System.IDisposable
    {
        class TestSideBar : SideBar
        {
            /// <summary>
            /// Down and Up carry one click, and a move carries the Left button only while pressed,
            /// which is how the bar tells a drag from a hover.
            /// </summary>
            public void Down(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
            public void MoveTo(int x, int y, bool pressed) { OnMouseMove(new MouseEventArgs(pressed ? MouseButtons.Left : MouseButtons.None, 0, x, y, 0)); }
            public void Up(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
            public void ClickAt(int x, int y) { Down(x, y); Up(x, y); }

            public Bitmap PaintToBitmap()
            {
                Bitmap bmp = new Bitmap(Width, Height);
                using (Graphics g = Graphics.FromImage(bmp))
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                return bmp;
            }
        }

        readonly Form m_Form = new Form();
        readonly TestSideBar m_Bar = new TestSideBar();
        readonly SbGroup m_First = new SbGroup("First");

        public SideBarTests()
        {
            m_Bar.Size = new Size(120, 320);
            m_Form.Controls.Add(m_Bar);
            m_Form.Show();
            for (int i = 0; i < 3; i++)
                m_First.Items.Add(new SbItem("Item " + i, 0));
            m_Bar.AddGroup(m_First);
            m_Bar.AddGroup("Second");
            m_Bar.AddGroup("Third");
            // Without this paint, item Bounds stay Empty and Centre would give (0,0).
            m_Bar.PaintToBitmap().Dispose();
        }

        public void Dispose()
        {
            m_Form.Dispose();
        }

        static Point Centre(SbComponent component)
        {
            Rectangle r = component.Bounds;
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        static List<string> Texts(SbGroup group)
        {
            List<string> texts = new List<string>();
            for (int i = 0; i < group.Items.Count; i++)
                texts.Add(group.Items[i].Text);
            return texts;
        }

        [Fact]
        public void FirstGroupShowsAndHeadersStackAroundTheItemsBox()
        {
            Assert.Same(m_First, m_Bar.VisibleGroup);
            int header = m_Bar.Groups[0].Bounds.Height;
            Assert.Equal(0, m_Bar.Groups[0].Bounds.Y);
            // Headers after the open group stack from the bottom: Third sits at Height minus one
            // header and Second one header above it, while items start right under First.
            Assert.Equal(m_Bar.Height - header, m_Bar.Groups[2].Bounds.Y);
            Assert.Equal(m_Bar.Height - 2 * header, m_Bar.Groups[1].Bounds.Y);
            Assert.Equal(header, m_First.Items[0].Bounds.Y);

            // Changing Font or Height relays the headers out at once, with no paint: the header
            // grows and the last one still ends at the bar's bottom.
            m_Bar.Font = new Font(m_Bar.Font.FontFamily, 16f);
            Assert.True(m_Bar.Groups[0].Bounds.Height > header);
            Assert.Equal(m_Bar.Height, m_Bar.Groups[2].Bounds.Bottom);
            m_Bar.Height = 400;
            Assert.Equal(400, m_Bar.Groups[2].Bounds.Bottom);
        }

        [Fact]
        public void HeaderClickOpensItsGroupOnce()
        {
            List<SbGroup> changes = new List<SbGroup>();
            m_Bar.VisibleGroupChanged += e => changes.Add(e.Group);
            Point p = Centre(m_Bar.Groups[2]);
            m_Bar.ClickAt(p.X, p.Y);
            Assert.Equal(2, m_Bar.VisibleGroupIndex);
            Assert.Equal(new[] { m_Bar.Groups[2] }, changes);
            // With Third open, all three headers stack at the top, so Third starts two headers
            // down.
            Assert.Equal(2 * m_Bar.Groups[0].Bounds.Height, m_Bar.Groups[2].Bounds.Y);

            // Setting the index raises even for the same group; VisibleGroup only on a change.
            m_Bar.VisibleGroupIndex = 0;
            m_Bar.VisibleGroup = m_First;
            Assert.Equal(new[] { m_Bar.Groups[2], m_First }, changes);
        }

        [Fact]
        public void ItemClickRaisesDownClickUpAndSetsPushed()
        {
            List<string> events = new List<string>();
            m_Bar.ItemDown += e => events.Add("down " + e.Item.Text);
            m_Bar.ItemClick += e => events.Add("click " + e.Item.Text);
            m_Bar.ItemUp += e => events.Add("up " + e.Item.Text);
            SbItem first = m_First.Items[0], second = m_First.Items[1];
            Point p = Centre(first);
            m_Bar.ClickAt(p.X, p.Y);
            // The click is raised between down and up, and with the default style Pushed stays
            // false.
            Assert.Equal(new[] { "down Item 0", "click Item 0", "up Item 0" }, events);
            Assert.False(first.Pushed);

            m_Bar.ItemStyle = SbItemStyle.ToggleButton;
            m_Bar.ClickAt(p.X, p.Y);
            Assert.True(first.Pushed);
            m_Bar.ClickAt(p.X, p.Y);
            Assert.False(first.Pushed);

            m_Bar.ItemStyle = SbItemStyle.RadioButton;
            // Clicking First and then Second in RadioButton style moves Pushed and
            // RadioSelectedItem to Second.
            m_Bar.ClickAt(p.X, p.Y);
            Point q = Centre(second);
            m_Bar.ClickAt(q.X, q.Y);
            Assert.Same(second, m_Bar.RadioSelectedItem);
            Assert.True(second.Pushed);
            Assert.False(first.Pushed);

            // Released away from the pressed item, nothing is clicked.
            events.Clear();
            m_Bar.Down(p.X, p.Y);
            // Released over Second after pressing First, so only the down event is raised.
            m_Bar.Up(q.X, q.Y);
            Assert.Equal(new[] { "down Item 0" }, events);
        }

        [Fact]
        public void ScrollButtonsShowWhileItemsLieBeyondAndStepOne()
        {
            // Where all items fit, the down button is hidden, so a click on its place does not
            // scroll.
            int x = m_Bar.Width - SbDef.ALIGN_MARGIN - SbDef.SCROLLBUTTON_WIDTH / 2;
            // This is where the down button would sit in First's items box: just above the Second
            // header, at the right edge.
            int fitsY = m_Bar.Groups[1].Bounds.Y - SbDef.ALIGN_MARGIN - SbDef.SCROLLBUTTON_WIDTH / 2;
            m_Bar.ClickAt(x, fitsY);
            m_Bar.PaintToBitmap().Dispose();
            Assert.False(m_First.Items[0].Bounds.IsEmpty);

            SbGroup group = new SbGroup("Long");
            for (int i = 0; i < 20; i++)
                group.Items.Add(new SbItem("Long " + i, 0));
            m_Bar.AddGroup(group);
            m_Bar.VisibleGroup = group;
            m_Bar.PaintToBitmap().Dispose();
            // Long is the fourth group, so with it open, its header's bottom is the items box top.
            int top = group.Bounds.Bottom;
            int upY = top + SbDef.ALIGN_MARGIN + SbDef.SCROLLBUTTON_WIDTH / 2;
            int downY = m_Bar.Height - SbDef.ALIGN_MARGIN - SbDef.SCROLLBUTTON_WIDTH / 2;
            m_Bar.ClickAt(x, downY);
            m_Bar.PaintToBitmap().Dispose();
            // One click steps one row: item 0 is scrolled out and item 1 takes the top row.
            Assert.True(group.Items[0].Bounds.IsEmpty);
            Assert.Equal(top, group.Items[1].Bounds.Y);
            m_Bar.ClickAt(x, upY);
            m_Bar.PaintToBitmap().Dispose();
            Assert.Equal(top, group.Items[0].Bounds.Y);

            // Held down, the button repeats until it is released.
            m_Bar.Down(x, downY);
            // Waiting with DoEvents rather than sleeping lets queued messages, such as timer
            // ticks, reach the bar.
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 1200)
                Application.DoEvents();
            // Released away from the button. Item 2 being scrolled out means the hold stepped at
            // least three rows from the top.
            m_Bar.Up(1, 1);
            m_Bar.PaintToBitmap().Dispose();
            Assert.True(group.Items[2].Bounds.IsEmpty);
        }

        [Fact]
        public void DragMovesItemToTheMarkedGapAndIntoAnotherGroup()
        {
            m_Bar.AllowDragItem = true;
            Point from = Centre(m_First.Items[0]);
            Rectangle third = m_First.Items[2].Bounds;
            // Three quarters down the last item is below its middle, so the gap is after it and
            // the item moves to the end.
            int below = third.Y + third.Height * 3 / 4;
            m_Bar.Down(from.X, from.Y);
            m_Bar.MoveTo(from.X, below, true);
            m_Bar.Up(from.X, below);
            Assert.Equal(new[] { "Item 1", "Item 2", "Item 0" }, Texts(m_First));

            // A plain click, or a drop outside the items box, leaves the item where it is.
            m_Bar.PaintToBitmap().Dispose();
            Point last = Centre(m_First.Items[2]);
            // A click five pixels below the centre, with no move in between, is not a drag. The
            // later release one bar width to the right falls outside the items box, where the drop
            // index is -1.
            m_Bar.ClickAt(last.X, last.Y + 5);
            m_Bar.Down(last.X, last.Y);
            m_Bar.Up(last.X + m_Bar.Width, last.Y);
            Assert.Equal(new[] { "Item 1", "Item 2", "Item 0" }, Texts(m_First));

            // Over a header the drag opens that group; the drop goes into it.
            SbGroup second = m_Bar.Groups[1];
            second.Items.Add(new SbItem("Other", 0));
            Point item = Centre(m_First.Items[0]);
            Point header = Centre(second);
            m_Bar.Down(item.X, item.Y);
            // A pressed move over a header opens that group during the drag.
            m_Bar.MoveTo(header.X, header.Y, true);
            Assert.Same(second, m_Bar.VisibleGroup);
            m_Bar.PaintToBitmap().Dispose();
            // Two pixels into Other is above its middle, so the gap is before it: index 0.
            int above = second.Items[0].Bounds.Y + 2;
            m_Bar.MoveTo(item.X, above, true);
            m_Bar.Up(item.X, above);
            Assert.Equal(new[] { "Item 1", "Other" }, Texts(second));
            Assert.Equal(new[] { "Item 2", "Item 0" }, Texts(m_First));
            Assert.Same(second, second.Items[0].Parent);
        }

        [Fact]
        public void GetComponentAtFindsHeaderItemOrNothing()
        {
            Point header = Centre(m_Bar.Groups[1]);
            Assert.Same(m_Bar.Groups[1], m_Bar.GetComponentAt(header.X, header.Y));
            Point item = Centre(m_First.Items[2]);
            Assert.Same(m_First.Items[2], m_Bar.GetComponentAt(item.X, item.Y));
            Assert.Null(m_Bar.GetComponentAt(item.X, m_First.Items[2].Bounds.Bottom + 5));
        }

        [Fact]
        public void EachViewPaintsItsIconsAtTheirSizeAndGreyWhenDisabled()
        {
            ImageList images = new ImageList();
            images.ImageSize = new Size(32, 32);
            Bitmap icon = new Bitmap(32, 32);
            using (Graphics g = Graphics.FromImage(icon))
                g.Clear(Color.Red);
            images.Images.Add(icon);
            m_Bar.ImageList = images;

            m_Bar.View = SbView.LargeIcon;
            // Each of the three items shows one red icon; the range runs from 30x30 to 32x32 red
            // pixels per icon.
            Assert.InRange(RedPixels(), 3 * 30 * 30, 3 * 32 * 32);
            m_Bar.View = SbView.SmallIcon;
            Assert.InRange(RedPixels(), 3 * 14 * 14, 3 * 16 * 16);
            m_Bar.View = SbView.List;
            Assert.Equal(0, RedPixels());
            m_Bar.View = SbView.SmallIcon;
            m_Bar.FlatStyle = SbFlatStyle.Flat;
            m_Bar.Enabled = false;
            // Disabled icons go through DrawImageDisabled, so no pixel passes the red test.
            Assert.Equal(0, RedPixels());
        }

        int RedPixels()
        {
            int count = 0;
            using (Bitmap bmp = m_Bar.PaintToBitmap())
            {
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        // Only strongly red pixels count, so borders, text and grey do not.
                        if (c.R > 200 && c.G < 60 && c.B < 60)
                            count++;
                    }
            }
            return count;
        }
    }
}

/*
 * Exercises the colour ramp, the ramp box, the ramp drop-down list, the pill drawing and the event
 * list by drawing into a bitmap and reading its pixels back. Paint calls a control's non-public
 * paint handler by reflection, so no window or message loop is involved. The list test follows the
 * order of added, vetoed and removed items through its events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace QuickMapping.Tests
{
    /// <summary>The ramp, pill and list helpers.</summary>
    public class ControlsTests
    {
        /// <summary>
        /// If no method matches the name, GetMethod returns null and the Invoke throws, failing the
        /// test.
        /// </summary>
        private static void Paint(Control control, string method, EventArgs args)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        [Fact]
        public void RampsInterpolateAndDraw()
        {
            // Black to (200, 100, 50) over 100 steps: step 50 is halfway, so each channel is
            // halved to (100, 50, 25) at full alpha, and step 101 lies past the end and gives
            // Transparent.
            ColorRamp ramp = new ColorRamp(Color.FromArgb(0, 0, 0), Color.FromArgb(200, 100, 50), 100);
            Assert.Equal(Color.FromArgb(255, 100, 50, 25), ramp.get_Color(50));
            Assert.Equal(Color.Transparent, ramp.get_Color(101));
            ramp.AddColor(25, Color.White);
            // After a white stop at 25, blend positions are steps over 100: 0, 25/100 = 0.25, and
            // 1.
            Assert.Equal(new[] { 0f, 0.25f, 1f }, ramp.Convert2ColorBlend().Positions);

            using (Bitmap bmp = new Bitmap(100, 10))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Red at 0 and blue at 100 across the 100-pixel width: the first column is near
                // red, the last near blue.
                ColorRampBox box = new ColorRampBox { TrackItems = new List<MACTracker> { new MACTracker(0, Color.Red), new MACTracker(100, Color.Blue) } };
                Paint(box, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 100, 10)));
                Assert.True(bmp.GetPixel(1, 5).R > 200 && bmp.GetPixel(98, 5).B > 200);

                g.Clear(Color.White);
                // With Size set, a clip from x 50 paints the middle of the whole ramp, so pixel 52
                // is about halfway between red and blue, not the pure red of a ramp restarted at
                // the clip edge.
                box = new ColorRampBox { Size = new Size(100, 10), TrackItems = box.TrackItems };
                Paint(box, "OnPaint", new PaintEventArgs(g, new Rectangle(50, 0, 50, 10)));
                Assert.True(bmp.GetPixel(52, 5).R < 180, "a partial repaint shows its part of the whole ramp");
                box.TrackItems = new List<MACTracker> { new MACTracker(0, Color.Red), new MACTracker(50, Color.Blue) };
                Paint(box, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 100, 10)));
                // With blue at 50, x 45 lies 90% of the way from red to blue.
                Color padded = bmp.GetPixel(45, 5);
                Assert.True(padded.G < 60 && padded.B > 150, "a ramp ending below 100 keeps its colours up to the end: " + padded);

                ColorRampDropDownList list = new ColorRampDropDownList();
                // Draws item 0 of a new list into the first 100 by 10 pixels; its colour near the
                // left edge is compared within 30 of red 186 and green 243, with blue above 150.
                Paint(list, "OnDrawItem", new DrawItemEventArgs(g, SystemFonts.DefaultFont, new Rectangle(0, 0, 100, 10), 0, DrawItemState.None));
                Color first = bmp.GetPixel(4, 5);
                Assert.True(Math.Abs(first.R - 186) < 30 && Math.Abs(first.G - 243) < 30 && first.B > 150, first.ToString());
            }
        }

        [Fact]
        public void PillsAreDrawnGlossy()
        {
            using (Bitmap bmp = new Bitmap(100, 20))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Pill in a mid blue: the corner pixel stays fully transparent, the top and bottom
                // shades differ, and blue still outweighs red at the bottom.
                DrawMACStyleHelper.DrawAquaPill(g, new RectangleF(0, 0, 100, 20), Color.FromArgb(24, 130, 198), Orientation.Horizontal);
                Assert.Equal(0, bmp.GetPixel(0, 0).A);
                Color top = bmp.GetPixel(50, 4), bottom = bmp.GetPixel(50, 17);
                Assert.Equal(255, top.A);
                Assert.NotEqual(top, bottom);
                Assert.True(bottom.B > bottom.R, "the pill keeps the blue of its colour");
            }
        }

        [Fact]
        public void ListRaisesEventsAndKeepsVetoedItems()
        {
            MACList<int> list = new MACList<int>();
            List<string> seen = new List<string>();
            list.ItemAddedEvent += (s, e) => seen.Add("added " + e.newItem);
            list.ItemRemovedEvent += (s, e) => seen.Add("removed");
            // The veto refuses to remove item 2. Trace: Add(1) gives [1]; Insert(0, 2) gives [2,
            // 1]; RemoveAt(0) is refused with no removed event; RemoveAt(1) removes 1; Add(3)
            // gives [2, 3]; Clear removes only 3, so one more removed event fires and [2] is left.
            list.BeforeRemoveEvent += (s, e) => e.canRemove = e._item != 2;
            list.Add(1);
            list.Insert(0, 2);
            list.RemoveAt(0);
            list.RemoveAt(1);
            Assert.Equal(new[] { 2 }, list.ToArray());
            list.Add(3);
            list.Clear();
            Assert.Equal(new[] { 2 }, list.ToArray());
            Assert.Equal(new[] { "added 1", "added 2", "removed", "added 3", "removed" }, seen.ToArray());
        }
    }
}

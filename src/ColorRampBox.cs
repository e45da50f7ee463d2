/*
 * Paints a horizontal gradient built from TrackItems: each item's Value, divided by 100, becomes a
 * blend position, and its TrackerColor becomes the color there. Empty stops are added at the open
 * ends so the blend always starts at 0 and ends at 1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace QuickMapping
{
    public class ColorRampBox : PictureBox
    {
        public ColorBlend Blend = new ColorBlend();
        public List<MACTracker> TrackItems;
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (!DesignMode)
            {
                // The brush spans the whole control, so a partial repaint shows its part of the
                // same gradient.
                LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, Color.Transparent, Color.Transparent, LinearGradientMode.Horizontal);
                // TrackItems must be set and non-empty; its first and last items are read as the
                // ends of the ramp.
                int itemCount = TrackItems.Count;
                float fromValue = TrackItems[0].Value / 100f;
                float toValue = TrackItems[TrackItems.Count - 1].Value / 100f;
                // Each open end adds two Color.Empty stops: values 20 and 80 give six stops at 0,
                // 0.1999, 0.2, 0.8, 0.8001 and 1, leaving the outer parts transparent.
                if (fromValue > 0f) itemCount += 2;
                if (toValue < 1f) itemCount += 2;
                Color[] cs = new Color[itemCount];
                float[] fs = new float[itemCount];
                if (fromValue > 0f)
                {
                    fs[0] = 0f; 
                    cs[0] = Color.Empty;
                    fs[1] = fromValue - 0.0001f;
                    cs[1] = Color.Empty;
                }
                if (toValue < 1f)
                {
                    fs[itemCount - 1] = 1f;
                    cs[itemCount - 1] = Color.Empty; 
                    fs[itemCount - 2] = toValue + 0.0001f;
                    cs[itemCount - 2] = Color.Empty;
                }
                for (int i = 0; i < TrackItems.Count; i++)
                {
                    fs[fromValue > 0f ? i + 2 : i] = TrackItems[i].Value / 100f;
                    cs[fromValue > 0f ? i + 2 : i] = TrackItems[i].TrackerColor;
                }
                Blend.Positions = fs;
                Blend.Colors = cs;
                // If the blend is rejected, the message is written to the console and the brush
                // keeps its transparent end colors.
                try
                {
                    brush.InterpolationColors = Blend;
                }
                catch (Exception e) 
                {
                    Console.WriteLine(e.Message);
                }   
                pe.Graphics.FillRectangle(brush, pe.ClipRectangle);
                brush.Dispose();
            }
        }
    }
}

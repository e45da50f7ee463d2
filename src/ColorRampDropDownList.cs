/*
 * A non-editable combo box whose items are ColorRamp objects drawn by the control itself: each
 * item is outlined, black when selected and white otherwise, then filled with its ramp's gradient.
 * The constructor adds a default five-stop ramp and selects it.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
namespace QuickMapping
{
    public class ColorRampDropDownList : ComboBox
    {
         public ColorRampDropDownList()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            // Stops at 0, 25, 50, 75 and 100, so Convert2ColorBlend spreads them at quarter steps.
            ColorRamp colorRamp = new ColorRamp(Color.FromArgb(186, 243, 211), Color.FromArgb(229, 9, 109), 100);
            colorRamp.AddColor(25, Color.FromArgb(133, 224, 181));
            colorRamp.AddColor(50, Color.FromArgb(27, 183, 206));
            colorRamp.AddColor(75, Color.FromArgb(217, 38, 155));
            this.Items.Add(colorRamp);
            this.SelectedIndex = 0;
        }
        
         protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (this.Items.Count == 0 || e.Index == -1) return;
            Rectangle itemBounds;
            Pen pen;
            if ((e.State & DrawItemState.Selected) != 0)
            {
                itemBounds = new Rectangle(3, e.Bounds.Y, e.Bounds.Width - 5, e.Bounds.Height - 2);
                pen = new Pen(Color.FromArgb(0, 0, 0));
                e.Graphics.DrawRectangle(pen, itemBounds);
            }
            else
            {
                itemBounds = new Rectangle(3, e.Bounds.Y, e.Bounds.Width - 5, e.Bounds.Height - 2);
                pen = new Pen(Color.FromArgb(255, 255, 255));
                e.Graphics.DrawRectangle(pen, itemBounds);
            }
            pen.Dispose();
            // Every item must be a ColorRamp; any other object makes this cast throw.
            ColorRamp colorRamp = (ColorRamp)this.Items[e.Index];

            LinearGradientBrush brush = new LinearGradientBrush(e.Bounds, colorRamp.fromColor, colorRamp.toColor, LinearGradientMode.Horizontal);
            try
            {
                // Convert2ColorBlend returns null for a ramp with fewer than two distinct stops;
                // if the assignment throws, the message is logged and the plain
                // fromColor-to-toColor gradient is drawn.
                brush.InterpolationColors = colorRamp.Convert2ColorBlend();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            itemBounds = new Rectangle(3, e.Bounds.Y, e.Bounds.Width - 5, e.Bounds.Height - 2);
            e.Graphics.FillRectangle(brush, itemBounds);
            brush.Dispose();
        }
    }
}

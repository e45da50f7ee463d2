/*
 * Paints pill-shaped gradient fills with GDI+. DrawAquaPill builds a five-stop blend from
 * ColorHelper mixes of the given colour and fills the whole pill. It then fills a pill inset by 3
 * pixels with a second blend that starts at white. DrawAquaPillSingleLayer does one fill with the
 * colour lightened step by step. Both pass their brush to FillPill, which forms the shape from two
 * end circles and a middle rectangle, and both dispose the brush afterwards.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;

namespace QuickMapping
{
    public sealed class DrawMACStyleHelper
    {

        /// <summary>
        /// Private constructor; the class only exposes static methods.
        /// </summary>
        private DrawMACStyleHelper() { }

        public static void DrawAquaPill(Graphics g, RectangleF drawRectF, Color drawColor, Orientation orientation)
        {

            ColorBlend drawColorBlend = new ColorBlend();

            Color drawColor1 = ColorHelper.OpacityMix(
                Color.White,
                ColorHelper.SoftLightMix(drawColor, Color.Black, 100),
                40);

            Color drawColor2 = ColorHelper.OpacityMix(
                Color.White,
                ColorHelper.SoftLightMix(drawColor, ColorHelper.CreateColorFromRGB(64, 64, 64), 100),
                20);

            Color drawColor3 = ColorHelper.SoftLightMix(
                drawColor,
                ColorHelper.CreateColorFromRGB(128, 128, 128),
                100);

            Color drawColor4 = ColorHelper.SoftLightMix(
                drawColor,
                ColorHelper.CreateColorFromRGB(192, 192, 192),
                100);

            Color drawColor5 = ColorHelper.OverlayMix(ColorHelper.SoftLightMix(drawColor, Color.White, 100), Color.White, 75);

            // Colours and positions must have equal counts, with positions starting at 0 and
            // ending at 1, or GDI+ rejects the blend.
            drawColorBlend.Colors = new Color[] { drawColor1, drawColor2, drawColor3, drawColor4, drawColor5 };
            drawColorBlend.Positions = new float[] { 0.0F, 0.25F, 0.50F, 0.75F, 1.0F };

            LinearGradientBrush drawBrush;

            // Horizontal pills get a top-to-bottom gradient and vertical ones a left-to-right one,
            // so shading runs across the short side. The end points lie one pixel past the
            // rectangle, and coordinates are cut to whole pixels.
            if (orientation == Orientation.Horizontal)
                drawBrush = new LinearGradientBrush(new Point((int)(drawRectF.Left), (int)(drawRectF.Top) - 1), new Point((int)(drawRectF.Left), (int)(drawRectF.Top) + (int)(drawRectF.Height) + 1), drawColor1, drawColor5);
            else
                drawBrush = new LinearGradientBrush(new Point((int)(drawRectF.Left) - 1, (int)(drawRectF.Top)), new Point((int)(drawRectF.Left) + (int)(drawRectF.Width) + 1, (int)(drawRectF.Top)), drawColor1, drawColor5);

            // InterpolationColors overrides the two end colours given to the constructor.
            drawBrush.InterpolationColors = drawColorBlend;
            FillPill(drawBrush, drawRectF, g);
            drawBrush.Dispose();

            // The highlight pass starts at pure white and drops the second stop, so white fades
            // out by the midpoint.
            drawColor1 = Color.White;
            drawColorBlend.Colors = new Color[] { drawColor1, drawColor3, drawColor4, drawColor5 };
            drawColorBlend.Positions = new float[] { 0.0F, 0.5F, 0.75F, 1.0F };

            if (orientation == Orientation.Horizontal)
                drawBrush = new LinearGradientBrush(new Point((int)(drawRectF.Left) + 1, (int)(drawRectF.Top)), new Point((int)(drawRectF.Left) + 1, (int)(drawRectF.Top) + (int)(drawRectF.Height) - 1), drawColor1, drawColor5);
            else
                drawBrush = new LinearGradientBrush(new Point((int)(drawRectF.Left), (int)(drawRectF.Top) + 1), new Point((int)(drawRectF.Left) + (int)(drawRectF.Width) - 1, (int)(drawRectF.Top) + 1), drawColor1, drawColor5);

            drawBrush.InterpolationColors = drawColorBlend;
            // Inflate by -3 shrinks each side by 3: a 100×20 pill at (0,0) becomes 94×14 at (3,3).
            FillPill(drawBrush, RectangleF.Inflate(drawRectF, -3, -3), g);
            drawBrush.Dispose();

        }

        public static void DrawAquaPillSingleLayer(Graphics g, RectangleF drawRectF, Color drawColor, Orientation orientation)
        {

            ColorBlend drawColorBlend = new ColorBlend();
            Color drawColor1 = drawColor;
            // Each ControlPaint.Light call lightens the previous colour, so the gradient fades
            // from drawColor towards lighter tones.
            Color drawColor2 = ControlPaint.Light(drawColor1);
            Color drawColor3 = ControlPaint.Light(drawColor2);
            Color drawColor4 = ControlPaint.Light(drawColor3);

            drawColorBlend.Colors = new Color[] { drawColor1, drawColor2, drawColor3, drawColor4 };
            drawColorBlend.Positions = new float[] { 0.0F, 0.25F, 0.65F, 1.0F };


            LinearGradientBrush drawBrush;
            if (orientation == Orientation.Horizontal)
                drawBrush = new LinearGradientBrush(new Point((int)(drawRectF.Left), (int)(drawRectF.Top)), new Point((int)(drawRectF.Left), (int)(drawRectF.Top) + (int)(drawRectF.Height)), drawColor1, drawColor4);
            else
                drawBrush = new LinearGradientBrush(new Point((int)(drawRectF.Left), (int)(drawRectF.Top)), new Point((int)(drawRectF.Left) + (int)(drawRectF.Width), (int)(drawRectF.Top)), drawColor1, drawColor4);

            drawBrush.InterpolationColors = drawColorBlend;
            FillPill(drawBrush, drawRectF, g);
            drawBrush.Dispose();

        }

        /// <summary>
        /// Picks the shape by aspect: wide, tall or square.
        /// </summary>
        public static void FillPill(Brush b, RectangleF rect, Graphics g)
        {
            if (rect.Width > rect.Height)
            {
                // HighQuality anti-aliases the curved ends; the mode is set to Default afterwards,
                // whatever it was before.
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.FillEllipse(
                    b,
                    new RectangleF(
                    rect.Left,
                    rect.Top,
                    rect.Height,
                    rect.Height)
                );
                // Example 100×20 at (0,0): circles 20 wide at x 0 and x 80, and a rectangle from x
                // 10 spanning 80, joining the two circle centres.
                g.FillEllipse(
                    b,
                    new RectangleF(
                    rect.Left + rect.Width - rect.Height,
                    rect.Top,
                    rect.Height,
                    rect.Height)
                );

                float middleWidth = rect.Width - rect.Height;
                float middleLeft = rect.Left + rect.Height / 2 - 0;
                g.FillRectangle(
                    b,
                    new RectangleF
                    (middleLeft, rect.Top, middleWidth, rect.Height)
                    );
                g.SmoothingMode = SmoothingMode.Default;
            }
            else if (rect.Width < rect.Height)
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.FillEllipse(
                    b,
                    new RectangleF(
                    rect.Left,
                    rect.Top,
                    rect.Width,
                    rect.Width)
                );
                g.FillEllipse(
                    b,
                    new RectangleF(
                    rect.Left,
                    rect.Top + rect.Height - rect.Width,
                    rect.Width,
                    rect.Width)
                );

                // The same construction turned upright: circles of diameter Width at top and
                // bottom, with a rectangle between their centres.
                float middleTop = rect.Top + rect.Width / 2 - 0;
                float middleHeight = rect.Height - rect.Width;
                g.FillRectangle(
                    b,
                    new RectangleF
                    (rect.Left, middleTop, rect.Width, middleHeight)
                    );
                g.SmoothingMode = SmoothingMode.Default;
            }
            else if (rect.Width == rect.Height)
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                // Equal sides give a single circle.
                g.FillEllipse(b, rect);
                g.SmoothingMode = SmoothingMode.Default;
            }
        }
    }
}

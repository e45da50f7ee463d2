/*
 * Mixes two colours channel by channel. SoftLightMix and OverlayMix build a blended colour from
 * base and blend, then lay it over the base through OpacityMix. OpacityMix uses integer weighting
 * and ends in CreateColorFromRGB, which clamps each channel to 0–255.
 */
using System;
using System.Drawing;

namespace QuickMapping
{
    /// <summary>
    /// Per-channel colour blending used by DrawMACStyleHelper. The last argument of each mix is
    /// the opacity of the blend colour in percent.
    /// </summary>
    public static class ColorHelper
    {
        public static Color CreateColorFromRGB(int red, int green, int blue)
        {
            return Color.FromArgb(Clamp(red), Clamp(green), Clamp(blue));
        }

        /// <summary>Lays blendColor over baseColor at the given opacity.</summary>
        public static Color OpacityMix(Color blendColor, Color baseColor, int opacity)
        {
            return CreateColorFromRGB(
                Opacity(blendColor.R, baseColor.R, opacity),
                Opacity(blendColor.G, baseColor.G, opacity),
                Opacity(blendColor.B, baseColor.B, opacity));
        }

        public static Color SoftLightMix(Color baseColor, Color blendColor, int opacity)
        {
            return OpacityMix(CreateColorFromRGB(
                SoftLight(baseColor.R, blendColor.R),
                SoftLight(baseColor.G, blendColor.G),
                SoftLight(baseColor.B, blendColor.B)), baseColor, opacity);
        }

        public static Color OverlayMix(Color baseColor, Color blendColor, int opacity)
        {
            return OpacityMix(CreateColorFromRGB(
                Overlay(baseColor.R, blendColor.R),
                Overlay(baseColor.G, blendColor.G),
                Overlay(baseColor.B, blendColor.B)), baseColor, opacity);
        }

        private static int Opacity(int blend, int baseValue, int opacity)
        {
            // Integer weighted average, truncated: blend 200, base 100, opacity 30 gives (6000 +
            // 7000) / 100 = 130; opacity 0 returns the base and 100 returns the blend.
            return (blend * opacity + baseValue * (100 - opacity)) / 100;
        }

        private static int SoftLight(int baseValue, int blend)
        {
            double b = baseValue / 255.0, s = blend / 255.0;
            // Works on 0–1 fractions: a blend under 0.5 pulls toward b squared (reached at s = 0),
            // and a blend above it pulls toward the square root of b (reached at s = 1).
            double r = s < 0.5 ? 2 * b * s + b * b * (1 - 2 * s) : 2 * b * (1 - s) + Math.Sqrt(b) * (2 * s - 1);
            return (int)Math.Round(r * 255);
        }

        private static int Overlay(int baseValue, int blend)
        {
            // A base under 128 multiplies, otherwise it screens: base 100 with blend 200 gives
            // 40000 / 255 = 156, and base 200 with blend 100 gives 255 - 17050 / 255 = 189.
            return baseValue < 128 ? 2 * baseValue * blend / 255 : 255 - 2 * (255 - baseValue) * (255 - blend) / 255;
        }

        private static int Clamp(int value)
        {
            return Math.Max(0, Math.Min(255, value));
        }
    }
}

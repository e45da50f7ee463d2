/*
 * Holds a color ramp as color stops keyed by integer positions: a dictionary maps each position to
 * its color, and a sorted copy of the keys is rebuilt after every add or remove, so the ends of
 * that array give Min, Max, fromColor and toColor. Convert2ColorBlend and ConvertFromColorBlend
 * translate to and from a GDI+ ColorBlend, get_Color interpolates between neighbouring stops, and
 * Reset with NextColor walks the stops in ascending order. A border-style enumeration is declared
 * alongside.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace QuickMapping
{
    public class ColorRamp
    {
        /// <summary>
        /// Sorted copy of the dictionary keys; null while the ramp has no stops.
        /// </summary>
        int[] keys;
        private Dictionary<int, Color> dic = new Dictionary<int, Color>();
        /// <summary>
        /// Cursor for NextColor; -1 means the next call yields the first stop.
        /// </summary>
        int keysIndex = -1;

        /// <summary>
        /// Puts color1 at 0 and color2 at size; a size of 0 would duplicate key 0 and make Add
        /// throw.
        /// </summary>
        public ColorRamp(Color color1,Color color2,int size)
        {
            dic.Add(0, color1);
            AddColor(size, color2);
       }

        public ColorRamp()
        {
        }

        public ColorBlend Convert2ColorBlend()
        {
            // One stop or none gives no span to normalize over, so null is returned.
            if (keys != null && Min() != Max())
            { 
            ColorBlend colorblend = new ColorBlend();
            float[] fs = new float[keys.Length];
            Color[] cs = new Color[keys.Length];
            for (int i = 0; i < keys.Length; i++)
            {
                // Keys 10, 20 and 30 map to positions 0, 0.5 and 1.
                fs[i] = (float)(keys[i] - Min()) / (Max() - Min()).Value;
                cs[i] = dic[keys[i]];
            }
            colorblend.Positions = fs;
            colorblend.Colors = cs;

            return colorblend;
            }
            return null;
        }

        public static ColorRamp ConvertFromColorBlend(ColorBlend Blend)
        {
            ColorRamp colorRamp = new ColorRamp();
            for (int i = 0; i < Blend.Positions.Length; i++)
            {
                try
                {
                    // Positions are scaled by 100 and truncated, so 0.257 becomes 25; a later
                    // position truncating to a key already taken throws here and is skipped.
                    colorRamp.dic.Add((int)(Blend.Positions[i] * 100), Blend.Colors[i]);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            colorRamp.keys = new int[colorRamp.dic.Count];
            colorRamp.dic.Keys.CopyTo(colorRamp.keys, 0);
            Array.Sort(colorRamp.keys);

            return colorRamp;
        }

        public void AddColor(int Pos, Color color)
        {
            dic.Add(Pos, color); keys = new int[dic.Count];
            dic.Keys.CopyTo(keys, 0);
            //Sort the keys...
            Array.Sort(keys);
        }

        public void RemoveColor(int Pos)
        {
            if (dic.Remove(Pos))
            {
                if (dic.Count > 0)
                {
                    keys = new int[dic.Count];
                    dic.Keys.CopyTo(keys, 0);
                    if (dic.Count > 1) Array.Sort(keys);
                }
                else keys = null;
            }
        }

        public int? Min()
        {
            if (keys != null) return keys[0];
            return null;
        }

        public int? Max()
        {
            if (keys != null) return keys[keys.Length - 1];
            return null;
        }
        public Color fromColor
        {
            get
            {
                if (keys != null) return dic[keys[0]];
                return Color.Transparent;
            }
        }

        public Color toColor
        {
            get
            {
                if (keys != null) return dic[keys[keys.Length - 1]];
                return Color.Transparent;
            }
        }

        public void Reset()
        {
            keysIndex = -1;
        }

        /// <summary>
        /// Advances before reading, so after Reset the first call returns the lowest stop; past the
        /// end, each call gives null and Transparent.
        /// </summary>
        public int? NextColor(out Color color)
        {
            keysIndex++;
            if (keys == null || keysIndex > keys.Length - 1)
            {
                color = Color.Transparent;
                return null;
            }
            else
            {
                color = dic[keys[keysIndex]];
                return keys[keysIndex];
            }

        }

        public int ItemCount
        {
            get { return dic.Count; }
        }

        /// <summary>
        /// Indexes past the end clamp to the last stop: keys 0, 50, 100 with index 5 give 100.
        /// </summary>
        public int get_ItemPos(int index)
        {
            if (index > keys.Length - 1)
            {
                return keys[keys.Length - 1];
            }
            return keys[index];
        }

        public void UpdateColor(int pos, Color color)
        {
            if (dic.ContainsKey(pos)) dic[pos] = color;
        }
        public Color get_Color(int index)
        {
            if (keys != null && index >= Min() && index <= Max())
            {
                // The first enclosing segment wins; an index equal to a shared stop lands on that
                // segment's far end, which yields the stop's own color.
                for (int i = 0; i < keys.Length - 1; i++)
                {
                    if (index >= keys[i] && index <= keys[i + 1])
                    {
                        int R = interpolationColor(keys[i], keys[i + 1], index, dic[keys[i]].R, dic[keys[i + 1]].R);
                        int G = interpolationColor(keys[i], keys[i + 1], index, dic[keys[i]].G, dic[keys[i + 1]].G);
                        int B = interpolationColor(keys[i], keys[i + 1], index, dic[keys[i]].B, dic[keys[i + 1]].B);
                        int A = interpolationColor(keys[i], keys[i + 1], index, dic[keys[i]].A, dic[keys[i + 1]].A);
                        return Color.FromArgb(A, R, G, B);
                    }
                }
                return Color.Transparent;
            }
            else return Color.Transparent;
        }

        private int interpolationColor(int pos1, int pos2, int index, byte a, byte b)
        {
            // Integer division truncates toward zero: 0 to 255 over 0..100 at index 25 gives
            // 255*25/100 = 63; 200 down to 100 at index 50 gives 200 - 50 = 150.
            int key = a; int off = (b - key) * (index - pos1) / (pos2 - pos1);
            return off + key;
        }
    }

    public enum MACBorderStyle
    {
        None = 0, Dashed = 1, Dotted = 2, Inset = 3, Outset = 4, Solid = 5, Adjust = 6, Bump = 7, Etched = 8, Flat = 9, Raised = 10, RaisedInner = 11, RaisedOuter = 12, Sunken = 13, SunkenInner = 14, SunkenOuter = 15
    }
}

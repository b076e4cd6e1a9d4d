/*
 * Paints gradient fills for a shape given by a bounding rectangle and points, through the graphics
 * wrapper held by Draw. DrawGradation turns a style value and two colours into colour stops on a
 * Gradation object and hands them to Gradation.Draw. The stops are either blended between the two
 * colours or taken from a fixed preset chosen by the second colour's number. DrawGradation2 paints
 * a two-colour blend itself as strips, diagonal bands, corner bands or nested rectangles. It sets
 * the clip to a polygon intersected with the current clip and passes the saved clip back to
 * ResetClip at the end. PolyOffset rotates and shifts a point array in place.
 */
namespace JalvoRia.ExcelCreator.Xlsx
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public partial class Draw
    {
        /// <summary>
        /// Bits 0x18 of style choose how stops are built: 8 or 0x10 blend color1 toward color2,
        /// 0x18 treats color2's ARGB integer as a preset number and leaves color1 unused, and 0
        /// adds no stops at all. Gradation.Draw runs in every case after the switch, so the stops
        /// must all be added before it.
        /// </summary>
        private void DrawGradation(Rectangle rc, Point[] pt, uint style, Color color1, Color color2)
        {
            Gradation gradation = new Gradation();
            // SetType receives the whole style value, including the bits tested below.
            gradation.SetType((int) style);
            // Any other bits of style are masked away here, so a style of 0x1B still takes the
            // preset branch because 0x1B & 0x18 is 0x18.
            uint num = style & 0x18;
            switch (num)
            {
                case 8:
                case 0x10:
                {
                    int num2 = color1.R;
                    int num3 = color1.G;
                    int num4 = color1.B;
                    // Only for 8 is color2 not used as a colour: its ARGB integer becomes a level
                    // that darkens or lightens color1. For 0x10, color2 is used as given.
                    if ((style & 0x18) == 8)
                    {
                        // Levels below 500 scale each channel of color1 by level/500, so 250
                        // halves it (R 200 becomes 100) and 0 gives black.
                        if (color2.ToArgb() < 500)
                        {
                            color2 = Color.FromArgb((num2 * color2.ToArgb()) / 500, (num3 * color2.ToArgb()) / 500, (num4 * color2.ToArgb()) / 500);
                        }
                        else
                        {
                            // Levels from 500 move each channel toward 255 by (level − 500)/500 of
                            // the gap. At 750 an R of 200 becomes 200 + 55·250/500 = 227, and at
                            // 1000 the result is white. Channels stay within the 0–255 that
                            // Color.FromArgb accepts for levels from 0 to 1000.
                            color2 = Color.FromArgb(num2 + (((0xff - num2) * (color2.ToArgb() - 500)) / 500), num3 + (((0xff - num3) * (color2.ToArgb() - 500)) / 500), num4 + (((0xff - num4) * (color2.ToArgb() - 500)) / 500));
                        }
                    }
                    // From here color2 holds the end colour for both 8 and 0x10.
                    int num5 = color2.R;
                    int num6 = color2.G;
                    int num7 = color2.B;
                    // Six stops are built at 0, 20, 40, 60, 80 and 100. The four inner ones mix
                    // color2 and color1 with weights of 10/90, 40/70, 70/40 and 90/10 percent.
                    gradation.Add(0, color1);
                    int num8 = 10;
                    int num9 = 0x5a;
                    // Each channel is the weighted sum truncated by integer division, then capped
                    // at the larger of the two end channels. The middle weights add up to 110%, so
                    // the cap matters there: with both R at 200, the 40 stop computes 80 + 140 =
                    // 220 and is cut back to 200. The cap also keeps every value at or below 255.
                    int num10 = ((num5 * num8) / 100) + ((num2 * num9) / 100);
                    if (num10 > Math.Max(num2, num5))
                    {
                        num10 = Math.Max(num2, num5);
                    }
                    int num11 = ((num6 * num8) / 100) + ((num3 * num9) / 100);
                    if (num11 > Math.Max(num3, num6))
                    {
                        num11 = Math.Max(num3, num6);
                    }
                    int num12 = ((num7 * num8) / 100) + ((num4 * num9) / 100);
                    if (num12 > Math.Max(num4, num7))
                    {
                        num12 = Math.Max(num4, num7);
                    }
                    gradation.Add(20, Color.FromArgb(num10, num11, num12));
                    // Same blend and cap as the 20 stop, with 40% of color2 and 70% of color1.
                    num8 = 40;
                    num9 = 0x46;
                    num10 = ((num5 * num8) / 100) + ((num2 * num9) / 100);
                    if (num10 > Math.Max(num2, num5))
                    {
                        num10 = Math.Max(num2, num5);
                    }
                    num11 = ((num6 * num8) / 100) + ((num3 * num9) / 100);
                    if (num11 > Math.Max(num3, num6))
                    {
                        num11 = Math.Max(num3, num6);
                    }
                    num12 = ((num7 * num8) / 100) + ((num4 * num9) / 100);
                    if (num12 > Math.Max(num4, num7))
                    {
                        num12 = Math.Max(num4, num7);
                    }
                    gradation.Add(40, Color.FromArgb(num10, num11, num12));
                    // Same again with 70% of color2 and 40% of color1, the second stop whose
                    // weights pass 100%.
                    num8 = 70;
                    num9 = 40;
                    num10 = ((num5 * num8) / 100) + ((num2 * num9) / 100);
                    if (num10 > Math.Max(num2, num5))
                    {
                        num10 = Math.Max(num2, num5);
                    }
                    num11 = ((num6 * num8) / 100) + ((num3 * num9) / 100);
                    if (num11 > Math.Max(num3, num6))
                    {
                        num11 = Math.Max(num3, num6);
                    }
                    num12 = ((num7 * num8) / 100) + ((num4 * num9) / 100);
                    if (num12 > Math.Max(num4, num7))
                    {
                        num12 = Math.Max(num4, num7);
                    }
                    gradation.Add(60, Color.FromArgb(num10, num11, num12));
                    // Last inner stop, weighted 90% toward color2; here the weights sum to 100, as
                    // at the 20 stop.
                    num8 = 0x5a;
                    num9 = 10;
                    num10 = ((num5 * num8) / 100) + ((num2 * num9) / 100);
                    if (num10 > Math.Max(num2, num5))
                    {
                        num10 = Math.Max(num2, num5);
                    }
                    num11 = ((num6 * num8) / 100) + ((num3 * num9) / 100);
                    if (num11 > Math.Max(num3, num6))
                    {
                        num11 = Math.Max(num3, num6);
                    }
                    num12 = ((num7 * num8) / 100) + ((num4 * num9) / 100);
                    if (num12 > Math.Max(num4, num7))
                    {
                        num12 = Math.Max(num4, num7);
                    }
                    gradation.Add(80, Color.FromArgb(num10, num11, num12));
                    // The final stop is color2 exactly, so the end colour is never capped or
                    // rounded.
                    gradation.Add(100, color2);
                    break;
                }
                // Here color2 carries a preset number rather than a colour, and each preset adds
                // its own fixed stops. A number that matches no case leaves the gradation with no
                // stops when Draw runs.
                case 0x18:
                    switch (((GradationType) color2.ToArgb()))
                    {
                        // Every preset starts at position 0 and ends at 100, with positions
                        // ascending in between. Many use the even 20-step grid, and the others
                        // place extra stops where the colour turns.
                        case GradationType.AfterGlow:
                            gradation.Add(0, Color.FromArgb(3, 0, 130));
                            gradation.Add(20, Color.FromArgb(0x45, 0, 0x8a));
                            gradation.Add(40, Color.FromArgb(0x7f, 0, 130));
                            gradation.Add(60, Color.FromArgb(0xae, 0, 0x6b));
                            gradation.Add(80, Color.FromArgb(0xe4, 0, 0x26));
                            gradation.Add(100, Color.FromArgb(0xff, 0x7f, 0));
                            break;

                        case GradationType.Sunset:
                            gradation.Add(0, Color.FromArgb(0, 0, 3));
                            gradation.Add(20, Color.FromArgb(1, 0, 0x40));
                            gradation.Add(40, Color.FromArgb(0x2a, 0, 0x40));
                            gradation.Add(60, Color.FromArgb(0x61, 0, 0x40));
                            gradation.Add(80, Color.FromArgb(180, 0x2b, 0x27));
                            gradation.Add(100, Color.FromArgb(0xfe, 0xbc, 0));
                            break;

                        case GradationType.Darkness:
                            gradation.Add(0, Color.FromArgb(0, 0, 2));
                            gradation.Add(20, Color.FromArgb(5, 9, 70));
                            gradation.Add(40, Color.FromArgb(10, 0x12, 140));
                            gradation.Add(60, Color.FromArgb(0x13, 0x18, 180));
                            gradation.Add(80, Color.FromArgb(0x4a, 14, 0xce));
                            gradation.Add(100, Color.FromArgb(0x8b, 60, 0x91));
                            break;

                        case GradationType.Cockcrow:
                            gradation.Add(0, Color.FromArgb(0x5e, 0x9e, 0xff));
                            gradation.Add(20, Color.FromArgb(0x72, 0xb0, 0xff));
                            gradation.Add(40, Color.FromArgb(0x86, 0xc2, 0xfe));
                            gradation.Add(60, Color.FromArgb(0xb0, 0xcf, 0xf1));
                            gradation.Add(80, Color.FromArgb(0xd8, 0xdd, 240));
                            gradation.Add(100, Color.FromArgb(0xfe, 0xfe, 0xf9));
                            break;

                        // Stops only two points apart, such as 54, 56 and 58, give a near-abrupt
                        // colour change inside the fill.
                        case GradationType.Horizon:
                            gradation.Add(0, Color.FromArgb(210, 0xe3, 0xef));
                            gradation.Add(7, Color.FromArgb(0x8a, 0xac, 0xc7));
                            gradation.Add(14, Color.FromArgb(0x76, 0x8f, 0xb9));
                            gradation.Add(20, Color.FromArgb(0x81, 0xa4, 0xc1));
                            gradation.Add(40, Color.FromArgb(0xd0, 0xde, 0xe8));
                            gradation.Add(0x36, Color.FromArgb(240, 0xe9, 0xe8));
                            gradation.Add(0x38, Color.FromArgb(0xa2, 110, 0x6c));
                            gradation.Add(0x3a, Color.FromArgb(0x81, 0x30, 0x2d));
                            gradation.Add(70, Color.FromArgb(0xc1, 0x56, 0x51));
                            gradation.Add(80, Color.FromArgb(210, 140, 0x87));
                            gradation.Add(0x5e, Color.FromArgb(0xea, 0xd7, 0xd1));
                            gradation.Add(100, Color.FromArgb(0x57, 0x28, 30));
                            break;

                        case GradationType.Desert:
                            gradation.Add(0, Color.FromArgb(0xfb, 0x9f, 0xc6));
                            gradation.Add(10, Color.FromArgb(250, 0xa7, 0x8d));
                            gradation.Add(20, Color.FromArgb(0xf8, 0xaf, 0x4a));
                            gradation.Add(40, Color.FromArgb(250, 0xc9, 0x97));
                            gradation.Add(0x3e, Color.FromArgb(0xfd, 230, 0xf1));
                            gradation.Add(0x3f, Color.FromArgb(0xfc, 0xc2, 0xdd));
                            gradation.Add(0x42, Color.FromArgb(0xf2, 0x48, 0x94));
                            gradation.Add(0x43, Color.FromArgb(0xc4, 8, 0x49));
                            gradation.Add(0x4b, Color.FromArgb(0xbc, 0x23, 0x67));
                            gradation.Add(80, Color.FromArgb(0xb5, 0x39, 0x80));
                            gradation.Add(90, Color.FromArgb(0xd9, 0x7c, 100));
                            gradation.Add(100, Color.FromArgb(0xf7, 0xaf, 0x49));
                            break;

                        case GradationType.Sea:
                            gradation.Add(0, Color.FromArgb(3, 0xd4, 0xa8));
                            gradation.Add(20, Color.FromArgb(0x1b, 0xd5, 0xd6));
                            gradation.Add(40, Color.FromArgb(0x16, 0xbe, 0xe1));
                            gradation.Add(60, Color.FromArgb(9, 0x9e, 0xe4));
                            gradation.Add(80, Color.FromArgb(0, 0x7c, 220));
                            gradation.Add(100, Color.FromArgb(0, 0x5c, 0xbf));
                            break;

                        case GradationType.Lull:
                            gradation.Add(0, Color.FromArgb(0xc9, 0xcc, 0xff));
                            gradation.Add(0x11, Color.FromArgb(0x99, 0xcc, 0xff));
                            gradation.Add(0x1b, Color.FromArgb(0x99, 0x66, 0xff));
                            gradation.Add(50, Color.FromArgb(0xb8, 0x85, 0xff));
                            gradation.Add(60, Color.FromArgb(0xcb, 0x98, 0xff));
                            gradation.Add(80, Color.FromArgb(0x9b, 0xc9, 0xff));
                            gradation.Add(100, Color.FromArgb(0xcb, 0xcc, 0xff));
                            break;

                        case GradationType.Blaze:
                            gradation.Add(0, Color.FromArgb(0xff, 0xf1, 0));
                            gradation.Add(20, Color.FromArgb(0xff, 0xba, 0));
                            gradation.Add(40, Color.FromArgb(0xff, 0x84, 0));
                            gradation.Add(60, Color.FromArgb(0xff, 0x30, 0));
                            gradation.Add(70, Color.FromArgb(0xf7, 3, 0));
                            gradation.Add(80, Color.FromArgb(190, 4, 2));
                            gradation.Add(100, Color.FromArgb(0x4e, 7, 7));
                            break;

                        case GradationType.Fog:
                            gradation.Add(0, Color.FromArgb(0x84, 0x88, 0xc4));
                            gradation.Add(20, Color.FromArgb(0x97, 0x9c, 210));
                            gradation.Add(40, Color.FromArgb(0xab, 0xb2, 0xe1));
                            gradation.Add(60, Color.FromArgb(190, 0xc6, 0xee));
                            gradation.Add(80, Color.FromArgb(0xd0, 0xda, 0xfc));
                            gradation.Add(90, Color.FromArgb(0xb7, 0xc6, 0xcd));
                            gradation.Add(100, Color.FromArgb(0x97, 0xac, 150));
                            break;

                        case GradationType.Moss:
                            gradation.Add(0, Color.FromArgb(0xdb, 0xe9, 0xcc));
                            gradation.Add(20, Color.FromArgb(0xc2, 0xd5, 0xa6));
                            gradation.Add(40, Color.FromArgb(0xa8, 0xc1, 0x80));
                            gradation.Add(60, Color.FromArgb(0x80, 0xa8, 0x5b));
                            gradation.Add(80, Color.FromArgb(0x48, 0x88, 0x35));
                            gradation.Add(100, Color.FromArgb(0x15, 0x6b, 0x13));
                            break;

                        case GradationType.Peacock:
                            gradation.Add(0, Color.FromArgb(0x30, 0x9b, 0xfc));
                            gradation.Add(10, Color.FromArgb(15, 0xbc, 0xdb));
                            gradation.Add(0x10, Color.FromArgb(2, 0xcb, 0xcc));
                            gradation.Add(30, Color.FromArgb(0x4d, 0xb2, 0xe5));
                            gradation.Add(40, Color.FromArgb(120, 0xa3, 0xf4));
                            gradation.Add(0x2f, Color.FromArgb(0x97, 0x98, 0xfd));
                            gradation.Add(0x38, Color.FromArgb(0x4f, 0x76, 180));
                            gradation.Add(60, Color.FromArgb(0x2e, 0x67, 0x92));
                            gradation.Add(70, Color.FromArgb(50, 0x33, 0xcc));
                            gradation.Add(80, Color.FromArgb(0x10, 0x6f, 0xfd));
                            gradation.Add(90, Color.FromArgb(6, 0x69, 0xc0));
                            gradation.Add(100, Color.FromArgb(0, 0x66, 0x99));
                            break;

                        case GradationType.Wheat:
                            gradation.Add(0, Color.FromArgb(0xfb, 0xe9, 200));
                            gradation.Add(0x12, Color.FromArgb(0xfd, 230, 0xef));
                            gradation.Add(0x21, Color.FromArgb(0xfa, 0xcb, 0x8e));
                            gradation.Add(50, Color.FromArgb(0xfa, 0xb5, 0x7d));
                            gradation.Add(60, Color.FromArgb(0xfa, 0xa9, 0x7d));
                            gradation.Add(80, Color.FromArgb(0xfb, 0xd0, 0x99));
                            gradation.Add(100, Color.FromArgb(0xfd, 230, 0xf1));
                            break;

                        case GradationType.Chamois:
                            gradation.Add(0, Color.FromArgb(0xfd, 0xee, 0xd1));
                            gradation.Add(40, Color.FromArgb(0xf6, 0xec, 0xd3));
                            gradation.Add(60, Color.FromArgb(240, 0xeb, 0xd4));
                            gradation.Add(100, Color.FromArgb(0xd5, 0xc9, 0xa7));
                            break;

                        case GradationType.Mahogany:
                            gradation.Add(0, Color.FromArgb(0xd5, 0xb0, 0x9b));
                            gradation.Add(20, Color.FromArgb(0xd4, 0xa4, 0x7b));
                            gradation.Add(40, Color.FromArgb(0xc7, 0x8a, 90));
                            gradation.Add(60, Color.FromArgb(0xb0, 0x66, 0x38));
                            gradation.Add(80, Color.FromArgb(0x8f, 0x48, 0x20));
                            gradation.Add(100, Color.FromArgb(0x66, 0x30, 0x12));
                            break;

                        case GradationType.Rainbow:
                            gradation.Add(0, Color.FromArgb(0xa2, 3, 0xad));
                            gradation.Add(10, Color.FromArgb(0x54, 14, 0xd4));
                            gradation.Add(0x16, Color.FromArgb(9, 0x23, 0xea));
                            gradation.Add(0x19, Color.FromArgb(13, 0x3e, 0xc1));
                            gradation.Add(40, Color.FromArgb(0x66, 0xb3, 0x2f));
                            gradation.Add(0x34, Color.FromArgb(0xfe, 0xfb, 0));
                            gradation.Add(60, Color.FromArgb(0xf7, 0xad, 9));
                            gradation.Add(70, Color.FromArgb(0xee, 0x47, 0x15));
                            gradation.Add(80, Color.FromArgb(0xea, 0x29, 0x40));
                            gradation.Add(90, Color.FromArgb(0xe4, 0x15, 0x69));
                            gradation.Add(100, Color.FromArgb(0xa6, 3, 170));
                            break;

                        case GradationType.Rainbow2:
                            gradation.Add(0, Color.FromArgb(0xff, 0x34, 0x95));
                            gradation.Add(20, Color.FromArgb(0xff, 0x5c, 0x45));
                            gradation.Add(40, Color.FromArgb(0xff, 0xc3, 0x13));
                            gradation.Add(50, Color.FromArgb(0xf9, 0xfd, 3));
                            gradation.Add(60, Color.FromArgb(0x93, 0xd9, 60));
                            gradation.Add(80, Color.FromArgb(12, 0x97, 0xa9));
                            gradation.Add(100, Color.FromArgb(50, 0x66, 0xfe));
                            break;

                        case GradationType.Gold:
                            gradation.Add(0, Color.FromArgb(230, 0xdb, 0xa9));
                            gradation.Add(10, Color.FromArgb(230, 0xd7, 0x8d));
                            gradation.Add(20, Color.FromArgb(0xd6, 0xc2, 0x6b));
                            gradation.Add(30, Color.FromArgb(0xc7, 0xac, 0x4d));
                            gradation.Add(40, Color.FromArgb(0xdd, 0xca, 120));
                            gradation.Add(0x2d, Color.FromArgb(0xe5, 0xd6, 0x89));
                            gradation.Add(50, Color.FromArgb(0xe1, 0xd0, 0x80));
                            gradation.Add(60, Color.FromArgb(0xd8, 0xc4, 110));
                            gradation.Add(70, Color.FromArgb(0xce, 0xc0, 0x5b));
                            gradation.Add(80, Color.FromArgb(0xca, 0xb1, 0x56));
                            gradation.Add(90, Color.FromArgb(0xd7, 0xc5, 0x7e));
                            gradation.Add(100, Color.FromArgb(0xe5, 0xda, 0xa8));
                            break;

                        case GradationType.Gold2:
                            gradation.Add(0, Color.FromArgb(0xf8, 0xe0, 0xa8));
                            gradation.Add(20, Color.FromArgb(0xbd, 0x93, 0x2b));
                            gradation.Add(40, Color.FromArgb(0xd9, 0xb8, 0x67));
                            gradation.Add(0x40, Color.FromArgb(0xf4, 0xda, 0x9f));
                            gradation.Add(0x44, Color.FromArgb(0xa1, 120, 0x20));
                            gradation.Add(70, Color.FromArgb(0x85, 0x61, 0x1a));
                            gradation.Add(80, Color.FromArgb(0x9e, 0x84, 0x43));
                            gradation.Add(100, Color.FromArgb(0xf8, 0xe1, 0xb5));
                            break;

                        // The two colours alternate at steps of 14 (0, 14, 28 … 84, then 100), so
                        // the fill repeats as stripes rather than one sweep. The last step is 16
                        // wide.
                        case GradationType.Bronze:
                            gradation.Add(0, Color.FromArgb(0x84, 0x57, 0));
                            gradation.Add(14, Color.FromArgb(0xfe, 0xa7, 0));
                            gradation.Add(0x1c, Color.FromArgb(0x84, 0x57, 0));
                            gradation.Add(0x2a, Color.FromArgb(0xfe, 0xa7, 0));
                            gradation.Add(0x38, Color.FromArgb(0x84, 0x57, 0));
                            gradation.Add(70, Color.FromArgb(0xfe, 0xa7, 0));
                            gradation.Add(0x54, Color.FromArgb(0x84, 0x57, 0));
                            gradation.Add(100, Color.FromArgb(0xfe, 0xa7, 0));
                            break;

                        // Dark stops at 16 and 76 sit two and four points from bright ones, which
                        // gives narrow sharp bands.
                        case GradationType.Chrome:
                            gradation.Add(0, Color.FromArgb(0xff, 0xff, 0xff));
                            gradation.Add(0x10, Color.FromArgb(0x20, 0x20, 0x20));
                            gradation.Add(0x12, Color.FromArgb(0xfe, 0xfe, 0xfe));
                            gradation.Add(0x2a, Color.FromArgb(100, 100, 100));
                            gradation.Add(0x41, Color.FromArgb(0xc9, 0xc9, 0xc9));
                            gradation.Add(0x4c, Color.FromArgb(0x20, 0x20, 0x20));
                            gradation.Add(80, Color.FromArgb(0xff, 0xff, 0xff));
                            gradation.Add(100, Color.FromArgb(0x83, 0x83, 0x83));
                            break;

                        case GradationType.Chrome2:
                            gradation.Add(0, Color.FromArgb(0xc8, 0xc8, 0xc8));
                            gradation.Add(20, Color.FromArgb(0x5f, 0x5f, 0x5f));
                            gradation.Add(40, Color.FromArgb(0xab, 0xab, 0xab));
                            gradation.Add(0x40, Color.FromArgb(0xf1, 0xf1, 0xf1));
                            gradation.Add(0x45, Color.FromArgb(0x6f, 0x6f, 0x6f));
                            gradation.Add(0x47, Color.FromArgb(0x2a, 0x2a, 0x2a));
                            gradation.Add(80, Color.FromArgb(0x70, 0x70, 0x70));
                            gradation.Add(100, Color.FromArgb(0xe9, 0xe9, 0xe9));
                            break;

                        case GradationType.Silver:
                            gradation.Add(0, Color.FromArgb(0xfc, 0xfc, 0xfc));
                            gradation.Add(0x20, Color.FromArgb(0x7d, 0x84, 150));
                            gradation.Add(0x2f, Color.FromArgb(0xe5, 0xe5, 0xe5));
                            gradation.Add(0x55, Color.FromArgb(0x7e, 0x85, 150));
                            gradation.Add(100, Color.FromArgb(0xe0, 0xe0, 0xe0));
                            break;

                        // Uses the same stop positions as Bronze, alternating between two blues.
                        case GradationType.Sapphire:
                            gradation.Add(0, Color.FromArgb(0, 1, 0x84));
                            gradation.Add(14, Color.FromArgb(0, 0x46, 0xfd));
                            gradation.Add(0x1c, Color.FromArgb(0, 1, 0x84));
                            gradation.Add(0x2a, Color.FromArgb(0, 0x46, 0xfd));
                            gradation.Add(0x38, Color.FromArgb(0, 1, 0x84));
                            gradation.Add(70, Color.FromArgb(0, 0x46, 0xfd));
                            gradation.Add(0x54, Color.FromArgb(0, 1, 0x84));
                            gradation.Add(100, Color.FromArgb(0, 0x46, 0xfd));
                            break;
                    }
                    break;
            }
            // Gradation.Draw receives this Draw instance with the rectangle and points; whatever
            // stops were added above are what it works from.
            gradation.Draw(this, rc, pt);
        }

        /// <summary>
        /// rc is read as edges, not size: Width and Height hold the right and bottom coordinates.
        /// Every rectangle built below follows the same left, top, right, bottom layout before
        /// being turned into a width and height for FillRectangle. per1 and per2 mark, as
        /// percentages of the span, where the blend from color1 to color2 starts and stops. type
        /// picks the band shape from 1 to 9; other values paint nothing but still set and reset the
        /// clip.
        /// </summary>
        public void DrawGradation2(Rectangle rc, Point[] pto, uint type, int per1, int per2, Color color1, Color color2)
        {
            // num is the band count: the shorter side times the percentage span, computed before
            // per1 and per2 are doubled or halved below. A zero result is raised to 1 so the step
            // division never divides by zero. For rc from (0,0) to (200,100) with per 0 to 100
            // this gives 100 bands.
            int num = (Math.Min(rc.Width - rc.X, rc.Height - rc.Y) * (per2 - per1)) / 100;
            if (num == 0)
            {
                num = 1;
            }
            int red = color1.R;
            int green = color1.G;
            int blue = color1.B;
            int num5 = color2.R;
            int num6 = color2.G;
            int num7 = color2.B;
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(pto);
            // The saved clip is intersected with the polygon, so painting stays inside both the
            // earlier clip and pto. The saved clip is passed back at the end of the method.
            System.Drawing.Region clip = this.graphics.Graphics.Clip;
            System.Drawing.Region region2 = new System.Drawing.Region(path);
            region2.Intersect(clip);
            this.graphics.SetClip(region2, CombineMode.Replace);
            // Types 3 and 4 run diagonal bands from a side edge to the top edge. Doubling makes
            // the last diagonal, from (0, 2h) to (2w, 0) at 100%, pass through the far corner (w,
            // h); the clip trims what lies outside.
            if ((type == 3) || (type == 4))
            {
                per1 *= 2;
                per2 *= 2;
            }
            // Type 9 insets from both sides at once, so halving lets 100% reach the centre from
            // each side.
            if (type == 9)
            {
                per1 /= 2;
                per2 /= 2;
            }
            // num11 and num13 are the start offsets from the left and top, and num12 and num14 are
            // the horizontal and vertical spans the blend covers. num15 is the band step in
            // pixels: the vertical span over the band count, at least 1. For 200 by 100 with per 0
            // to 100 these are 0, 200, 0, 100 and a step of 1.
            int width = rc.Width - rc.X;
            int height = rc.Height - rc.Y;
            int num11 = (width * per1) / 100;
            int num12 = ((width * per2) / 100) - num11;
            int num13 = (height * per1) / 100;
            int num14 = ((height * per2) / 100) - num13;
            int num15 = num14 / num;
            if (num15 < 1)
            {
                num15 = 1;
            }
            switch (type)
            {
                case 1:
                {
                    // Horizontal strips num15 high run down from the start offset. The colour at x
                    // is color1 + (color2 − color1)·x/num14 per channel, so with R going from 0 to
                    // 255 over 100 pixels, x 50 gives 127. The last strip stops one step short of
                    // color2. A zero span skips the loop and so never divides by it.
                    for (int x = 0; x < num14; x += num15)
                    {
                        SolidBrush brush = new SolidBrush(Color.FromArgb(red + (((num5 - red) * x) / num14), green + (((num6 - green) * x) / num14), blue + (((num7 - blue) * x) / num14)));
                        // Left, top, right, bottom layout: right is rc.Width and bottom is the top
                        // plus one step; the next line turns them into width and height.
                        Rectangle rectangle2 = new Rectangle(rc.X, rc.Y + num13 + x, rc.Width, (rc.Y + num13) + x + num15);
                        this.graphics.FillRectangle(brush, rectangle2.X, rectangle2.Y, rectangle2.Width - rectangle2.X, rectangle2.Height - rectangle2.Y);
                    }
                    break;
                }
                case 2:
                {
                    // Vertical strips across num12; the step still comes from num14 and num. For
                    // 200 by 100 with 100 bands the step is 1 pixel and 200 strips are drawn.
                    for (int x = 0; x < num12; x += num15)
                    {
                        SolidBrush brush2 = new SolidBrush(Color.FromArgb(red + (((num5 - red) * x) / num12), green + (((num6 - green) * x) / num12), blue + (((num7 - blue) * x) / num12)));
                        Rectangle rectangle3 = new Rectangle(rc.X + num11 + x, rc.Y, (rc.X + num11) + x + num15, rc.Height);
                        this.graphics.FillRectangle(brush2, rectangle3.X, rectangle3.Y, rectangle3.Width - rectangle3.X, rectangle3.Height - rectangle3.Y);
                    }
                    break;
                }
                case 3:
                {
                    // Each band is a quad between two diagonals running from the left edge at row
                    // num13 + x to the top edge at column num11 + num12·x/num14. With the doubled
                    // 200 by 100 spans of 400 and 200, the top-edge point moves two pixels for
                    // each pixel down the left edge.
                    for (int x = 0; x < num14; x += num15)
                    {
                        Point[] ptArray = new Point[4];
                        ptArray[0].X = rc.X;
                        ptArray[0].Y = (rc.Y + num13) + x;
                        ptArray[1].X = (rc.X + num11) + ((num12 * x) / num14);
                        ptArray[1].Y = rc.Y;
                        ptArray[2].X = (rc.X + num11) + ((num12 * (x + num15)) / num14);
                        ptArray[2].Y = rc.Y;
                        ptArray[3].X = rc.X;
                        ptArray[3].Y = ((rc.Y + num13) + x) + num15;
                        Color color = Color.FromArgb(red + (((num5 - red) * x) / num14), green + (((num6 - green) * x) / num14), blue + (((num7 - blue) * x) / num14));
                        // The quad is outlined and then filled in the same colour, so its edge
                        // lines are painted along with its interior.
                        this.graphics.DrawPolygon(new Pen(color), ptArray);
                        this.graphics.FillPolygon(new SolidBrush(color), ptArray);
                    }
                    break;
                }
                case 4:
                {
                    // Mirror of type 3: columns are measured leftward from the right edge
                    // rc.Width, so the bands fan out from the top-right corner instead of the
                    // top-left.
                    for (int x = 0; x < num14; x += num15)
                    {
                        Point[] ptArray2 = new Point[4];
                        ptArray2[0].X = rc.Width;
                        ptArray2[0].Y = (rc.Y + num13) + x;
                        ptArray2[1].X = rc.Width - (num11 + ((num12 * x) / num14));
                        ptArray2[1].Y = rc.Y;
                        ptArray2[2].X = rc.Width - (num11 + ((num12 * (x + num15)) / num14));
                        ptArray2[2].Y = rc.Y;
                        ptArray2[3].X = rc.Width;
                        ptArray2[3].Y = ((rc.Y + num13) + x) + num15;
                        Color color3 = Color.FromArgb(red + (((num5 - red) * x) / num14), green + (((num6 - green) * x) / num14), blue + (((num7 - blue) * x) / num14));
                        this.graphics.DrawPolygon(new Pen(color3), ptArray2);
                        this.graphics.FillPolygon(new SolidBrush(color3), ptArray2);
                    }
                    break;
                }
                case 5:
                {
                    // Each step paints an L. The first piece is horizontal, running from the left
                    // edge to the diagonal point on its row. The second is vertical, from the top
                    // edge down to that row and one diagonal step wide. Later Ls sit further from
                    // the top-left corner, so the bands nest around it.
                    for (int x = 0; x < num14; x += num15)
                    {
                        SolidBrush brush3 = new SolidBrush(Color.FromArgb(red + (((num5 - red) * x) / num14), green + (((num6 - green) * x) / num14), blue + (((num7 - blue) * x) / num14)));
                        Rectangle rectangle4 = new Rectangle(rc.X, (rc.Y + num13) + x, rc.X + num11 + ((num12 * x) / num14), ((rc.Y + num13) + x) + num15);
                        this.graphics.FillRectangle(brush3, rectangle4.X, rectangle4.Y, rectangle4.Width - rectangle4.X, rectangle4.Height - rectangle4.Y);
                        Rectangle rectangle5 = new Rectangle(rc.X + num11 + ((num12 * x) / num14), rc.Y, rc.X + num11 + ((num12 * (x + num15)) / num14), ((rc.Y + num13) + x) + num15);
                        this.graphics.FillRectangle(brush3, rectangle5.X, rectangle5.Y, rectangle5.Width - rectangle5.X, rectangle5.Height - rectangle5.Y);
                    }
                    break;
                }
                case 6:
                {
                    // Same L bands nested around the top-right corner, with columns measured
                    // leftward from rc.Width.
                    for (int x = 0; x < num14; x += num15)
                    {
                        SolidBrush brush8 = new SolidBrush(Color.FromArgb(red + (((num5 - red) * x) / num14), green + (((num6 - green) * x) / num14), blue + (((num7 - blue) * x) / num14)));
                        Rectangle rectangle12 = new Rectangle(rc.Width - (num11 + ((num12 * (x + num15)) / num14)), rc.Y, rc.Width - (num11 + ((num12 * x) / num14)), (rc.Y + num13) + x);
                        this.graphics.FillRectangle(brush8, rectangle12.X, rectangle12.Y, rectangle12.Width - rectangle12.X, rectangle12.Height - rectangle12.Y);
                        Rectangle rectangle13 = new Rectangle(rc.Width - (num11 + ((num12 * (x + num15)) / num14)), (rc.Y + num13) + x, rc.Width, ((rc.Y + num13) + x) + num15);
                        this.graphics.FillRectangle(brush8, rectangle13.X, rectangle13.Y, rectangle13.Width - rectangle13.X, rectangle13.Height - rectangle13.Y);
                    }
                    break;
                }
                case 7:
                {
                    // Same L bands around the bottom-right corner: rows are measured upward from
                    // rc.Height and columns leftward from rc.Width.
                    for (int x = 0; x < num14; x += num15)
                    {
                        SolidBrush brush4 = new SolidBrush(Color.FromArgb(red + (((num5 - red) * x) / num14), green + (((num6 - green) * x) / num14), blue + (((num7 - blue) * x) / num14)));
                        Rectangle rectangle6 = new Rectangle(rc.Width - (num11 + ((num12 * (x + num15)) / num14)), rc.Height - (num13 + x), rc.Width - (num11 + ((num12 * x) / num14)), rc.Height);
                        this.graphics.FillRectangle(brush4, rectangle6.X, rectangle6.Y, rectangle6.Width - rectangle6.X, rectangle6.Height - rectangle6.Y);
                        Rectangle rectangle7 = new Rectangle(rc.Width - (num11 + ((num12 * (x + num15)) / num14)), (rc.Height - (num13 + x)) - num15, rc.Width, rc.Height - (num13 + x));
                        this.graphics.FillRectangle(brush4, rectangle7.X, rectangle7.Y, rectangle7.Width - rectangle7.X, rectangle7.Height - rectangle7.Y);
                    }
                    break;
                }
                case 8:
                {
                    // Same L bands around the bottom-left corner: rows are measured upward from
                    // rc.Height and columns rightward from rc.X.
                    for (int x = 0; x < num14; x += num15)
                    {
                        SolidBrush brush5 = new SolidBrush(Color.FromArgb(red + (((num5 - red) * x) / num14), green + (((num6 - green) * x) / num14), blue + (((num7 - blue) * x) / num14)));
                        Rectangle rectangle8 = new Rectangle(rc.X, (rc.Height - (num13 + x)) - num15, rc.X + num11 + ((num12 * (x + num15)) / num14), rc.Height - (num13 + x));
                        this.graphics.FillRectangle(brush5, rectangle8.X, rectangle8.Y, rectangle8.Width - rectangle8.X, rectangle8.Height - rectangle8.Y);
                        Rectangle rectangle9 = new Rectangle(rc.X + num11 + ((num12 * x) / num14), rc.Height - (num13 + x), rc.X + num11 + ((num12 * (x + num15)) / num14), rc.Height);
                        this.graphics.FillRectangle(brush5, rectangle9.X, rectangle9.Y, rectangle9.Width - rectangle9.X, rectangle9.Height - rectangle9.Y);
                    }
                    break;
                }
                case 9:
                    // Nested rectangles, each inset on all four sides and painted over the last,
                    // so the colour moves toward the centre. The longer of the two spans drives
                    // the loop, keeping each step at most num15 pixels along it, and the shorter
                    // inset follows in proportion.
                    if (num14 > num12)
                    {
                        for (int x = 0; x < num14; x += num15)
                        {
                            SolidBrush brush6 = new SolidBrush(Color.FromArgb(red + (((num5 - red) * x) / num14), green + (((num6 - green) * x) / num14), blue + (((num7 - blue) * x) / num14)));
                            Rectangle rectangle10 = new Rectangle(rc.X + num11 + ((num12 * x) / num14), rc.Y + num13 + x, rc.Width - (num11 + ((num12 * x) / num14)), rc.Height - (num13 + x));
                            this.graphics.FillRectangle(brush6, rectangle10.X, rectangle10.Y, rectangle10.Width - rectangle10.X, rectangle10.Height - rectangle10.Y);
                        }
                    }
                    else
                    {
                        // The step is recomputed from the horizontal span. For rc (0,0) to
                        // (200,100) with per 0 to 100, halving gives num12 100 and num14 50, so
                        // this branch runs with step 100/100 = 1. The last rectangle, at x 99,
                        // spans 99 to 101 across and 49 to 51 down.
                        num15 = num12 / num;
                        if (num15 < 1)
                        {
                            num15 = 1;
                        }
                        for (int x = 0; x < num12; x += num15)
                        {
                            SolidBrush brush7 = new SolidBrush(Color.FromArgb(red + (((num5 - red) * x) / num12), green + (((num6 - green) * x) / num12), blue + (((num7 - blue) * x) / num12)));
                            Rectangle rectangle11 = new Rectangle(rc.X + (num11 + x), rc.Y + (num13 + ((num14 * x) / num12)), rc.Width - (num11 + x), rc.Height - (num13 + ((num14 * x) / num12)));
                            this.graphics.FillRectangle(brush7, rectangle11.X, rectangle11.Y, rectangle11.Width - rectangle11.X, rectangle11.Height - rectangle11.Y);
                        }
                    }
                    break;
            }
            // Runs after every type, including values matching no case, passing the saved clip
            // back with Replace.
            this.graphics.ResetClip(clip, CombineMode.Replace);
        }

        /// <summary>
        /// Rotates the first count points of pt about the origin and then shifts them by offsetX
        /// and offsetY, writing back into the same array. count must not exceed pt.Length. An angle
        /// of 0 skips the rotation, so the points are only shifted.
        /// </summary>
        internal void PolyOffset(int offsetX, int offsetY, int angle, Point[] pt, int count)
        {
            // a is angle times 2·dblPai/360; it is added to each point's own angle and read as
            // radians by Cos and Sin.
            double a = ((angle * 2) * this.dblPai) / 360.0;
            for (int i = 0; i < count; i++)
            {
                if (angle != 0)
                {
                    // When X is 0 the slope Y/X cannot be computed, so this very large slope
                    // stands in for it. The angle below is taken from Y and X directly, so a point
                    // with X 0 lies on the vertical axis, above or below the origin.
                    double num3 = 10000000000.0;
                    if (pt[i].X != 0)
                    {
                        num3 = pt[i].Y / ((double) pt[i].X);
                    }
                    // Atan2 of Y and X gives the point's own angle in the right quadrant, which is
                    // then turned by a.
                    num3 = Math.Atan2(pt[i].Y, pt[i].X) + a;
                    // num4 is the distance from the origin. The squares are summed in int, so
                    // coordinates within ±32767 keep the sum in range.
                    double num4 = Math.Sqrt((pt[i].X * pt[i].X) + (pt[i].Y * pt[i].Y));
                    // The casts truncate toward zero. If a is a quarter turn, (3, 4) comes out
                    // near (−4, 3), but a result such as 2.9999999 becomes 2, not 3.
                    pt[i].X = (int) (Math.Cos(num3) * num4);
                    pt[i].Y = (int) (Math.Sin(num3) * num4);
                }
                // The shift comes after the rotation, so points turn about the origin, not about
                // the offset point.
                pt[i].X += offsetX;
                pt[i].Y += offsetY;
            }
        }
    }
}

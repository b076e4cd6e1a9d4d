/*
 * Geometry and paint helpers for the Draw class. They turn polylines, elliptical arcs and rounded
 * rectangles into point arrays, measure the direction of a segment, scale stored sizes to device
 * dots, build fill brushes and bitmaps from numbered pattern resources, and draw styled straight
 * lines. GetRadian gives each segment's direction as a value built on pai360, and MakePolyPoint
 * and LineOut2 both rely on it. LineOut2 draws each dash as a polygon with a solid brush from
 * GetPattern, and recurses once for double lines. Colours are palette indexes for xls files and
 * otherwise integers with red in the low byte; all methods read shared class state such as dblPai,
 * dpiX, zoom, excelFileType, document and graphics.
 */
#pragma warning disable 1591

using System;

namespace JalvoRia.ExcelCreator.Xlsx
{
    /// <summary>
    /// 描画処理
    /// </summary>
    public partial class Draw
    {
        //--------------------------------------------------
        // 点を配列に格納
        //--------------------------------------------------
        internal System.Drawing.Point[] MakePolyPoint(
            System.Drawing.Point[] pt,
            ref int count,
            bool flg,
            int off,
            bool edge)
        {
            // Returns the polyline pt[0..count-1] moved sideways by off, with flg choosing the
            // side; count is read as the input length and overwritten with the number of points
            // produced. When the first and last points coincide the figure is treated as closed
            // and its ends are joined around the wrap; otherwise each open end is pushed straight
            // out from its own segment. With edge false, very sharp corners on one side are cut
            // with two points instead of one long spike.
            System.Drawing.Point[] patPt;
            // With no offset the result is just a copy of the first count points, and count is
            // left unchanged.
            if (off == 0)
            {
                patPt = new System.Drawing.Point[count];
                for (int d = 0; d < count; d++)
                {
                    patPt[d] = pt[d];
                }
                return patPt;
            }

            //エリア(+線幅)に十分なパターンを設置
            patPt = new System.Drawing.Point[count * 2];

            //(180 / 360)度
            double pai360 = (180d * this.dblPai / 360);

            // a and b start as the incoming and outgoing directions at a vertex and end as the
            // half corner angle and the base direction; pa1 records the turn side and keeps its
            // previous value whenever pa2 skips the mirror step.
            double a=0;
            double b=0;
            bool pa1 = false;
            bool pa2 = false;
            // z_x is the write index into patPt; it advances once per vertex in the loop header
            // and once more inside the loop when a corner is cut.
            int z_x = 0;
            // j runs from -1 to count - 2, so pt[j + 1] visits every vertex; j = -1 handles the
            // first vertex and j = count - 2 the last.
            for (int j = -1; j < count - 1; j++, z_x++)
            {
                pa2 = false;
                // px receives the previous, current and next vertex so GetRadian can read the two
                // segments that meet at the current one.
                System.Drawing.Point[] px=new System.Drawing.Point[3];
                // For a closed figure the first vertex takes pt[count - 2] as its previous point,
                // because pt[count - 1] repeats pt[0]; an open figure needs only the first
                // segment's direction.
                if (j < 0)
                {
                    //始点
                    if (pt[0].X == pt[count - 1].X &&
                        pt[0].Y == pt[count - 1].Y)
                    {
                        //終点と始点が同じ位置の場合
                        px[0].X=pt[count-2].X;
                        px[0].Y=pt[count-2].Y;
                        px[1].X=pt[0].X;
                        px[1].Y=pt[0].Y;
                        px[2].X=pt[1].X;
                        px[2].Y=pt[1].Y;
                    }
                    else
                    {
                        //終点と始点が異なる場合
                        b=GetRadian(pt,0);
                        // Setting the half angle to pai360 places the offset point square to the
                        // first segment, at distance c of about off.
                        a=pai360;
                        pa2 = true;
                    }
                }
                else if (j < count-2)
                {
                    //中間始点
                    px[0].X=pt[j].X;
                    px[0].Y=pt[j].Y;
                    px[1].X=pt[j+1].X;
                    px[1].Y=pt[j+1].Y;
                    px[2].X=pt[j+2].X;
                    px[2].Y=pt[j+2].Y;
                }
                else
                {
                    //終点
                    if (pt[0].X == pt[count - 1].X &&
                        pt[0].Y == pt[count - 1].Y)
                    {
                        //終点と始点が同じ位置の場合
                        px[0].X=pt[count-2].X;
                        // The closing vertex of a closed figure takes pt[1] as its next point, so
                        // it gets the same corner as the first vertex.
                        px[0].Y=pt[count-2].Y;
                        px[1].X=pt[count-1].X;
                        px[1].Y=pt[count-1].Y;
                        px[2].X=pt[1].X;
                        px[2].Y=pt[1].Y;
                    }
                    else
                    {
                        //終点と始点が異なる場合
                        b=GetRadian(pt,j);
                        // With j = count - 2 this is the direction of the last segment, pt[count -
                        // 2] to pt[count - 1].
                        a=pai360;
                        pa2 = true;
                    }
                }
                // Inner vertices and closed ends measure the corner from the three points in px;
                // open ends already set a and b above and skip this.
                if (!pa2)
                {
                    //三点から鏡像角度を算出する
                    a = GetRadian(px, 0);
                    b = GetRadian(px, 1);
                    // The first sub-branch covers b lying within a half turn (pai360 * 2) below a,
                    // in the upper case, or above a, in the lower case; it turns a into a half
                    // turn minus the turn from a to b. Example: a = 0, b = pai360 takes the lower
                    // case, a becomes pai360 * 2 - pai360 + 0 = pai360 and pa1 is false. The other
                    // sub-branches handle the opposite turn, also rewrite b, and set pa1 the other
                    // way.
                    if (a > pai360 * 2)
                    {
                        if ((b <= a) &&
                            (b >= (a - (pai360 * 2))))
                        {
                            a = pai360 * 2 + b - a;
                            pa1 = true;
                        }
                        else
                        {
                            b = ((b > a) ? a + (pai360 * 2) : a - (pai360 * 2)) - b;
                            pa1 = false;
                        }
                    }
                    else
                    {
                        if ((b >= a) && (b <= a + (pai360 * 2)))
                        {
                            a = pai360 * 2 - b + a;
                            pa1 = false;
                        }
                        else
                        {
                            b = (((b < a) ? a + (pai360 * 4) : b) - (pai360 * 2)) - a;
                            pa1 = true;
                        }
                    }
                    // Halving gives the angle between each segment and the corner's bisector; in
                    // the example above a becomes pai360 / 2.
                    a /= 2;
                }
                // c is the distance from the vertex to the offset point that keeps both adjoining
                // edges off away. For a right-angle corner the half angle is pai360 / 2, so with
                // off = 10, c = 10 / sin(pai360 / 2) + 0.5, about 14.6. When a is 0, c is 0 and
                // the point falls on the vertex, which also avoids dividing by a zero sine.
                double c = (a != 0) ? (Math.Abs(off / Math.Sin(a))) + 0.5 : 0;
                // pa3 is the direction from the vertex to the offset point: it starts from b, adds
                // or subtracts the half angle, and adds a half turn in two of the four cases, so
                // flg picks the side while pa1 accounts for the turn direction.
                double pa3 = b + ((!flg) ? ((!pa1) ? ((pai360 * 2) + a) : -a) : ((!pa1) ? a : ((pai360 * 2) - a)));

                // With edge false, a corner whose c is more than six times off, on the side
                // selected by flg and pa1, is cut with two points instead of one point c away; for
                // example, off = 5 cuts any such corner whose c is over 30.
                if ((!edge) &&
                    (c > (off * 6)) &&
                    ((flg && pa1) || (!flg && !pa1)))
                {
                    if (flg)
                    {
                        pa3 = pai360;
                    }
                    else
                    {
                        pa3 = -pai360;
                    }
                    // First point: from the vertex, f along the incoming segment's direction
                    // (GetRadian(pt, j) points toward pt[j + 1]), then off along a + pa3.
                    int f = off;
                    a = GetRadian(pt, j);
                    patPt[z_x].X = (int)(Math.Cos(a) * f + Math.Cos(a + pa3) * off) + pt[j + 1].X;
                    patPt[z_x].Y = (int)(Math.Sin(a) * f + Math.Sin(a + pa3) * off) + pt[j + 1].Y;
                    z_x++;
                    // Second point: a + pai360 * 2 reverses the outgoing direction, so this point
                    // lies f back against the outgoing segment and is shifted off along a + pa3;
                    // z_x was advanced first so both points are kept.
                    a = GetRadian(pt, j + 1);
                    patPt[z_x].X = (int)(Math.Cos(a + pai360 * 2) * f + Math.Cos(a + pa3) * off) + pt[j + 1].X;
                    patPt[z_x].Y = (int)(Math.Sin(a + pai360 * 2) * f + Math.Sin(a + pa3) * off) + pt[j + 1].Y;
                }
                else
                {
                    // Normal case: one point at distance c from the vertex pt[j + 1] in direction
                    // pa3, with the int casts truncating toward zero.
                    patPt[z_x].X = (int)(Math.Cos(pa3) * c) + pt[j + 1].X;
                    patPt[z_x].Y = (int)(Math.Sin(pa3) * c) + pt[j + 1].Y;
                }
            }
            // z_x now counts every point written, which exceeds the input count by one for each
            // cut corner.
            count = z_x;

            return patPt;
        }

        //--------------------------------------------------
        // 円弧を配列に格納
        //--------------------------------------------------
        internal void MakeCircleArc(
            System.Drawing.Point[] pt,
            System.Drawing.Rectangle rc,
            ref int pcnt,
            int angleS,
            int angleE)
        {
            // Writes points of the ellipse inside rc into pt, from angleS to angleE degrees
            // inclusive, and returns the number written through pcnt; pt must already be long
            // enough, because nothing here checks its length.
            pcnt = 0;
            // rc is read as two corners, X/Y and Width/Height, as in MakeRoundRect, so cx and cy
            // are half extents; Math.Abs, Min and Max let the corners come in either order.
            int cx = Math.Abs(rc.Width - rc.X) / 2;
            int cy = Math.Abs(rc.Height - rc.Y) / 2;
            int c = Math.Max(cx, cy);
            // The step is 5 degrees, or 10 when the larger half extent c is 90 or less; for
            // example, angleS = 0, angleE = 90 and c = 50 give 0, 10, ..., 90, so pcnt ends at 10.
            int cntUnit = 5;
            if (c <= 90)
            {
                cntUnit = 10; //小さい場合は10度ずつ
            }
            for (int i = angleS;
                i <= angleE;
                i += cntUnit, pcnt++)
            {
                // The angle is reduced modulo 360 so that 360, 450 and so on also hit the exact
                // cases; a negative i keeps its sign under % and falls to the default case.
                int angle = i % 360;
                double gamen;

                //90度ごとの特殊ポイント
                switch (angle)
                {
                    // Multiples of 90 degrees use exact edge coordinates, free of Cos/Sin
                    // rounding: 0 is the larger X at mid height, 90 the larger Y, 180 the smaller
                    // X and 270 the smaller Y.
                    case 0:
                        pt[pcnt] =
                            new System.Drawing.Point(Math.Max(rc.Width, rc.X),
                                                     Math.Min(rc.Y, rc.Height) + cy);
                        break;

                    case 90:
                        pt[pcnt] =
                            new System.Drawing.Point(Math.Min(rc.X, rc.Width) + cx,
                                                     Math.Max(rc.Height, rc.Y));
                        break;

                    case 180:
                        pt[pcnt] =
                            new System.Drawing.Point(Math.Min(rc.X, rc.Width),
                                                     Math.Min(rc.Y, rc.Height) + cy);
                        break;

                    case 270:
                        pt[pcnt] =
                            new System.Drawing.Point(Math.Min(rc.X, rc.Width) + cx,
                                                     Math.Min(rc.Y, rc.Height));
                        break;

                    default:
                        // Other angles convert i degrees through dblPai into the angle for
                        // Cos/Sin, scale by the half extents and add the centre; the int cast
                        // truncates toward zero.
                        gamen = i * 2 * this.dblPai / 360;
                        pt[pcnt] =
                            new System.Drawing.Point(((int)(Math.Cos(gamen) * cx)
                                                      + Math.Min(rc.X, rc.Width)
                                                      + cx),
                                                     ((int)(Math.Sin(gamen) * cy)
                                                      + Math.Min(rc.Y, rc.Height)
                                                      + cy));
                        break;
                }
            }
        }

        //--------------------------------------------------
        // 角丸四角を配列に格納
        //--------------------------------------------------
        internal System.Drawing.Point[] MakeRoundRect(
            System.Drawing.Rectangle rc,
            int r,
            ref int pcnt)
        {
            // Builds a closed outline of rc with corners of radius r and returns it, with its
            // length also stored in pcnt; rc is read as corners X/Y and Width/Height. Points run
            // from the top of the left edge across the top edge and down the right, then along the
            // bottom and up the left. Each straight edge adds its two end points and each corner
            // arc the points strictly between them. For r = 20 each arc adds 8 points, giving 40
            // points plus a closing copy of the first, 41 in all.
            System.Collections.Generic.List<System.Drawing.Point> _arrlst =
                new System.Collections.Generic.List<System.Drawing.Point>();
            //ヒットポイント数
            //   1  2
            // 8      3
            // 7      4
            //   6  5
            pcnt = 0;
            // 角の丸みがデカイので、間隔を少なめで設定
            int cntUnit = 5; //5度ずつ
            // A radius of 90 or less uses 10 degree steps; larger radii use 5 degree steps.
            if (r <= 90)
            {
                cntUnit = 10; //小さい場合は10度ずつ
            }
            //１：最初の頂点
            System.Drawing.Point p = new System.Drawing.Point(rc.X, rc.Y + r);
            _arrlst.Add(p);
            pcnt++;
            //２：内部ポイント１
            for (int i = 0 + 180 + cntUnit;
                i < 90 + 180;
                i += cntUnit)
            {
                // The top-left arc has its centre at (X + r, Y + r) and runs from 180 + cntUnit up
                // to, but not including, 270 degrees, since both ends are the straight-edge points
                // added around it.
                double gamen = i * 2 * this.dblPai / 360;
                p = new System.Drawing.Point((int)(Math.Cos(gamen) * r) + rc.X + r,
                                             (int)(Math.Sin(gamen) * r) + rc.Y + r);
                _arrlst.Add(p);
                pcnt++;
            }
            //3：ユニセリフ左上
            p = new System.Drawing.Point(rc.X + r, rc.Y);
            _arrlst.Add(p);
            pcnt++;
            // The top edge ends where the top-right arc begins; Width is the right coordinate
            // here, not a size.
            p = new System.Drawing.Point(rc.Width - r, rc.Y);
            _arrlst.Add(p);
            pcnt++;
            //４：内部ポイント２
            for (int i = 0 + 270 + cntUnit;
                i < 90 + 270;
                i += cntUnit)
            {
                // The top-right arc has its centre at (Width - r, Y + r) and covers angles from
                // 270 + cntUnit up to below 360.
                double gamen = i * 2 * this.dblPai / 360;
                p = new System.Drawing.Point((int)(Math.Cos(gamen) * r) + rc.Width - r,
                                             (int)(Math.Sin(gamen) * r) + rc.Y + r);
                _arrlst.Add(p);
                pcnt++;
            }
            //ユナセリフ右上
            p = new System.Drawing.Point(rc.Width, rc.Y + r);
            _arrlst.Add(p);
            pcnt++;
            p = new System.Drawing.Point(rc.Width, rc.Height - r);
            _arrlst.Add(p);
            pcnt++;
            //５：内部ポイント３
            for (int i = 0 + cntUnit;
                i < 90;
                i += cntUnit)
            {
                // The bottom-right arc has its centre at (Width - r, Height - r) and covers angles
                // from cntUnit up to below 90.
                double gamen = i * 2 * this.dblPai / 360;
                p = new System.Drawing.Point((int)(Math.Cos(gamen) * r) + rc.Width - r,
                                             (int)(Math.Sin(gamen) * r) + rc.Height - r);
                _arrlst.Add(p);
                pcnt++;
            }
            //ユナセリフ右下
            p = new System.Drawing.Point(rc.Width - r, rc.Height);
            _arrlst.Add(p);
            pcnt++;
            p = new System.Drawing.Point(rc.X + r, rc.Height);
            _arrlst.Add(p);
            pcnt++;
            //６：内部ポイント４
            for (int i = 0 + 90 + cntUnit;
                i < 180;
                i += cntUnit)
            {
                double gamen = i * 2 * this.dblPai / 360;
                // The bottom-left arc has its centre at (X + r, Height - r) and covers angles from
                // 90 + cntUnit up to below 180.
                p = new System.Drawing.Point((int)(Math.Cos(gamen) * r) + rc.X + r,
                                             (int)(Math.Sin(gamen) * r) + rc.Height - r);
                _arrlst.Add(p);
                pcnt++;
            }
            //７：ユナセリフ左下
            p = new System.Drawing.Point(rc.X, rc.Height - r);
            _arrlst.Add(p);
            pcnt++;
            //８：最初の頂点
            System.Drawing.Point p1 = _arrlst[0];
            // The outline is closed by repeating the first point unless the last point already
            // equals it, which happens when Height - r equals Y + r.
            System.Drawing.Point p2 = _arrlst[pcnt - 1];
            if ((p1.X != p2.X) ||
                (p1.Y != p2.Y))
            {
                _arrlst.Add(p1);
                pcnt++;
            }
            // Copies the list into the returned array, whose length always equals pcnt.
            System.Drawing.Point[] pArray = new System.Drawing.Point[_arrlst.Count];
            for (int i = 0;
                i < _arrlst.Count;
                i++)
            {
                pArray[i] = _arrlst[i];
            }
            return pArray;
        }

        //--------------------------------------------------
        // 円弧を配列に格納
        //--------------------------------------------------
        internal void MakeCircleArc(
            System.Drawing.Point[] pt,
            System.Drawing.Rectangle rc,
            int cnt,
            int angleS,
            int angleE)
        {
            // Computes the same points as the overload that takes ref int pcnt, but cnt is a
            // by-value copy reset to zero here, so no count reaches the caller; the caller must
            // work out from angleS, angleE and the step how many entries of pt were filled.
            cnt = 0;
            int cx = Math.Abs(rc.Width - rc.X) / 2;
            int cy = Math.Abs(rc.Height - rc.Y) / 2;
            int c = Math.Max(cx, cy);
            int cntUnit = 5;
            if (c <= 90)
            {
                cntUnit = 10; //小さい場合は10度ずつ
            }
            for (int i = angleS;
                i <= angleE;
                i += cntUnit, cnt++)
            {
                int angle = i % 360;
                double gamen;
                //90度ごとの特殊ポイント
                switch (angle)
                {
                    case 0:
                        pt[cnt] =
                            new System.Drawing.Point(Math.Max(rc.Width, rc.X),
                                                     Math.Min(rc.Y, rc.Height) + cy);
                        break;

                    case 90:
                        pt[cnt] =
                            new System.Drawing.Point(Math.Min(rc.X, rc.Width) + cx,
                                                     Math.Max(rc.Height, rc.Y));
                        break;

                    case 180:
                        pt[cnt] =
                            new System.Drawing.Point(Math.Min(rc.X, rc.Width),
                                                     Math.Min(rc.Y, rc.Height) + cy);
                        break;

                    case 270:
                        pt[cnt] =
                            new System.Drawing.Point(Math.Min(rc.X, rc.Width) + cx,
                                                     Math.Min(rc.Y, rc.Height));
                        break;

                    default:
                        gamen = i * 2 * this.dblPai / 360;
                        pt[cnt] =
                            new System.Drawing.Point(((int)(Math.Cos(gamen) * cx)
                                                      + Math.Min(rc.X, rc.Width)
                                                      + cx),
                                                     ((int)(Math.Sin(gamen) * cy)
                                                      + Math.Min(rc.Y, rc.Height)
                                                      + cy));
                        break;
                }
            }
        }

        //--------------------------------------------------
        //  点から、２線の交わる角度取得
        //--------------------------------------------------
        internal double GetRadian(System.Drawing.Point[] pt,
                                  int index)
        {
            //(180 / 360)度
            double pai360 = (180d * this.dblPai / 360);

            // Returns the direction of the segment from pt[index] to pt[index + 1], with the four
            // axis directions at 0 (+X), pai360 (+Y), pai360 * 2 (-X) and pai360 * 3 (-Y). An
            // index of -1, or the last index, replaces the missing end with (-1, -1) instead of
            // reading outside the array.
            int index_X = (index < 0 ? -1 : pt[index].X);
            int index_Y = (index < 0 ? -1 : pt[index].Y);
            int index_X1 = (index == pt.Length - 1 ? -1 : pt[index + 1].X);
            int index_Y1 = (index == pt.Length - 1 ? -1 : pt[index + 1].Y);

            double a_retVal;
            // Equal X means a vertical segment: (0, 0) to (0, 5) gives pai360, and (0, 5) to (0,
            // 0) gives pai360 * 3. Two identical points also land here and give pai360.
            if (index_X == index_X1)
            {
                //y軸の線
                if (index_Y1 < index_Y)
                {
                    a_retVal = pai360 * 3;
                }
                else
                {
                    a_retVal = pai360;
                }
            }
            else if (index_Y == index_Y1)
            {
                //x軸の線
                if (index_X1 < index_X)
                {
                    a_retVal = pai360 * 2;
                }
                else
                {
                    a_retVal = 0;
                }
            }
            else
            {
                //2次平面
                if (index_Y <= index_Y1) //y1<=y2
                {
                    // Diagonal segments are split by quadrant; each branch takes Math.Atan of a
                    // positive ratio and adds that quadrant's base of 0, pai360, pai360 * 2 or
                    // pai360 * 3. (0, 0) to (3, 3) gives Math.Atan(1), and (0, 0) to (-3, 3) gives
                    // Math.Atan(1) + pai360.
                    if (index_X <= index_X1)
                    {
                        a_retVal =
                            Math.Atan((double)(index_Y1 - index_Y) /
                                      (index_X1 - index_X));
                    }
                    else
                    {
                        a_retVal =
                            Math.Atan((double)(index_X - index_X1) /
                                      (index_Y1 - index_Y)) +
                            pai360;
                    }
                }
                else
                {
                    if (index_X <= index_X1)
                    {
                        a_retVal =
                            Math.Atan((double)(index_X1 - index_X) /
                                      (index_Y - index_Y1)) +
                            pai360 * 3;
                    }
                    else
                    {
                        a_retVal =
                            Math.Atan((double)(index_Y - index_Y1) /
                                      (index_X - index_X1)) +
                            pai360 * 2;
                    }
                }
            }
            return a_retVal;
        }

        //--------------------------------------------------
        //  図形の描画
        //--------------------------------------------------
        internal void DrawShape(ViewGraphics g,
                                System.Drawing.Rectangle rc,
                                ShapeInfo shapeInfo,
                                bool flg)
        {
            // Forwards all arguments unchanged to drawShape.Draw.
            this.drawShape.Draw(g, rc, shapeInfo, flg);
        }

        //--------------------------------------------------
        //  値を、dot値に変換
        //--------------------------------------------------
        internal int ConvertValue(uint value)
        {
            // 定義単位(dot)
            long n = (value / 72);
            // Dot変換
            n = (n * this.dpiX) / 100;
            // 表示拡大率
            n = n * this.zoom;
            // 単位換算
            n = n / 12700;

            // n is built with integer division at each step: value / 72, times dpiX / 100, times
            // zoom, divided by 12700, so remainders are dropped along the way. With dpiX 96 and
            // zoom 100, value 914400 becomes 12700, then 12192, then 1219200, then 96 dots; the
            // final cast narrows the long to int.
            return (int)n;
        }

        //--------------------------------------------------
        // パターン作成
        //--------------------------------------------------
        private System.Drawing.Brush GetPattern(
            short pattern,
            int foreColor,
            int backColor)
        {
            //表示倍率
            int zoom = this.zoom * 96 / pageZoom;

            #region 空細工
            // Returns a new brush for a fill pattern number, or null for pattern 0 or when no
            // bitmap exists; LineOut2 disposes the brushes it gets from here.
            if (pattern == 0)
            {
                //描画しない
                return null;
            }
            #endregion

            #region ベタ塗り
            // Every pattern number outside 2, 3, 4, 5, 6, 9, 17 and 18, including the 1 that
            // LineOut2 passes, becomes a solid brush of backColor alone; foreColor is ignored.
            if ((pattern != 2) && (pattern != 3) && (pattern != 4) && (pattern != 5) &&
                (pattern != 6) && (pattern != 9) && (pattern != 17) && (pattern != 18))
            {
                if ((int)excelFileType == (int)ExcelFileType.xls)
                {
                    // xls colours are palette indexes resolved by document; other types unpack red
                    // from the low byte, green from the next and blue from the third, so 0x0000FF
                    // is red.
                    return new System.Drawing.SolidBrush(document.GetPalette(backColor));
                }
                else
                {
                    return new System.Drawing.SolidBrush(
                        System.Drawing.Color.FromArgb(
                            backColor & 0xff,
                            (backColor & 0xff00) >> 8,
                            (backColor & 0xff0000) >> 16));
                }
            }
            #endregion

            #region パターンのインデックス変換
            // The remaining numbers are mapped to resource numbers: 3 becomes 1, 2 stays 2, 4
            // becomes 3 and 17 becomes 4; 5, 6, 9 and 18 keep their values.
            switch (pattern)
            {
                case 2:
                    pattern = 2; //粗横
                    break;

                case 3:
                    pattern = 1; //細横
                    break;

                case 4:
                    pattern = 3; //右斜線
                    break;

                case 17:
                    pattern = 4; //左斜線
                    break;
            }
            #endregion

            #region 領域
            //pattern == 9
            int px = 8;
            // Only pattern 9 scales its cell with resolution. The local zoom is this.zoom
            // multiplied by 96 / pageZoom, and 8 * ((dpiX * zoom / 100) / 96) uses integer
            // division, so any scale below a whole 96 gives 0 before Tools.Round5; the result is
            // then multiplied by 8.
            if (pattern == 9)
            {
                px = (8 * ((this.dpiX * zoom / 100) / 96));
                px = Tools.Round5(px, 16) * 8;
                // Cells under 8 pixels, and every cell in Pdf mode, fall back to 8, the unscaled
                // size.
                if ((px < 8) ||
                    (this.graphics.GraphicsMode == GraphicsMode.Pdf))
                {
                    px = 8;
                }
            }
            #endregion

            #region ブラシを返却する
            System.Drawing.Bitmap bmp = null;
            //patternに該当するビットマップを取得
            bmp = GetPatternIndex(pattern);
            if (bmp == null)
            {
                return null;
            }
            // The solid branch above tests for xls, but this one tests for xlsx, so a file type
            // that is neither uses unpacked colours there and the palette here.
            if (this.excelFileType == ExcelFileType.xlsx)
            {
                System.Drawing.Color forecolor = System.Drawing.Color.FromArgb(
                    foreColor & 0xff,
                    (foreColor & 0xff00) >> 8,
                    (foreColor & 0xff0000) >> 16);
                System.Drawing.Color backcolor = System.Drawing.Color.FromArgb(
                    backColor & 0xff,
                    (backColor & 0xff00) >> 8,
                    (backColor & 0xff0000) >> 16);

                // px / 8 is the scale factor passed to CreatePattern; an 8-pixel cell gives 1.
                return CreatePattern(bmp, px / 8, forecolor, backcolor, false);
            }
            else
            {
                return CreatePattern(bmp, px / 8, this.document.GetPalette(foreColor),
                    this.document.GetPalette(backColor), false);
            }
            #endregion
        }

        /// <summary>
        /// Like GetPattern but returns a bitmap instead of a brush: null for 0 or an unknown
        /// number, an 8x8 solid fill for 1, and otherwise the resource pattern recoloured by
        /// CreateBitmap at 96 dpi. Here only 1 is solid, whereas GetPattern treats every number
        /// outside its list as solid.
        /// </summary>
        internal System.Drawing.Bitmap GetPatternBitmap(
            short pattern,
            int foreColor,
            int backColor)
        {
            //表示倍率
            int zoom = this.zoom * 96 / pageZoom;

            #region 空細工
            System.Drawing.Bitmap retBmp = null;
            if (pattern == 0)
            {
                return retBmp;
            }
            #endregion

            #region ベタ塗り
            if (pattern == 1)
            {
                System.Drawing.Graphics bmpG;
                // The solid case fills the whole 8x8 bitmap with backColor, using the same xls
                // palette or unpacked colour rule, and returns it without px scaling.
                retBmp = new System.Drawing.Bitmap(8, 8);
                bmpG = System.Drawing.Graphics.FromImage(retBmp);
                if ((int)this.excelFileType == (int)ExcelFileType.xls)
                {
                    bmpG.FillRectangle(
                        new System.Drawing.SolidBrush(
                            this.document.GetPalette(backColor)),
                        bmpG.VisibleClipBounds);
                }
                else
                {
                    bmpG.FillRectangle(
                        new System.Drawing.SolidBrush(
                            System.Drawing.Color.FromArgb(
                                backColor & 0xff,
                                (backColor & 0xff00) >> 8,
                                (backColor & 0xff0000) >> 16)),
                        bmpG.VisibleClipBounds);
                }
                bmpG.Dispose();
                return retBmp;
            }
            #endregion

            #region パターンのインデックス変換
            // px is the cell size in pixels, 8 per pattern bit at 96 dpi; degree is a clockwise
            // rotation applied after the bitmap is loaded.
            int px = 8; //1bit 当りのpixel dpi=96
            int degree = 0; //0度(元画像）
            switch (pattern)
            {
                case 2:
                    pattern = 2; //粗横
                    break;

                case 3:
                    pattern = 1; //細横
                    break;

                case 4:
                    pattern = 3; //右斜線
                    break;

                // Pattern 7 reuses resource 8, turned 90 degrees clockwise.
                case 7:
                    pattern = 8;
                    degree = 90; //時計回りに90度回転
                    break;

                case 17:
                    pattern = 4; //左斜線
                    break;
            }
            #endregion

            #region 領域
            //pattern == 9
            if (pattern == 9)
            {
                // This uses the same pattern 9 scaling as GetPattern, but without the Pdf
                // override, so px can stay above 8.
                px = (8 * ((this.dpiX * zoom / 100) / 96));
                px = Tools.Round5(px, 16) * 8;
                if (px < 8)
                {
                    px = 8;
                }
            }
            #endregion

            #region patternに該当するビットマップを取得
            retBmp = GetPatternIndex(pattern);
            if (retBmp == null)
            {
                return retBmp;
            }
            // The rotation is applied to the loaded bitmap before it is recoloured.
            if (degree != 0)
            {
                switch (degree)
                {
                    case 90:
                        retBmp.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                        break;

                    case 180:
                        retBmp.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
                        break;

                    case 270:
                        retBmp.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                        break;
                }
            }
            // Colours follow the same xlsx-versus-palette split as GetPattern; px / 8 is the
            // scale, and both resolutions are fixed at 96.
            if (this.excelFileType == ExcelFileType.xlsx)
            {
                System.Drawing.Color forecolor = System.Drawing.Color.FromArgb(
                    foreColor & 0xff,
                    (foreColor & 0xff00) >> 8,
                    (foreColor & 0xff0000) >> 16);
                System.Drawing.Color backcolor = System.Drawing.Color.FromArgb(
                    backColor & 0xff,
                    (backColor & 0xff00) >> 8,
                    (backColor & 0xff0000) >> 16);

                return CreateBitmap(retBmp, px / 8, forecolor, backcolor, 96f, 96f);
            }
            else
            {
                return CreateBitmap(retBmp, px / 8, this.document.GetPalette(foreColor),
                    this.document.GetPalette(backColor), 96f, 96f);
            }
            #endregion
        }

        /// <summary>
        /// Returns the resource bitmap whose name carries the given number, for 1 to 20 only; any
        /// other number returns null, which both callers pass on as null.
        /// </summary>
        private System.Drawing.Bitmap GetPatternIndex(short pattern)
        {
            System.Drawing.Bitmap retBmp = null;

            switch (pattern)
            {
                case 1:
                    retBmp = Xlsx.Properties.aw.pat01;
                    break;

                case 2:
                    retBmp = Xlsx.Properties.aw.pat02;
                    break;

                case 3:
                    retBmp = Xlsx.Properties.aw.pat03;
                    break;

                case 4:
                    retBmp = Xlsx.Properties.aw.pat04;
                    break;

                case 5:
                    retBmp = Xlsx.Properties.aw.pat05;
                    break;

                case 6:
                    retBmp = Xlsx.Properties.aw.pat06;
                    break;

                case 7:
                    retBmp = Xlsx.Properties.aw.pat07;
                    break;

                case 8:
                    retBmp = Xlsx.Properties.aw.pat08;
                    break;

                case 9:
                    retBmp = Xlsx.Properties.aw.pat09;
                    break;

                case 10:
                    retBmp = Xlsx.Properties.aw.pat10;
                    break;

                case 11:
                    retBmp = Xlsx.Properties.aw.pat11;
                    break;

                case 12:
                    retBmp = Xlsx.Properties.aw.pat12;
                    break;

                case 13:
                    retBmp = Xlsx.Properties.aw.pat13;
                    break;

                case 14:
                    retBmp = Xlsx.Properties.aw.pat14;
                    break;

                case 15:
                    retBmp = Xlsx.Properties.aw.pat15;
                    break;

                case 16:
                    retBmp = Xlsx.Properties.aw.pat16;
                    break;

                case 17:
                    retBmp = Xlsx.Properties.aw.pat17;
                    break;

                case 18:
                    retBmp = Xlsx.Properties.aw.pat18;
                    break;

                case 19:
                    retBmp = Xlsx.Properties.aw.pat19;
                    break;

                case 20:
                    retBmp = Xlsx.Properties.aw.pat20;
                    break;
            }
            return retBmp;
        }

        //--------------------------------------------------
        // 線描画処理２
        //--------------------------------------------------
        private void LineOut2(
            int sx,
            int sy,
            int ex,
            int ey,
            int color,
            int[] line,
            bool flg)
        {
            //90度
            double pai180 = (180d * this.dblPai / 360);

            //135度（波線の方向用）
            double pai270 = (270d * this.dblPai / 360);

            // Draws one straight line from (sx, sy) to (ex, ey) as a series of filled
            // quadrilaterals. line[0] holds flags (1 for a double line, 2 for the pai270 width
            // direction), line[1] the width, and from line[2] alternating dash and gap lengths
            // ending with 0, where -1 means draw to the end. All lengths scale as value * dpiX *
            // zoom / 96 / 600. When noDraw is set, lineSlender replaces the given style.
            if (this.noDraw)
            {
                line = lineSlender;
            }

            // line_ is a working copy, so the caller's array is never changed even though dash
            // entries are shortened and shifted below.
            int[] line_ = new int[line.Length];
            for (int i = 0; i < line.Length; ++i)
            {
                line_[i] = line[i];
            }
            System.Drawing.Point[] pt = new System.Drawing.Point[2];
            pt[0].X = sx;
            pt[0].Y = sy;
            pt[1].X = ex;
            pt[1].Y = ey;

            //２次座標の交点からの角度算出
            double kaku1 = GetRadian(pt, 0);
            // GetRadian's two reversed axis directions are folded onto pai180 and 0, so every
            // vertical line uses pai180 and every horizontal line uses 0 for the stepping and
            // offset directions that follow.
            if (kaku1 == pai180 * 3)
            {
                kaku1 = pai180;
            }
            if (kaku1 == pai180 * 2)
            {
                kaku1 = 0;
            }

            //表示倍率
            int ph = this.zoom;

            //線の長さ
            int DotL = (int)(Math.Sqrt(Math.Abs((sx - ex) * (sx - ex)) + Math.Abs((sy - ey) * (sy - ey))) + 0.5);

            //タグ別出力
            int rad;
            // For a double line, each half is drawn by a recursive call as a single line, with
            // line_[0] cleared so it does not double again, and with flg true. The spacing rad is
            // 14 units scaled like the other lengths and at least 3; at dpiX 96 and zoom 100 it
            // computes 2 and is raised to 3.
            if ((line[0] & 1) != 0)
            {
                //二重線線
                line_[0] = 0; //二重線の時は再起でpattern値が狂うので強制的に一重線にする
                rad = 14 * this.dpiX * ph / 96 / 600;
                if (rad < 3)
                {
                    rad = 3;
                }
                // rad is split into x1 = rad / 2 and x2 = the rest (1 and 2 for rad 3), and the
                // two copies are shifted x1 and -x2 along kaku1 + pai180, square to the line.
                int x1 = rad / 2;
                int x2 = rad - x1;
                LineOut2(
                    (int)(sx + x1 * Math.Cos(kaku1 + pai180) + 0.5),
                    (int)(sy + x1 * Math.Sin(kaku1 + pai180) + 0.5),
                    (int)(ex + x1 * Math.Cos(kaku1 + pai180) + 0.5),
                    (int)(ey + x1 * Math.Sin(kaku1 + pai180) + 0.5),
                    color,
                    line_,
                    true);
                LineOut2(
                    (int)(sx + -x2 * Math.Cos(kaku1 + pai180) + 0.5),
                    (int)(sy + -x2 * Math.Sin(kaku1 + pai180) + 0.5),
                    (int)(ex + -x2 * Math.Cos(kaku1 + pai180) + 0.5),
                    (int)(ey + -x2 * Math.Sin(kaku1 + pai180) + 0.5),
                    color,
                    line_,
                    true);
            }
            else
            {
                //波線の場合はその方向定義
                double kaku2 = pai180;

                // kaku2 is the direction, relative to kaku1, in which the width is laid out; flag
                // bit 2 changes it from pai180 to pai270.
                if ((line[0] & 2) != 0)
                {
                    kaku2 = pai270;
                }

                //線の太さ
                int linew = line[1];
                // A width of -1 is treated as no width.
                if (linew == -1)
                {
                    linew = 0;
                }
                // For example, a width of 12 units at dpiX 96 and zoom 100 gives 12 * 96 * 100 /
                // 96 / 600 = 2 dots.
                linew = linew * this.dpiX * ph / 96 / 600;
                if (linew < 0)
                {
                    linew = 0;
                }
                // W goes on the kaku2 side and w on the opposite side; w is the larger half when
                // linew is odd.
                int W = linew / 2;
                int w = linew - W;

                //残り
                int zan = 0;

                //線のパターン（実線、点線、波線等
                int c = 2;

                //ひずみ修正
                if (((sy == ey) || (sx == ex)))
                {
                    // Axis-aligned lines start their dash pattern in step with an absolute
                    // coordinate, ypos, rather than at their own start, by walking the pattern
                    // from 0 up to ypos; ypos is sy unless the flg case below sets it to the
                    // adjusted sx.
                    int ypos = sy;
                    // With flg set, as for the double-line halves, a horizontal line has sx moved
                    // back by W and ex moved forward by w, DotL grows by linew, and the phase is
                    // taken from the new sx.
                    if (flg && (sy == ey))
                    {
                        sx = sx - W;
                        ex = ex + w;
                        DotL = DotL + linew;
                        ypos = sx; //線描画の実際の開始位置(楕円等内部描画抑制用)
                    }
                    // A solid pattern skips the walk: with zan equal to ypos the loop does not run
                    // and zan ends at 0.
                    if (line_[c] == -1)
                    {
                        zan = ypos;
                    }
                    // Each pass adds one dash and one gap, each at least 2 dots, and wraps c back
                    // to 2 at the 0 terminator; a ypos of 0 or less skips the loop.
                    while (zan < ypos)
                    {
                        int unit = (line_[c] * this.dpiX * ph / 96 / 600);
                        if (unit < 2)
                        {
                            unit = 2;
                        }
                        zan += unit;
                        if (zan > ypos)
                        {
                            // If ypos falls inside a dash, that dash is shortened to the part
                            // beyond ypos, converted back into line units, and drawing starts with
                            // it; a dash that overruns ypos by 7 dots is left holding 7 dots'
                            // worth of units.
                            line_[c] = (zan - ypos) * 600 * 96 / this.dpiX / ph;
                            zan = ypos;
                            break;
                        }
                        c++;
                        unit = (line_[c] * this.dpiX * ph / 96 / 600);
                        if (unit < 2)
                        {
                            unit = 2;
                        }
                        zan += unit;
                        c++;
                        if (line_[c] == 0)
                        {
                            c = 2;
                        }
                    }
                    // zan becomes the offset from the line start where drawing begins: 0 after a
                    // cut dash, or the leftover of a gap that straddled ypos.
                    zan -= ypos;
                }

                // Each pass of the main loop draws one dash starting at zan and then skips the
                // following gap, until DotL is used up.
                while (zan < DotL)
                {
                    // GetPattern(1, ...) returns a solid brush of color, created and disposed on
                    // every pass.
                    System.Drawing.Brush brush = GetPattern(1, color, color);
                    pt = new System.Drawing.Point[4];
                    //線を描画する開始位置
                    int sx1 = (int)(sx + zan * Math.Cos(kaku1) + 0.5);
                    int sy1 = (int)(sy + zan * Math.Sin(kaku1) + 0.5);

                    //次の線分を取得
                    int unit;
                    // An entry of -1 draws through to the end of the line; any other entry is a
                    // dash length, scaled and at least 2 dots.
                    if (line_[c] == -1)
                    {
                        zan += DotL;
                    }
                    else
                    {
                        unit = (line_[c] * this.dpiX * ph / 96 / 600);
                        if (unit < 2)
                        {
                            unit = 2;
                        }
                        zan += unit;
                        c++;
                    }
                    // The last dash is clipped so it never runs past the end point.
                    if (zan > DotL)
                    {
                        zan = DotL;
                    }
                    //線を描画する終了位置
                    int ex1 = (int)(sx + zan * Math.Cos(kaku1) + 0.5);
                    int ey1 = (int)(sy + zan * Math.Sin(kaku1) + 0.5);
                    //ポリゴンを指定し、線を作成
                    pt[0].X = (int)(sx1 + W * Math.Cos(kaku1 + kaku2) + 0.5);
                    pt[0].Y = (int)(sy1 + W * Math.Sin(kaku1 + kaku2) + 0.5);
                    pt[1].X = (int)(ex1 + W * Math.Cos(kaku1 + kaku2) + 0.5);
                    pt[1].Y = (int)(ey1 + W * Math.Sin(kaku1 + kaku2) + 0.5);
                    pt[2].X = (int)(ex1 + -w * Math.Cos(kaku1 + kaku2) + 0.5);
                    pt[2].Y = (int)(ey1 + -w * Math.Sin(kaku1 + kaku2) + 0.5);
                    pt[3].X = (int)(sx1 + -w * Math.Cos(kaku1 + kaku2) + 0.5);
                    pt[3].Y = (int)(sy1 + -w * Math.Sin(kaku1 + kaku2) + 0.5);
                    //次の描画線が無かったら、元のパターンに戻す
                    if (line_[c] != -1)
                    {
                        // The gap after the dash is added to zan here, so the next pass starts
                        // beyond it.
                        unit = (line_[c] * this.dpiX * ph / 96 / 600);
                        if (unit < 2)
                        {
                            unit = 2;
                        }
                        zan += unit;
                        c++;
                    }
                    // At the 0 terminator the working list is rebuilt from line's dash entries
                    // shifted down to index 0, which also restores any dash shortened by the phase
                    // walk, and counting restarts at c = 0.
                    if (line_[c] == 0)
                    {
                        int i;
                        for (i = 0; i < line.Length - 2; ++i)
                        {
                            line_[i] = line[i + 2];
                        }
                        c = 0;
                    }

                    //最小描画単位
                    if (((pt[0].X == pt[1].X) &&
                         (pt[2].X == pt[3].X) &&
                         (pt[0].Y == pt[3].Y) &&
                         (pt[1].Y == pt[2].Y))
                        ||
                        ((pt[0].Y == pt[1].Y) &&
                         (pt[2].Y == pt[3].Y) &&
                         (pt[0].X == pt[3].X) &&
                         (pt[1].X == pt[2].X)))
                    {
                        //桿だと判断
                        System.Drawing.Rectangle rc_ =
                            new System.Drawing.Rectangle(int.MaxValue,
                                                         int.MaxValue,
                                                         -1,
                                                         -1);
                        // An axis-aligned quadrilateral is filled as a rectangle instead. rc_
                        // serves as a box whose X/Y hold the minimum corner and Width/Height the
                        // maximum; starting from int.MaxValue and -1 lets the first point set
                        // both.
                        for (int i = 0;
                            i < 4;
                            i++)
                        {
                            if (rc_.Left > pt[i].X)
                            {
                                rc_.X = pt[i].X;
                            }
                            if (rc_.Width < pt[i].X)
                            {
                                rc_.Width = pt[i].X;
                            }
                            if (rc_.Top > pt[i].Y)
                            {
                                rc_.Y = pt[i].Y;
                            }
                            if (rc_.Height < pt[i].Y)
                            {
                                rc_.Height = pt[i].Y;
                            }
                        }
                        // Adding 1 to the maximum corner makes the fill include its last row and
                        // column, so a quadrilateral of zero width still fills one pixel.
                        rc_.Width = rc_.Width + 1;
                        rc_.Height = rc_.Height + 1;
                        this.graphics.FillRectangle(
                            brush,
                            rc_.X, rc_.Y, rc_.Width - rc_.X, rc_.Height - rc_.Y);
                    }
                    else
                    {
                        // Other shapes are outlined with a pen of the same colour and then filled,
                        // so the boundary pixels are painted as well as the interior; the colour
                        // is a palette index for xls and unpacked from the integer otherwise.
                        System.Drawing.Pen pen;
                        if (this.excelFileType != ExcelFileType.xls)
                        {
                            pen = new System.Drawing.Pen(
                                System.Drawing.Color.FromArgb(
                                    color & 0xff,
                                    (color & 0xff00) >> 8,
                                    (color & 0xff0000) >> 16));
                        }
                        else
                        {
                            pen = new System.Drawing.Pen(this.document.GetPalette(color));
                        }

                        this.graphics.DrawPolygon(pen, pt);
                        this.graphics.FillPolygon(brush, pt, System.Drawing.Drawing2D.FillMode.Winding);
                        pen.Dispose();
                    }
                    // The brush is disposed at the end of every pass because a new one is made at
                    // the top of the loop.
                    brush.Dispose();
                }
            }
        }
    }
}

/*
 * Turns a System.Drawing.Region into outline polygons by recording a clipped black fill into an
 * in-memory enhanced metafile and reading its polygon records back. GetClipPath measures the
 * region's bounds on a screen Graphics, records the fill scaled by magnification, and collects
 * each polygon's points as an ArrayList of Points. If recording or reading throws, the padded
 * bounds are used instead. If nothing is collected, the scaled bounds are used, so the result
 * always holds at least one point list.
 */
using System;
using System.Drawing.Imaging;
using System.Collections;
using GraphicsUnit = System.Drawing.GraphicsUnit;

namespace JalvoRia.PDF.Drawing.EMF
{
	public class Region
	{
		static System.Collections.ArrayList OptimizePoints( System.Collections.ArrayList pts )
		{
			return pts;
		}
		public static System.Collections.ArrayList[] GetClipPath( System.Drawing.Region rgn,
			int magnification,
			System.Drawing.SizeF paperSize )
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			System.Drawing.Graphics g;
			// A Graphics on the null window handle gives a screen device context. Its state is
			// saved so both branches can restore it before disposing.
			g = System.Drawing.Graphics.FromHwnd( System.IntPtr.Zero );
			System.Drawing.Drawing2D.GraphicsState grapsch;
			grapsch = g.Save();
			System.Drawing.RectangleF gr;
			// Region data of this length skips recording and adds nothing to the list, so the
			// scaled-bounds fallback below supplies the result.
			if( rgn.GetRegionData().Data.Length == 36 )
			{
				// Empty Rigion
				g.PageUnit = System.Drawing.GraphicsUnit.Pixel;
				gr = rgn.GetBounds( g );
				g.Restore( grapsch );
				g.Dispose();
			}
			else
			{
				gr = rgn.GetBounds( g );

				g.SetClip( rgn, System.Drawing.Drawing2D.CombineMode.Replace );
				System.Drawing.RectangleF rect = gr;
				// Pad the bounds by one unit on each side: bounds at (10,10) sized 100x50 become
				// (9,9) sized 102x52. This rectangle is both the metafile frame and the filled
				// area.
				rect.Offset(-1, -1);
				rect.Width += 2;
				rect.Height += 2;

				try
				{
					System.IntPtr ip = g.GetHdc();
					System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
					System.Drawing.Imaging.Metafile mtf = new Metafile(memoryStream,
						ip,
						rect,
						MetafileFrameUnit.Pixel );
					g.ReleaseHdc( ip );
					g.Restore( grapsch );
					g.Dispose();

					// Drawing on this Graphics records into the metafile. The scale makes recorded
					// coordinates magnification times larger, which the range check below assumes.
					g = System.Drawing.Graphics.FromImage( mtf );
					g.ScaleTransform( magnification, magnification );
					g.SetClip( rgn , System.Drawing.Drawing2D.CombineMode.Replace );
					g.IntersectClip(rect);
					g.FillRectangle( System.Drawing.Brushes.Black, rect );
					// Disposing the recording Graphics and then the metafile flushes the records
					// into memoryStream, so this must come before rewinding and reading it.
					g.Dispose();
					mtf.Dispose();

					memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
					Document doc
						= Reader.Read(
						memoryStream,
						new Type[] {
									   typeof(JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYGON16),
									   typeof(JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYPOLYGON16),
									   typeof(JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYGON),
									   typeof(JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYPOLYGON),
									   
									   typeof(JalvoRia.PDF.Drawing.EMF.Records.EMR_MODIFYWORLDTRANSFORM),
								   } );
					foreach( JalvoRia.PDF.Drawing.EMF.Records.Record rec in doc )
					{
						// Records after the first world-transform record are not examined.
						if( rec is JalvoRia.PDF.Drawing.EMF.Records.EMR_MODIFYWORLDTRANSFORM )
							break;
						if( rec is JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYGON16 )
						{
							int cn = 0;
							JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYGON16 p
								= (JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYGON16)rec;
							System.Collections.ArrayList pts = new ArrayList();
							foreach( JalvoRia.PDF.Drawing.EMF.Records.POINTS pt
								in p.apts )
							{
								// A point is outside when it falls beyond 0 to bounds times
								// magnification on either axis; with Right 100 and magnification
								// 2, x = 250 is outside. The polygon is dropped only when every
								// point is outside.
								if( pt.x < 0
									|| gr.Right*magnification < pt.x
									|| pt.y < 0
									|| gr.Bottom*magnification < pt.y )
								{
									cn ++;
								}
								pts.Add( new System.Drawing.Point( pt.x, pt.y ) );
							}
							if( cn < p.apts.Length )
								list.Add( OptimizePoints( pts ) );
						}
						else if( rec is JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYGON )
						{
							// Polygons with 32-bit points are kept without the outside test.
							JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYGON p
								= (JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYGON)rec;
							System.Collections.ArrayList pts = new ArrayList();
							foreach( JalvoRia.PDF.Drawing.EMF.Records.POINTL pt
								in p.apts )
							{
								pts.Add( new System.Drawing.Point( pt.x, pt.y ) );
							}
							list.Add( OptimizePoints( pts ) );
						}
						else if( rec is JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYPOLYGON16 )
						{
							JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYPOLYGON16 p
								= (JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYPOLYGON16)rec;
							int co = 0;
							// apts holds all polygons' points back to back, and co walks it across
							// polygons; counts {4,3} take points 0-3, then 4-6.
							for( int i = 0 ; i < p.nPolys ; i ++ )
							{
								System.Collections.ArrayList pts = new ArrayList();
								for( int j = 0 ; j < p.aPolyCounts[i] ; j ++, co ++ )
								{
									pts.Add( new System.Drawing.Point(p.apts[co].x, p.apts[co].y) );
								}
								list.Add( OptimizePoints( pts ) );
							}
						}
						else if( rec is JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYPOLYGON )
						{
							JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYPOLYGON p
								= (JalvoRia.PDF.Drawing.EMF.Records.EMR_POLYPOLYGON)rec;
							int co = 0;
							foreach( uint ac in p.aPolyCounts )
							{
								System.Collections.ArrayList pts = new ArrayList();
								for( int j = 0 ; j < ac ; j ++, co ++ )
								{
									pts.Add( new System.Drawing.Point(p.apts[co].x, p.apts[co].y) );
								}
								list.Add( OptimizePoints( pts ) );
							}
						}
					}
					memoryStream.Close();
				}
				catch
				{
					// Any exception falls back to the padded rectangle, unscaled and closed by
					// repeating its first corner.
					System.Collections.ArrayList pts = new ArrayList();
					pts.Add( new System.Drawing.Point( (int)rect.Left, (int)rect.Top ) );
					pts.Add( new System.Drawing.Point( (int)rect.Left, (int)rect.Bottom ) );
					pts.Add( new System.Drawing.Point( (int)rect.Right, (int)rect.Bottom ) );
					pts.Add( new System.Drawing.Point( (int)rect.Right, (int)rect.Top ) );
					pts.Add( new System.Drawing.Point( (int)rect.Left, (int)rect.Top ) );
					list.Add( pts );
				}
			}
			// Reached when the region was empty or no polygon survived. The bounds are scaled and
			// the top edge is raised one unit: Left 10, Top 20, Right 40, Bottom 60 at
			// magnification 2 give (20,39), (20,120), (80,120), (80,39).
			if( list.Count == 0 )
			{
				System.Collections.ArrayList pts = new ArrayList();
				pts.Add( new System.Drawing.Point( (int)(gr.Left*magnification), (int)(gr.Top*magnification)-1 ) );
				pts.Add( new System.Drawing.Point( (int)(gr.Left*magnification), (int)(gr.Bottom*magnification) ) );
				pts.Add( new System.Drawing.Point( (int)(gr.Right*magnification), (int)(gr.Bottom*magnification) ) );
				pts.Add( new System.Drawing.Point( (int)(gr.Right*magnification), (int)(gr.Top*magnification)-1 ) );
				list.Add( pts );
			}
			return (System.Collections.ArrayList[])list.ToArray( typeof(System.Collections.ArrayList) );
		}
	}
}


/*
 * Builds a multi-stop colour gradient and paints it through a Draw object. Callers add
 * percentage/colour stops with Add, pick a layout with SetType, then call Draw. Draw splits the
 * packed type into a direction and a variation, and for each pair of neighbouring stops makes one
 * DrawGradation2 call with a mode number, two percentages and two colours. Some variations remap
 * the percentages so one set of stops fills a mirrored or half-size band. Nothing is sorted or
 * checked, so stops are painted in the order they were added.
 */
namespace JalvoRia.ExcelCreator.Xlsx
{
	public class Gradation{
		/// <summary>
		/// Number of stops stored so far; it is also the next free slot in the two parallel arrays
		/// below.
		/// </summary>
		private int	itemCount = 0;
		/// <summary>
		/// Packed layout code: bits 0xE0 choose the direction and bits 0x300000 choose the
		/// variation inside Draw.
		/// </summary>
		private int gradationType = 0;
		/// <summary>
		/// Stop positions as percentages. Entry i belongs with colorArray[i].
		/// </summary>
		private byte[]	perArray = null;
		private System.Drawing.Color[]	colorArray = null;

		//########################################
		//## コンストラクタ
		//########################################
		public Gradation(){
			itemCount = 0;
			gradationType = 0;
			// Room is fixed at 100 stops. A 101st Add throws IndexOutOfRangeException, because
			// nothing grows the arrays.
			perArray = new byte[100];
			colorArray = new System.Drawing.Color[100];
		}

		//########################################
		//## 追加
		//########################################
		public void Add(byte per,System.Drawing.Color color){
			// Position and colour go into the same index, so the two arrays stay in step. Stops
			// form segments with their neighbours in insertion order.
			perArray[itemCount] = per;
			colorArray[itemCount] = color;
			itemCount++;
		}

		//########################################
		//## 初期化
		//########################################
		public void SetType(int type){
			// The raw value is kept unchecked. A value whose masked bits match no case below makes
			// Draw paint nothing.
			gradationType = type;
		}

		//########################################
		//## 描画
		//########################################
		public void Draw(Draw draw, System.Drawing.Rectangle rc,System.Drawing.Point[] pt){
			int		iRec;
			// With fewer than two stops every loop below runs zero times, so nothing is drawn. The
			// mode numbers 1 to 5 and 9 passed on are chosen only by this direction switch.
			switch((GradationType)(gradationType & 0xE0)){
				case GradationType.Horz:
					switch((GradationType)(gradationType & 0x300000)){
						case GradationType.Variation1:
							// Plain mapping: each pair of neighbours becomes one segment, for
							// example stops 20 and 60 give a 20..60 segment from the first colour
							// to the second.
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 1, perArray[iRec - 1], perArray[iRec], colorArray[iRec - 1], colorArray[iRec]);
							}
							break;
						case GradationType.Variation2:
							for(iRec = 1; iRec < itemCount; iRec++){
								// Mirror: the range is flipped around 100 and the colours are
								// swapped, so stops 0 and 30 become a 70..100 segment running from
								// the second colour to the first.
								draw.DrawGradation2(rc, pt, 1, (byte)(100 - perArray[iRec]), (byte)(100 - perArray[iRec - 1]), colorArray[iRec], colorArray[iRec - 1]);
							}
							break;
						case GradationType.Variation3:
							for(iRec = 1; iRec < itemCount; iRec++){
								// First half of a symmetric fill: positions are halved and shifted
								// into 50..100, so stops 0 and 100 give a 50..100 segment. Integer
								// division rounds down, so 25 becomes 62.
								draw.DrawGradation2(rc,	pt, 1, (byte)(50 + perArray[iRec - 1] / 2), (byte)(50 + perArray[iRec] / 2), colorArray[iRec - 1], colorArray[iRec]);
							}
							for(iRec = 1; iRec < itemCount; iRec++){
								// Mirror image of the previous loop in 0..50: stops 0 and 100 give
								// 0..50 painted from the second colour back to the first.
								draw.DrawGradation2(rc, pt, 1, (byte)(50 - perArray[iRec] / 2), (byte)(50 - perArray[iRec - 1] / 2), colorArray[iRec], colorArray[iRec - 1]);
							}
							break;
						case GradationType.Variation4:
							for(iRec = 1; iRec < itemCount; iRec++){
								// Reverse of Variation3: the outer 50..100 band runs from the
								// later colour to the earlier one, and the next loop fills 0..50
								// in forward order.
								draw.DrawGradation2(rc, pt, 1, (byte)(100 - perArray[iRec] / 2), (byte)(100 - perArray[iRec - 1] / 2), colorArray[iRec], colorArray[iRec - 1]);
							}
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 1, (byte)(perArray[iRec - 1] / 2), (byte)(perArray[iRec] / 2), colorArray[iRec - 1], colorArray[iRec]);
							}
							break;
					}
					break;
				// Same remapping as the horizontal case with mode 2. Here Variation3 uses the
				// formulas that Horz uses for Variation4, and Variation4 uses those of Horz
				// Variation3.
				case GradationType.Vert:
					switch((GradationType)(gradationType & 0x300000)){
						case GradationType.Variation1:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 2, perArray[iRec - 1], perArray[iRec], colorArray[iRec - 1], colorArray[iRec]);
							}
							break;
						case GradationType.Variation2:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 2, (byte)(100 - perArray[iRec]), (byte)(100 - perArray[iRec - 1]), colorArray[iRec], colorArray[iRec - 1]);
							}
							break;
						// Outer band reversed, then the inner band forward, the same calls as Horz
						// Variation4.
						case GradationType.Variation3:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 2, (byte)(100 - perArray[iRec] / 2), (byte)(100 - perArray[iRec - 1] / 2), colorArray[iRec], colorArray[iRec - 1]);
							}
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 2, (byte)(perArray[iRec - 1] / 2), (byte)(perArray[iRec] / 2), colorArray[iRec - 1], colorArray[iRec]);
							}
							break;
						case GradationType.Variation4:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 2, (byte)(50 + perArray[iRec - 1] / 2), (byte)(50 + perArray[iRec] / 2), colorArray[iRec - 1], colorArray[iRec]);
							}
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 2, (byte)(50 - perArray[iRec] / 2), (byte)(50 - perArray[iRec - 1] / 2), colorArray[iRec], colorArray[iRec - 1]);
							}
							break;
					}
					break;
				// Diagonal mode 3 follows the vertical pattern case for case, including the
				// swapped Variation3 and Variation4 formulas.
				case GradationType.RightUp:
					switch((GradationType)(gradationType & 0x300000)){
						case GradationType.Variation1:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 3, perArray[iRec - 1], perArray[iRec], colorArray[iRec - 1], colorArray[iRec]);
							}
							break;
						case GradationType.Variation2:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 3, (byte)(100 - perArray[iRec]), (byte)(100 - perArray[iRec - 1]), colorArray[iRec], colorArray[iRec - 1]);
							}
							break;
						case GradationType.Variation3:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 3, (byte)(100 - perArray[iRec] / 2), (byte)(100 - perArray[iRec - 1] / 2), colorArray[iRec], colorArray[iRec - 1]);
							}
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 3, (byte)(perArray[iRec - 1] / 2), (byte)(perArray[iRec] / 2), colorArray[iRec - 1], colorArray[iRec]);
							}
							break;
						case GradationType.Variation4:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 3, (byte)(50 + perArray[iRec - 1] / 2), (byte)(50 + perArray[iRec] / 2), colorArray[iRec - 1], colorArray[iRec]);
							}
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 3, (byte)(50 - perArray[iRec] / 2), (byte)(50 - perArray[iRec - 1] / 2), colorArray[iRec], colorArray[iRec - 1]);
							}
							break;
					}
					break;
				// Diagonal mode 4 also matches the vertical pattern, with only the mode number
				// changed.
				case GradationType.RightDown:
					switch((GradationType)(gradationType & 0x300000)){
						case GradationType.Variation1:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 4, perArray[iRec - 1], perArray[iRec], colorArray[iRec - 1], colorArray[iRec]);
							}
							break;
						case GradationType.Variation2:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 4, (byte)(100 - perArray[iRec]), (byte)(100 - perArray[iRec - 1]), colorArray[iRec], colorArray[iRec - 1]);
							}
							break;
						case GradationType.Variation3:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 4, (byte)(100 - perArray[iRec] / 2), (byte)(100 - perArray[iRec - 1] / 2), colorArray[iRec], colorArray[iRec - 1]);
							}
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 4, (byte)(perArray[iRec - 1] / 2), (byte)(perArray[iRec] / 2), colorArray[iRec - 1], colorArray[iRec]);
							}
							break;
						case GradationType.Variation4:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 4, (byte)(50 + perArray[iRec - 1] / 2), (byte)(50 + perArray[iRec] / 2), colorArray[iRec - 1], colorArray[iRec]);
							}
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 4, (byte)(50 - perArray[iRec] / 2), (byte)(50 - perArray[iRec - 1] / 2), colorArray[iRec], colorArray[iRec - 1]);
							}
							break;
					}
					break;
				// Every variation here makes the same unmapped call with mode 5, so the variation
				// bits do not change the output.
				case GradationType.Corner:
					switch((GradationType)(gradationType & 0x300000)){
						case GradationType.Variation1:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 5, perArray[iRec - 1], perArray[iRec], colorArray[iRec - 1], colorArray[iRec]);
							}
							break;
						case GradationType.Variation2:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 5, perArray[iRec - 1], perArray[iRec], colorArray[iRec - 1], colorArray[iRec]);
							}
							break;
						case GradationType.Variation3:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 5, perArray[iRec - 1], perArray[iRec], colorArray[iRec - 1], colorArray[iRec]);
							}
							break;
						case GradationType.Variation4:
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 5, perArray[iRec - 1], perArray[iRec], colorArray[iRec - 1], colorArray[iRec]);
							}
							break;
					}
					break;
				case GradationType.Center:
					switch((GradationType)(gradationType & 0x300000)){
						case GradationType.Variation1:
							// Walks the stops from last to first and mirrors them around 100, so
							// the segment for the highest stop is sent first. Stops 0 and 40 give
							// a 60..100 segment from the second colour to the first.
							for(iRec = itemCount - 1; iRec >= 1; iRec--){
								draw.DrawGradation2(rc, pt, 9, (byte)(100 - perArray[iRec]), (byte)(100 - perArray[iRec - 1]), colorArray[iRec], colorArray[iRec - 1]);
							}
							break;
						case GradationType.Variation2:
							// Forward, unmapped order with mode 9. Centre layouts with Variation3
							// or Variation4 bits fall through both cases and draw nothing.
							for(iRec = 1; iRec < itemCount; iRec++){
								draw.DrawGradation2(rc, pt, 9, perArray[iRec - 1], perArray[iRec], colorArray[iRec - 1], colorArray[iRec]);
							}
							break;
					}
					break;
			}
		}
	}
}

/*
 * Holds one set of drawing settings (StrokeColor, PaintColor, LineWidth, MilterLimit, dash fields
 * and a TextState), starting at black, white, 1 and 10.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JalvoRia.PDF.Drawing
{
    #region GraphicState
    /// <summary>
    /// Description of GraphicState.
    /// </summary>
    internal class GraphicState : ICloneable
    {
        public Color StrokeColor = Color.Black;
        public Color PaintColor = Color.White;
        public float LineWidth = 1.0f;
        public float MilterLimit = 10.0f;

        public float DashOffset;
        public float[] DashArray;
        public DashStyle DashStyle = DashStyle.Solid;
        public float[] DashPattern = null;

        public TextState TState = new TextState();

        #region ICloneable Members
        /// <summary>
        /// Shallow copy: the clone shares TState, DashArray and DashPattern with the original, so
        /// changing those through either object affects both.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
    #endregion
}

namespace JalvoRia.PDF.Drawing
{
	/// <summary>
	/// Description of TextState.
	/// </summary>
	internal class TextState
	{
        /// <summary>
        /// Zero is the render mode a new TextState starts with.
        /// </summary>
        public int TextRenderMode = 0;  // Default value
	}
}

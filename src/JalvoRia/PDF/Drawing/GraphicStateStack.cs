/*
 * Keeps GraphicState objects in an ArrayList used as a last-in, first-out stack, with _count
 * tracking how many are held alongside the list.
 */
using System.Collections;

namespace JalvoRia.PDF.Drawing
{
	/// <summary>
	/// Provides a stack of <see cref="GraphicState"/> objects.
	/// </summary>
	internal class GraphicStateStack
	{
        private ArrayList _listState;
        private int _count;

		#region GraphicStateStack
		public GraphicStateStack()
		{
			_listState = new ArrayList();
		}
		#endregion

		#region Push && Pop
		public void Push(GraphicState state)
		{
			_listState.Add(state);
            _count++;
		}

		/// <summary>
		/// Returns null rather than throwing when nothing has been pushed.
		/// </summary>
		public GraphicState Pop()
		{
            if (_listState.Count == 0)
            {
                return null;
            }
            GraphicState state = (GraphicState)_listState[_count - 1];
            _listState.RemoveAt(--_count);
			return state;
		}
		#endregion

		#region TopElement
		/// <summary>
		/// Never empty on read: with no states it first pushes a new default GraphicState, so
		/// reading TopElement on an empty stack raises Count from 0 to 1.
		/// </summary>
		public GraphicState TopElement
		{
			get
			{
				if (_count == 0)
				{
					Push(new GraphicState());
				}
				return (GraphicState)_listState[_count - 1];
			}
		}

        public int Count
        {
            get
            {
                return _count;
            }
        }
		#endregion
	}
}

/*
 * Holds shapes in insertion order over an ArrayList; the drawing control enumerates it to paint
 * and hit-test, and indexes it to build its keyboard grid.
 */
using System.Collections;

namespace valdelin.gt
{
	public class BlockDrawingShapeList : IEnumerable
	{
		private ArrayList m_List;

		public BlockDrawingShapeList()
		{
			m_List = new ArrayList();
		}
		public BlockDrawingShape this [int index]
		{
			get
			{ 
				return m_List[index] as BlockDrawingShape;
			}

			set
			{
				m_List[index] = value;
			}
		}
		
		public void Clear()
		{
			m_List.Clear();
		}

		public int Add(BlockDrawingShape Shape)
		{
			// Returns the zero-based position of the appended shape; null and duplicate shapes are
			// accepted.
			return m_List.Add(Shape);
		}

		public IEnumerator GetEnumerator()
		{
			return m_List.GetEnumerator();
		}

		public int Count
		{
			get
			{
				return m_List.Count;
			}
		}
	}
}

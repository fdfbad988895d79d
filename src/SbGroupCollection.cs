/*
 * Keeps the groups in a plain list in the order they were added, and finds a header by point with
 * a front-to-back scan.
 */
using System.Collections.Generic;

namespace SideBar
{
	/// <summary>
	/// The SideBar's groups, in the order their headers stack.
	/// </summary>
	public class SbGroupCollection
	{
		private List<SbGroup> m_Groups = new List<SbGroup>();
		
		public int Count{
			get{
				return m_Groups.Count;
			}
		}
		
		public SbGroup this[int index]{
			get{
				return m_Groups[index];
			}
		}
		
		public void Add(SbGroup group)
		{
			m_Groups.Add(group);
		}
		
		public int IndexOf(SbGroup group)
		{
			return m_Groups.IndexOf(group);
		}
		
		//获取指定坐标的组标题，没有则返回null
		public SbGroup GetGroupAt(int x,int y)
		{
			// The scan starts at index 0, so where header bounds overlap, the earlier group is
			// returned.
			for (int i = 0; i < m_Groups.Count; ++ i)
			{
				if (m_Groups[i].HitTest(x,y))
					return m_Groups[i];
			}
			return null;
		}
	}
}

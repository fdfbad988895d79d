using System.Collections.Generic;

namespace SideBar
{
	/// <summary>
	/// A group's items; adding or inserting an item makes the group its Parent.
	/// </summary>
	public class SbItemCollection
	{
		private SbGroup m_Owner;
		private List<SbItem> m_Items = new List<SbItem>();
		
		public SbItemCollection(SbGroup owner)
		{
			m_Owner = owner;
		}
		
		public int Count{
			get{
				return m_Items.Count;
			}
		}
		
		public SbItem this[int index]{
			get{
				return m_Items[index];
			}
		}
		
		public void Add(SbItem item)
		{
			Insert(m_Items.Count,item);
		}
		
		public void Insert(int index,SbItem item)
		{
			m_Items.Insert(index,item);
			item.Parent = m_Owner;
		}
		
		public void Remove(SbItem item)
		{
			m_Items.Remove(item);
		}
	}
}

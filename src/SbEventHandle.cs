/*
 * Carries the data for side bar events. SbGroupEventArgs holds a group and SbItemEventArgs holds
 * an item, each with x and y coordinates. All values are set in the constructor and can only be
 * read afterwards.
 */
namespace SideBar
{
	public class SbGroupEventArgs
	{
		private int m_X, m_Y;
		private SbGroup m_Group;
		
		public SbGroupEventArgs(int x,int y,SbGroup group)
		{
			m_X		= x;
			m_Y		= y;
			m_Group	= group;
		}
		
		public int X{
			get{
				return m_X;
			}
		}
		
		public int Y{
			get{
				return m_Y;	
			}
		}

		public SbGroup Group{
			get{
				return m_Group;
			}
		}
	}
	
	public class SbItemEventArgs
	{
		private int m_X, m_Y;
		private SbItem m_Item;
		
		public SbItemEventArgs(int x,int y,SbItem item)
		{
			m_X		= x;
			m_Y		= y;
			m_Item	= item;
		}
		
		public int X{
			get{
				return m_X;
			}
		}
		
		public int Y{
			get{
				return m_Y;	
			}
		}

		public SbItem Item{
			get{
				return m_Item;
			}
		}

	}
}

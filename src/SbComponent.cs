using System.Drawing;

namespace SideBar
{
	/// <summary>
	/// A part of the SideBar that the mouse can hover and press: a header, an item or a scroll
	/// button.
	/// </summary>
	public abstract class SbComponent
	{
		protected Rectangle m_Bounds = Rectangle.Empty;
		protected MouseState m_MouseState = MouseState.Normal;
		
		//组件在控件中的位置
		public Rectangle Bounds{
			get{
				return m_Bounds;
			}
			set{
				m_Bounds = value;
			}
		}
		
		//鼠标状态，由SideBar设置
		public MouseState MouseState{
			get{
				return m_MouseState;
			}
			set{
				m_MouseState = value;
			}
		}
		
		//点是否在组件内
		public virtual bool HitTest(int x,int y)
		{
			return m_Bounds.Contains(x,y);
		}
	}
}

/*
 * Enumerations the side bar uses for mouse state, view, item click behaviour, flat style, icon
 * size and timed scroll direction.
 */
using System.Windows.Forms;

namespace SideBar
{
	public enum IconSize{
		Small_16_16,
		Large_32_32
	}
	
	public enum MouseState{
		Down,Normal,Hover	
	}
	
	public enum SbView{
		LargeIcon,
		List,
		SmallIcon
	}
	
	public enum SbItemStyle{
		PushButton,
		ToggleButton,
		RadioButton
	}
	
	public enum SbFlatStyle{
		Normal,
		Flat
	}
	//枚举组滚动方向
	public enum ScrollDirection{
		Up,
		Down
	}
}

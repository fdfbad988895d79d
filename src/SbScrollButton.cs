/*
 * Keeps a fixed direction and a visibility flag that the items box resets on every Draw, and
 * paints with ControlPaint's scroll-button glyph.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SideBar
{
	/// <summary>
	/// One of the items box's two scroll buttons; a hidden button is never hit.
	/// </summary>
	public class SbScrollButton : SbComponent
	{
		private ScrollButton m_ScrollDirection;
		private bool b_Visible = false;
		
		public SbScrollButton(ScrollButton direction)
		{
			m_ScrollDirection = direction;
		}
		
		public ScrollButton ScrollDirection{
			get{
				return m_ScrollDirection;
			}
		}
		
		public bool Visible{
			get{
				return b_Visible;
			}
			set{
				b_Visible = value;
			}
		}
		
		public override bool HitTest(int x,int y)
		{
			return b_Visible && base.HitTest(x,y);
		}
		
		public void Draw(Graphics g,SbFlatStyle flatStyle,bool enabled)
		{
			// Only Down changes the look, so a hovered button draws like a normal one. Flat and
			// Inactive are added on top of either state.
			ButtonState state = m_MouseState == MouseState.Down ? ButtonState.Pushed : ButtonState.Normal;
			if (flatStyle == SbFlatStyle.Flat)
				state |= ButtonState.Flat;
			if (!enabled)
				state |= ButtonState.Inactive;
			ControlPaint.DrawScrollButton(g,m_Bounds,m_ScrollDirection,state);
		}
	}
}

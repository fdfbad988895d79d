using System.Drawing;
using System.Windows.Forms;

namespace SideBar
{
	/// <summary>
	/// A group header; its items show in the items box while it is the visible group.
	/// </summary>
	public class SbGroup : SbComponent
	{
		private string m_Text;
		private SbItemCollection m_Items;
		
		public SbGroup(string text)
		{
			m_Text	= text;
			m_Items	= new SbItemCollection(this);
		}
		
		public string Text{
			get{
				return m_Text;
			}
			set{
				m_Text = value;
			}
		}
		
		public SbItemCollection Items{
			get{
				return m_Items;
			}
		}
		
		/// <summary>
		/// Raised while Normal or Hover and sunken while Down; Flat style draws a plain rectangle.
		/// The text takes the brush's colour.
		/// </summary>
		public void Draw(Graphics g,Pen pen,SolidBrush brush,Font font,SbFlatStyle flatStyle,bool enabled)
		{
			if (flatStyle == SbFlatStyle.Flat)
				g.DrawRectangle(pen,m_Bounds.X,m_Bounds.Y,m_Bounds.Width - 1,m_Bounds.Height - 1);
			else
			{
				ButtonState state = m_MouseState == MouseState.Down ? ButtonState.Pushed : ButtonState.Normal;
				if (!enabled)
					state |= ButtonState.Inactive;
				ControlPaint.DrawButton(g,m_Bounds,state);
			}
			using (StringFormat format = new StringFormat())
			{
				format.Alignment		= StringAlignment.Center;
				format.LineAlignment	= StringAlignment.Center;
				format.Trimming			= StringTrimming.EllipsisCharacter;
				format.FormatFlags		= StringFormatFlags.NoWrap;
				g.DrawString(m_Text,font,brush,m_Bounds,format);
			}
		}
	}
}

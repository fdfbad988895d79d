/*
 * Keeps the visible group, the index of its first shown row and two scroll buttons. Draw is the
 * only place that writes item Bounds and the scroll buttons' bounds and visibility, so hit tests
 * and the drag marker follow the last paint. GetItemAt instead works rows out from y, so it needs
 * the same view and font that Draw used. The marker and GetIndexOfDragPos share GetDragPos, so a
 * drop lands in the gap the marker showed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SideBar
{
	/// <summary>
	/// The area under the visible group's header. It shows that group's items from StartIndex
	/// down, with a scroll button while items lie above or below what fits.
	/// </summary>
	public class SbItemsBox
	{
		private Rectangle m_Bounds = Rectangle.Empty;
		private SbGroup m_Group;
		private int m_StartIndex = 0;
		private SbScrollButton m_ScrollButtonUp = new SbScrollButton(ScrollButton.Up);
		private SbScrollButton m_ScrollButtonDown = new SbScrollButton(ScrollButton.Down);
		
		public Rectangle Bounds{
			get{
				return m_Bounds;
			}
			set{
				m_Bounds = value;
			}
		}
		
		public int Y{
			get{
				return m_Bounds.Y;
			}
		}
		
		public int Height{
			get{
				return m_Bounds.Height;
			}
		}
		
		public int Bottom{
			get{
				return m_Bounds.Bottom;
			}
		}
		
		//可见组，改变后从第一个条目开始显示
		public SbGroup Group{
			get{
				return m_Group;
			}
			set{
				m_Group = value;
				m_StartIndex = 0;
			}
		}
		
		public SbItemCollection Items{
			get{
				return m_Group == null ? null : m_Group.Items;
			}
		}
		
		//第一个显示的条目，保持在列表之内
		public int StartIndex{
			get{
				return m_StartIndex;
			}
			set{
				// Clamps into 0..Count-1: with five items, 7 becomes 4 and -2 becomes 0. With no
				// group, or a group with no items (last is -1), it becomes 0.
				int last = m_Group == null ? 0 : Items.Count - 1;
				m_StartIndex = Math.Max(0,Math.Min(value,last));
			}
		}
		
		public SbScrollButton ScrollButtonUp{
			get{
				return m_ScrollButtonUp;
			}
		}
		
		public SbScrollButton ScrollButtonDown{
			get{
				return m_ScrollButtonDown;
			}
		}
		
		//条目高度随视图和字体变化
		private static int ItemHeight(SbView view,Font font)
		{
			if (view == SbView.LargeIcon)
				return SbDef.ITEM_LARGE_MARGIN + font.Height;
			return SbDef.ITEM_SMALL_MARGIN + font.Height;
		}
		
		private Rectangle GetItemRect(int row,int height)
		{
			// Rows are inset by ALIGN_MARGIN on both sides and packed with no gap, so row r starts
			// r*height below the box top.
			return new Rectangle(m_Bounds.X + SbDef.ALIGN_MARGIN,m_Bounds.Y + row * height,m_Bounds.Width - SbDef.ALIGN_MARGIN * 2,height);
		}
		
		/// <summary>
		/// Draws the rows that fit whole, sets each shown item's Bounds (Empty for the others) and
		/// shows the scroll buttons where items lie above or below.
		/// </summary>
		public void Draw(Graphics g,SolidBrush brush,Font font,ImageList imageList,SbView view,bool enabled,SbFlatStyle flatStyle)
		{
			// Hidden first so that, when there is no group, buttons left from an earlier paint
			// cannot be hit.
			m_ScrollButtonUp.Visible	= false;
			m_ScrollButtonDown.Visible	= false;
			if (m_Group == null)
				return;
			int height	= ItemHeight(view,font);
			// Integer division drops a partial row: a box 100 high with rows of 30 shows 3 rows
			// and leaves 10 pixels blank.
			int rows	= m_Bounds.Height / height;
			for (int i = 0; i < Items.Count; ++ i)
			{
				SbItem item = Items[i];
				int row = i - m_StartIndex;
				if (row < 0 || row >= rows)
				{
					// Empty bounds make scrolled-out items fail HitTest and be skipped by
					// GetDragPos.
					item.Bounds = Rectangle.Empty;
					continue;
				}
				item.Bounds = GetItemRect(row,height);
				DrawItem(g,item,brush,font,imageList,view,enabled,flatStyle);
			}
			int size	= SbDef.SCROLLBUTTON_WIDTH;
			int x		= m_Bounds.Right - size - SbDef.ALIGN_MARGIN;
			m_ScrollButtonUp.Bounds		= new Rectangle(x,m_Bounds.Y + SbDef.ALIGN_MARGIN,size,size);
			m_ScrollButtonDown.Bounds	= new Rectangle(x,m_Bounds.Bottom - size - SbDef.ALIGN_MARGIN,size,size);
			m_ScrollButtonUp.Visible	= m_StartIndex > 0;
			// With 20 items and 8 rows, the down button shows at StartIndex 0 (0+8 < 20) and hides
			// at 12 (12+8 is not below 20).
			m_ScrollButtonDown.Visible	= m_StartIndex + rows < Items.Count;
			if (m_ScrollButtonUp.Visible)
				m_ScrollButtonUp.Draw(g,flatStyle,enabled);
			if (m_ScrollButtonDown.Visible)
				m_ScrollButtonDown.Draw(g,flatStyle,enabled);
		}
		
		private void DrawItem(Graphics g,SbItem item,SolidBrush brush,Font font,ImageList imageList,SbView view,bool enabled,SbFlatStyle flatStyle)
		{
			Rectangle rct = item.Bounds;
			Rectangle textRect;
			Image image = null;
			if (imageList != null && item.ImageIndex >= 0 && item.ImageIndex < imageList.Images.Count)
				image = imageList.Images[item.ImageIndex];
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			{
				format.LineAlignment	= StringAlignment.Center;
				format.Trimming			= StringTrimming.EllipsisCharacter;
				if (view == SbView.LargeIcon)
				{
					//大图标居中，文本在图标之下
					Rectangle imageRect = new Rectangle(rct.X + (rct.Width - 32) / 2,rct.Y + SbDef.ALIGN_MARGIN,32,32);
					if (image != null)
						DrawImage(g,image,imageRect,enabled);
					textRect = new Rectangle(rct.X,imageRect.Bottom + SbDef.ALIGN_MARGIN,rct.Width,font.Height);
					format.Alignment = StringAlignment.Center;
				}
				else if (view == SbView.SmallIcon)
				{
					//小图标在左，文本在其右
					Rectangle imageRect = new Rectangle(rct.X + SbDef.ALIGN_MARGIN,rct.Y + (rct.Height - 16) / 2,16,16);
					if (image != null)
						DrawImage(g,image,imageRect,enabled);
					textRect = Rectangle.FromLTRB(imageRect.Right + SbDef.ALIGN_MARGIN,rct.Y,rct.Right,rct.Bottom);
				}
				else
					textRect = Rectangle.FromLTRB(rct.X + SbDef.ALIGN_MARGIN,rct.Y,rct.Right,rct.Bottom);
				g.DrawString(item.Text,font,brush,textRect,format);
			}
			// Down or Pushed looks sunken, hover raised; Flat style draws a flat border for both.
			if (item.MouseState == MouseState.Down || item.Pushed)
				ControlPaint.DrawBorder3D(g,rct,flatStyle == SbFlatStyle.Flat ? Border3DStyle.Flat : Border3DStyle.SunkenOuter);
			else if (item.MouseState == MouseState.Hover)
				ControlPaint.DrawBorder3D(g,rct,flatStyle == SbFlatStyle.Flat ? Border3DStyle.Flat : Border3DStyle.RaisedInner);
		}
		
		private static void DrawImage(Graphics g,Image image,Rectangle rct,bool enabled)
		{
			if (enabled)
				g.DrawImage(image,rct);
			else
			{
				// DrawImageDisabled draws at the image's own size, so the image is first scaled
				// into a bitmap of the target size.
				using (Bitmap bmp = new Bitmap(image,rct.Size))
					ControlPaint.DrawImageDisabled(g,bmp,rct.X,rct.Y,Color.Empty);
			}
		}
		
		//获取指定坐标的显示条目，没有则返回null
		public SbItem GetItemAt(int x,int y,SbView view,Font font)
		{
			if (m_Group == null || !m_Bounds.Contains(x,y))
				return null;
			int height	= ItemHeight(view,font);
			// With the box at Y 30 and rows of 20, y 75 gives row 2, which is the item at
			// StartIndex+2.
			int row		= (y - m_Bounds.Y) / height;
			int index	= m_StartIndex + row;
			// Rejects three cases: the partial row below the last whole one, rows past the end of
			// the list, and points in the side margins.
			if (row >= m_Bounds.Height / height || index >= Items.Count || !GetItemRect(row,height).Contains(x,y))
				return null;
			return Items[index];
		}
		
		/// <summary>
		/// The gap before the first shown item whose middle lies below y, else the gap after the
		/// last shown one. It reads the Bounds of the last Draw, so after the dragged item has left
		/// Items it still gives the gap that the marker showed.
		/// </summary>
		private int GetDragPos(int y,out int top)
		{
			int index = -1;
			top = m_Bounds.Y;
			for (int i = 0; i < Items.Count; ++ i)
			{
				Rectangle rct = Items[i].Bounds;
				if (rct.IsEmpty)
					continue;
				// For shown items spanning 30–50 and 50–70 with y 55: the first item's middle is
				// 40, so top becomes 50 and index 1. The second item's middle is 60, so the method
				// returns 1 with top 50, the gap between them.
				if (y < rct.Y + rct.Height / 2)
				{
					top = rct.Y;
					return i;
				}
				top = rct.Bottom;
				index = i + 1;
			}
			// With no shown item, as in an empty group, the gap is at StartIndex capped at Count,
			// and top stays at the box top.
			return index < 0 ? Math.Min(m_StartIndex,Items.Count) : index;
		}
		
		//绘制拖放位置标记，并返回其矩形
		public void DrawDragPos(Graphics g,SolidBrush brush,int x,int y,out Rectangle rct)
		{
			rct = Rectangle.Empty;
			if (m_Group == null || !m_Bounds.Contains(x,y))
				return;
			int top;
			GetDragPos(y,out top);
			// The marker is three pixels tall, centred on the gap line and inset like the rows.
			rct = new Rectangle(m_Bounds.X + SbDef.ALIGN_MARGIN,top - 1,m_Bounds.Width - SbDef.ALIGN_MARGIN * 2,3);
			g.FillRectangle(brush,rct);
		}
		
		//拖放位置在Items中的索引，在ItemsBox之外返回-1
		public int GetIndexOfDragPos(int x,int y)
		{
			if (m_Group == null || !m_Bounds.Contains(x,y))
				return -1;
			int top;
			return GetDragPos(y,out top);
		}
	}
}

/*
 * Draws a side bar as a stack of group headers, with one visible group whose items fill an items
 * box between the headers. LayerOutComponents works out every bound from a header height taken
 * from the font and from the visible group's index. Painting draws from those bounds, and the
 * mouse handlers hit-test against them. The down, move and up handlers share state: the pressed
 * component, the hovered component, a mouse-down flag and a scroll timer. MouseDown records the
 * pressed component that MouseMove and MouseUp then act on. Layout runs again when groups are
 * added, the size or font changes, or the visible group changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.ComponentModel;

namespace SideBar
{
	
	#region 委托

	/// <summary>
	/// Handlers receive only the event data, with no sender argument.
	/// </summary>
	public delegate void SbGroupEventHandler(SbGroupEventArgs e);
	public delegate void SbItemEventHandler(SbItemEventArgs e);
	#endregion

	#region	SideBar Control
	
	
	//Default control size or component size
	public abstract class SbDef
	{
		/// <summary>
		/// Pixel sizes for the bar; DEFAULT_SBWIDTH gives the initial width in InitializeComponent.
		/// </summary>
		public const int DEFAULT_SBWIDTH		= 120;
		public const int SBHEADER_HEIGHT		= 22;
		public const int ITEM_LARGE_MARGIN		= 48;
		public const int ITEM_SMALL_MARGIN		= 14;
		public const int SCROLLBUTTON_WIDTH		= 16;
		public const int ALIGN_MARGIN			= 4;
	}
	
	public class SideBar : System.Windows.Forms.UserControl
	{
		#region Event
		//可见Group改变事件
		public event SbGroupEventHandler VisibleGroupChanged;
		//鼠标按下条目事件
		public event SbItemEventHandler ItemDown;
		//鼠标弹起条目事件
		public event SbItemEventHandler ItemUp;
		//鼠标单击条目事件
		public event SbItemEventHandler ItemClick;
		#endregion
		
		#region Members
		private Color m_GroupTextColor = Color.Black;
		private Color m_ItemTextColor = Color.White;
		/// <summary>
		/// True from a MouseDown on a bar with groups until the next MouseUp; MouseMove uses it to
		/// choose between drag or press tracking and hover tracking.
		/// </summary>
		private bool b_MouseDown = false;
		private bool b_AllowDragItem = false;
		/// <summary>
		/// Drop marker rectangle last returned by DrawDragPos, kept so the old marker can be
		/// invalidated once the marker moves to another row.
		/// </summary>
		private Rectangle m_DragPosRect = Rectangle.Empty;
		#endregion
		
		
		private System.ComponentModel.IContainer components = null;
		private SbGroupCollection m_Groups;
		/// <summary>
		/// Holds the visible group in its Group property; VisibleGroup and VisibleGroupIndex read
		/// and write it there.
		/// </summary>
		private SbItemsBox m_ItemsBox;
		private System.Windows.Forms.ImageList m_ImageList;
		private SbView m_View;
		private System.Drawing.SolidBrush m_Brush;
		private System.Drawing.Pen m_Pen;
		private SbFlatStyle m_FlatStyle;
		private SbItemStyle m_ItemStyle;

		private SbComponent m_HoverComponent;
		/// <summary>
		/// Component under the mouse at MouseDown; MouseMove and MouseUp compare against it to
		/// decide press feedback and clicks.
		/// </summary>
		private SbComponent m_DownComponent;
		private SbItem m_RadioSelectedItem;
		/// <summary>
		/// Graphics made with CreateGraphics so the drag marker can be drawn during MouseMove,
		/// outside Paint; it is disposed after an item drag in MouseUp and in Dispose.
		/// </summary>
		private System.Drawing.Graphics m_CtlGraphics;
		private System.Windows.Forms.Cursor m_CursorDrag;
		private ScrollDirection m_ScrollDirection;
		/// <summary>
		/// Drives repeated scrolling: each Start uses a 500 ms delay, and the first tick shortens
		/// the interval to 250 ms for repeats.
		/// </summary>
		private System.Windows.Forms.Timer m_ScrollTimer;
		
		
		public SideBar()
		{
			// 此调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			//初始化类成员。
			m_Groups = new SbGroupCollection();
			m_ItemsBox = new SbItemsBox();
			// Temporary bounds; LayerOutComponents replaces them once groups exist or the size
			// changes.
			m_ItemsBox.Bounds = this.Bounds;
			m_Brush = new SolidBrush(this.BackColor);
			m_Pen = new Pen(Color.Black);
			// Loads the drag cursor from a resource named DRAGMOVE.CUR, looked up relative to the
			// SideBar type.
			m_CursorDrag = new Cursor(typeof(SideBar),"DRAGMOVE.CUR");
			// All drawing happens in the Paint handler into a back buffer, with no separate
			// background erase, which keeps redraws from flickering.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |ControlStyles.DoubleBuffer,true);
			this.UpdateStyles();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				// The brush, pen and drag cursor were created by this control, so it disposes them
				// here.
				m_Brush.Dispose();
				m_Pen.Dispose();
				m_CursorDrag.Dispose();
				if (m_CtlGraphics != null)
					m_CtlGraphics.Dispose();
			}
			base.Dispose( disposing );

		}

		#region 组件设计器生成的代码
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_ScrollTimer = new System.Windows.Forms.Timer(this.components);
			this.m_ScrollTimer.Interval = 1000;
			this.m_ScrollTimer.Tick += new System.EventHandler(this.m_ScrollTimer_Tick);
			// SideBar
			//
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.Name = "SideBar";
			this.Size = new System.Drawing.Size(SbDef.DEFAULT_SBWIDTH, 320);
			this.ForeColorChanged += new System.EventHandler(this.SideBar_ForeColorChanged);
			this.Resize += new System.EventHandler(this.SideBar_Resize);
			this.SizeChanged += new System.EventHandler(this.SideBar_SizeChanged);
			this.FontChanged += new System.EventHandler(this.SideBar_FontChanged);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SideBar_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.SideBar_Paint);
			this.BackColorChanged += new System.EventHandler(this.SideBar_BackColorChanged);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SideBar_MouseMove);
			this.MouseLeave += new System.EventHandler(this.SideBar_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SideBar_MouseDown);
		}
		
		#endregion
		
		#region 属性
		//扁平样式
		[Category("Appearance"),Description("扁平样式")]
		public SbFlatStyle FlatStyle{
			get{
				return m_FlatStyle;
			}
			set{
				if (m_FlatStyle != value)
				{
					m_FlatStyle = value;
					this.Invalidate();
				}
			}
		}
		
		//View
		[Category("Appearance"),Description("列表视图样式")]
		public SbView View{
			get{
				return m_View;
			}
			set{
				if (m_View != value)
				{
					m_View = value;
					this.Invalidate();
				}
			}
		}
		
		//ItemStyle
		[Category("Behavior"),Description("鼠标单击条目行为样式")]
		public SbItemStyle ItemStyle{
			get{
				return m_ItemStyle;
			}
			set{
				// Takes effect at the next click release; it does not repaint.
				m_ItemStyle = value;
			}
		}
		//AllowDragItem
		[Category("Behavior"),Description("是否允许鼠标拖放条目")]
		public bool AllowDragItem{
			get{
				return b_AllowDragItem;
			}
			set{
				b_AllowDragItem = value;
			}	
		}
		//Groups
		public SbGroupCollection Groups{
			get{
				return m_Groups;
			}
		}
		//当前被选中的条目
		public SbItem RadioSelectedItem{
			get{
				return m_RadioSelectedItem;
			}
			// Unpushes the old item and pushes the new one, so at most one item is pushed through
			// this property; null clears the selection. It does not repaint; MouseUp invalidates
			// after assigning it.
			set{
				if (m_RadioSelectedItem != value)
				{
					if (m_RadioSelectedItem != null)
						m_RadioSelectedItem.Pushed = false;	
					m_RadioSelectedItem = value;
					if (m_RadioSelectedItem != null)
						m_RadioSelectedItem.Pushed = true;	
				}
			}
		}
		//ImageList
		[Category("Appearance"),Description("条目使用的图像列表")]
		public ImageList ImageList{
			get{
				return m_ImageList;
			}
			set{
				m_ImageList = value;
			}
		}

		//GroupTextColor
		[Category("Appearance"),Description("组标题文本颜色")]
		public Color GroupTextColor{
			get{
				return m_GroupTextColor;
			}
			set{
				if(m_GroupTextColor != value)
				{
					m_GroupTextColor = value;
					this.Invalidate();
				}
			}
		}
		//ItemTextColor
		[Category("Appearance"),Description("条目文本颜色")]
		public Color ItemTextColor{
			get{
				return m_ItemTextColor;
			}
			set{
				if(m_ItemTextColor != value)
				{
					m_ItemTextColor = value;
					this.Invalidate();
				}
			}
		}
		#endregion
		
		#region 方法
		//获取或设置可见组
		public SbGroup VisibleGroup{
			get{
				return m_ItemsBox.Group;
			}
			// Runs only on a real change: relayout is needed because the headers below the visible
			// group move. The event carries -1,-1 because no mouse position applies.
			set{
				if(m_ItemsBox.Group != value)
				{
					m_ItemsBox.Group = value;
					LayerOutComponents();
					this.Invalidate();
					if (VisibleGroupChanged != null)
						VisibleGroupChanged(new SbGroupEventArgs(-1,-1,value));
				}
				
			}
		}
		//获取或设置可见组的索引
		public int VisibleGroupIndex{
			get{
				// -1 means no group is visible yet, for example before any AddGroup.
				if (m_ItemsBox.Group == null)
					return -1;
				else
					return m_Groups.IndexOf(m_ItemsBox.Group);
			}
			// Unlike VisibleGroup, this relayouts and raises VisibleGroupChanged even when the
			// index is unchanged.
			set{
				m_ItemsBox.Group = m_Groups[value];
				LayerOutComponents();
				this.Invalidate();
				if (VisibleGroupChanged != null)
					VisibleGroupChanged(new SbGroupEventArgs(-1,-1,m_ItemsBox.Group));
			}
		}

		//布局所有组件
		public void LayerOutComponents()
		{
			int index		= this.VisibleGroupIndex;
			// Headers stack from the top up to the visible group; the items box follows; the
			// remaining headers sit below it. Example with a 9 pt font, 3 groups, height 320 and
			// index 1: hdrheight is 23, the box is at y 46 with height 251, group 0 is at y 0,
			// group 1 at 23, and group 2 at 46+251=297, ending at 320.
			int hdrheight	= (int)(Font.Size + 14f);
			//设置ItemsBox.Bounds
			m_ItemsBox.Bounds = new Rectangle(0,hdrheight * (index+1),this.Width,this.Height - hdrheight * m_Groups.Count);
			//设置Group.Bounds
			for (int i = 0; i < m_Groups.Count; ++ i)
			{
				// With no visible group (index -1), every header stacks from the top and the items
				// box starts at y 0.
				if (index < 0 ||  i <= index)
					m_Groups[i].Bounds = new Rectangle(0,i * hdrheight,this.Width,hdrheight);
				else
					m_Groups[i].Bounds = new Rectangle(0,i * hdrheight + m_ItemsBox.Height,this.Width,hdrheight);
			}
		}
		
		//添加组
		public void AddGroup(SbGroup group)
		{
			m_Groups.Add(group);
			// The first group added becomes visible by setting the box directly, so
			// VisibleGroupChanged is not raised; the caller is left to repaint.
			if (m_Groups.Count == 1)
					m_ItemsBox.Group = group;
			LayerOutComponents();
		}
		
		//添加组
		public void AddGroup(string text)
		{
			this.AddGroup(new SbGroup(text));
		}
		
		//获取指定坐标的组件
		public SbComponent GetComponentAt(int x,int y)
		{
			// Headers are tested first, so a header wins over an item at the same point; otherwise
			// the items box returns an item or null.
			for (int i = 0; i < m_Groups.Count; ++ i)
			{
				SbGroup group = m_Groups[i];
				if (group.HitTest(x,y))
					return group;
			}
			return m_ItemsBox.GetItemAt(x,y,m_View,this.Font);
		}
		#endregion
		
		#region 事件
		
		private void SideBar_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// One brush is recoloured for each stage: background, header text, then item text. A
			// disabled control gets lightened colours.
			m_Brush.Color = this.Enabled ? this.BackColor : ControlPaint.Light(this.BackColor);
			g.FillRectangle(m_Brush,this.ClientRectangle);
			m_Brush.Color = this.Enabled ? m_GroupTextColor : ControlPaint.LightLight(m_GroupTextColor);
			for (int i = 0; i < m_Groups.Count; ++ i)
			{
				m_Groups[i].Draw(g,m_Pen,m_Brush,Font,m_FlatStyle,this.Enabled);
			}
			m_Brush.Color = this.Enabled ? m_ItemTextColor : ControlPaint.Light(m_ItemTextColor);
			m_ItemsBox.Draw(g,m_Brush,Font,m_ImageList,m_View,this.Enabled,m_FlatStyle);

			Border3DStyle borderStyle;
			
			if (m_FlatStyle == SbFlatStyle.Flat)
				borderStyle = Border3DStyle.Flat;
			else
				borderStyle = Border3DStyle.SunkenInner;
			
			// The border is drawn last so it stays on top of the groups and items.
			ControlPaint.DrawBorder3D(g,this.ClientRectangle,borderStyle);
		}

		private void SideBar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!this.Enabled)
				return;
			//鼠标按下并允许拖放条目
			if (b_MouseDown && b_AllowDragItem && m_DownComponent is SbItem)
			{
				
				System.Windows.Forms.Cursor.Current = m_CursorDrag;
				
				//获取组件绘图图面
				if (m_CtlGraphics == null)
					m_CtlGraphics = this.CreateGraphics();
				//拖动时组件滚动
				SbGroup group = m_Groups.GetGroupAt(e.X,e.Y);
				// Dragging over a header opens that group, so an item can be dropped into another
				// group.
				if (group != null)
				{
					VisibleGroup = group;
				}
				else{
					// A 20 px band inside the top or bottom of the items box starts auto-scrolling
					// while that scroll button is visible; moving out of both bands stops it.
					// Example: with the box at y 46, e.Y from 47 to 65 scrolls up.
					if (e.Y > m_ItemsBox.Y && e.Y < m_ItemsBox.Y + 20 && m_ItemsBox.ScrollButtonUp.Visible)
					{
						m_ScrollDirection = ScrollDirection.Up;
						m_ScrollTimer.Interval = 500;
						m_ScrollTimer.Start();
					}
					else if (e.Y < m_ItemsBox.Bottom && e.Y > m_ItemsBox.Bottom - 20 && m_ItemsBox.ScrollButtonDown.Visible)
					{
						m_ScrollDirection = ScrollDirection.Down;
						m_ScrollTimer.Interval = 500;
						m_ScrollTimer.Start();
					}
					else if (m_ScrollTimer.Enabled)
						m_ScrollTimer.Stop();
				}
								//绘制拖放位置矩形
				m_Brush.Color = ControlPaint.DarkDark(this.BackColor);
				// The previous marker is repainted away only when the new one is on a different
				// row, so small moves do not redraw.
				Rectangle rct = m_DragPosRect;
				m_ItemsBox.DrawDragPos(this.m_CtlGraphics,m_Brush,e.X,e.Y,out m_DragPosRect);
				if (rct.Y != m_DragPosRect.Y)
				{
					//清除上一个拖放位置
					this.Invalidate(rct);
				}
				
				
			}
			else
			{
				//处理鼠标悬浮事件
				if (m_HoverComponent != null)
					m_HoverComponent.MouseState = MouseState.Normal;
				m_HoverComponent = null;
				// No break: if headers overlap, the last one hit becomes the hover target.
				for (int i = 0; i < m_Groups.Count; ++ i)
				{
					SbGroup group = m_Groups[i];
					if (group.HitTest(e.X,e.Y))
						m_HoverComponent = group;
				}
				if (m_HoverComponent == null)
				{
					// A scroll button counts as hovered only while it is the pressed component;
					// otherwise the hit test falls through to the items.
					if(m_ItemsBox.ScrollButtonDown.HitTest(e.X,e.Y) && m_DownComponent == m_ItemsBox.ScrollButtonDown)
						m_HoverComponent = m_ItemsBox.ScrollButtonDown;
					else if(m_ItemsBox.ScrollButtonUp.HitTest(e.X,e.Y) && m_DownComponent == m_ItemsBox.ScrollButtonUp)
						m_HoverComponent = m_ItemsBox.ScrollButtonUp;
					else
						m_HoverComponent = m_ItemsBox.GetItemAt(e.X,e.Y,m_View,this.Font);
				}
	
				if (b_MouseDown)
				{
					if (m_DownComponent != null)
					{
						// While the mouse is held, the pressed component looks pressed only while
						// the pointer is over it. Sliding off also stops the scroll timer, and
						// returning early keeps hover highlighting off.
						if (m_HoverComponent == m_DownComponent)
							m_DownComponent.MouseState = MouseState.Down;
						else{
							m_DownComponent.MouseState = MouseState.Normal;
							if (m_ScrollTimer.Enabled)
								m_ScrollTimer.Stop();
						}
						this.Invalidate();
						return;
					}
				}
				else{
					if (m_HoverComponent != null)
						m_HoverComponent.MouseState = MouseState.Hover;	
				}
				this.Invalidate();
			}
			

		}

		private void SideBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Ignored when disabled or empty, so b_MouseDown stays false and MouseMove keeps only
			// hover tracking.
			if (!this.Enabled || m_Groups.Count == 0)
				return;
			b_MouseDown = true;
			// Clears the look of any earlier pressed component before a new one is chosen.
			if (m_DownComponent != null)
			{
				m_DownComponent.MouseState = MouseState.Normal;
			}
			for (int i = 0; i < m_Groups.Count; ++ i)
			{
				SbGroup group = m_Groups[i];
				if (group.HitTest(e.X,e.Y))
				{
					m_DownComponent = group;
					group.MouseState = MouseState.Down;
					this.Invalidate();
					return;
				}
			}
			// The timer gives continuous scrolling while the button is held; the release in
			// MouseUp adds one more step if it happens over the button.
			if (m_ItemsBox.ScrollButtonDown.HitTest(e.X,e.Y))
			{
				m_DownComponent = m_ItemsBox.ScrollButtonDown;
				m_ScrollDirection = ScrollDirection.Down;
				m_ScrollTimer.Interval = 500;
				m_ScrollTimer.Start();
			}
			else if (m_ItemsBox.ScrollButtonUp.HitTest(e.X,e.Y))
			{
				m_DownComponent = m_ItemsBox.ScrollButtonUp;
				m_ScrollDirection = ScrollDirection.Up;
				m_ScrollTimer.Interval = 500;
				m_ScrollTimer.Start();
			}
			else
			{
				SbItem item = m_ItemsBox.GetItemAt(e.X,e.Y,m_View,this.Font);
				if (item != null)
				{
					m_DownComponent = item;
					item.MouseState = MouseState.Down;
					// ItemDown fires at press time, before any drag or click is known.
					if (ItemDown != null)
						ItemDown(new SbItemEventArgs(e.X,e.Y,item));
					//为拖放条目创建Graphics
					if (b_AllowDragItem)
					{
						m_CtlGraphics = this.CreateGraphics();
					}
				}
			}
			// Only the pressed component's area is repainted.
			if (m_DownComponent != null)
			{
				m_DownComponent.MouseState = MouseState.Down;
				this.Invalidate(m_DownComponent.Bounds);	
			}
		}

		private void SideBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Press and timer state are reset before the Enabled check, so a control disabled
			// mid-press does not keep scrolling.
			b_MouseDown = false;
			if (System.Windows.Forms.Cursor.Current != System.Windows.Forms.Cursors.Default)
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			if (m_ScrollTimer.Enabled)
				m_ScrollTimer.Stop();
			if (b_AllowDragItem && m_DownComponent is SbItem)
			{
				if (m_CtlGraphics != null)
					m_CtlGraphics.Dispose();
				SbItem item = (SbItem)m_DownComponent;
				// Dropped inside the items box, the item leaves its own group and is inserted into
				// the visible group, which may be a different group; elsewhere it stays where it was.
				if (m_ItemsBox.GetIndexOfDragPos(e.X,e.Y) >= 0)
					item.Parent.Items.Remove(item);
				int pos = m_ItemsBox.GetIndexOfDragPos(e.X,e.Y);
				if (pos >= 0)
					m_ItemsBox.Items.Insert(pos,item);
				this.Invalidate(m_ItemsBox.Bounds);
			}
			
			// Reached after any drop handling; a disabled or empty bar ignores the rest of the
			// release.
			if (!this.Enabled || m_Groups.Count == 0)
				return;
			
			if (m_DownComponent != null)
				m_DownComponent.MouseState = MouseState.Normal;
			// A click needs the release over the same component that was pressed; releasing
			// elsewhere only restores its normal look.
			if (m_DownComponent != null && m_DownComponent.HitTest(e.X,e.Y))
			{
				if (m_DownComponent is SbGroup)
				{
					  VisibleGroup = (SbGroup)m_DownComponent;
					  return;
				}
				if (m_DownComponent is SbScrollButton)
				{
					SbScrollButton button = (SbScrollButton)m_DownComponent;
					// One step per click, in addition to any steps the timer already made.
					if (button.ScrollDirection == ScrollButton.Down)
						m_ItemsBox.StartIndex ++;
					else
						m_ItemsBox.StartIndex --;
					this.Invalidate(m_ItemsBox.Bounds);
					return;
				}
				if (m_DownComponent is SbItem)
				{
					SbItem item = (SbItem)m_DownComponent;
					// A toggle flips its own pushed state, and a radio item takes the single
					// selection; push buttons change no state.
					switch (m_ItemStyle) {
						case SbItemStyle.ToggleButton:
							item.Pushed = !item.Pushed;
							this.Invalidate(item.Bounds);
							break;
						case SbItemStyle.RadioButton:
							RadioSelectedItem = item;
							this.Invalidate();
							break;
						default:
							break;
					}
					// ItemClick is raised before ItemUp, and both only when the release lands on
					// the pressed item.
					if (ItemClick != null)
						ItemClick(new SbItemEventArgs(e.X,e.Y,item));
					if (ItemUp != null)
						ItemUp(new SbItemEventArgs(e.X,e.Y,item));
				}
			}
			m_DownComponent = null;
			
		}

		private void SideBar_MouseLeave(object sender, System.EventArgs e)
		{
			// Restores the normal look and stops scrolling when the pointer leaves; b_MouseDown is
			// left as is.
			if (m_HoverComponent != null)
			{
				m_HoverComponent.MouseState = MouseState.Normal;
				this.Invalidate(m_HoverComponent.Bounds);
			}
			if (m_DownComponent != null)
			{
				m_DownComponent.MouseState = MouseState.Normal;
				this.Invalidate(m_DownComponent.Bounds);
			}
			if (m_ScrollTimer.Enabled)
				m_ScrollTimer.Stop();
		}

		private void m_ScrollTimer_Tick(object sender, System.EventArgs e)
		{
			// The first tick comes 500 ms after Start, and later ticks every 250 ms. Scrolling
			// stops once the button for that direction is hidden.
			m_ScrollTimer.Interval = 250;
			if (m_ScrollDirection == ScrollDirection.Down)
			{
				if (!m_ItemsBox.ScrollButtonDown.Visible)
					m_ScrollTimer.Stop();
				else
					m_ItemsBox.StartIndex ++;
			}
			else if (m_ScrollDirection == ScrollDirection.Up) {
				if (!m_ItemsBox.ScrollButtonUp.Visible)
					m_ScrollTimer.Stop();
				else
					m_ItemsBox.StartIndex --;
			}		
			this.Invalidate(m_ItemsBox.Bounds);
		}
		
		private void SideBar_SizeChanged(object sender, System.EventArgs e)
		{
			// Size and font feed the header height and every bound, so layout is rebuilt before
			// repainting.
			LayerOutComponents();
			this.Invalidate();
		}

		private void SideBar_FontChanged(object sender, System.EventArgs e)
		{
			LayerOutComponents();
			this.Invalidate();
		}

		private void SideBar_Resize(object sender, System.EventArgs e)
		{
			LayerOutComponents();
			this.Invalidate();
		}

		private void SideBar_BackColorChanged(object sender, System.EventArgs e)
		{
			// Colours are read during painting, so a repaint is enough.
			this.Invalidate();
		}

		private void SideBar_ForeColorChanged(object sender, System.EventArgs e)
		{
			this.Invalidate();
		}
		#endregion
	}
	#endregion
}

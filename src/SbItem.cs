namespace SideBar
{
	/// <summary>
	/// One entry of a group; its image is an index into SideBar.ImageList.
	/// </summary>
	public class SbItem : SbComponent
	{
		private string m_Text;
		private int m_ImageIndex;
		private bool b_Pushed = false;
		private SbGroup m_Parent;
		
		public SbItem(string text,int imageIndex)
		{
			m_Text			= text;
			m_ImageIndex	= imageIndex;
		}
		
		public string Text{
			get{
				return m_Text;
			}
			set{
				m_Text = value;
			}
		}
		
		public int ImageIndex{
			get{
				return m_ImageIndex;
			}
			set{
				m_ImageIndex = value;
			}
		}
		
		//ToggleButton和RadioButton样式的按下状态
		public bool Pushed{
			get{
				return b_Pushed;
			}
			set{
				b_Pushed = value;
			}
		}
		
		//条目所在的组，由SbItemCollection设置
		public SbGroup Parent{
			get{
				return m_Parent;
			}
			internal set{
				m_Parent = value;
			}
		}
	}
}

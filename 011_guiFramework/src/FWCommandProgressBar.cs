/*
 * Shows a progress bar as a command on DevExpress bars: each BarManager that displays it gets its
 * own BarEditItem, cached in m_itemsMap, and all of them edit through one shared
 * RepositoryItemProgressBar. Minimum and Maximum live only on that shared repository item, so one
 * change affects every bar, while Width and Position are stored in fields and pushed to each item
 * in turn. Setters called off the UI thread re-run themselves there through Invoke and the private
 * set and get helpers.
 */
using System;
using System.Collections;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using System.Drawing;

namespace guiFramework
{
	public class FWCommandProgressBar : FWCommandBase, guiFramework.shared.framework.ICommandProgressBar
	{
	  ///////////////////////////////////////////////////////////////////////////
	  // DATAMEMBERS
   	  ///////////////////////////////////////////////////////////////////////////
		internal const string XML_TAG_COMMANDPROGRESSBAR	=	"CommandProgressBar";

		/// <summary>
		/// Stays 0 until Width is set; it is volatile so the getter can read it from any thread
		/// without Invoke.
		/// </summary>
		protected volatile int m_width;		
		/// <summary>
		/// A single editor shared by every BarEditItem created below, so its range and appearance
		/// apply to all of them.
		/// </summary>
		private RepositoryItemProgressBar m_progressBar	=	new RepositoryItemProgressBar();
		/// <summary>
		/// Holds the last position set; Position reads it back and update copies it into each new
		/// item.
		/// </summary>
		protected volatile int m_position;

		private void setWidth(int i_width)
		{
			Width	=	i_width;
		}

		private int getMinimum()
		{
			return Minimum;
		}
		private void setMinimum(int i_minimum)
		{
			Minimum	=	i_minimum;
		}

		private int getMaximum()
		{
			return Maximum;
		}
		private void setMaximum(int i_maximum)
		{
			Maximum	=	i_maximum;
		}

		private void setPosition(int i_position)
		{
			Position	=	i_position;
		}

	  ///////////////////////////////////////////////////////////////////////////
	  // CONSTRUCTOR
   	  ///////////////////////////////////////////////////////////////////////////
		public FWCommandProgressBar(GuiFrameworkForm i_framework, string i_id) 
            : base(i_framework, i_id)
		{
			// The borderless look on a light control background is set once here and is shared by
			// every item.
			m_progressBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
			m_progressBar.Appearance.Options.UseBackColor = true;
			m_progressBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		}

	  ///////////////////////////////////////////////////////////////////////////
	  // IFWCommandBase	
   	  ///////////////////////////////////////////////////////////////////////////
		public int Width
		{
			get
			{
		        return m_width;
			}
			set
			{
		        if(m_framework.InvokeRequired)
			        m_framework.Invoke(new Delegate_setWidth(setWidth), new object[]{value});
		        else
				{
			        m_width = value;
	                // Only items that already exist are resized here; items created later take the
	                // width from update.
	                foreach(DictionaryEntry entry in m_itemsMap)
	                {
                        BarItem			item			=	entry.Value as BarItem;
                        item.Width	=	value; 
					}
				}
			}
		}

		public int Minimum
		{
			get
			{
				if(m_framework.InvokeRequired)
					return (int)m_framework.Invoke(new Delegate_getMinimum(getMinimum));
 
				return m_progressBar.Minimum;
			}
			set
			{
				if(m_framework.InvokeRequired)
					m_framework.Invoke(new Delegate_setMinimum(setMinimum), new object[]{value});
                else								
					m_progressBar.Minimum	=	value;
			}
		}
		public int Maximum
		{
			get
			{
				if(m_framework.InvokeRequired)
					return (int)m_framework.Invoke(new Delegate_getMaximum(getMaximum));
 
				return m_progressBar.Maximum;
			}
			set
			{
				if(m_framework.InvokeRequired)
					m_framework.Invoke(new Delegate_setMaximum(setMaximum), new object[]{value});
                else								
					m_progressBar.Maximum	=	value;
			}
		}
		public int Position
		{
			get
			{
				return m_position;
			}
			set
			{
				if(m_framework.InvokeRequired)
					m_framework.Invoke(new Delegate_setPosition(setPosition), new object[]{value});
				else
				{
                    try
                    {
					    // The value is stored before the items are touched, so Position reports it
					    // whatever happens in the loop.
					    m_position	=	value;
                        foreach(DictionaryEntry entry in m_itemsMap)
                        {
                            BarItem			item			=	entry.Value as BarItem;
                            (item as BarEditItem).EditValue	=	value;
                        }
					}
					catch(Exception)
					{}
				}
			}
		}

        internal override DevExpress.XtraBars.BarItem getBarItem(DevExpress.XtraBars.BarManager i_barManager)
        {
            // There is one item per BarManager: the first request creates a BarEditItem, registers
            // it with that manager and initialises it, and later requests return the cached item.
            BarItem item = m_itemsMap[i_barManager] as BarItem;
            if(item == null)
            {
                item = new BarEditItem();
                i_barManager.Items.Add(item);
                m_itemsMap[i_barManager] = item;
                update(item);
            }
            return item;
        }
        internal override void update(DevExpress.XtraBars.BarItem i_barItem)
        {
            // Applies the base settings first, then the shared editor, the current width and the
            // current position; for example, after Position = 40 a newly added bar shows 40
            // straight away.
            base.update(i_barItem);
            ((i_barItem as BarEditItem).Edit) = m_progressBar;
            i_barItem.Width = Width;
            (i_barItem as BarEditItem).EditValue	=	Position;
        }

		delegate void Delegate_setWidth(int i_width);

		delegate int  Delegate_getMinimum();
		delegate void Delegate_setMinimum(int i_width);

		delegate int Delegate_getMaximum();
		delegate void Delegate_setMaximum(int i_width);

		delegate void Delegate_setPosition(int i_position);
	}
}

/*
 * Represents a text field on a bar as a command: each BarManager gets its own BarStaticItem,
 * created on first request and cached in m_itemsMap. The command keeps Width and AutoSize in
 * volatile fields and copies them onto every such item. Setters called off the UI thread re-run on
 * it through Invoke and the private helpers.
 */
using DevExpress.XtraBars;

namespace guiFramework
{
	public class FWCommandStatic : FWCommandBase, guiFramework.shared.framework.ICommandStatic
	{
	  ///////////////////////////////////////////////////////////////////////////
	  // DATAMEMBERS
   	  ///////////////////////////////////////////////////////////////////////////
		internal const string XML_TAG_COMMANDSTATIC	=	"CommandStatic";

		/// <summary>
		/// The default width is 100 and sizing starts at eNone, so a new field has a fixed width
		/// until AutoSize is changed.
		/// </summary>
		protected volatile int							m_width			=	100;
		protected volatile guiFramework.shared.framework.eAutoSize	m_autoSize		=	guiFramework.shared.framework.eAutoSize.eNone;

		private void setWidth(int i_width)
		{
			Width	=	i_width;
		}

		private void setAutoSize(guiFramework.shared.framework.eAutoSize i_autoSize)
		{
			AutoSize	=	i_autoSize;
		}

	  ///////////////////////////////////////////////////////////////////////////
	  // CONSTRUCTOR
   	  ///////////////////////////////////////////////////////////////////////////
		public FWCommandStatic(GuiFrameworkForm i_framework, string i_id) 
            : base(i_framework, i_id)
		{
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
			        // Items that already exist are updated here; items created later receive the
			        // value in update.
			        m_width = value;
	                foreach(System.Collections.DictionaryEntry entry in m_itemsMap)
	                {
                        BarItem			item			=	entry.Value as BarItem;
                        item.Width	=	value; 
					}
				}
			}
		}

		public guiFramework.shared.framework.eAutoSize AutoSize
		{
			get
			{
		        return m_autoSize;
			}
			set
			{
		        if(m_framework.InvokeRequired)
			        m_framework.Invoke(new Delegate_setAutoSize(setAutoSize), new object[]{value});
		        else
				{
			        m_autoSize = value;
	                foreach(System.Collections.DictionaryEntry entry in m_itemsMap)
	                {
                        BarItem			item			=	entry.Value as BarItem;
						setAutoSize(item, value); 
					}
				}
			}
		}

		private void setAutoSize(DevExpress.XtraBars.BarItem i_barItem, guiFramework.shared.framework.eAutoSize i_autoSize)
		{
			// Maps the framework enum onto DevExpress sizing, and a value that matches no case
			// leaves the item unchanged. The item must be a BarStaticItem, which getBarItem
			// guarantees for the items it creates.
			switch(i_autoSize)
			{
				case guiFramework.shared.framework.eAutoSize.eContent:
					(i_barItem as BarStaticItem).AutoSize	=	BarStaticItemSize.Content;
					break;
				case guiFramework.shared.framework.eAutoSize.eNone:
					(i_barItem as BarStaticItem).AutoSize		=	BarStaticItemSize.None;
					break;
				case guiFramework.shared.framework.eAutoSize.eSpring:
					(i_barItem as BarStaticItem).AutoSize	=	BarStaticItemSize.Spring;
					break;
			}
		}

        internal override DevExpress.XtraBars.BarItem getBarItem(DevExpress.XtraBars.BarManager i_barManager)
        {
            // The first call for a given manager creates, registers and initialises the item, and
            // later calls return the cached one.
            BarItem item = m_itemsMap[i_barManager] as BarItem;
            if(item == null)
            {
                item = new BarStaticItem();
                i_barManager.Items.Add(item);
                m_itemsMap[i_barManager] = item;
                update(item);
            }
            return item;
        }
        internal override void update(DevExpress.XtraBars.BarItem i_barItem)
        {
            base.update(i_barItem);
			// Defaults this command's Text to empty when none has been set.
			if(Text == null)
				Text = "";

 			// Shows the caption with its glyph, with the text aligned to the near edge.
 			i_barItem.PaintStyle	=	DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;

			(i_barItem as BarStaticItem).TextAlignment = System.Drawing.StringAlignment.Near;


			// Width is applied first and then the current AutoSize mode, which matches what the
			// setters push to existing items.
			i_barItem.Width = Width;
            setAutoSize(i_barItem, AutoSize);
        }

        delegate void   Delegate_setAutoSize(guiFramework.shared.framework.eAutoSize i_autoSize);
		delegate void	Delegate_setWidth(int i_width);
	}
}

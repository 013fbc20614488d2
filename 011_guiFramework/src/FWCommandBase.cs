using System;
using System.Collections;
using System.Drawing;
using DevExpress.XtraBars;
using guiFramework.shared.framework;

namespace guiFramework
{
	/// <summary>
	/// What every command shares: its id, text, tooltip, image and enabled state, and the bar item
	/// it has in each BarManager it was added to. A property set here is applied to all those
	/// items; calls from other threads are marshalled to the framework's thread.
	/// </summary>
	public class FWCommandBase : ICommandBase
	{
		protected GuiFrameworkForm m_framework;
		/// <summary>
		/// Key - BarManager, value - the BarItem made for that manager by getBarItem.
		/// </summary>
		internal Hashtable m_itemsMap = new Hashtable();
		/// <summary>
		/// The link made by the last Add of this command to a bar or container.
		/// </summary>
		internal BarItemLink m_link;

		private volatile string m_id;
		private volatile string m_text = "";
		private volatile string m_tooltip = "";
		private volatile string m_imageId;
		private Image m_customImage;
		private volatile eCaptionOnBar m_captionOnBar = eCaptionOnBar.None;
		private volatile bool m_enabled = true;

		public FWCommandBase(GuiFrameworkForm i_framework, string i_id)
		{
			m_framework = i_framework;
			m_id = i_id;
		}

		public string Id
		{
			get { return m_id; }
			set { m_id = value; }
		}

		public string Text
		{
			get { return m_text; }
			set
			{
				if (m_framework.InvokeRequired)
					m_framework.Invoke(new Delegate_setText(setText), new object[] { value });
				else
				{
					m_text = value;
					foreach (DictionaryEntry entry in m_itemsMap)
						((BarItem)entry.Value).Caption = value;
				}
			}
		}

		public string Tooltip
		{
			get { return m_tooltip; }
			set
			{
				if (m_framework.InvokeRequired)
					m_framework.Invoke(new Delegate_setText(setTooltip), new object[] { value });
				else
				{
					m_tooltip = value;
					foreach (DictionaryEntry entry in m_itemsMap)
						((BarItem)entry.Value).Hint = value;
				}
			}
		}

		/// <summary>
		/// The id of an image of the framework's image manager.
		/// </summary>
		public string ImageId
		{
			get { return m_imageId; }
			set
			{
				if (m_framework.InvokeRequired)
					m_framework.Invoke(new Delegate_setText(setImageId), new object[] { value });
				else
				{
					m_imageId = value;
					foreach (DictionaryEntry entry in m_itemsMap)
						setImage((BarItem)entry.Value);
				}
			}
		}

		/// <summary>
		/// An image of the command's own; it is shown instead of the ImageId image.
		/// </summary>
		public Image CustomImage
		{
			get { return m_customImage; }
			set
			{
				if (m_framework.InvokeRequired)
					m_framework.Invoke(new Delegate_setCustomImage(setCustomImage), new object[] { value });
				else
				{
					m_customImage = value;
					foreach (DictionaryEntry entry in m_itemsMap)
						setImage((BarItem)entry.Value);
				}
			}
		}

		public eCaptionOnBar CaptionOnBar
		{
			get { return m_captionOnBar; }
			set
			{
				if (m_framework.InvokeRequired)
					m_framework.Invoke(new Delegate_setCaptionOnBar(setCaptionOnBar), new object[] { value });
				else
				{
					m_captionOnBar = value;
					foreach (DictionaryEntry entry in m_itemsMap)
						setPaintStyle((BarItem)entry.Value);
				}
			}
		}

		public bool Enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_framework.InvokeRequired)
					m_framework.Invoke(new Delegate_setEnabled(setEnabled), new object[] { value });
				else
				{
					m_enabled = value;
					foreach (DictionaryEntry entry in m_itemsMap)
						((BarItem)entry.Value).Enabled = value;
				}
			}
		}

		/// <summary>
		/// The bar item of this command in the given manager; subclasses create it on first request.
		/// </summary>
		internal virtual BarItem getBarItem(BarManager i_barManager)
		{
			return m_itemsMap[i_barManager] as BarItem;
		}

		/// <summary>
		/// Applies the command's current text, tooltip, image and state to one of its bar items.
		/// </summary>
		internal virtual void update(BarItem i_barItem)
		{
			i_barItem.Caption = m_text;
			i_barItem.Hint = m_tooltip;
			i_barItem.Enabled = m_enabled;
			setImage(i_barItem);
			setPaintStyle(i_barItem);
		}

		/// <summary>
		/// Images of the small list are shown through the manager's Images by index; a custom image
		/// or a large one is given to the item itself.
		/// </summary>
		private void setImage(BarItem i_barItem)
		{
			FWImageManager imageManager = m_framework.m_ImageManager;
			int index = (m_imageId == null || imageManager == null) ? -1 : imageManager.GetIndex(m_imageId);
			if (m_customImage != null)
			{
				i_barItem.ImageIndex = -1;
				i_barItem.Glyph = m_customImage;
			}
			else if (index >= 0 && imageManager.IsLargeImage(m_imageId))
			{
				i_barItem.ImageIndex = -1;
				i_barItem.Glyph = imageManager.GetImage(m_imageId);
			}
			else
			{
				i_barItem.Glyph = null;
				i_barItem.ImageIndex = index;
			}
		}

		/// <summary>
		/// None shows the image alone on a bar; any side shows the text with the image.
		/// </summary>
		private void setPaintStyle(BarItem i_barItem)
		{
			i_barItem.PaintStyle = (m_captionOnBar == eCaptionOnBar.None) ? BarItemPaintStyle.Standard : BarItemPaintStyle.CaptionGlyph;
		}

		private void setText(string i_text) { Text = i_text; }
		private void setTooltip(string i_tooltip) { Tooltip = i_tooltip; }
		private void setImageId(string i_imageId) { ImageId = i_imageId; }
		private void setCustomImage(Image i_image) { CustomImage = i_image; }
		private void setCaptionOnBar(eCaptionOnBar i_captionOnBar) { CaptionOnBar = i_captionOnBar; }
		private void setEnabled(bool i_enabled) { Enabled = i_enabled; }

		private delegate void Delegate_setText(string i_text);
		private delegate void Delegate_setCustomImage(Image i_image);
		private delegate void Delegate_setCaptionOnBar(eCaptionOnBar i_captionOnBar);
		private delegate void Delegate_setEnabled(bool i_enabled);
	}
}

/*
 * Finds a layout item by its mnemonic key. Each lookup rebuilds a cache of pairs, each holding the
 * lowercase character after the last '&' and its item, then returns the first match or null.
 */
using System;
using System.Collections;

namespace DevExpress.XtraLayout {
	public struct Shortcut {
		public Shortcut(char key, BaseLayoutItem item) { 
			this.key = key; this.item = item;
		}
		public char key;
		public BaseLayoutItem item;
	}
	public class ShortcutManager {
		LayoutControl control = null;
		ArrayList cache = new ArrayList();
		public ShortcutManager(LayoutControl control) {
			this.control = control;
		}
		protected void FillCache() {
			cache.Clear();
			if(control == null) return;
			int symbolIndex;
			char key; 
			foreach(BaseLayoutItem item in control.Items) {
				symbolIndex = item.Text.LastIndexOf('&');
				// Text ending in '&' is skipped; for example, "Save && &Close" yields 'c'.
				if(symbolIndex >= 0 && symbolIndex != item.Text.Length - 1) {
					key = Char.ToLower(item.Text[symbolIndex + 1]);
					cache.Add(new Shortcut(key, item));
				}
			}
		}
		/// <summary>
		/// The key is compared as given, so it must be lowercase to match.
		/// </summary>
		public BaseLayoutItem GetItemByKey(char key) {
			FillCache();
			foreach(Shortcut shortcut in cache) {
				if(shortcut.key == key) return shortcut.item;
			}
			return null;
		}
	}
}

// Stand-in for Utility.NiceMenu, the third-party library that draws the main menu with images.
// No registry serves it; this is written from frmMain's calls alone and built into SysLogMgr.exe.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Utility.NiceMenu
{
	public delegate void NiceMenuClickEvent(object sender, EventArgs e);

	/// <summary>
	/// A menu item that shows an image of MenuImages beside its text. The one made with
	/// new NiceMenu() rebuilds a whole menu out of such items with UpdateMenu.
	/// </summary>
	public class NiceMenu : MenuItem
	{
		public ImageList MenuImages = null;
		public NiceMenu mnsStart = null;
		public NiceMenu mnsStop = null;
		private int m_intImage = -1;
		private NiceMenuClickEvent m_click = null;

		/// <summary>
		/// Replaces every item of the menu, at every level, with a NiceMenu item that keeps its
		/// text, shortcut and state, and whose click calls only the given handler.
		/// </summary>
		public void UpdateMenu(Menu menu, NiceMenuClickEvent click)
		{
			MenuItem[] items = new MenuItem[menu.MenuItems.Count];
			menu.MenuItems.CopyTo(items, 0);
			menu.MenuItems.Clear();
			foreach (MenuItem item in items)
				menu.MenuItems.Add(Rebuild(item, click));
		}

		private NiceMenu Rebuild(MenuItem item, NiceMenuClickEvent click)
		{
			NiceMenu nmnu = new NiceMenu();
			// A leading two-digit number is the index of the item's image, not part of its text.
			if (item.Text.Length > 2 && Char.IsDigit(item.Text[0]) && Char.IsDigit(item.Text[1]))
			{
				nmnu.m_intImage = int.Parse(item.Text.Substring(0, 2));
				item.Text = item.Text.Substring(2);
			}
			nmnu.Text = item.Text;
			nmnu.Shortcut = item.Shortcut;
			nmnu.Enabled = item.Enabled;
			nmnu.Checked = item.Checked;
			nmnu.Visible = item.Visible;
			nmnu.MenuImages = MenuImages;
			nmnu.OwnerDraw = MenuImages != null && nmnu.m_intImage >= 0 && nmnu.m_intImage < MenuImages.Images.Count;
			nmnu.m_click = click;
			if (nmnu.Text.Replace("&", "") == "Start") mnsStart = nmnu;
			if (nmnu.Text.Replace("&", "") == "Stop") mnsStop = nmnu;
			foreach (MenuItem child in item.MenuItems)
				nmnu.MenuItems.Add(Rebuild(child, click));
			return nmnu;
		}

		protected override void OnClick(EventArgs e)
		{
			if (m_click != null)
				m_click(this, e);
		}

		private string DrawnText()
		{
			return Shortcut == Shortcut.None ? Text : Text + "   " + TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)Shortcut);
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			SizeF size = e.Graphics.MeasureString(DrawnText(), SystemInformation.MenuFont);
			e.ItemWidth = (int)size.Width + MenuImages.ImageSize.Width + 24;
			e.ItemHeight = Math.Max((int)size.Height, MenuImages.ImageSize.Height) + 4;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			MenuImages.Draw(e.Graphics, e.Bounds.Left + 2, e.Bounds.Top + 2, m_intImage);
			StringFormat format = new StringFormat();
			format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			e.Graphics.DrawString(DrawnText(), SystemInformation.MenuFont,
				Enabled ? new SolidBrush(e.ForeColor) : SystemBrushes.GrayText,
				e.Bounds.Left + MenuImages.ImageSize.Width + 8, e.Bounds.Top + 2, format);
		}
	}
}

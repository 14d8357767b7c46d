using System.Drawing;

namespace WELBELIX.CommonLibrary.Icons
{
	/// <summary>
	/// Hands out the library's icons. Their images are not part of this source, so each one is a
	/// blank placeholder of the size its name says: _16 and _24 pixels, otherwise 32 pixels.
	/// </summary>
	public sealed class IconFactory
	{
		/// <summary>
		/// Created once, when the class is first used; the private constructor below keeps it the
		/// only instance.
		/// </summary>
		private static readonly IconFactory m_instance = new IconFactory();

		private IconFactory()
		{
		}

		/// <summary>
		/// Every caller gets this same factory, but not the same icons: each property read builds a
		/// new one.
		/// </summary>
		public static IconFactory Instance
		{
			get { return m_instance; }
		}

		/// <summary>
		/// Size comes from the name alone: _16 and _16_256 give 16 pixels, no size mark and _256
		/// give 32.
		/// </summary>
		public Icon CalendarMonthIcon { get { return Blank(32); } }
		public Icon CalendarMonthIcon_16 { get { return Blank(16); } }
		public Icon CalendarMonthIcon_16_256 { get { return Blank(16); } }
		public Icon CalendarMonthIcon_256 { get { return Blank(32); } }
		public Icon CalendarMultiweekIcon { get { return Blank(32); } }
		public Icon CalendarMultiweekIcon_16 { get { return Blank(16); } }
		public Icon CalendarMultiweekIcon_16_256 { get { return Blank(16); } }
		public Icon CalendarMultiweekIcon_256 { get { return Blank(32); } }
		public Icon CheckIcon { get { return Blank(32); } }
		public Icon CheckIcon_256 { get { return Blank(32); } }
		public Icon CloseIcon { get { return Blank(32); } }
		public Icon CloseIcon_16 { get { return Blank(16); } }
		public Icon CloseIcon_16_256 { get { return Blank(16); } }
		public Icon CloseIcon_256 { get { return Blank(32); } }
		public Icon CopyIcon_16 { get { return Blank(16); } }
		public Icon CopyIcon_16_256 { get { return Blank(16); } }
		public Icon DeleteIcon { get { return Blank(32); } }
		public Icon DeleteIcon_16 { get { return Blank(16); } }
		public Icon DeleteIcon_16_256 { get { return Blank(16); } }
		public Icon DeleteIcon_256 { get { return Blank(32); } }
		public Icon EditIcon { get { return Blank(32); } }
		public Icon EditIcon_16 { get { return Blank(16); } }
		public Icon EditIcon_16_256 { get { return Blank(16); } }
		public Icon EditIcon_256 { get { return Blank(32); } }
		public Icon FileIcon { get { return Blank(32); } }
		public Icon FileIcon_16 { get { return Blank(16); } }
		public Icon FileIcon_16_256 { get { return Blank(16); } }
		public Icon FileIcon_256 { get { return Blank(32); } }
		public Icon ForwardIcon { get { return Blank(32); } }
		public Icon ForwardIcon_16 { get { return Blank(16); } }
		public Icon ForwardIcon_16_256 { get { return Blank(16); } }
		public Icon ForwardIcon_256 { get { return Blank(32); } }
		public Icon GeneralOptionsIcon { get { return Blank(32); } }
		public Icon GeneralOptionsIcon_16 { get { return Blank(16); } }
		public Icon GeneralOptionsIcon_16_256 { get { return Blank(16); } }
		public Icon GeneralOptionsIcon_256 { get { return Blank(32); } }
		public Icon InternetUpdateIcon { get { return Blank(32); } }
		public Icon InternetUpdateIcon_16 { get { return Blank(16); } }
		public Icon InternetUpdateIcon_16_256 { get { return Blank(16); } }
		public Icon InternetUpdateIcon_256 { get { return Blank(32); } }
		public Icon MailIcon_16 { get { return Blank(16); } }
		public Icon MailIcon_16_256 { get { return Blank(16); } }
		public Icon NewIcon { get { return Blank(32); } }
		public Icon NewIcon_16 { get { return Blank(16); } }
		public Icon NewIcon_16_256 { get { return Blank(16); } }
		public Icon NewIcon_256 { get { return Blank(32); } }
		public Icon OptionsIcon_16 { get { return Blank(16); } }
		public Icon PrintIcon_16 { get { return Blank(16); } }
		public Icon PrintIcon_16_256 { get { return Blank(16); } }
		public Icon PropertiesIcon { get { return Blank(32); } }
		public Icon PropertiesIcon_16 { get { return Blank(16); } }
		public Icon PropertiesIcon_16_256 { get { return Blank(16); } }
		public Icon PropertiesIcon_256 { get { return Blank(32); } }
		public Icon RefreshIcon { get { return Blank(32); } }
		public Icon RefreshIcon_256 { get { return Blank(32); } }
		public Icon SaveIcon { get { return Blank(32); } }
		public Icon SaveIcon_16 { get { return Blank(16); } }
		public Icon SaveIcon_16_256 { get { return Blank(16); } }
		public Icon SaveIcon_256 { get { return Blank(32); } }
		public Icon SearchIcon_16 { get { return Blank(16); } }
		public Icon SearchIcon_16_256 { get { return Blank(16); } }
		public Icon SecurityIcon { get { return Blank(32); } }
		public Icon SecurityIcon_16 { get { return Blank(16); } }
		public Icon SecurityIcon_16_256 { get { return Blank(16); } }
		public Icon SecurityIcon_256 { get { return Blank(32); } }
		public Icon ViewIcon { get { return Blank(32); } }
		public Icon ViewIcon_16 { get { return Blank(16); } }
		public Icon ViewIcon_16_256 { get { return Blank(16); } }
		public Icon ViewIcon_256 { get { return Blank(32); } }
		public Icon WinRemindersIcon { get { return Blank(32); } }

		/// <summary>
		/// Returns a new, fully transparent square icon of size by size pixels, e.g. 16 gives 16 ×
		/// 16. Size must be 1 or more; zero or negative makes the Bitmap constructor throw.
		/// </summary>
		private static Icon Blank(int size)
		{
			// The bitmap is only needed until GetHicon has made the icon handle, so it is disposed
			// on return.
			using (Bitmap bitmap = new Bitmap(size, size))
			{
				return Icon.FromHandle(bitmap.GetHicon());
			}
		}
	}
}

/*
 * Holds seven independent day flags, Sunday to Saturday. Presets select the weekend, the weekdays,
 * every day or no day, and Invert flips the current selection. The presets and Invert all go
 * through the day properties, and EveryDay reads them back.
 */
namespace HomeAssistantLibrary
{
	public class WeekDays
	{
		/// <summary>
		/// Every day starts selected, so a new instance reports EveryDay as true.
		/// </summary>
		private bool m_sunday = true;
		private bool m_monday = true;
		private bool m_tuesday = true;
		private bool m_wednesday = true;
		private bool m_thursday = true;
		private bool m_friday = true;
		private bool m_saturday = true;

		public WeekDays()
		{
		}

		/// <summary>
		/// Weekend here means Saturday and Sunday only.
		/// </summary>
		public void SetAsWeekend()
		{
			Sunday = true;
			Monday = false;
			Tuesday = false;
			Wednesday = false;
			Thursday = false;
			Friday = false;
			Saturday = true;
		}

		public void SetAsWeekdays()
		{
			Sunday = false;
			Monday = true;
			Tuesday = true;
			Wednesday = true;
			Thursday = true;
			Friday = true;
			Saturday = false;
		}

		public void SetAsEveryDay()
		{
			Sunday = true;
			Monday = true;
			Tuesday = true;
			Wednesday = true;
			Thursday = true;
			Friday = true;
			Saturday = true;
		}

		/// <summary>
		/// Flips each flag separately. For example, Invert after SetAsWeekdays gives the same set
		/// as SetAsWeekend.
		/// </summary>
		public void Invert()
		{
			Sunday = !Sunday;
			Monday = !Monday;
			Tuesday = !Tuesday;
			Wednesday = !Wednesday;
			Thursday = !Thursday;
			Friday = !Friday;
			Saturday = !Saturday;
		}

		public void ClearAll()
		{
			Sunday = false;
			Monday = false;
			Tuesday = false;
			Wednesday = false;
			Thursday = false;
			Friday = false;
			Saturday = false;
		}

		public bool Sunday
		{
			get {return m_sunday;}
			set {m_sunday = value;}
		}

		public bool Monday
		{
			get {return m_monday;}
			set {m_monday = value;}
		}

		public bool Tuesday
		{
			get {return m_tuesday;}
			set {m_tuesday = value;}
		}

		public bool Wednesday
		{
			get {return m_wednesday;}
			set {m_wednesday = value;}
		}

		public bool Thursday
		{
			get {return m_thursday;}
			set {m_thursday = value;}
		}

		public bool Friday
		{
			get {return m_friday;}
			set {m_friday = value;}
		}

		public bool Saturday
		{
			get {return m_saturday;}
			set {m_saturday = value;}
		}

		/// <summary>
		/// True only when all seven flags are set. It has no setter; SetAsEveryDay sets all seven
		/// flags.
		/// </summary>
		public bool EveryDay
		{
			get
			{
				return (Sunday && Monday && Tuesday && Wednesday && Thursday && Friday && Saturday);
			}
		}

	}
}

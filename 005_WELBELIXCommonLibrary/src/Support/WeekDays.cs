/*
 * Keeps seven independent yes/no flags, one per day from Sunday to Saturday, all starting as true.
 * The Set methods and ClearAll overwrite every flag with a fixed pattern, Invert flips each one,
 * and EveryDay reports whether all seven are set. There are no other rules, so any mix of days can
 * be stored.
 */
using WELBELIX.CommonLibrary.Interfaces;

namespace WELBELIX.CommonLibrary.Support
{
    /// <summary>
    /// WeekDays - holds flags indicating specific days of week
    /// </summary>
    public class WeekDays
    {
        #region Constructor

        /// <summary>
        /// Constructor initializes flags to indicate all 
        /// days of week are included.
        /// </summary>
        public WeekDays()
            : base()
        {
        }

        /// <summary>
        /// Set flags to weekend only
        /// </summary>
        public void SetAsWeekend()
        {
            // Only Sunday and Saturday stay set; the other five flags are cleared whatever they
            // held before.
            this.Sunday = true;
            this.Monday = false;
            this.Tuesday = false;
            this.Wednesday = false;
            this.Thursday = false;
            this.Friday = false;
            this.Saturday = true;
        }

        /// <summary>
        /// Set flags to week days only
        /// </summary>
        public void SetAsWeekdays()
        {
            // The complement of SetAsWeekend: Monday to Friday are set and both weekend days are
            // cleared.
            this.Sunday = false;
            this.Monday = true;
            this.Tuesday = true;
            this.Wednesday = true;
            this.Thursday = true;
            this.Friday = true;
            this.Saturday = false;
        }

        /// <summary>
        /// Set flags to every day of the week
        /// </summary>
        public void SetAsEveryDay()
        {
            // Restores the state a new instance starts with, so EveryDay becomes true.
            this.Sunday = true;
            this.Monday = true;
            this.Tuesday = true;
            this.Wednesday = true;
            this.Thursday = true;
            this.Friday = true;
            this.Saturday = true;
        }

        /// <summary>
        /// Reverse polarity of all flags
        /// </summary>
        public void Invert()
        {
            // Each flag flips on its own; after SetAsWeekend, inverting gives the same flags as
            // SetAsWeekdays, and inverting twice restores the original.
            this.Sunday = ! this.Sunday;
            this.Monday = !this.Monday;
            this.Tuesday = !this.Tuesday;
            this.Wednesday = !this.Wednesday;
            this.Thursday = !this.Thursday;
            this.Friday = !this.Friday;
            this.Saturday = !this.Saturday;
        }

        /// <summary>
        /// Clear all flags
        /// </summary>
        public void ClearAll()
        {
            // Leaves no day selected, so EveryDay is false; inverting afterwards selects every
            // day.
            this.Sunday = false;
            this.Monday = false;
            this.Tuesday = false;
            this.Wednesday = false;
            this.Thursday = false;
            this.Friday = false;
            this.Saturday = false;
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Field initialisers, not the constructor body, give each day its true starting value.
        /// </summary>
        private bool m_sunday = true;
        private bool m_monday = true;
        private bool m_tuesday = true;
        private bool m_wednesday = true;
        private bool m_thursday = true;
        private bool m_friday = true;
        private bool m_saturday = true;

        #endregion

        #region Public Properties

        /// <summary>
        /// Each day property simply stores and returns its own field, with no effect on the others.
        /// </summary>
        public bool Sunday
        {
            get
            {
                return m_sunday;
            }

            set
            {
                m_sunday = value;
            }
        }

        public bool Monday
        {
            get
            {
                return m_monday;
            }

            set
            {
                m_monday = value;
            }
        }

        public bool Tuesday
        {
            get
            {
                return m_tuesday;
            }

            set
            {
                m_tuesday = value;
            }
        }

        public bool Wednesday
        {
            get
            {
                return m_wednesday;
            }

            set
            {
                m_wednesday = value;
            }
        }

        public bool Thursday
        {
            get
            {
                return m_thursday;
            }

            set
            {
                m_thursday = value;
            }
        }

        public bool Friday
        {
            get
            {
                return m_friday;
            }

            set
            {
                m_friday = value;
            }
        }

        public bool Saturday
        {
            get
            {
                return m_saturday;
            }

            set
            {
                m_saturday = value;
            }
        }

        /// <summary>
        /// Read-only and computed on each read from the seven flags; a single false flag, e.g.
        /// after clearing only Wednesday, makes it false.
        /// </summary>
        public bool EveryDay
        {
            get
            {
                return this.Sunday && this.Monday && this.Tuesday && this.Wednesday && this.Thursday && this.Friday && this.Saturday;
            }
        }

        #endregion
    }
}

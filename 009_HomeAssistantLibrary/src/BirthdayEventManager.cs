namespace HomeAssistantLibrary
{
	using System;

	/// <summary>
	/// The birthday event manager
	/// </summary>
	public class BirthdayEventManager : EventManagerBase, IYearlyEventManager
	{
		#region Constructors

		/// <summary>
		/// Constructs a <c>BirthdayEventManager</c> instance
		/// </summary>
		/// <param name="owner">The owner <c>IHomeAssistantApplication</c> object</param>
		public BirthdayEventManager(IHomeAssistantApplication owner) : base(owner)
		{
		}

		#endregion

		#region Public methods and properties

		/// <summary>
		/// Returns the literal collection label
		/// </summary>
		public override string Label
		{
			get {return "Birthdays";}
			// The label is fixed for this store, so setting it always throws.
			set {throw new NotSupportedException("Label set not supported.");}
		}

		/// <summary>
		/// Returns the collection singular label
		/// </summary>
		public override String SingularLabel
		{
			get {return "Birthday";}
		}

		/// <summary>
		/// The event manager type, different for each event manager
		/// </summary>
		public override EventManagerType EventManagerType 
		{
			get {return EventManagerType.Birthdays;} 
		}

		#endregion

		#region Protected methods and properties

		/// <summary>
		/// Creates a  new event
		/// </summary>
		/// <returns>The created event</returns>
		protected override IEvent NewEvent()
		{
			// Birthdays are yearly events, so AddFromTemplate leaves their recurrence interval
			// alone.
			return new YearlyEvent(this);
		}

		#endregion

		#region Birthday collection Properties

		/// <summary>
		/// The label for the number of years count
		/// </summary>
		public string CountLabel
		{
			// Heading for the year count; anniversaries use "Count" instead.
			get { return "Age";} 
		}

		#endregion
	}
}

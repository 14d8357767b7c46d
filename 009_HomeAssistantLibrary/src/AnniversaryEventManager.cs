namespace HomeAssistantLibrary
{
	using System;

	/// <summary>
	/// The anniversary event manager
	/// </summary>
	public class AnniversaryEventManager : EventManagerBase, IYearlyEventManager
	{
		#region Constructors

		/// <summary>
		/// Constructs a <c>AnniversaryEventManager</c> instance
		/// </summary>
		/// <param name="owner">The owner <c>IHomeAssistantApplication</c> object</param>
		public AnniversaryEventManager(IHomeAssistantApplication owner) : base(owner)
		{
		}

		#endregion

		#region Public methods and properties

		/// <summary>
		/// Returns the literal collection label
		/// </summary>
		public override string Label
		{
			get {return "Anniversaries";}
			// The label is fixed for this store, so setting it always throws.
			set {throw new NotSupportedException("Label set not supported.");}
		}

		/// <summary>
		/// Returns the collection singular label
		/// </summary>
		public override String SingularLabel
		{
			get {return "Anniversary";}
		}

		/// <summary>
		/// The event manager type, different for each event manager
		/// </summary>
		public override EventManagerType EventManagerType 
		{
			get {return EventManagerType.Anniversaries;} 
		}

		#endregion

		#region Protected methods and properties

		/// <summary>
		/// Creates a  new event
		/// </summary>
		/// <returns>The created event</returns>
		protected override IEvent NewEvent()
		{
			// Anniversaries are yearly events, which also fixes their recurrence when copied from
			// a template.
			return new YearlyEvent(this);
		}

		#endregion

		#region Anniversary collection Properties

		/// <summary>
		/// The label for the number of years count
		/// </summary>
		public string CountLabel
		{
			// Heading for the year count; birthdays use "Age" instead.
			get { return "Count";} 
		}

		#endregion
	}
}

namespace HomeAssistantLibrary
{
	using System;

	/// <summary>
	/// The bills and payments event manager
	/// </summary>
	public class BillsAndPaymentsEventManager : EventManagerBase
	{
		#region Constructors

		/// <summary>
		/// Constructs a <c>BillsAndPaymentsEventManager</c> instance
		/// </summary>
		/// <param name="owner">The owner <c>IHomeAssistantApplication</c> object</param>
		public BillsAndPaymentsEventManager(IHomeAssistantApplication owner) : base(owner)
		{
		}

		#endregion

		#region Public methods and properties

		/// <summary>
		/// Returns the literal collection label
		/// </summary>
		public override string Label
		{
			get {return "Bills And Payments";}
			// The label is fixed for this store, so setting it always throws.
			set {throw new NotSupportedException("Label set not supported.");}
		}

		/// <summary>
		/// Returns the collection singular label
		/// </summary>
		public override String SingularLabel
		{
			get {return "Bill/Payment";}
		}

		/// <summary>
		/// The event manager type, different for each event manager
		/// </summary>
		public override EventManagerType EventManagerType 
		{
			get {return EventManagerType.BillsAndPayments;} 
		}

		#endregion

		#region Protected methods and properties

		/// <summary>
		/// Creates a  new event
		/// </summary>
		/// <returns>The created event</returns>
		protected override IEvent NewEvent()
		{
			// Bills use the general event type, which keeps the recurrence interval when copied.
			return new Event(this);
		}

		#endregion
	}
}

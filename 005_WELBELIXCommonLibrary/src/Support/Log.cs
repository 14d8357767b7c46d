using System;

namespace WELBELIX.CommonLibrary.Support
{
	/// <summary>
	/// This class must be initiallized.
	/// 
	/// It should be initialized as early in the startup of the application as
	/// possible. It must be also be properly initalized during UnitTest initialization.
	/// 
	/// </summary>
	public class Log
	{
		#region Constructors
		private Log ()
		{ 
			Initialized = false;
		} 
		#endregion

		#region Public methods
		/// <summary>
		/// This method must be called before the log file can be used.
		/// </summary>
		public void InitializeLog ( string fullPathAndFileName )
		{
			m_logFile = new LogFile ( fullPathAndFileName, 1048576 );
			Initialized = true;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// The singleton property.
		/// </summary>
		public static Log Current
		{
			get
			{
				if ( m_log == null )
					m_log = new Log ();

				return m_log;
			}
		}

		/// <summary>
		/// Gets the single instance of the LogFile class.
		/// 
		/// An exception is thrown if you access the LogFile before the object has been initialized.
		/// 
		/// </summary>
		public LogFile LogFile
		{
			get
			{
				if ( !Initialized )
				{
					throw new Exception ( "Attempt to obtainn uninitialized log file." );
				}
				return m_logFile;
			}
		} 
		#endregion

		#region Private properties
		private bool Initialized
		{
			get
			{
				return m_initialized;
			}
			set
			{
				m_initialized = value;
			}
		} 
		#endregion

		#region Private Properties
		private static Log m_log;
		private LogFile m_logFile;
		private bool m_initialized;
		#endregion
	}
}

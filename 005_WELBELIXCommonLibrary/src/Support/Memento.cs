/*
 * Holds one untyped state object for the IMemento contract; the value is stored and returned as
 * given, and stays null until State is set.
 */
using WELBELIX.CommonLibrary.Interfaces;

namespace WELBELIX.CommonLibrary.Support
{
    public class Memento : IMemento
    {
        #region Constructor
        
        /// <summary>
        /// Class constructor
        /// </summary>
        public Memento(): base()
        {
        }

        #endregion

        #region IMemento Members

        private object m_state;

        public object State
        {
            get
            {
                return m_state;
            }

            set
            {
                m_state = value;
            }
        }

        #endregion
    }
}

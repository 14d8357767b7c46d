/*
 * Decides whether an integer is odd by checking if half its magnitude has a fractional part.
 */
using System;

namespace WELBELIX.CommonLibrary.Libraries
{
    /// <summary>
    /// Provides math utility functions.
    /// </summary>
    public class MathLibrary
    {
        #region Constructors
        public MathLibrary() { }
        #endregion

        #region Public methods
        public static bool IsOdd(int number)
        {
            int value = Math.Abs ( number );
            // For 7, 3.5 > 3 gives true; for 6, 3.0 > 3.0 gives false.
            return ( (double) value / 2.0 > Math.Floor ( (double) value / 2.0 ) );
        }

        #endregion
    }
}

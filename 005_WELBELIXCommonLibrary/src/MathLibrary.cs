/*
 * Tests oddness by checking whether half the absolute value has a fraction.
 */
using System;

namespace WELBELIX.CommonLibrary
{
	public class MathLibrary
	{
		public MathLibrary()
		{
		}

		public static bool IsOdd(int number)
		{
			int n = Math.Abs(number);
			return ((double)n/2 > Math.Floor((double)n/2));
		}

	}
}

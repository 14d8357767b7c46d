/*
 * Keeps which of the twelve months a rule uses as a BitArray, index 0 for January to 11 for
 * December, and finds the next or previous selected month from a start month. Setters and bulk
 * methods go through SetValue, which touches the owning event; stream and memento loading write
 * bits directly. Both stream and memento use twelve booleans in January-to-December order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace HomeAssistantLibrary {
	public class RuleCustomMonths {
		private EventBase m_owner;
		private BitArray m_months;
		private bool m_eof;

		/// <summary>
		/// All months start unselected; owner must be non-null before any setter runs, since
		/// SetValue calls it.
		/// </summary>
		public RuleCustomMonths(EventBase owner) {
			m_owner = owner;
			m_months = new BitArray(12, false);
		}

		public int GetNextMonth(int monthsToSkip) {
			return GetNextMonth(monthsToSkip, DateTime.Today.Month);
		}

		public int GetNextMonth(int monthsToSkip, int startMonth) {
			EOF = false;

			// No selection, or a skip reaching the selection count in either direction, sets EOF
			// and returns 1, so EOF tells callers that the 1 is not a found month.
			if ((NumberOfMonthsSelected == 0) || (Math.Abs(monthsToSkip) >= NumberOfMonthsSelected)) {
				EOF = true;
				return 1;
			}
			
			int monthToCheck = startMonth - 1;
			int monthCount = 0;
			bool backwards = (monthsToSkip < 0);
			
			monthsToSkip = Math.Abs(monthsToSkip);
			
			while (true) {
				// A selected month is returned once the selected months already passed equal the
				// skip; the start month itself counts. Example: March, June and September
				// selected, start 4, skip 1: June raises the count to 1 and 9 is returned; skip 0
				// returns 6; skip -1 walks back past March to 9.
				if ((m_months[monthToCheck] == true) && (monthCount == monthsToSkip))
					return monthToCheck + 1;
				
				if (m_months[monthToCheck] == true)
					monthCount++;
				
				if (!backwards) {
					monthToCheck++;
					if (monthToCheck > 11) monthToCheck = 0;
				} else {
					monthToCheck--;
					if (monthToCheck < 0) monthToCheck = 11;
				}
			}
		}

		public int[] GetSelectedMonths() {
			List<int> selectedMonths = new List<int>(NumberOfMonthsSelected);
			for (int i = 0; i < 12; i++) {
				if (m_months[i])
					selectedMonths.Add(i + 1);
			}
			return selectedMonths.ToArray();
		}

		public void WriteTo(BinaryWriter binaryWriter) {
			for (int monthIndex = 0; monthIndex < 12; monthIndex++)
				binaryWriter.Write(m_months[monthIndex]);
		}

		/// <summary>
		/// Bits are set straight from the stream, so loading neither marks the owner dirty nor
		/// clears its dismissal.
		/// </summary>
		public void ReadFrom(BinaryReader binaryReader) {
			for (int monthIndex = 0; monthIndex < 12; monthIndex++)
				m_months[monthIndex] = binaryReader.ReadBoolean();
		}

		public void AddToMemento(System.Collections.ArrayList values) {
			for (int monthIndex = 0; monthIndex < 12; monthIndex++)
				values.Add(m_months[monthIndex]);
		}

		/// <summary>
		/// Reads values index to index+11; index is a copy, so the caller's position does not move.
		/// </summary>
		public void GetFromMemento(System.Collections.ArrayList values, int index) {
			for (int monthIndex = 0; monthIndex < 12; monthIndex++)
				m_months[monthIndex] = (bool)values[index++];
		}

		public void ResetAll() {
			for (int index = 0; index < 12; index++)
				SetValue(index, false);
		}

		public void SelectAll() {
			for (int index = 0; index < 12; index++)
				SetValue(index, true);
		}

		public void Invert() {
			for (int index = 0; index < 12; index++)
				SetValue(index, !m_months[index]);
		}

		/// <summary>
		/// Only a real change marks the owner dirty and clears its dismissed state.
		/// </summary>
		private void SetValue(int index, bool value) {
			if (m_months[index] != value) {
				Owner.MakeDirty(true);
				m_months[index] = value;
				Owner.IsDismissed = false;
			}
		}

		public int NumberOfMonthsSelected {
			get {
				int monthsSelected = 0;
				for (int i = 0; i < 12; i++) {
					if (m_months[i])
						monthsSelected++;
				}
				return monthsSelected;
			}
		}
			
		public bool January { get { return m_months[0]; } set { SetValue(0, value); } }
		public bool February { get { return m_months[1]; } set { SetValue(1, value); } }
		public bool March { get { return m_months[2]; } set { SetValue(2, value); } }
		public bool April { get { return m_months[3]; } set { SetValue(3, value); } }
		public bool May { get { return m_months[4]; } set { SetValue(4, value); } }
		public bool June { get { return m_months[5]; } set { SetValue(5, value); } }
		public bool July { get { return m_months[6]; } set { SetValue(6, value); } }
		public bool August { get { return m_months[7]; } set { SetValue(7, value); } }
		public bool September { get { return m_months[8]; } set { SetValue(8, value); } }
		public bool October { get { return m_months[9]; } set { SetValue(9, value); } }
		public bool November { get { return m_months[10]; } set { SetValue(10, value); } }
		public bool December { get { return m_months[11]; } set { SetValue(11, value); } }

		public bool EOF { get { return m_eof; } set { m_eof = value; } }

		private EventBase Owner { get { return m_owner; } }
	}
}

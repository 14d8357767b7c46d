/*
 * Yearly event whose recurrence is fixed at one year. It adds an anniversary count, a
 * tab-separated text row, binary load and save, and memento support. Save writes the base data
 * first, then label, guid, version, sync flag, public flag, reference date ticks, notice period
 * and dismissed date ticks; Load reads that same field sequence. The memento state extends the
 * base list with three values that are read back by position.
 */
using System;
using System.IO;
using System.Collections;
using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantLibrary
{
	public class YearlyEvent : EventBase, IYearlyEvent
	{
		public YearlyEvent(IEventManager eventManager) : base(eventManager)
		{
		}

		/// <summary>
		/// Counts the anniversaries of ReferenceDate on or before today, excluding the reference
		/// date itself: count starts at -1, and the reference day lifts it to 0. A reference date
		/// three years and one day ago gives 3, and a future one gives -1. AddYears moves 29
		/// February to 28 February, and later steps stay on the 28th.
		/// </summary>
		public int Count
		{
			get
			{
				DateTime testDate = ReferenceDate;
				int count = -1;

				while (testDate <= DateTime.Today)
				{
					count++;
					testDate = testDate.AddYears(1);
				}

				return count;
			}
		}

		/// <summary>
		/// Appends the three values after the base state. SetMemento reads them at positions 2, 3
		/// and 4, so this relies on the base list holding exactly two items first.
		/// </summary>
		public override IMemento CreateMemento()
		{
			IMemento m		= base.CreateMemento();
			ArrayList state	= (ArrayList)m.State;

			state.Add(IsPublic);
			state.Add(ReferenceDate);
			state.Add(NoticePeriod);

			return m;
		}

		/// <summary>
		/// Restores this class's three values by position before the base restores its own part.
		/// </summary>
		public override void SetMemento(IMemento memento)
		{
			ArrayList state		= (ArrayList)memento.State;

			IsPublic			= (bool)state[2];
			ReferenceDate		= (DateTime)state[3];
			NoticePeriod		= (int)state[4];	

			base.SetMemento(memento);
		}


		/// <summary>
		/// Builds one tab-separated row: label, notice period, recurrence text, next date, days to
		/// go, dismissed and public as Yes or No, then Count. Every field except Count is followed
		/// by a tab.
		/// </summary>
		public override string ToString()
		{
			string eventString	= "\t";
		
			string returnString	= Label + eventString + 
				NoticePeriod.ToString() + eventString +
				EnumerationText.RecurrenceIntervalToString(RecurrenceInterval) + eventString +
				NextDate.ToShortDateString() + eventString +
				DaysToGo.ToString() + eventString;

			if (IsDismissed == true)
				returnString	= returnString + "Yes" + eventString;
			else
				returnString	= returnString + "No" + eventString;

			if (IsPublic == true)
				returnString	= returnString + "Yes" + eventString;
			else
				returnString	= returnString + "No" + eventString;
						
			returnString	= returnString + Count.ToString();

			return returnString;
		}
		
		/// <summary>
		/// Reads the fields in the order Save writes them; the dismissed date is set last, because
		/// the reference date setter resets it.
		/// </summary>
		public override bool Load(BinaryReader binaryReader, int fileVersion)
		{
			try
			{
				Label			= binaryReader.ReadString();
				m_guid			= binaryReader.ReadString();
				m_version		= binaryReader.ReadInt32();
				HasBeenSynchronized	= binaryReader.ReadBoolean();
				m_isPublic		= binaryReader.ReadBoolean();
				// ReferenceDate goes through its setter, while guid, version, public flag and
				// dismissed date are written straight to fields.
				ReferenceDate	= new DateTime(binaryReader.ReadInt64());
				NoticePeriod	= binaryReader.ReadInt32();
				m_dismissedDate	= new DateTime(binaryReader.ReadInt64());

				// A freshly loaded event counts as unchanged.
				MakeDirty(false);

				return true;
			}

			catch
			{
				// Any read failure, such as a truncated stream, returns false; fields read before
				// the failure keep their new values.
				return false;
			}
		}

		public override bool Save(BinaryWriter binaryWriter)
		{
			bool result;

			try
			{
				base.Save(binaryWriter);

				binaryWriter.Write(Label);
				binaryWriter.Write(Guid);
				binaryWriter.Write(Version);
				binaryWriter.Write(HasBeenSynchronized);
				binaryWriter.Write(IsPublic);
				// Dates are stored as tick counts, which Load turns back into dates with new
				// DateTime(ticks).
				binaryWriter.Write(ReferenceDate.Ticks);
				binaryWriter.Write(NoticePeriod);
				binaryWriter.Write(DismissedDate.Ticks);

				MakeDirty(false);

				result			= true;
			}

			catch
			{
				// A failed write returns false and leaves the dirty flag unchanged, because
				// MakeDirty runs only after every write succeeds.
				result			= false;
			}

			return result;
		}

		/// <summary>
		/// Next and previous dates step one year from the reference date through the base helpers.
		/// </summary>
		protected override DateTime GetNextDate()
		{
			return GetNextDateForRecurrenceIntervalInYears(1);
		}

		protected override DateTime GetPreviousDate()
		{
			return GetPreviousDateForRecurrenceIntervalInYears(1);
		}

		/// <summary>
		/// Always reports Yearly, and the setter ignores any value, so the interval cannot be
		/// changed.
		/// </summary>
		public override RecurrenceInterval RecurrenceInterval
		{
			get {return HomeAssistantLibrary.RecurrenceInterval.Yearly;}
			set {}
		}
	}
}

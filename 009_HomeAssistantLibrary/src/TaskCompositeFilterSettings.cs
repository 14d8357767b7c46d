/*
 * Settings for a composite task filter that HomeAssistantSupport.MeetsFilter applies. Each of
 * three criteria (category, priority, percent complete) has an on/off flag, an operator and a
 * value. The category value is split into lowercase tokens that are cached until the value
 * changes. The whole state can be saved to and restored from a memento, a nine-entry ArrayList in
 * a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using WELBELIX.CommonLibrary.Interfaces;
using WELBELIX.CommonLibrary.Support;

namespace HomeAssistantLibrary
{
	///////////////////////////////////////////////////////////////
	/// <summary>
	/// Used for task reminder filtering.
	/// </summary>
	public class TaskCompositeFilterSettings : IMementoable
	{
		#region Class Constructors

		///////////////////////////////////////////////////////////////
		public TaskCompositeFilterSettings() {}

		#endregion

		///////////////////////////////////////////////////////////////
		#region IMementoable Support

		///////////////////////////////////////////////////////////////
		public void SetMemento(IMemento memento)
		{
			// Set from the state of the memento.
			ArrayList moSettingsArray = (ArrayList) memento.State;
			// The positions 0 to 8 must match the order CreateMemento writes. Each cast throws if
			// an entry holds a different type.
			this.FilterOnCategory = (bool) moSettingsArray[0];
			this.FilterOnPriority = (bool) moSettingsArray[1];
			this.FilterOnPercentComplete = (bool) moSettingsArray[2];
			this.CategoryOperator = (FilterOperator) moSettingsArray[3];
			this.PriorityOperator = (FilterOperator) moSettingsArray[4];
			this.PercentCompleteOperator = (FilterOperator) moSettingsArray[5];
			// Going through the setter here also clears the cached tokens, so they are rebuilt
			// from the restored value.
			this.CategoryValue = (string) moSettingsArray[6];
			this.PriorityValue = (TaskPriority) moSettingsArray[7];
			this.PercentCompleteValue = (int) moSettingsArray[8];
		}

		///////////////////////////////////////////////////////////////
		public IMemento CreateMemento()
		{
			// Create a memento to store our current state...
			IMemento loMemento = new Memento();

			// Set the memento state. Just an arraylist...
			ArrayList loSettingsArray = new ArrayList();
			// The order of these Add calls is the contract SetMemento reads by index, so the two
			// methods must change together.
			loSettingsArray.Add(this.FilterOnCategory);
			loSettingsArray.Add(this.FilterOnPriority);
			loSettingsArray.Add(this.FilterOnPercentComplete);
			loSettingsArray.Add(this.CategoryOperator);
			loSettingsArray.Add(this.PriorityOperator);
			loSettingsArray.Add(this.PercentCompleteOperator);
			// This reads through the getter, so an empty category is stored as a single space.
			loSettingsArray.Add(this.CategoryValue);
			loSettingsArray.Add(this.PriorityValue);
			loSettingsArray.Add(this.PercentCompleteValue);
			loMemento.State = loSettingsArray;

			// Return the newly created memento...
			return(loMemento);
		}

		#endregion

		///////////////////////////////////////////////////////////////
		#region Public Members

		///////////////////////////////////////////////////////////////
		public bool FilterOnCategory
		{
			get{return(this.m_filterOnCategory);}
			set{this.m_filterOnCategory = value;}
		}

		///////////////////////////////////////////////////////////////
		public bool FilterOnPriority
		{
			get{return(this.m_filterOnPriority);}
			set{this.m_filterOnPriority = value;}
		}

		///////////////////////////////////////////////////////////////
		public bool FilterOnPercentComplete
		{
			get{return(this.m_filterOnPercentComplete);}
			set{this.m_filterOnPercentComplete = value;}
		}

		///////////////////////////////////////////////////////////////
		public FilterOperator CategoryOperator
		{
			get{return(this.m_categoryOperator);}
			set{this.m_categoryOperator = value;}
		}

		///////////////////////////////////////////////////////////////
		public FilterOperator PriorityOperator
		{
			get{return(this.m_priorityOperator);}
			set{this.m_priorityOperator = value;}
		}

		///////////////////////////////////////////////////////////////
		public FilterOperator PercentCompleteOperator
		{
			get{return(this.m_percentCompleteOperator);}
			set{this.m_percentCompleteOperator = value;}
		}

		///////////////////////////////////////////////////////////////
		public string CategoryValue
		{
			get
			{
				// If the category is empty, indicate usage of no category.
				if (this.m_categoryValue == string.Empty)
				{
					// Reading the property changes the field: an empty value becomes " " on the
					// first read and stays that way. A null value is left as it is.
					this.m_categoryValue = " ";
				}
				return(this.m_categoryValue);
			}
			set
			{
				this.m_categoryValue = value;

				// Reset cache.
				this.m_categoryValueTokens = null;
			}
		}

		///////////////////////////////////////////////////////////////
		public List<string> CategoryValueTokens
		{
			get
			{
				// If the category value tokens have not been loaded, load
				// them now.
				if (this.m_categoryValueTokens == null)
				{
					// The list is built only once per value, from CategoryValue with ';' as the
					// separator argument, and is then lowercased in place to match the lowercased
					// task category in MeetsComparison.
					this.m_categoryValueTokens =
						WELBELIX.CommonLibrary.StringLibrary.GetTokens(
							this.CategoryValue, ';');

					// Now decapitalize everything.
					for (int i = 0 ; i < this.m_categoryValueTokens.Count ; i++)
					{
						this.m_categoryValueTokens[i] =
							this.m_categoryValueTokens[i].ToLower();
					}
				}

				// The cached list itself is returned, so a caller that changes it changes what
				// later filters compare against.
				return(this.m_categoryValueTokens);
			}
		}

		///////////////////////////////////////////////////////////////
		public TaskPriority PriorityValue
		{
			get{return(this.m_priorityValue);}
			set{this.m_priorityValue = value;}
		}

		///////////////////////////////////////////////////////////////
		public int PercentCompleteValue
		{
			get{return(this.m_percentCompleteValue);}
			set{this.m_percentCompleteValue = value;}
		}

		#endregion

		///////////////////////////////////////////////////////////////
		#region Private Members

		private bool m_filterOnCategory;
		private bool m_filterOnPriority;
		private bool m_filterOnPercentComplete;

		private List<string> m_categoryValueTokens;

		/// <summary>
		/// With these defaults and all flags false, a new instance filters nothing, and a composite
		/// filter passes every task.
		/// </summary>
		private FilterOperator m_categoryOperator =
			FilterOperator.Equal;
		private FilterOperator m_priorityOperator =
			FilterOperator.Equal;
		private FilterOperator m_percentCompleteOperator =
			FilterOperator.Equal;
		/// <summary>
		/// The empty starting value reads back as " " through the property.
		/// </summary>
		private string m_categoryValue = string.Empty;
		/// <summary>
		/// The priority and percent values start at their types' zero values until they are set or
		/// loaded.
		/// </summary>
		private TaskPriority m_priorityValue;
		private int m_percentCompleteValue;

		#endregion
	}
}

using HomeAssistantLibrary;
using Xunit;

namespace HomeAssistant.Tests
{
	/// <summary>
	/// The task filter rules the task list rests on (HomeAssistantSupport.MeetsFilter).
	/// </summary>
	public class TaskFilterRulesTests
	{
		/// <summary>
		/// Quick filters are checked with null settings and an empty category.
		/// </summary>
		private static bool Meets(Task task, TaskFilter filter, string category = "", TaskCompositeFilterSettings settings = null)
		{
			return HomeAssistantSupport.MeetsFilter(task, settings, filter, category);
		}

		private static Task NewTask(string category, TaskPriority priority, int percentComplete)
		{
			Task task = new Task(null);
			task.Category = category;
			task.Priority = priority;
			task.PercentComplete = percentComplete;
			return task;
		}

		[Fact]
		public void QuickFiltersMatchCompletionPriorityAndExactCategory()
		{
			Task task = NewTask("Garden", TaskPriority.High, 100);
			Assert.True(Meets(task, TaskFilter.None));
			Assert.True(Meets(task, TaskFilter.CompletedTasks));
			Assert.False(Meets(task, TaskFilter.IncompleteTasks));
			Assert.True(Meets(task, TaskFilter.High));
			Assert.False(Meets(task, TaskFilter.Low));
			Assert.True(Meets(task, TaskFilter.Category, "Garden"));
			// The quick category filter is case-sensitive: "garden" does not match "Garden".
			Assert.False(Meets(task, TaskFilter.Category, "garden"));
		}

		/// <summary>
		/// The composite value is compared ignoring case and split on ';' into tokens;
		/// "home;GARDEN" matches "Garden" through its second token.
		/// </summary>
		[Theory]
		[InlineData(FilterOperator.Equal, "home;GARDEN", true)]
		[InlineData(FilterOperator.NotEqual, "garden", false)]
		[InlineData(FilterOperator.StartsWith, "Gar", true)]
		[InlineData(FilterOperator.EndsWith, "DEN", true)]
		[InlineData(FilterOperator.Contains, "rde", true)]
		[InlineData(FilterOperator.DoesntContain, "rde", false)]
		[InlineData(FilterOperator.GreaterThan, "garden", false)]
		public void CompositeCategoryComparesTokensIgnoringCase(FilterOperator filterOperator, string value, bool meets)
		{
			TaskCompositeFilterSettings settings = new TaskCompositeFilterSettings();
			settings.FilterOnCategory = true;
			settings.CategoryOperator = filterOperator;
			settings.CategoryValue = value;
			Assert.Equal(meets, Meets(NewTask("Garden", TaskPriority.Normal, 0), TaskFilter.Composite, settings: settings));
		}

		[Fact]
		public void CompositePriorityRanksUberAllesHighestAndPercentCompletesCompareAsNumbers()
		{
			TaskCompositeFilterSettings settings = new TaskCompositeFilterSettings();
			settings.FilterOnPriority = true;
			settings.PriorityOperator = FilterOperator.GreaterThanOrEqual;
			settings.PriorityValue = TaskPriority.High;
			// UberAlles ranks above High, Normal below it.
			Assert.True(Meets(NewTask("", TaskPriority.UberAlles, 0), TaskFilter.Composite, settings: settings));
			Assert.False(Meets(NewTask("", TaskPriority.Normal, 0), TaskFilter.Composite, settings: settings));

			settings.FilterOnPercentComplete = true;
			settings.PercentCompleteOperator = FilterOperator.LessThan;
			settings.PercentCompleteValue = 50;
			// Both rules are on; the High priority passes the first, so only the percentage
			// decides.
			Assert.True(Meets(NewTask("", TaskPriority.High, 25), TaskFilter.Composite, settings: settings));
			// LessThan is strict: 50 fails against 50.
			Assert.False(Meets(NewTask("", TaskPriority.High, 50), TaskFilter.Composite, settings: settings));
			// With no rule enabled, every task passes.
			Assert.True(Meets(NewTask("", TaskPriority.Low, 0), TaskFilter.Composite, settings: new TaskCompositeFilterSettings()));
		}
	}
}

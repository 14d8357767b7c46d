using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using HomeAssistant;
using HomeAssistantLibrary;

namespace HomeAssistant.Tests
{
	/// <summary>
	/// Makes the program's model as its constructor leaves it once the start-up checks have
	/// passed: a build from this source fails the token check, so the test begins
	/// behind it, with the real HomeAssistantApplication in the model's field.
	/// </summary>
	internal static class BehindTheChecks
	{
		private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static HomeAssistantApplicationModel NewModel(HomeAssistantApplication application)
		{
			HomeAssistantApplicationModel model = (HomeAssistantApplicationModel)FormatterServices.GetUninitializedObject(typeof(HomeAssistantApplicationModel));
			// The model never took the user file, so it must not release it.
			GC.SuppressFinalize(model);
			SetField(model, "m_homeAssistantApplication", application);
			EventInfo reminders = typeof(HomeAssistantApplication).GetEvent("RemindersRaised");
			MethodInfo handler = typeof(HomeAssistantApplicationModel).GetMethod("HomeAssistantApplication_RemindersRaised", Any);
			reminders.AddEventHandler(application, Delegate.CreateDelegate(reminders.EventHandlerType, model, handler));
			return model;
		}

		public static T Field<T>(object target, string name)
		{
			return (T)FieldInfo(target.GetType(), name).GetValue(target);
		}

		public static void SetField(object target, string name, object value)
		{
			FieldInfo(target.GetType(), name).SetValue(target, value);
		}

		public static object Call(object target, string method, params object[] arguments)
		{
			return target.GetType().GetMethod(method, Any).Invoke(target, arguments);
		}

		public static T Find<T>(Control parent) where T : Control
		{
			return All<T>(parent).First();
		}

		public static System.Collections.Generic.IEnumerable<T> All<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				if (child is T)
				{
					yield return (T)child;
				}
				foreach (T found in All<T>(child))
				{
					yield return found;
				}
			}
		}

		private static FieldInfo FieldInfo(Type type, string name)
		{
			for (; type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, Any);
				if (field != null)
				{
					return field;
				}
			}
			throw new MissingFieldException(name);
		}
	}
}

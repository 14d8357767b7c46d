/*
 * Keeps a developer-mode flag in one lazily created shared instance; Current builds it on first
 * use, and Reset drops it so the next Current starts with the flag false.
 */
namespace HomeAssistantLibrary {
	public class DeveloperSettings {
		private static DeveloperSettings m_current;

		private bool m_isDeveloperMode;

		private DeveloperSettings() { }

		public static void Reset() {
			m_current = null;
		}

		public void SetIsDeveloperMode(bool isDeveloperMode) {
			m_isDeveloperMode = isDeveloperMode;
		}

		public static DeveloperSettings Current {
			get {
				if (m_current == null)
					m_current = new DeveloperSettings();

				return m_current;
			}
		}

		public static string DeveloperSettingsMessageTitle { get { return "Developer Mode"; } }
		public bool IsDeveloperMode { get { return m_isDeveloperMode; } }
	}
}

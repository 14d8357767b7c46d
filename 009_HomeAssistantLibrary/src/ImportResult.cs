/*
 * Carries the outcome of an import: a LoadResult plus four counters that the importing code fills
 * through plain setters, with no range or consistency checks between them.
 */
namespace HomeAssistantLibrary {
	public class ImportResult {
		private LoadResult m_loadResult;
		private int m_importCount;
		private int m_candidateCount;
		private int m_duplicateCount;
		private int m_duplicateImportCount;

		/// <summary>
		/// All four counters start at zero; LoadResult is not assigned here.
		/// </summary>
		public ImportResult() {
			m_importCount = 0;
			m_candidateCount = 0;
			m_duplicateCount = 0;
			m_duplicateImportCount = 0;
		}

		public LoadResult LoadResult {
			get { return m_loadResult; }
			set { m_loadResult = value; }
		}

		public int ImportCount {
			get { return m_importCount; }
			set { m_importCount = value; }
		}

		public int CandidateCount {
			get { return m_candidateCount; }
			set { m_candidateCount = value; }
		}

		public int DuplicateCount {
			get { return m_duplicateCount; }
			set { m_duplicateCount = value; }
		}

		public int DuplicateImportCount {
			get { return m_duplicateImportCount; }
			set { m_duplicateImportCount = value; }
		}
	}
}

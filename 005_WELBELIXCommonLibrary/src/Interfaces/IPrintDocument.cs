namespace WELBELIX.CommonLibrary.Interfaces
{
	/// <summary>
	/// A print document that counts its pages and knows whether it is drawn for a preview.
	/// </summary>
	public interface IPrintDocument
	{
		int PageCount { get; }

		bool IsPreview { get; set; }
	}
}

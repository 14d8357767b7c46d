/*
 * Read-only description of an application: display names, version and build strings, a beta flag,
 * web site and update file locations, a download address, an integer file version, a price text,
 * an evaluation period and the welcome file name.
 */
namespace WELBELIX.CommonLibrary.Interfaces
{
    public interface IApplicationDescription
    {
        string ApplicationKeyName { get; }

        string ApplicationName { get; }

        string ApplicationCopyright { get; }

        string ApplicationVersion { get; }

        string ApplicationBuild { get; }

        bool IsBetaBuild { get; }

        string CompanyName { get; }

        string ProductWebSite { get; }

        string LatestVersionFile { get; }

        string UpdateInfoFile { get; }

        string DownloadURL { get; }

        int FileVersion { get; }

        string PurchasePrice { get; }

        int EvaluationPeriod { get; }

        /// <summary>
        /// Name of the rich-text welcome file that lies beside the assemblies.
        /// </summary>
        string WelcomeFileNameRichText { get; }
    }
}

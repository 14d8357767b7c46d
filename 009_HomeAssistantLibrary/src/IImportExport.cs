/*
 * Writes to or reads from binary streams; import also takes a file version.
 */
using System.IO;


namespace HomeAssistantLibrary
{
    public interface IImportExport
    {
        bool Export(BinaryWriter binaryWriter);
        bool Import(BinaryReader binaryReader, int fileVersion);
    }
}

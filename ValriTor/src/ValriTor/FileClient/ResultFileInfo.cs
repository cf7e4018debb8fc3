/*
 * Holds the outcome for one processed entry, tying EntryNumber, FileId and BusinessItemId to a
 * result string, a file name and a message.
 */
namespace ValriTor.FileClient
{
    internal class ResultFileInfo
    {
        public int EntryNumber { get; set; }
        public string FileId { get; set; }
        public string BusinessItemId { get; set; }
        public string ResultString { get; set; }
        public string FileName { get; set; }
        public string Message { get; set; }

        public bool IsComplete()
        {
            return true;
        }
    }
}

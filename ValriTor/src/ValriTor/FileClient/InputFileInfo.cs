/*
 * Turns one pipe-delimited text line into an entry with a business item id, a file id, a file path
 * and two optional flags. FromInputFileInfoLine returns null for empty lines and lines starting
 * with "//", so callers must check for null before using the result. Clone copies every property
 * into a new instance. Parsing never sets EntryNumber, so it stays 0 until a caller assigns it.
 */
using System;
using ValriTor;

namespace ValriTor.FileClient
{
    class InputFileInfo
    {
        public int EntryNumber { get; set; }
        public string BusinessItemId { get; set; }
        public string FileId { get; set; }
        public string FilePath { get; set; }
        public bool IsCreateNewVersion { get; set; }
        public bool IsNewVersion { get; set; }

        public static InputFileInfo FromInputFileInfoLine(string Text)
        {
            // A null result means the line should be skipped, so a line such as "// a|b|c" yields
            // no entry.
            if (string.IsNullOrEmpty(Text) || Text.StartsWith("//"))
            {
                return null;
            }
            InputFileInfo inf = new InputFileInfo();

            string[] StringArray = Text.Split('|');
            // A line with fewer than three fields throws. For example, "a|b" splits into two
            // fields. Fields after the fifth are ignored, and empty fields are kept, so "a||c"
            // gives an empty FileId.
            if (StringArray.Length < 3)
            {
                throw new System.ApplicationException("InputFileInfo.FromInputFileInfoLine-> (StringArray.Length == " + StringArray.Length + ") < 3 !");
            }

            inf.BusinessItemId = StringArray[0];
            inf.FileId = StringArray[1];
            inf.FilePath = StringArray[2];
            if (StringArray.Length >= 4)
            {
                bool isCreateNewVersion;
                // TryParse accepts "true" or "false" in any letter case, and any other text leaves
                // the flag false. For example, "B1|F1|x.pdf|True" gives IsCreateNewVersion true
                // and IsNewVersion false.
                if (System.Boolean.TryParse(StringArray[3], out isCreateNewVersion))
                {
                    inf.IsCreateNewVersion = isCreateNewVersion;
                }
                else
                {
                    inf.IsCreateNewVersion = false;
                }
            }
            else
            {
                inf.IsCreateNewVersion = false;
            }
            if (StringArray.Length >= 5)
            {
                bool isNewVersion;
                if (System.Boolean.TryParse(StringArray[4], out isNewVersion))
                {
                    inf.IsNewVersion = isNewVersion;
                }
                else
                {
                    inf.IsNewVersion = false;
                }
            }
            else
            {
                inf.IsNewVersion = false;
            }
            return inf;
        }

        public bool IsComplete()
        {
            return true;
        }

        public InputFileInfo Clone()
        {
            InputFileInfo inf = new FileClient.InputFileInfo();
            inf.EntryNumber = this.EntryNumber;
            inf.BusinessItemId = this.BusinessItemId;
            inf.FileId = this.FileId;
            inf.FilePath = this.FilePath;
            inf.IsCreateNewVersion = this.IsCreateNewVersion;
            inf.IsNewVersion = this.IsNewVersion;
            return inf;
        }
    }
}

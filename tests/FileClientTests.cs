/*
 * Tests of the file client program. Each test makes Files and CAD items on the shared server
 * through the Innovator API, writes a list file into a fresh exchange folder and runs the client
 * as its own process. It then checks the exit code, the per-line messages in <Action>Result.xml,
 * the error text in NORDELIX<Action>Response.xml, and the server state read back with getItemById
 * and Download. One server serves the whole class, so item numbers carry a new Guid to keep the
 * tests' items apart. The tests expect 0 even when lines or the login fail, 1 for too few
 * arguments, and 2 where the run aborts.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Aras.IOME;
using Aras.LORDEREL;
using Xunit;

namespace Backend.Tests
{
    public class FileClientTests : IClassFixture<PdmServerFixture>
    {
        /// <summary>
        /// One server process, created by xUnit for the class and shared by all its tests.
        /// </summary>
        private readonly PdmServerFixture Server;

        public FileClientTests(PdmServerFixture Server)
        {
            this.Server = Server;
        }

        private static string ResultXml(ExchangeFolder Folder, string Action)
        {
            // The result file is read as the XML that it declares.
            var Document = new XmlDocument();
            Document.Load(Folder.File(Action + "Result.xml"));
            // OuterXml writes the document again with double-quoted attributes and " />" for empty
            // elements, which is the exact form the Contains checks below match, whatever layout
            // the client wrote.
            return Document.OuterXml;
        }

        /// <summary>
        /// The local copy stays in the folder under the same name, so a later client run can find
        /// or overwrite it; the returned Item is the server's answer, whose getID the list files
        /// use.
        /// </summary>
        private static Item AddFile(Innovator Innovator, ExchangeFolder Folder, string Name, string Content)
        {
            File.WriteAllText(Folder.File(Name), Content);
            Item NewFile = Innovator.newItem("File", "add");
            NewFile.setProperty("filename", Name);
            NewFile.attachPhysicalFile(Folder.File(Name), PdmServerFixture.VaultId);
            return NewFile.apply();
        }

        /// <summary>
        /// A null NativeFile leaves native_file unset, which is how the upload test gets a part
        /// with no file and the abort test gets a released part with no file.
        /// </summary>
        private static Item AddPart(Innovator Innovator, string Number, Item NativeFile, bool Released = false)
        {
            Item Part = Innovator.newItem("CAD", "add");
            Part.setProperty("item_number", Number);
            Part.setProperty("is_released", Released ? "1" : "0");
            if (NativeFile != null)
            {
                Part.setPropertyItem("native_file", NativeFile);
            }
            return Part.apply();
        }

        /// <summary>
        /// Reads a File's content from the server into a new temp folder, apart from the exchange
        /// folder, so checks see what the server stores and not the local copy.
        /// </summary>
        private static string Download(Innovator Innovator, string FileId)
        {
            Item Query = Innovator.newItem("File", "get");
            Query.setID(FileId);
            string Target = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            // DownloadFiles returns results keyed by File id, and the stored name is taken from
            // the result, since it need not match anything the test chose.
            DownloadResult Result = (DownloadResult)new LorderelFactory().CreateCheckoutManager(Query).DownloadFiles(Target, 1)[FileId];
            return File.ReadAllText(Path.Combine(Target, Result.Result.getProperty("filename")));
        }

        [Fact]
        public void DownloadsTheFilesOfTheListFile()
        {
            Innovator Innovator = Server.Login();
            using (var Folder = new ExchangeFolder())
            {
                Item Stored = AddFile(Innovator, Folder, "stored.CATPart", "stored content");
                // The local copy is deleted so that finding it again after the run proves the
                // client downloaded it.
                File.Delete(Folder.File("stored.CATPart"));
                // Each line is business id, File id and one more field; the comment line must be
                // skipped, and the all-hex id names no File, so it must fail on its own without
                // stopping P-1.
                File.WriteAllLines(Folder.File("download.txt"), new[] { "// comment", "P-1|" + Stored.getID() + "|x", "P-2|0123456789ABCDEF0123456789ABCDEF|y" });

                Assert.Equal(0, Folder.RunFileClient(Server.Url, "download", "download.txt"));

                Assert.Equal("stored content", Folder.Read("stored.CATPart"));
                string Result = ResultXml(Folder, "download");
                Assert.Contains("<message id=\"P-1\" result=\"OK\" fileName=\"stored.CATPart\" message=\"\" />", Result);
                Assert.Contains("<message id=\"P-2\" result=\"NOK\" fileName=\"\" message=\"No items of type File found.\" />", Result);
                // The download is expected to leave the File locked by the logged-in user.
                Assert.Equal(1, Innovator.getItemById("File", Stored.getID()).getLockStatus());
            }
        }

        [Fact]
        public void UploadsNewFilesUpdatesAndVersions()
        {
            Innovator Innovator = Server.Login();
            using (var Folder = new ExchangeFolder())
            {
                string Number = Guid.NewGuid().ToString("N");
                Item WithoutFile = AddPart(Innovator, "A-" + Number, null);
                Item InPlaceFile = AddFile(Innovator, Folder, "inplace.CATPart", "old");
                Item InPlace = AddPart(Innovator, "B-" + Number, InPlaceFile);
                Item VersionFile = AddFile(Innovator, Folder, "version.CATPart", "old");
                Item ToVersion = AddPart(Innovator, "C-" + Number, VersionFile);
                // The first generation is released and references the file; the second is not.
                Item SharedFile = AddFile(Innovator, Folder, "shared.CATPart", "old");
                Item Released = AddPart(Innovator, "D-" + Number, SharedFile, true);
                Item Current = Innovator.getItemById("CAD", Released.getID()).apply("version");
                Current.setProperty("is_released", "0");
                Current.setAttribute("version", "0");
                Current = Current.apply("update");

                foreach (string Name in new[] { "new", "without", "inplace", "version", "shared", "broken" })
                {
                    File.WriteAllText(Folder.File(Name + ".CATPart"), Name + " content");
                }
                // Each line is item id, File id and local path, with "-" for no item or no File,
                // plus an optional "true" that asks for a new generation; the six lines cover a
                // new File, a part without a file, an unknown File, an in-place update, a
                // versioning and a File shared with a released generation.
                File.WriteAllLines(Folder.File("upload.txt"), new[]
                {
                    "-|-|" + Folder.File("new.CATPart"),
                    WithoutFile.getID() + "|-|" + Folder.File("without.CATPart"),
                    "-|0123456789ABCDEF0123456789ABCDEF|" + Folder.File("broken.CATPart"),
                    InPlace.getID() + "|" + InPlaceFile.getID() + "|" + Folder.File("inplace.CATPart"),
                    ToVersion.getID() + "|" + VersionFile.getID() + "|" + Folder.File("version.CATPart") + "|true",
                    Current.getID() + "|" + SharedFile.getID() + "|" + Folder.File("shared.CATPart"),
                });

                Assert.Equal(0, Folder.RunFileClient(Server.Url, "upload", "upload.txt"));

                string Result = ResultXml(Folder, "upload");
                Assert.Contains("<message id=\"-\" result=\"OK\" fileName=\"new.CATPart\" message=\"\" />", Result);
                Assert.Contains("<message id=\"-\" result=\"NOK\" fileName=\"broken.CATPart\" message=\"Object of type File does not exist. == null !\" />", Result);
                // The in-place line has no own check for OK, so it is only required not to fail.
                Assert.DoesNotContain("NOK\" fileName=\"inplace", Result);

                Item Without = Innovator.getItemById("CAD", WithoutFile.getID());
                // A part with no native_file gets a new File holding the uploaded content.
                Assert.Equal("without content", Download(Innovator, Without.getProperty("native_file")));
                // This value is the last argument RunFileClient passes, so the client copies it
                // onto the part.
                Assert.Equal("V5-6R2020", Without.getProperty("authoring_tool_version"));

                // An in-place update keeps the same File id and only replaces its content.
                Assert.Equal(InPlaceFile.getID(), Innovator.getItemById("CAD", InPlace.getID()).getProperty("native_file"));
                Assert.Equal("inplace content", Download(Innovator, InPlaceFile.getID()));

                // Looked up by its number, so it finds the generation the client created rather
                // than the id written in the list file.
                Item Versioned = Innovator.getItemByKeyedName("CAD", "C-" + Number);
                Assert.Equal("2", Versioned.getProperty("generation"));
                // The new generation is left locked, holds a new File with the uploaded content,
                // and the File of generation one keeps "old".
                Assert.Equal(1, Versioned.getLockStatus());
                Assert.NotEqual(VersionFile.getID(), Versioned.getProperty("native_file"));
                Assert.Equal("old", Download(Innovator, VersionFile.getID()));
                Assert.Equal("version content", Download(Innovator, Versioned.getProperty("native_file")));

                // The file of the released generation stays as it was; the current one gets a new File.
                Assert.Equal("old", Download(Innovator, SharedFile.getID()));
                string NewShared = Innovator.getItemById("CAD", Current.getID()).getProperty("native_file");
                Assert.NotEqual(SharedFile.getID(), NewShared);
                Assert.Equal("shared content", Download(Innovator, NewShared));
                // The update keeps its generation through the version attribute, not a property.
                Assert.Equal("", Innovator.getItemById("CAD", Current.getID()).getProperty("version", ""));

                // Linux has no shell32, so the thumbnail is not made; the upload goes on.
                Assert.Contains("Thumbnail generation failed", Folder.Read("NordelixFileClientLog.txt"));
            }
        }

        [Fact]
        public void AReleasedBusinessItemAbortsTheUpload()
        {
            Innovator Innovator = Server.Login();
            using (var Folder = new ExchangeFolder())
            {
                Item Released = AddPart(Innovator, "R-" + Guid.NewGuid().ToString("N"), null, true);
                File.WriteAllText(Folder.File("r.CATPart"), "content");
                // One line with "-" for the File; the part was added released.
                File.WriteAllText(Folder.File("upload.txt"), Released.getID() + "|-|" + Folder.File("r.CATPart"));

                // A released part stops the whole run: exit 2, the reason in the response file and
                // no result file at all.
                Assert.Equal(2, Folder.RunFileClient(Server.Url, "upload", "upload.txt"));

                Assert.Contains("is released. It cannot be updated.", Folder.Read("NORDELIXuploadResponse.xml"));
                Assert.False(File.Exists(Folder.File("uploadResult.xml")));
            }
        }

        [Fact]
        public void RejectsBadArgumentsAndListFiles()
        {
            using (var Folder = new ExchangeFolder())
            {
                // Only two arguments, so no list file or login is needed; no response file is
                // checked.
                Assert.Equal(1, ExchangeFolder.Run("NordelixArasFileClient.exe", "download", Folder.Path));

                File.WriteAllText(Folder.File("list.txt"), "P-1|F-1|x");
                // An action other than download or upload is rejected with exit 2.
                Assert.Equal(2, Folder.RunFileClient(Server.Url, "checkout", "list.txt"));
                Assert.Contains("'Action' is 'checkout'", Folder.Read("NORDELIXcheckoutResponse.xml"));

                // The fourth argument must split into 8 fields on "|"; "a|b|c" gives 3.
                Assert.Equal(2, Folder.RunFileClient(Server.Url, "download", "list.txt", "a|b|c"));
                Assert.Contains("'ArraySize' == 3 != 8", Folder.Read("NORDELIXdownloadResponse.xml"));

                File.WriteAllText(Folder.File("short.txt"), "P-1|F-1");
                Assert.Equal(2, Folder.RunFileClient(Server.Url, "download", "short.txt"));
                // The text comes from an XML file, so "<" appears escaped as "&lt;".
                Assert.Contains("(StringArray.Length == 2) &lt; 3", Folder.Read("NORDELIXdownloadResponse.xml"));

                // A failed login still ends with exit 0 and puts the reason in the response file.
                Assert.Equal(0, Folder.RunFileClient(Server.Url, "download", "list.txt", Password: "wrong"));
                Assert.Contains("Authentication failed for alice", Folder.Read("NORDELIXdownloadResponse.xml"));
            }
        }
    }
}

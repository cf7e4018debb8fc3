using System;
using System.Collections;
using System.IO;
using Aras.IOME;
using Aras.LORDEREL;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// One PdmServerFixture serves all tests of the class, so items added in one test stay on the
    /// server for the others.
    /// </summary>
    public class ClientCoreTests : IClassFixture<PdmServerFixture>
    {
        private readonly PdmServerFixture Server;

        public ClientCoreTests(PdmServerFixture Server)
        {
            this.Server = Server;
        }

        private Item AddPart(Innovator Innovator, string Number)
        {
            Item Part = Innovator.newItem("CAD", "add");
            Part.setProperty("item_number", Number);
            Part.setProperty("is_released", "0");
            Item Added = Part.apply();
            Assert.False(Added.isError(), Added.getErrorString());
            return Added;
        }

        [Fact]
        public void LogsInWithCredentialsOrTheOsAccount()
        {
            // A wrong password gives an error item rather than an exception.
            HttpServerConnection Refused = LorderelFactory.CreateHttpServerConnection(Server.Url, PdmServerFixture.Database, "alice", "wrong");
            Item Result = Refused.Login();
            Assert.True(Result.isError());
            Assert.Contains("Authentication failed for alice", Result.getErrorString());

            HttpServerConnection Accepted = LorderelFactory.CreateHttpServerConnection(Server.Url, PdmServerFixture.Database, "alice", "alice-secret");
            Assert.False(Accepted.Login().isError());
            Assert.Equal(PdmServerFixture.Database, Accepted.GetDatabaseName());
            Innovator Innovator = LorderelFactory.CreateInnovator(Accepted);
            Assert.Equal("alice", Innovator.getItemById("User", Innovator.getUserID()).getProperty("login_name"));
            Accepted.Logout();

            // Windows authentication logs in as the fixture's OS user.
            HttpServerConnection Windows = LorderelFactory.CreateWinAuthHttpServerConnection(Server.Url, PdmServerFixture.Database);
            Assert.False(Windows.Login().isError());
            Assert.Equal(PdmServerFixture.OsUserId, LorderelFactory.CreateInnovator(Windows).getUserID());
        }

        [Fact]
        public void AppliesGetAddUpdateVersionAndLock()
        {
            Innovator Innovator = Server.Login();
            Item Part = AddPart(Innovator, "P-100");
            string Id = Part.getID();
            Assert.Equal("1", Part.getProperty("generation"));
            Assert.Equal("P-100", Innovator.getItemByKeyedName("CAD", "P-100").getProperty("item_number"));

            Part.setProperty("description", "first");
            // The version attribute "0" lets the update keep generation 1 instead of making a new
            // generation.
            Part.setAttribute("version", "0");
            Item Updated = Part.apply("update");
            Assert.Equal(Id, Updated.getID());
            Assert.Equal("1", Updated.getProperty("generation"));

            // Versioning creates a new id with generation 2, copies the properties and keeps the
            // first id as config_id.
            Item Versioned = Innovator.getItemById("CAD", Id).apply("version");
            Assert.NotEqual(Id, Versioned.getID());
            Assert.Equal("2", Versioned.getProperty("generation"));
            Assert.Equal(Id, Versioned.getProperty("config_id"));
            Assert.Equal("first", Versioned.getProperty("description"));

            // Without id or generation a get finds the current generation only.
            Item Current = Innovator.newItem("CAD", "get");
            Current.setProperty("config_id", Id);
            Assert.Equal(Versioned.getID(), Current.apply().getID());
            // The condition 'generation is not null' matches every generation, so both come back
            // as a collection.
            Item All = Innovator.newItem("CAD", "get");
            All.setProperty("config_id", Id);
            All.setProperty("generation", "null");
            All.setPropertyCondition("generation", "is not");
            Item Generations = All.apply();
            Assert.True(Generations.isCollection());
            Assert.Equal(2, Generations.getItemCount());

            Item Locked = Versioned.lockItem();
            // Lock status is 1 when locked by this user, 2 when locked by another user, and 0 when
            // unlocked.
            Assert.Equal(1, Locked.getLockStatus());
            Item OtherUser = Server.Login("bob", "bob-secret").getItemById("CAD", Versioned.getID());
            Assert.Equal(2, OtherUser.getLockStatus());
            Item Refused = OtherUser.lockItem();
            Assert.True(Refused.isError());
            Assert.Contains("locked by another user", Refused.getErrorString());
            Assert.Equal(0, Locked.unlockItem().getLockStatus());
        }

        [Fact]
        public void AnEmptyGetIsAFaultWithCodeZero()
        {
            Innovator Innovator = Server.Login();
            Item Query = Innovator.newItem("CAD", "get");
            Query.setProperty("item_number", "no such part");
            Item Result = Query.apply();
            Assert.True(Result.isError());
            Assert.Equal("0", Result.getErrorCode());
            Assert.Equal(-1, Result.getItemCount());
            Assert.Null(Innovator.getItemById("CAD", "0123456789ABCDEF0123456789ABCDEF"));
            Assert.Null(Innovator.getItemByKeyedName("CAD", "no such part"));
        }

        [Fact]
        public void UploadsThroughTheVaultAndDownloadsWithTheCheckoutManager()
        {
            Innovator Innovator = Server.Login();
            string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            string Source = Path.Combine(Folder, "source.bin");
            var Bytes = new byte[100000];
            // A fixed seed gives the same content on every run.
            new Random(7).NextBytes(Bytes);
            File.WriteAllBytes(Source, Bytes);

            Item NewFile = Innovator.newItem("File", "add");
            NewFile.setProperty("filename", "part.CATPart");
            NewFile.attachPhysicalFile(Source, PdmServerFixture.VaultId);
            Item Added = NewFile.apply();
            Assert.False(Added.isError(), Added.getErrorString());

            // An update with the file alone keeps the File in its vault.
            File.WriteAllText(Source, "second content");
            Item Update = Innovator.getItemById("File", Added.getID());
            Update.setAttribute("version", "0");
            Update.attachPhysicalFile(Source);
            Item Updated = Update.apply("update");
            Assert.False(Updated.isError(), Updated.getErrorString());

            Item Query = Innovator.newItem();
            // One real id and one unknown id, so the per-file results can be compared.
            foreach (string FileId in new[] { Added.getID(), "0123456789ABCDEF0123456789ABCDEF" })
            {
                Item FileQuery = Innovator.newItem("File", "get");
                FileQuery.setID(FileId);
                Query.appendItem(FileQuery);
            }
            CheckoutManager Manager = new LorderelFactory().CreateCheckoutManager(Query);
            // Lock reports an error because of the unknown id, yet the known File still ends up
            // locked.
            Assert.True(Manager.Lock().isError());
            Assert.Equal(1, Innovator.getItemById("File", Added.getID()).getLockStatus());

            string Target = Directory.CreateDirectory(Path.Combine(Folder, "target")).FullName;
            // Results are keyed by File id. The unknown id gets an error result with code '0'
            // instead of an exception.
            Hashtable Results = Manager.DownloadFiles(Target, 2);
            DownloadResult Downloaded = (DownloadResult)Results[Added.getID()];
            Assert.Null(Downloaded.Error);
            Assert.Equal("part.CATPart", Downloaded.Result.getProperty("filename"));
            // The download holds the updated content under the File's filename.
            Assert.Equal("second content", File.ReadAllText(Path.Combine(Target, "part.CATPart")));
            DownloadResult Missing = (DownloadResult)Results["0123456789ABCDEF0123456789ABCDEF"];
            Assert.True(Missing.Result.isError());
            Assert.Equal("0", Missing.Result.getErrorCode());
        }
    }
}

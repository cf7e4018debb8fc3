// Stand-in for the PDM server and its vault, which can't be had here. It serves both on 127.0.0.1
// at the port given at its start and keeps its items in memory, loaded from seed.xml beside it.
// Requests are SOAP envelopes with the database and the user's credentials in headers; a request
// without a user name counts as Windows-authenticated, as the account that the stand-in runs under.
// Answers carry a Result, or a Fault whose faultcode 0 means that no items were found.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace PdmServer
{
    public class FaultException : Exception
    {
        public FaultException(string code, string message) : base(message)
        {
            Code = code;
        }

        public string Code { get; }
    }

    public class Program
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        // Properties that the server keeps itself; a request can't set them.
        private static readonly string[] SystemProperties = { "id", "config_id", "generation", "is_current", "locked_by_id", "created_by_id", "keyed_name" };

        private readonly XmlDocument _Store = new XmlDocument();
        private readonly Dictionary<string, byte[]> _Files = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, Dictionary<string, MemoryStream>> _Transactions = new Dictionary<string, Dictionary<string, MemoryStream>>();
        private readonly object _Lock = new object();

        public static int Main(string[] Args)
        {
            if (Args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono PdmServer.exe <port> [seed.xml]");
                return 1;
            }
            int Port = int.Parse(Args[0]);
            string Seed = Args.Length > 1 ? Args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml");
            string Server = "http://127.0.0.1:" + Port;
            var Program = new Program();
            Program._Store.LoadXml(File.ReadAllText(Seed).Replace("$[SERVER]", Server).Replace("$[OS_USER]", Environment.UserName));

            var Listener = new HttpListener();
            Listener.Prefixes.Add(Server + "/");
            Listener.Start();
            Console.WriteLine("PDM server stand-in listening on " + Server);
            while (true)
            {
                HttpListenerContext Context = Listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Program.Handle(Context));
            }
        }

        private void Handle(HttpListenerContext Context)
        {
            HttpListenerRequest Request = Context.Request;
            byte[] Answer;
            try
            {
                Answer = Request.Url.AbsolutePath.StartsWith("/vault", StringComparison.OrdinalIgnoreCase) ? HandleVault(Context) : HandleServer(Request);
            }
            catch (FaultException e)
            {
                Answer = Encoding.UTF8.GetBytes(Envelope(Fault(e.Code, e.Message)));
            }
            catch (Exception e)
            {
                Answer = Encoding.UTF8.GetBytes(Envelope(Fault("SOAP-ENV:Server", e.Message)));
            }
            if (Answer != null)
            {
                Context.Response.OutputStream.Write(Answer, 0, Answer.Length);
            }
            Context.Response.Close();
        }

        private static string Envelope(string Body)
        {
            return "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"" + SoapNamespace + "\"><SOAP-ENV:Body>" + Body + "</SOAP-ENV:Body></SOAP-ENV:Envelope>";
        }

        private static string Fault(string Code, string Message)
        {
            return "<SOAP-ENV:Fault><faultcode>" + Escape(Code) + "</faultcode><faultstring>" + Escape(Message) + "</faultstring><detail>" + Escape(Message) + "</detail></SOAP-ENV:Fault>";
        }

        private static string Escape(string Text)
        {
            return System.Security.SecurityElement.Escape(Text);
        }

        private static string Result(IEnumerable<XmlElement> Items)
        {
            return "<Result>" + string.Concat(Items.Select(Item => Item.OuterXml)) + "</Result>";
        }

        /// <summary>
        /// The request inside a SOAP envelope: an Item, or an AML element of items.
        /// </summary>
        private static XmlElement ReadRequest(string EnvelopeText)
        {
            var Document = new XmlDocument();
            Document.LoadXml(EnvelopeText);
            XmlNode Body = Document.DocumentElement.SelectSingleNode("*[local-name()='Body']/*");
            return Body?.SelectSingleNode("*") as XmlElement;
        }

        private XmlElement Authenticate(HttpListenerRequest Request)
        {
            string Database = Request.Headers["DATABASE"];
            string UserName = Request.Headers["AUTHUSER"];
            lock (_Lock)
            {
                if (Find("Database", Item => Property(Item, "name") == Database).Count == 0)
                {
                    throw new FaultException("SOAP-ENV:Server.Authentication", "Database '" + Database + "' is not available.");
                }
                string LoginName = UserName ?? Environment.UserName;
                XmlElement User = Find("User", Item => Property(Item, "login_name") == LoginName).FirstOrDefault();
                if (User == null || (UserName != null && !string.Equals(Property(User, "password"), Request.Headers["AUTHPASSWORD"], StringComparison.OrdinalIgnoreCase)))
                {
                    throw new FaultException("SOAP-ENV:Server.Authentication", "Authentication failed for " + LoginName);
                }
                return User;
            }
        }

        private byte[] HandleServer(HttpListenerRequest Request)
        {
            string Body;
            using (var Reader = new StreamReader(Request.InputStream, Encoding.UTF8))
            {
                Body = Reader.ReadToEnd();
            }
            XmlElement User = Authenticate(Request);
            string Action = Request.Headers["SOAPACTION"];
            string Answer;
            switch (Action)
            {
                case "ValidateUser":
                    Answer = "<Result><id>" + User.GetAttribute("id") + "</id><login_name>" + Escape(Property(User, "login_name")) + "</login_name><database>" + Escape(Request.Headers["DATABASE"]) + "</database></Result>";
                    break;
                case "Logoff":
                    Answer = "<Result>OK</Result>";
                    break;
                case "ApplyItem":
                    Answer = Result(Apply(ReadRequest(Body), User, null));
                    break;
                default:
                    throw new FaultException("SOAP-ENV:Client", "Unknown SOAP action '" + Action + "'.");
            }
            return Encoding.UTF8.GetBytes(Envelope(Answer));
        }

        private byte[] HandleVault(HttpListenerContext Context)
        {
            HttpListenerRequest Request = Context.Request;
            if (Request.HttpMethod == "HEAD")
            {
                return null;
            }
            XmlElement User = Authenticate(Request);
            string FileId = Request.QueryString["fileId"];
            if (Request.HttpMethod == "GET")
            {
                lock (_Lock)
                {
                    if (FileId != null && _Files.TryGetValue(FileId, out byte[] Content))
                    {
                        return Content;
                    }
                }
                Context.Response.StatusCode = 404;
                return null;
            }

            var Body = new MemoryStream();
            Request.InputStream.CopyTo(Body);
            string Action = Request.Headers["SOAPACTION"];
            string TransactionId = Request.Headers["TRANSACTIONID"];
            lock (_Lock)
            {
                if (Action == "BeginTransaction")
                {
                    TransactionId = Guid.NewGuid().ToString("N").ToUpperInvariant();
                    _Transactions[TransactionId] = new Dictionary<string, MemoryStream>();
                    return Encoding.UTF8.GetBytes(Envelope("<Result>" + TransactionId + "</Result>"));
                }
                if (TransactionId == null || !_Transactions.TryGetValue(TransactionId, out Dictionary<string, MemoryStream> Uploads))
                {
                    throw new FaultException("SOAP-ENV:Client", "Unknown transaction '" + TransactionId + "'.");
                }
                switch (Action)
                {
                    case "UploadFile":
                        // Content-Range: "bytes first-last/length", or "bytes */0" for an empty file.
                        string Range = Request.Headers["Content-Range"] ?? "bytes */0";
                        string First = Range.Substring(6).Split('-', '/')[0];
                        if (!Uploads.TryGetValue(FileId, out MemoryStream Upload))
                        {
                            Uploads[FileId] = Upload = new MemoryStream();
                        }
                        Upload.Position = First == "*" ? 0 : long.Parse(First);
                        Body.WriteTo(Upload);
                        return Encoding.UTF8.GetBytes(Envelope("<Result>OK</Result>"));
                    case "CommitTransaction":
                        _Transactions.Remove(TransactionId);
                        string XmlData = ReadFormField(Request.ContentType, Body.ToArray());
                        var Files = Uploads.ToDictionary(Entry => Entry.Key, Entry => Entry.Value.ToArray());
                        return Encoding.UTF8.GetBytes(Envelope(Result(Apply(ReadRequest(XmlData), User, Files))));
                    case "RollbackTransaction":
                        _Transactions.Remove(TransactionId);
                        return Encoding.UTF8.GetBytes(Envelope("<Result>OK</Result>"));
                    default:
                        throw new FaultException("SOAP-ENV:Client", "Unknown SOAP action '" + Action + "'.");
                }
            }
        }

        /// <summary>
        /// The value of the one field of a multipart/form-data body.
        /// </summary>
        private static string ReadFormField(string ContentType, byte[] Body)
        {
            string Boundary = ContentType.Substring(ContentType.IndexOf("boundary=", StringComparison.Ordinal) + 9).Trim('"');
            string Text = Encoding.UTF8.GetString(Body);
            int Start = Text.IndexOf("\r\n\r\n", Text.IndexOf("--" + Boundary, StringComparison.Ordinal), StringComparison.Ordinal) + 4;
            return Text.Substring(Start, Text.IndexOf("\r\n--" + Boundary, Start, StringComparison.Ordinal) - Start);
        }

        private List<XmlElement> Apply(XmlElement Request, XmlElement User, Dictionary<string, byte[]> Files)
        {
            if (Request == null)
            {
                throw new FaultException("SOAP-ENV:Client", "The request holds no item.");
            }
            lock (_Lock)
            {
                var Results = new List<XmlElement>();
                foreach (XmlElement Item in Request.Name == "AML" ? Request.SelectNodes("Item").Cast<XmlElement>().ToList() : new List<XmlElement> { Request })
                {
                    Results.AddRange(ApplyItem(Item, User, Files));
                }
                return Results;
            }
        }

        private List<XmlElement> ApplyItem(XmlElement Request, XmlElement User, Dictionary<string, byte[]> Files)
        {
            string Type = Request.GetAttribute("type");
            string Action = Request.GetAttribute("action");
            switch (Action)
            {
                case "get":
                    List<XmlElement> Found = Get(Request);
                    if (Found.Count == 0)
                    {
                        throw new FaultException("0", "No items of type " + Type + " found.");
                    }
                    return Found.Select(Item => (XmlElement)Item.CloneNode(true)).ToList();
                case "add":
                    return new List<XmlElement> { Add(Request, User, Files) };
                case "update":
                case "version":
                    XmlElement Stored = GetForChange(Request, User);
                    if (Action == "version")
                    {
                        Stored = NewGeneration(Stored);
                    }
                    SetProperties(Stored, Request, User, Files);
                    return new List<XmlElement> { (XmlElement)Stored.CloneNode(true) };
                case "lock":
                case "unlock":
                    XmlElement ToLock = GetForChange(Request, User);
                    SetProperty(ToLock, "locked_by_id", Action == "lock" ? User.GetAttribute("id") : string.Empty);
                    return new List<XmlElement> { (XmlElement)ToLock.CloneNode(true) };
                case "NordelixCallServerAddin":
                    // The server method applies the request that its Content holds.
                    var Content = new XmlDocument();
                    Content.LoadXml(Property(Request, "Content"));
                    return Apply(Content.DocumentElement, User, Files);
                // Other item actions, such as delete, purge, edit or merge, end here with a fault
                // in this stub, whereas the PDM server carries them out.
                default:
                    throw new FaultException("SOAP-ENV:Server", "Unknown action '" + Action + "' for " + Type + ".");
            }
        }

        private List<XmlElement> Find(string Type, Func<XmlElement, bool> Matches)
        {
            return _Store.DocumentElement.SelectNodes("Item").Cast<XmlElement>().Where(Item => Item.GetAttribute("type") == Type && Matches(Item)).ToList();
        }

        private static string Property(XmlElement Item, string Name)
        {
            return (Item.SelectSingleNode(Name) as XmlElement)?.InnerText ?? string.Empty;
        }

        /// <summary>
        /// The items that match the id and every property of the query. A query that names neither
        /// id nor generation finds current generations only.
        /// </summary>
        private List<XmlElement> Get(XmlElement Query)
        {
            string Id = Query.GetAttribute("id");
            var Criteria = Query.ChildNodes.OfType<XmlElement>().Where(Element => Element.Name != "Relationships").ToList();
            bool CurrentOnly = Id.Length == 0 && !Criteria.Any(Element => Element.Name == "id" || Element.Name == "generation");
            return Find(Query.GetAttribute("type"), Item =>
                (Id.Length == 0 || Item.GetAttribute("id") == Id) &&
                (!CurrentOnly || Property(Item, "is_current") != "0") &&
                Criteria.All(Criterion => Matches(Criterion.Name == "id" ? Item.GetAttribute("id") : Property(Item, Criterion.Name), Criterion)));
        }

        private static bool Matches(string Value, XmlElement Criterion)
        {
            string Wanted = Criterion.SelectSingleNode("Item") is XmlElement Nested ? Nested.GetAttribute("id") : Criterion.InnerText;
            switch (Criterion.GetAttribute("condition"))
            {
                case "is not":
                case "is not null":
                    return Value.Length > 0;
                case "is":
                case "is null":
                    return Value.Length == 0;
                case "ne":
                    return Value != Wanted;
                // Any other condition, such as like, lt, gt or in, is tested here as plain text
                // equality with the criterion's value, unlike the PDM server, which evaluates
                // those operators.
                default:
                    return Value == Wanted;
            }
        }

        private XmlElement Add(XmlElement Request, XmlElement User, Dictionary<string, byte[]> Files)
        {
            string Id = Request.GetAttribute("id");
            if (Id.Length == 0)
            {
                Id = Guid.NewGuid().ToString("N").ToUpperInvariant();
            }
            if (_Store.DocumentElement.SelectSingleNode("Item[@id='" + Id.Replace("'", "") + "']") != null)
            {
                throw new FaultException("SOAP-ENV:Server", "An item with id " + Id + " exists already.");
            }
            XmlElement Item = (XmlElement)_Store.DocumentElement.AppendChild(_Store.CreateElement("Item"));
            Item.SetAttribute("type", Request.GetAttribute("type"));
            Item.SetAttribute("id", Id);
            SetProperty(Item, "config_id", Id);
            SetProperty(Item, "generation", "1");
            SetProperty(Item, "is_current", "1");
            SetProperty(Item, "created_by_id", User.GetAttribute("id"));
            SetProperty(Item, "locked_by_id", string.Empty);
            string KeyedName = Property(Request, "keyed_name");
            SetProperty(Item, "keyed_name", KeyedName.Length > 0 ? KeyedName : Property(Request, Request.GetAttribute("type") == "File" ? "filename" : "item_number"));
            SetProperties(Item, Request, User, Files);
            return (XmlElement)Item.CloneNode(true);
        }

        /// <summary>
        /// The stored item that an update, version, lock or unlock names; an item locked by another
        /// user can't be changed.
        /// </summary>
        private XmlElement GetForChange(XmlElement Request, XmlElement User)
        {
            string Id = Request.GetAttribute("id");
            XmlElement Stored = Find(Request.GetAttribute("type"), Item => Item.GetAttribute("id") == Id).FirstOrDefault();
            if (Stored == null)
            {
                throw new FaultException("SOAP-ENV:Server", Request.GetAttribute("type") + " " + Id + " not found.");
            }
            string LockedBy = Property(Stored, "locked_by_id");
            if (LockedBy.Length > 0 && LockedBy != User.GetAttribute("id"))
            {
                throw new FaultException("SOAP-ENV:Server", Request.GetAttribute("type") + " " + Id + " is locked by another user.");
            }
            return Stored;
        }

        /// <summary>
        /// A copy of the item with a new id and the next generation; it becomes the current one.
        /// </summary>
        private XmlElement NewGeneration(XmlElement Stored)
        {
            XmlElement Item = (XmlElement)_Store.DocumentElement.AppendChild(Stored.CloneNode(true));
            string Id = Guid.NewGuid().ToString("N").ToUpperInvariant();
            Item.SetAttribute("id", Id);
            SetProperty(Item, "generation", (int.Parse(Property(Stored, "generation")) + 1).ToString());
            SetProperty(Item, "locked_by_id", string.Empty);
            SetProperty(Stored, "is_current", "0");
            SetProperty(Stored, "locked_by_id", string.Empty);
            if (_Files.TryGetValue(Stored.GetAttribute("id"), out byte[] Content))
            {
                _Files[Id] = Content;
            }
            return Item;
        }

        /// <summary>
        /// Sets the request's properties on the stored item: a property holding an item refers to
        /// it, after applying it when it has an action. Relationships are applied with the item as
        /// their source, and an uploaded file becomes a File's content.
        /// </summary>
        private void SetProperties(XmlElement Item, XmlElement Request, XmlElement User, Dictionary<string, byte[]> Files)
        {
            foreach (XmlElement Property in Request.ChildNodes.OfType<XmlElement>().Where(Element => Element.Name != "Relationships" && !SystemProperties.Contains(Element.Name)))
            {
                if (Property.SelectSingleNode("Item") is XmlElement Nested)
                {
                    string Id = Nested.HasAttribute("action") ? ApplyItem(Nested, User, Files)[0].GetAttribute("id") : Nested.GetAttribute("id");
                    SetProperty(Item, Property.Name, Id).SetAttribute("type", Nested.GetAttribute("type"));
                }
                else
                {
                    SetProperty(Item, Property.Name, Property.InnerText);
                }
            }
            foreach (XmlElement Relationship in Request.SelectNodes("Relationships/Item"))
            {
                Relationship.AppendChild(Relationship.OwnerDocument.CreateElement("source_id")).InnerText = Item.GetAttribute("id");
                ApplyItem(Relationship, User, Files);
            }
            if (Files != null && Files.TryGetValue(Request.GetAttribute("id"), out byte[] Content))
            {
                _Files[Item.GetAttribute("id")] = Content;
            }
        }

        private XmlElement SetProperty(XmlElement Item, string Name, string Value)
        {
            XmlElement Property = Item.SelectSingleNode(Name) as XmlElement ?? (XmlElement)Item.AppendChild(Item.OwnerDocument.CreateElement(Name));
            Property.RemoveAll();
            Property.InnerText = Value;
            return Property;
        }
    }
}

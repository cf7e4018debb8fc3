/*
 * Holds one login to the server and the log file used by clients that share the session. Login
 * builds an HttpServerConnection from the request's LoginDatabase value and, on success, an
 * Innovator that the query helpers use. When the database is unchanged, Login can return the
 * cached login item instead. CheckItem is the common gate that logs and throws for null or error
 * items, and the query helpers call it on their results. The helpers need a successful Login
 * first, since InnovatorObj stays null until then and Logout clears it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using Aras.LORDEREL;
using NordelixArasCommon;
namespace ValriTor
{
    public class NordelixSession
    {
		public const string XML_HEADER = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";

		private HttpServerConnection _Connection;
		private Innovator _InnovatorObj = null;
		private Item _LoginResultItem = null;
		/// <summary>
		/// Filled on the first read of DefaultVault and reused after that.
		/// </summary>
		private string _DefaultVault;

		private const bool SHOW_LOG_TIME = true;

		public NordelixSession(string LogPath, string LogFileName)
		{
			this.SetLogFile(LogPath, LogFileName);
		}

		/// <summary>
		/// Log relies on this being set, which the constructor does through SetLogFile.
		/// </summary>
		internal TempFileWriter _DebugWriter { get; set; }

		public void SetLogFile(string LogPath, string LogFileName)
		{
			// Stays null when either part is null or empty; a TempFileWriter is then still
			// created, with that null path.
			string NewHandle = null;
			if (!string.IsNullOrEmpty(LogPath) && !string.IsNullOrEmpty(LogFileName))
			{
				NewHandle = Path.Combine(LogPath, LogFileName);
			}
			// if new handle
			if (null == _DebugWriter || _DebugWriter.GetFile() != NewHandle)
			{
				// previous one is disposable -> kill instance for release of ressources
				if (null != _DebugWriter)
				{
					_DebugWriter.Dispose();
				}
				//create new instance
				_DebugWriter = new TempFileWriter(NewHandle, FileMode.Append);
			}
		}
		public void Log(string text)
		{
			// SHOW_LOG_TIME is true, so entries carry a time unless the two-argument overload says
			// otherwise.
			this.Log(text, SHOW_LOG_TIME);
		}
		public void Log(string Text, Boolean ShowLogTime)
		{
			_DebugWriter.WriteLine(Text, ShowLogTime);
		}
		
        protected HttpServerConnection Connection
        {
            get { return _Connection; }
        }
        public Innovator InnovatorObj
        {
            get { return _InnovatorObj; }
        }

        internal string DefaultVault
        {
            get
            {
                if (_DefaultVault == null)
                {
                    // Looks up the logged-in user's own record, which needs a prior Login because
                    // InnovatorObj is null before that.
                    Item user = this.InnovatorObj.getItemById("User", this.InnovatorObj.getUserID());
                    if (user == null || user.isError())
                    {
						throw new ApplicationException("No Vault Server for current user. Can not upload file." );
                    }
                    // Whatever getProperty returns is cached; only a null value makes the next
                    // read query again.
                    _DefaultVault = user.getProperty("default_vault");
					this.Log("FileClient.Upload-> Using Vault Server '" + _DefaultVault + "'");
                }
                return _DefaultVault;
            }
        }

        public Item FindCorrectItemByClassification (string FileSuffix, Item FileBusinessItem)
        {
			bool FoundCorrectItem = false;
			// Scans every item in the collection without stopping at a match, so when several
			// items match, the last one wins.
			for (int Index = 0; Index < FileBusinessItem.getItemCount(); Index++)
			{
				Item CurrentFileBusinessItem = FileBusinessItem.getItemByIndex(Index);
				string CurrentType = CurrentFileBusinessItem.getType();
                string CurrentCompleteClassification = CurrentFileBusinessItem.getProperty("classification");
				this.Log("NordelixSession.FindCorrectItemByClassification -> CurrentType:'" + CurrentType + "', CurrentCompleteClassification:'" + CurrentCompleteClassification + "'");
				// The third path segment is the classification compared with FileSuffix:
				// '/Doc/pdf' splits into '', 'Doc' and 'pdf'.
				string[] ClassificationParts = CurrentCompleteClassification.Split('/');
				if (ClassificationParts.Length < 3)
				{
					// A value with fewer than three parts gets the item type put in front: 'pdf'
					// on type Document becomes '/Document/pdf', so segment 2 is 'pdf'.
					CurrentCompleteClassification  = "/" + CurrentType + "/" + CurrentCompleteClassification;
					ClassificationParts = CurrentCompleteClassification.Split('/');
					if (ClassificationParts.Length < 3)
						throw new ApplicationException("NordelixSession.FindCorrectItemByClassification -> ClassificationParts.Length == " + ClassificationParts.Length + " is less than 3 !");
				}
                String CurrentClassification = ClassificationParts[2];
                this.Log("NordelixSession.FindCorrectItemByClassification -> Classification:'" + CurrentClassification + "'");
				if (CurrentClassification == FileSuffix)
				{
					// The parameter is reused to hold the match, and that is what the method
					// returns.
					FileBusinessItem = CurrentFileBusinessItem;
					FoundCorrectItem = true;
				}
			}
			if (!FoundCorrectItem)
				throw new ApplicationException("NordelixSession.FindCorrectItemByClassification -> did not find correct item in collection !");
            return FileBusinessItem;
        }

		public Item Login(String User, string Password, string AdditionalLoginArgumentsXml , string ConnectionString)
		{
			return this.Login(User, Password, AdditionalLoginArgumentsXml, ConnectionString, true);
		}
		public Item Login(String User, string Password, string AdditionalLoginArgumentsXml , string ConnectionString, Boolean AllowSessionReuse)
		{
			Boolean ReuseSession = false;
			string NewLoginDatabase = this.GetLoginDatabaseName(AdditionalLoginArgumentsXml);
			try
			{
				// Any failure while asking the old connection for its database counts as no reuse,
				// and a fresh connection is built.
				ReuseSession = null != _InnovatorObj && null != _Connection && _Connection.GetDatabaseName() == NewLoginDatabase;
			}
			catch (Exception)
			{
				ReuseSession = false;
			}
			
			if (AllowSessionReuse && ReuseSession)
			{
				this.Log("NordelixSession.Login -> LoginDatabase:'" + NewLoginDatabase + "' reusing session");
				// Returns the cached login item, and no request reaches the server.
				return _LoginResultItem;
			}

			this.Log("NordelixSession.Login -> LoginDatabase:'" + NewLoginDatabase + "'");
			// An empty user and an empty password together select Windows authentication; any
			// other pair goes to the user and password connection.
			Boolean UseWindowsAuthentification = (User == Password && User == string.Empty);
			if (UseWindowsAuthentification)
			{
				_Connection = LorderelFactory.CreateWinAuthHttpServerConnection(ConnectionString, NewLoginDatabase);
			}
			else
			{
				_Connection = LorderelFactory.CreateHttpServerConnection(ConnectionString, NewLoginDatabase, User, Password);
			}
			if (null == Connection)
			{
				throw new ApplicationException ("NordelixSession.Login -> Connection creation failed !");
			}
			_LoginResultItem = Connection.Login();
			// A null or error result leaves InnovatorObj unchanged and is returned for the caller
			// to inspect rather than thrown.
			if (null != _LoginResultItem && ! _LoginResultItem.isError())
			{
				_InnovatorObj = LorderelFactory.CreateInnovator(Connection);
				if (null == InnovatorObj)
					throw new ApplicationException ("NordelixSession.CreateInnovator -> InnovatorObj creation failed !");
			}
			return _LoginResultItem;
		}
		
		public void Logout()
		{
			this.Log("NordelixSession.Logout");
			// Unless both objects are set, nothing is sent and no state changes; _LoginResultItem
			// is kept either way.
			if (null != InnovatorObj && null != Connection)
			{
				Connection.Logout();
				_InnovatorObj = null;
				_Connection = null;
			}
		}
        public Item GetNewestGenerationOfItem (String ItemType, string ItemId)
        {
			// The query uses the config_id of the given item, so any version's id leads to the
			// same query.
			Item InitialItemObj = this.InnovatorObj.getItemById(ItemType, ItemId);
			this.CheckItem(InitialItemObj, "Object of type " + ItemType  + " does not exist." );
			
			Item NewestGenerationOfItemQry = this.InnovatorObj.newItem(ItemType, "get");
			NewestGenerationOfItemQry.setProperty("config_id", InitialItemObj.getProperty("config_id"));
			Item NewestGenerationOfItemResult = NewestGenerationOfItemQry.apply();
			this.CheckItem(NewestGenerationOfItemResult, "NordelixSession.GetNewestGenerationOfItem-> ItemWithNewestGeneration");
			return NewestGenerationOfItemResult;
        }
        public Item CreateRelation(string RelationType, String SourceId, String RelatedId)
        {
			Item NewRelationshipQry = this.InnovatorObj.newItem(RelationType, "add");
			NewRelationshipQry.setProperty("source_id", SourceId);
			NewRelationshipQry.setProperty("related_id", RelatedId);
			Item NewRelationshipResult = NewRelationshipQry.apply();
			this.CheckItem(NewRelationshipResult, "FileClient.UploadSingleFile-> Result");
            return NewRelationshipResult;
        }
        /// <summary>
        /// Catches every exception from CheckItem, which has already logged the message, and
        /// reports it as false.
        /// </summary>
        public Boolean CheckItemSoft(Item Item, string Text)
        {
			try
			{
				this.CheckItem(Item, Text);
			}
			catch
			{
				return false;
			}
			return true;
        }
        public void CheckItem(Item Item, string Text)
        {
			if (null == Item)
			{
				string ErrorMessage = Text + " == null !";
			    this.Log(ErrorMessage);
				throw new ApplicationException(ErrorMessage);
			}
			if (Item.isError())
			{
				string ErrorMessage = string.Format("{0} Item.isError:'{1}' ({2}) / '{3}'", Text, Item.getErrorString(), Item.getErrorCode(), Item.getErrorDetail());
			    this.Log(ErrorMessage);
				throw new ApplicationException(ErrorMessage);
			}
        }

		public Boolean IsReferencedByReleasedObj (String RefererType, string TargetID)
		{
			// Looks for released items of RefererType whose native_file is TargetID and whose
			// generation is set.
			Item IsReferencedByReleasedObjQry = InnovatorObj.newItem(RefererType, "get");
			IsReferencedByReleasedObjQry.setProperty("native_file", TargetID);
			IsReferencedByReleasedObjQry.setProperty("is_released", "1");
			IsReferencedByReleasedObjQry.setProperty("generation", "null");
			IsReferencedByReleasedObjQry.setPropertyCondition("generation", "is not");
			Item IsReferencedByReleasedObjQryResult = IsReferencedByReleasedObjQry.apply();
			// Only a null result or an error with code '0' returns false; every other result,
			// error or not, returns true.
			if (IsReferencedByReleasedObjQryResult == null || (IsReferencedByReleasedObjQryResult.isError() && IsReferencedByReleasedObjQryResult.getErrorCode() == "0"))
			{
				return false;
			}
			return true;
		}
        /// <summary>
        /// Returns false when the response file could not be written.
        /// </summary>
        public bool WriteResponseFile(string Action, string ExMapDir, string ResponseString)
        {
			try
			{
					// The file name embeds Action, so 'Login' gives NORDELIXLoginResponse.xml in
					// ExMapDir; FileMode.Create overwrites any earlier file, and the XML header is
					// written before the response.
					string responseFilePath = Path.Combine(ExMapDir, "NORDELIX" + Action + "Response.xml");
					Log(Action + " ResponseXml (" + responseFilePath + "):" + ResponseString);
					using (FileStream fs = new FileStream(responseFilePath, FileMode.Create, FileAccess.Write))
					{
						using (StreamWriter writer = new StreamWriter(fs))
						{
							writer.Write(XML_HEADER + ResponseString);
						}
					}
			}
			catch
			{
				System.Diagnostics.Debugger.Break();
				return false;
			}
			return true;
        }

        private string GetLoginDatabaseName(string XmlRequest)
        {
            XmlUtil xmlUtil = new XmlUtil();
            // Takes the first value of an attribute named LoginDatabase inside any function/o
            // element; further matches are ignored.
            List<string> loginItemList = xmlUtil.GetXmlNodeValuesXPath(XmlRequest, "//function/o/a[@name='LoginDatabase']");
            if (loginItemList.Count == 0)
                throw new ApplicationException("ClientUtil.GetLoginDatabaseName -> No login database");
            return loginItemList[0];
        }
    }

}

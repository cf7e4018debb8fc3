using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Aras.LORDEREL {
	/// <summary>
	/// Implements the IServerConnection interface using Innovator
	/// innovator service COM components
	/// </summary>
	[ProgId("Aras.LORDEREL.ComISConnection.9.3")]
	[SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
	[ComVisible(true)]
	[Guid(ComConstants.ComISConnection_Guid)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IServerConnectionComIncoming))]
	public class ComISConnection : ServerConnectionBase {
		/// <summary>
		/// Holds the late-bound object every member forwards to through reflection; it stays null
		/// until Implementation is set, and every forwarding member except
		/// _isApplyThroughVaultServerSupported throws ConnectionNotInitializedException while it is
		/// null.
		/// </summary>
		private object comObject;

		/// <summary>
		/// gets and sets actual ServerConnection COM object implementing IIServerConnectionComIncoming interface 
		/// </summary>
		public virtual object Implementation {
			get {
				return comObject;
			}
			set {
				comObject = value;
			}
		}

		/// <summary>
		/// Calls given <paramref name="actionName"/> providing it with specified <paramref name="inDOM"/>.
		/// Places results into <paramref name="outDOM"/> after the action call.
		/// </summary>
		/// <param name="actionName">invoking action name</param>
		/// <param name="inDOM">incoming DOM tree</param>
		/// <param name="outDOM">outgoing DOM tree</param>
		/// <exception cref="ConnectionNotInitializedException">thrown when Implementation property was not initiated</exception>
		public override void CallAction(string actionName, ArasXmlDocument inDOM, ArasXmlDocument outDOM) {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}
			if(inDOM == null) {
				throw new ArgumentNullException("inDOM");
			}
			if(outDOM == null) {
				throw new ArgumentNullException("outDOM");
			}

			// The raw MSXML documents are passed instead of the wrappers, because the late-bound
			// target receives COM objects and cannot see ArasXmlDocument.
			object[] objArray = (new object[] {actionName, inDOM.Dom, outDOM.Dom});
			// Binding is by name at run time, so renaming or changing the signature on the target
			// object only fails here, when the call is made.
			comObject.GetType().InvokeMember("CallAction", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
		}

		/// <summary>
		/// Calls DebugLog function on innovator service object
		/// </summary>
		/// <param name="reason">a string identifying the reason for the log entry</param>
		/// <param name="msg">an instance of an object the ToString method of which will be used to get a string representation of the object being logged</param>
		/// <exception cref="ConnectionNotInitializedException">thrown when Implementation property was not initiated</exception>
		/// <seealso cref="DebugLogP"/>
		public override void DebugLog(string reason, object msg) {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}

			object[] objArray = (new object[] {reason, msg});
			comObject.GetType().InvokeMember("DebugLog", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
		}

		/// <summary>
		/// Calls DebugLogP function on innovator service object
		/// </summary>
		/// <returns>boolean value that indicates whether the type of logging due for the caller designates it should log or not</returns>
		/// <exception cref="ConnectionNotInitializedException">thrown when Implementation property was not initiated</exception>
		/// <seealso cref="DebugLog"/>
		public override bool DebugLogP() {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}

			object[] objArray = new object[0];
			object ret = comObject.GetType().InvokeMember("DebugLogP", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
			// Unboxing casts throw InvalidCastException if the target returns null or a
			// non-boolean value.
			return (bool)ret;
		}

		/// <summary>
		/// Returns the name of the database the IServerConnection object is connected to.
		/// </summary>
		/// <returns>database name</returns>
		/// <exception cref="ConnectionNotInitializedException">thrown when Implementation property was not initiated</exception>
		public override string GetDatabaseName() {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}
			object str = comObject.GetType().InvokeMember("GetDatabaseName", System.Reflection.BindingFlags.InvokeMethod, null, comObject, null);
			return (string)str;
		}

		/// <summary>
		/// returns the url of the file passed
		/// </summary>
		/// <param name="fileId">file id</param>
		/// <param name="type">specify if to return a full url or a short one</param>
		/// <returns>url of the file passed</returns>
		/// <exception cref="ConnectionNotInitializedException">thrown when Implementation property was not initiated</exception>
		[SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings")]
		public override string getFileUrl(string fileId, UrlType type) {
			// The plain link is built first, so an uninitialised connection is only reported when
			// a token is requested.
			string url = getFileUrl(fileId);
			if(type == UrlType.SecurityToken) {
				if(comObject == null) {
					throw new ConnectionNotInitializedException();
				}
				// The enum value itself is passed here, while getFileUrls passes its string name;
				// the two calls do not marshal the type argument the same way.
				object[] objArray = (new object[] {fileId, UrlType.SecurityToken});
				object ret = comObject.GetType().InvokeMember("getFileUrl", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
				var securityToken = ret as string;
				// A null, non-string or empty token leaves the plain link unchanged. Example:
				// "…?fileId=X" with token "abc" becomes "…?fileId=X&token=abc".
				if(!string.IsNullOrEmpty(securityToken)) {
					// The token is appended with "&", which assumes the link already carries a
					// query string.
					url = string.Format(CultureInfo.InvariantCulture, "{0}&token={1}", url, securityToken);
				}
			}

			return url;
		}

		/// <summary>
		/// returns the urls of the files passed
		/// </summary>
		/// <param name="fileIds">file ids</param>
		/// <param name="type">specify if to return a full urls or a short ones</param>
		/// <returns>urls of the files passed</returns>
		public override ArrayList getFileUrls(ArrayList fileIds, UrlType type) {
			// Links are always built without tokens first; tokens are then paired with them by
			// position.
			ArrayList urls = base.getFileUrls(fileIds, UrlType.None);
			if(type == UrlType.SecurityToken) {
				if(comObject == null) {
					throw new ConnectionNotInitializedException();
				}
				object[] objArray = (new object[] {fileIds, UrlType.SecurityToken.ToString()});
				object ret = comObject.GetType().InvokeMember("getFileUrls", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
				var securityTokens = ret as ArrayList;
				if(securityTokens != null) {
					// Tokens are matched to links by index, so the target must return them in the
					// order of fileIds. A list longer than the link list throws
					// ArgumentOutOfRangeException. A shorter list leaves the trailing links
					// without tokens.
					for(int i = 0; i < securityTokens.Count; i++) {
						urls[i] = string.Format(CultureInfo.InvariantCulture, "{0}&token={1}", urls[i], securityTokens[i]);
					}
				}
			}

			return urls;
		}

		public override string GetValidateUserXmlResult() {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}
			object str = comObject.GetType().InvokeMember("GetValidateUserXmlResult", System.Reflection.BindingFlags.InvokeMethod, null, comObject, null);
			return (string)str;
		}

		public string GetClientLocale() {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}
			object str = comObject.GetType().InvokeMember("GetClientLocale", System.Reflection.BindingFlags.InvokeMethod, null, comObject, null);
			return (string)str;
		}

		public string GetClientTimeZone() {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}
			object str = comObject.GetType().InvokeMember("GetClientTimeZone", System.Reflection.BindingFlags.InvokeMethod, null, comObject, null);
			return (string)str;
		}

		/// <summary>
		/// Retrieves configured paramenet value from DB
		/// </summary>
		/// <param name="name">the key name of operating parameter whose value is to be retrieved</param>
		/// <param name="defaultvalue">the value to be returned if the operating parameter cannot be retrieved by key</param>
		/// <returns>retrieved parameter value</returns>
		/// <exception cref="ConnectionNotInitializedException">thrown when Implementation property was not initiated</exception>
		public override object GetOperatingParameter(string name, object defaultvalue) {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}

			object[] objArray = (new object[] {name, defaultvalue});
			object ret = comObject.GetType().InvokeMember("GetOperatingParameter", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
			return ret;
		}

		/// <summary>
		/// Returns the Aras user ID corresponding to the user that was authenticated in calls to the LorderelFactory.create...Connection methods.
		/// </summary>
		/// <returns>user ID</returns>
		/// <exception cref="ConnectionNotInitializedException">thrown when Implementation property was not initiated</exception>
		public override string getUserID() {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}

			object[] objArray = new object[0];
			object ret = comObject.GetType().InvokeMember("getUserID", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
			return (string)ret;
		}

		/// <summary>
		/// Returns an Item representing the Aras user who is authenticated in this IServerConnection
		/// </summary>
		/// <returns>user item</returns>
		/// <exception cref="ConnectionNotInitializedException">thrown when Implementation property was not initiated</exception>
		public Item getUserInfo() {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}
			// A null argument array means the member is invoked with no parameters, the same as an
			// empty array.
			object[] objArray = (null);
			object ret = comObject.GetType().InvokeMember("getUserInfo", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
			// The direct cast throws if the target returns an Item from another assembly or a
			// plain COM wrapper.
			return (Item)ret;
		}

		public override object GetSrvContext() {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}
			object[] objArray = new object[0];
			object ret = comObject.GetType().InvokeMember("GetSrvContext", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
			return ret;
		}

		public override object GetFromCache(string key) {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}
			object[] objArray = (new object[] {key});
			object ret = comObject.GetType().InvokeMember("GetFromCache", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
			return ret;
		}

		public override void InsertIntoCache(string key, object value, string path) {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}
			object[] objArray = (new object[] {key, value, path});
			comObject.GetType().InvokeMember("InsertIntoCache", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
		}

		public override string GetLicenseInfo(string issuer, string addon_name) {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}
			object[] objArray = (new object[] {issuer, addon_name});
			object ret = comObject.GetType().InvokeMember("GetLicenseInfo", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
			return (string)ret;
		}

		internal override bool _isApplyThroughVaultServerSupported {
			get {
				// This is true only when the implementation is itself a managed
				// ServerConnectionBase, not a late-bound COM object. It never throws, even when
				// the implementation is null.
				var serverConnection = comObject as ServerConnectionBase;
				if(serverConnection != null) {
					return true;
				} else {
					return false;
				}
			}
		}

		protected override string UserName {
			get {
				if(comObject == null) {
					throw new ConnectionNotInitializedException();
				}
				object[] objArray = (null);
				// Properties are reached as "get_" accessor methods, because the target is invoked
				// by method name.
				string ret = (string)comObject.GetType().InvokeMember("get_UserName", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
				return ret;
			}
		}

		protected override string UserPassword {
			get {
				if(comObject == null) {
					throw new ConnectionNotInitializedException();
				}
				object[] objArray = (null);
				string ret = (string)comObject.GetType().InvokeMember("get_UserPassword", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
				return ret;
			}
		}

		public override string[] GetDatabases() {
			if(comObject == null) {
				throw new ConnectionNotInitializedException();
			}
			object[] objArray = (null);
			// The target must return an ArrayList of strings; any other element type makes ToArray
			// throw InvalidCastException.
			var vbarray = (ArrayList)comObject.GetType().InvokeMember("GetDatabases", System.Reflection.BindingFlags.InvokeMethod, null, comObject, objArray);
			return (string[])vbarray.ToArray(typeof(string));
		}
	}
}

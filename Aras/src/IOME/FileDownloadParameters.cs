namespace Aras.IOME
{
	#region WCF Contracts
	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="FileDownloadParameters", Namespace="http://schemas.datacontract.org/2004/07/Aras.AuthenticationBroker")]
	internal class FileDownloadParameters : object, System.Runtime.Serialization.IExtensibleDataObject
	{
		private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
		private string fileIdField;
		private string dbNameField;
		public System.Runtime.Serialization.ExtensionDataObject ExtensionData
		{
			get
			{
				return this.extensionDataField;
			}
			set
			{
				this.extensionDataField = value;
			}
		}
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
		internal string fileId
		{
			get
			{
				return this.fileIdField;
			}
			set
			{
				this.fileIdField = value;
			}
		}
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
		internal string dbName
		{
			get
			{
				return this.dbNameField;
			}
			set
			{
				this.dbNameField = value;
			}
		}
	}
	
	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfFileDownloadParameters", Namespace="http://tempuri.org/", ItemName="FileDownloadParameters")]
	internal class ArrayOfFileDownloadParameters : System.Collections.Generic.List<FileDownloadParameters>
	{
	}
	
	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://tempuri.org/", ItemName="string")]
	internal class ArrayOfString : System.Collections.Generic.List<string>
	{
	}
	
	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
	internal class GetFileDownloadTokenRequest
	{
		[System.ServiceModel.MessageBodyMemberAttribute(Name="GetFileDownloadToken", Namespace="http://tempuri.org/", Order=0)]
		public GetFileDownloadTokenRequestBody Body;
		public GetFileDownloadTokenRequest()
		{
		}
		public GetFileDownloadTokenRequest(GetFileDownloadTokenRequestBody Body)
		{
			this.Body = Body;
		}
	}
	#endregion
}

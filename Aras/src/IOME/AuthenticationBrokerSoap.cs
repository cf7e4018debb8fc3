namespace Aras.IOME {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Aras.IOME.AuthenticationBrokerSoap")]
    internal interface AuthenticationBrokerSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetFileDownloadToken", ReplyAction="*")]
        Aras.IOME.GetFileDownloadTokenResponse GetFileDownloadToken(Aras.IOME.GetFileDownloadTokenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetFileDownloadToken", ReplyAction="*")]
        System.Threading.Tasks.Task<Aras.IOME.GetFileDownloadTokenResponse> GetFileDownloadTokenAsync(Aras.IOME.GetFileDownloadTokenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidateFileDownloadToken", ReplyAction="*")]
        Aras.IOME.ValidateFileDownloadTokenResponse ValidateFileDownloadToken(Aras.IOME.ValidateFileDownloadTokenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidateFileDownloadToken", ReplyAction="*")]
        System.Threading.Tasks.Task<Aras.IOME.ValidateFileDownloadTokenResponse> ValidateFileDownloadTokenAsync(Aras.IOME.ValidateFileDownloadTokenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidateFileDownloadTokenAndPromote", ReplyAction="*")]
        Aras.IOME.ValidateFileDownloadTokenAndPromoteResponse ValidateFileDownloadTokenAndPromote(Aras.IOME.ValidateFileDownloadTokenAndPromoteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidateFileDownloadTokenAndPromote", ReplyAction="*")]
        System.Threading.Tasks.Task<Aras.IOME.ValidateFileDownloadTokenAndPromoteResponse> ValidateFileDownloadTokenAndPromoteAsync(Aras.IOME.ValidateFileDownloadTokenAndPromoteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidateFileDownloadTokenAndPromoteAccessToken", ReplyAction="*")]
        Aras.IOME.ValidateFileDownloadTokenAndPromoteAccessTokenResponse ValidateFileDownloadTokenAndPromoteAccessToken(Aras.IOME.ValidateFileDownloadTokenAndPromoteAccessTokenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValidateFileDownloadTokenAndPromoteAccessToken", ReplyAction="*")]
        System.Threading.Tasks.Task<Aras.IOME.ValidateFileDownloadTokenAndPromoteAccessTokenResponse> ValidateFileDownloadTokenAndPromoteAccessTokenAsync(Aras.IOME.ValidateFileDownloadTokenAndPromoteAccessTokenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetFilesDownloadTokens", ReplyAction="*")]
        Aras.IOME.GetFilesDownloadTokensResponse GetFilesDownloadTokens(Aras.IOME.GetFilesDownloadTokensRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetFilesDownloadTokens", ReplyAction="*")]
        System.Threading.Tasks.Task<Aras.IOME.GetFilesDownloadTokensResponse> GetFilesDownloadTokensAsync(Aras.IOME.GetFilesDownloadTokensRequest request);
    }
}

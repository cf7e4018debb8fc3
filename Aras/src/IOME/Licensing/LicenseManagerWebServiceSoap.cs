#pragma warning disable 1591

namespace Aras.IOME.Licensing {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Aras.IOME.Licensing.LicenseManagerWebServiceSoap")]
    internal interface LicenseManagerWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConsumeLicense", ReplyAction="*")]
        ConsumeLicenseResponse ConsumeLicense(ConsumeLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ConsumeLicense", ReplyAction="*")]
        System.Threading.Tasks.Task<ConsumeLicenseResponse> ConsumeLicenseAsync(ConsumeLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReleaseLicense", ReplyAction="*")]
        ReleaseLicenseResponse ReleaseLicense(ReleaseLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReleaseLicense", ReplyAction="*")]
        System.Threading.Tasks.Task<ReleaseLicenseResponse> ReleaseLicenseAsync(ReleaseLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetServerInfo", ReplyAction="*")]
        GetServerInfoResponse GetServerInfo(GetServerInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetServerInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<GetServerInfoResponse> GetServerInfoAsync(GetServerInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetFeatureTree", ReplyAction="*")]
        GetFeatureTreeResponse GetFeatureTree(GetFeatureTreeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetFeatureTree", ReplyAction="*")]
        System.Threading.Tasks.Task<GetFeatureTreeResponse> GetFeatureTreeAsync(GetFeatureTreeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateFeatureTree", ReplyAction="*")]
        UpdateFeatureTreeResponse UpdateFeatureTree(UpdateFeatureTreeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateFeatureTree", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateFeatureTreeResponse> UpdateFeatureTreeAsync(UpdateFeatureTreeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ImportFeatureLicense", ReplyAction="*")]
        ImportFeatureLicenseResponse ImportFeatureLicense(ImportFeatureLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ImportFeatureLicense", ReplyAction="*")]
        System.Threading.Tasks.Task<ImportFeatureLicenseResponse> ImportFeatureLicenseAsync(ImportFeatureLicenseRequest request);
    }
}
#pragma warning restore 1591

namespace Aras.IOME.Licensing {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class LicenseManagerWebServiceSoapClient : System.ServiceModel.ClientBase<Aras.IOME.Licensing.LicenseManagerWebServiceSoap>, Aras.IOME.Licensing.LicenseManagerWebServiceSoap {
        public LicenseManagerWebServiceSoapClient() {
        }

        public LicenseManagerWebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public LicenseManagerWebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public LicenseManagerWebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public LicenseManagerWebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Aras.IOME.Licensing.ConsumeLicenseResponse Aras.IOME.Licensing.LicenseManagerWebServiceSoap.ConsumeLicense(Aras.IOME.Licensing.ConsumeLicenseRequest request) {
            return base.Channel.ConsumeLicense(request);
        }
        
        public string ConsumeLicense(string featureName) {
            Aras.IOME.Licensing.ConsumeLicenseRequest inValue = new Aras.IOME.Licensing.ConsumeLicenseRequest();
            inValue.Body = new Aras.IOME.Licensing.ConsumeLicenseRequestBody();
            inValue.Body.featureName = featureName;
            Aras.IOME.Licensing.ConsumeLicenseResponse retVal = ((Aras.IOME.Licensing.LicenseManagerWebServiceSoap)(this)).ConsumeLicense(inValue);
            return retVal.Body.ConsumeLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Aras.IOME.Licensing.ConsumeLicenseResponse> Aras.IOME.Licensing.LicenseManagerWebServiceSoap.ConsumeLicenseAsync(Aras.IOME.Licensing.ConsumeLicenseRequest request) {
            return base.Channel.ConsumeLicenseAsync(request);
        }
        
        public System.Threading.Tasks.Task<Aras.IOME.Licensing.ConsumeLicenseResponse> ConsumeLicenseAsync(string featureName) {
            Aras.IOME.Licensing.ConsumeLicenseRequest inValue = new Aras.IOME.Licensing.ConsumeLicenseRequest();
            inValue.Body = new Aras.IOME.Licensing.ConsumeLicenseRequestBody();
            inValue.Body.featureName = featureName;
            return ((Aras.IOME.Licensing.LicenseManagerWebServiceSoap)(this)).ConsumeLicenseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Aras.IOME.Licensing.ReleaseLicenseResponse Aras.IOME.Licensing.LicenseManagerWebServiceSoap.ReleaseLicense(Aras.IOME.Licensing.ReleaseLicenseRequest request) {
            return base.Channel.ReleaseLicense(request);
        }
        
        public void ReleaseLicense(string id) {
            Aras.IOME.Licensing.ReleaseLicenseRequest inValue = new Aras.IOME.Licensing.ReleaseLicenseRequest();
            inValue.Body = new Aras.IOME.Licensing.ReleaseLicenseRequestBody();
            inValue.Body.id = id;
            Aras.IOME.Licensing.ReleaseLicenseResponse retVal = ((Aras.IOME.Licensing.LicenseManagerWebServiceSoap)(this)).ReleaseLicense(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Aras.IOME.Licensing.ReleaseLicenseResponse> Aras.IOME.Licensing.LicenseManagerWebServiceSoap.ReleaseLicenseAsync(Aras.IOME.Licensing.ReleaseLicenseRequest request) {
            return base.Channel.ReleaseLicenseAsync(request);
        }
        
        public System.Threading.Tasks.Task<Aras.IOME.Licensing.ReleaseLicenseResponse> ReleaseLicenseAsync(string id) {
            Aras.IOME.Licensing.ReleaseLicenseRequest inValue = new Aras.IOME.Licensing.ReleaseLicenseRequest();
            inValue.Body = new Aras.IOME.Licensing.ReleaseLicenseRequestBody();
            inValue.Body.id = id;
            return ((Aras.IOME.Licensing.LicenseManagerWebServiceSoap)(this)).ReleaseLicenseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Aras.IOME.Licensing.GetServerInfoResponse Aras.IOME.Licensing.LicenseManagerWebServiceSoap.GetServerInfo(Aras.IOME.Licensing.GetServerInfoRequest request) {
            return base.Channel.GetServerInfo(request);
        }
        
        public string GetServerInfo() {
            Aras.IOME.Licensing.GetServerInfoRequest inValue = new Aras.IOME.Licensing.GetServerInfoRequest();
            inValue.Body = new Aras.IOME.Licensing.GetServerInfoRequestBody();
            Aras.IOME.Licensing.GetServerInfoResponse retVal = ((Aras.IOME.Licensing.LicenseManagerWebServiceSoap)(this)).GetServerInfo(inValue);
            return retVal.Body.GetServerInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Aras.IOME.Licensing.GetServerInfoResponse> Aras.IOME.Licensing.LicenseManagerWebServiceSoap.GetServerInfoAsync(Aras.IOME.Licensing.GetServerInfoRequest request) {
            return base.Channel.GetServerInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<Aras.IOME.Licensing.GetServerInfoResponse> GetServerInfoAsync() {
            Aras.IOME.Licensing.GetServerInfoRequest inValue = new Aras.IOME.Licensing.GetServerInfoRequest();
            inValue.Body = new Aras.IOME.Licensing.GetServerInfoRequestBody();
            return ((Aras.IOME.Licensing.LicenseManagerWebServiceSoap)(this)).GetServerInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Aras.IOME.Licensing.GetFeatureTreeResponse Aras.IOME.Licensing.LicenseManagerWebServiceSoap.GetFeatureTree(Aras.IOME.Licensing.GetFeatureTreeRequest request) {
            return base.Channel.GetFeatureTree(request);
        }
        
        public string GetFeatureTree() {
            Aras.IOME.Licensing.GetFeatureTreeRequest inValue = new Aras.IOME.Licensing.GetFeatureTreeRequest();
            inValue.Body = new Aras.IOME.Licensing.GetFeatureTreeRequestBody();
            Aras.IOME.Licensing.GetFeatureTreeResponse retVal = ((Aras.IOME.Licensing.LicenseManagerWebServiceSoap)(this)).GetFeatureTree(inValue);
            return retVal.Body.GetFeatureTreeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Aras.IOME.Licensing.GetFeatureTreeResponse> Aras.IOME.Licensing.LicenseManagerWebServiceSoap.GetFeatureTreeAsync(Aras.IOME.Licensing.GetFeatureTreeRequest request) {
            return base.Channel.GetFeatureTreeAsync(request);
        }
        
        public System.Threading.Tasks.Task<Aras.IOME.Licensing.GetFeatureTreeResponse> GetFeatureTreeAsync() {
            Aras.IOME.Licensing.GetFeatureTreeRequest inValue = new Aras.IOME.Licensing.GetFeatureTreeRequest();
            inValue.Body = new Aras.IOME.Licensing.GetFeatureTreeRequestBody();
            return ((Aras.IOME.Licensing.LicenseManagerWebServiceSoap)(this)).GetFeatureTreeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Aras.IOME.Licensing.UpdateFeatureTreeResponse Aras.IOME.Licensing.LicenseManagerWebServiceSoap.UpdateFeatureTree(Aras.IOME.Licensing.UpdateFeatureTreeRequest request) {
            return base.Channel.UpdateFeatureTree(request);
        }
        
        public void UpdateFeatureTree(string encryptedFeatureTree) {
            Aras.IOME.Licensing.UpdateFeatureTreeRequest inValue = new Aras.IOME.Licensing.UpdateFeatureTreeRequest();
            inValue.Body = new Aras.IOME.Licensing.UpdateFeatureTreeRequestBody();
            inValue.Body.encryptedFeatureTree = encryptedFeatureTree;
            Aras.IOME.Licensing.UpdateFeatureTreeResponse retVal = ((Aras.IOME.Licensing.LicenseManagerWebServiceSoap)(this)).UpdateFeatureTree(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Aras.IOME.Licensing.UpdateFeatureTreeResponse> Aras.IOME.Licensing.LicenseManagerWebServiceSoap.UpdateFeatureTreeAsync(Aras.IOME.Licensing.UpdateFeatureTreeRequest request) {
            return base.Channel.UpdateFeatureTreeAsync(request);
        }
        
        public System.Threading.Tasks.Task<Aras.IOME.Licensing.UpdateFeatureTreeResponse> UpdateFeatureTreeAsync(string encryptedFeatureTree) {
            Aras.IOME.Licensing.UpdateFeatureTreeRequest inValue = new Aras.IOME.Licensing.UpdateFeatureTreeRequest();
            inValue.Body = new Aras.IOME.Licensing.UpdateFeatureTreeRequestBody();
            inValue.Body.encryptedFeatureTree = encryptedFeatureTree;
            return ((Aras.IOME.Licensing.LicenseManagerWebServiceSoap)(this)).UpdateFeatureTreeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Aras.IOME.Licensing.ImportFeatureLicenseResponse Aras.IOME.Licensing.LicenseManagerWebServiceSoap.ImportFeatureLicense(Aras.IOME.Licensing.ImportFeatureLicenseRequest request) {
            return base.Channel.ImportFeatureLicense(request);
        }
        
        public void ImportFeatureLicense(string encryptedFeatureLicense) {
            Aras.IOME.Licensing.ImportFeatureLicenseRequest inValue = new Aras.IOME.Licensing.ImportFeatureLicenseRequest();
            inValue.Body = new Aras.IOME.Licensing.ImportFeatureLicenseRequestBody();
            inValue.Body.encryptedFeatureLicense = encryptedFeatureLicense;
            Aras.IOME.Licensing.ImportFeatureLicenseResponse retVal = ((Aras.IOME.Licensing.LicenseManagerWebServiceSoap)(this)).ImportFeatureLicense(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Aras.IOME.Licensing.ImportFeatureLicenseResponse> Aras.IOME.Licensing.LicenseManagerWebServiceSoap.ImportFeatureLicenseAsync(Aras.IOME.Licensing.ImportFeatureLicenseRequest request) {
            return base.Channel.ImportFeatureLicenseAsync(request);
        }
        
        public System.Threading.Tasks.Task<Aras.IOME.Licensing.ImportFeatureLicenseResponse> ImportFeatureLicenseAsync(string encryptedFeatureLicense) {
            Aras.IOME.Licensing.ImportFeatureLicenseRequest inValue = new Aras.IOME.Licensing.ImportFeatureLicenseRequest();
            inValue.Body = new Aras.IOME.Licensing.ImportFeatureLicenseRequestBody();
            inValue.Body.encryptedFeatureLicense = encryptedFeatureLicense;
            return ((Aras.IOME.Licensing.LicenseManagerWebServiceSoap)(this)).ImportFeatureLicenseAsync(inValue);
        }
    }
}

namespace Aras.IOME.ConflictDetection.SOAP {
    [System.Runtime.Serialization.DataContractAttribute(Name="ConflictDetectionResult", Namespace="http://www.aras.com/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal class ConflictDetectionResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string RuleNameField;
        
        private string XPathField;
        
        private string UserDataField;
        
        private string MessageField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        internal string RuleName {
            get {
                return this.RuleNameField;
            }
            set {
                this.RuleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        internal string XPath {
            get {
                return this.XPathField;
            }
            set {
                this.XPathField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        internal string UserData {
            get {
                return this.UserDataField;
            }
            set {
                this.UserDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        internal string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckForConflicts", WrapperNamespace="http://www.aras.com/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class CheckForConflictsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.aras.com/", Order=0)]
        public System.Xml.XmlElement configurationElement;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.aras.com/", Order=1)]
        public Aras.IOME.ConflictDetection.SOAP.ServiceConflictDetectionRule[] rules;

        public CheckForConflictsRequest() {
        }

        public CheckForConflictsRequest(System.Xml.XmlElement configurationElement, Aras.IOME.ConflictDetection.SOAP.ServiceConflictDetectionRule[] rules) {
            this.configurationElement = configurationElement;
            this.rules = rules;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class ConflictDetectionWebServiceSoapClient : System.ServiceModel.ClientBase<Aras.IOME.ConflictDetection.SOAP.ConflictDetectionWebServiceSoap>, Aras.IOME.ConflictDetection.SOAP.ConflictDetectionWebServiceSoap {
        public ConflictDetectionWebServiceSoapClient() {
        }

        public ConflictDetectionWebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public ConflictDetectionWebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public ConflictDetectionWebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public ConflictDetectionWebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Aras.IOME.ConflictDetection.SOAP.CheckForConflictsResponse Aras.IOME.ConflictDetection.SOAP.ConflictDetectionWebServiceSoap.CheckForConflicts(Aras.IOME.ConflictDetection.SOAP.CheckForConflictsRequest request) {
            return base.Channel.CheckForConflicts(request);
        }
        
        public Aras.IOME.ConflictDetection.SOAP.ConflictDetectionResult[] CheckForConflicts(System.Xml.XmlElement configurationElement, Aras.IOME.ConflictDetection.SOAP.ServiceConflictDetectionRule[] rules) {
            Aras.IOME.ConflictDetection.SOAP.CheckForConflictsRequest inValue = new Aras.IOME.ConflictDetection.SOAP.CheckForConflictsRequest();
            inValue.configurationElement = configurationElement;
            inValue.rules = rules;
            Aras.IOME.ConflictDetection.SOAP.CheckForConflictsResponse retVal = ((Aras.IOME.ConflictDetection.SOAP.ConflictDetectionWebServiceSoap)(this)).CheckForConflicts(inValue);
            return retVal.CheckForConflictsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Aras.IOME.ConflictDetection.SOAP.CheckForConflictsResponse> Aras.IOME.ConflictDetection.SOAP.ConflictDetectionWebServiceSoap.CheckForConflictsAsync(Aras.IOME.ConflictDetection.SOAP.CheckForConflictsRequest request) {
            return base.Channel.CheckForConflictsAsync(request);
        }
        
        public System.Threading.Tasks.Task<Aras.IOME.ConflictDetection.SOAP.CheckForConflictsResponse> CheckForConflictsAsync(System.Xml.XmlElement configurationElement, Aras.IOME.ConflictDetection.SOAP.ServiceConflictDetectionRule[] rules) {
            Aras.IOME.ConflictDetection.SOAP.CheckForConflictsRequest inValue = new Aras.IOME.ConflictDetection.SOAP.CheckForConflictsRequest();
            inValue.configurationElement = configurationElement;
            inValue.rules = rules;
            return ((Aras.IOME.ConflictDetection.SOAP.ConflictDetectionWebServiceSoap)(this)).CheckForConflictsAsync(inValue);
        }
    }
}

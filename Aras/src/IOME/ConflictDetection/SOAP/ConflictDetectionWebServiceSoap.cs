namespace Aras.IOME.ConflictDetection.SOAP {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Aras.IOME.ConflictDetection.SOAP.ConflictDetectionWebServiceSoap")]
    internal interface ConflictDetectionWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.aras.com/CheckForConflicts", ReplyAction="*")]
        Aras.IOME.ConflictDetection.SOAP.CheckForConflictsResponse CheckForConflicts(Aras.IOME.ConflictDetection.SOAP.CheckForConflictsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.aras.com/CheckForConflicts", ReplyAction="*")]
        System.Threading.Tasks.Task<Aras.IOME.ConflictDetection.SOAP.CheckForConflictsResponse> CheckForConflictsAsync(Aras.IOME.ConflictDetection.SOAP.CheckForConflictsRequest request);
    }
}

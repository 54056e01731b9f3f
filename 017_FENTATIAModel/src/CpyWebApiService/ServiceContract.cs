namespace FENTATIA.Model.CpyWebApiService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.example.org/service/", ConfigurationName="CpyWebApiService.service")]
    public interface service {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/service/sendConfigurationRequest", ReplyAction="http://www.example.org/service/service/sendConfigurationResponse")]
        sendConfigurationResponse sendConfiguration(sendConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/service/sendConfigurationRequest", ReplyAction="http://www.example.org/service/service/sendConfigurationResponse")]
        System.Threading.Tasks.Task<sendConfigurationResponse> sendConfigurationAsync(sendConfigurationRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/service/sendKeepAliveRequest", ReplyAction="http://www.example.org/service/service/sendKeepAliveResponse")]
        sendKeepAliveResponse sendKeepAlive(sendKeepAliveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/service/sendKeepAliveRequest", ReplyAction="http://www.example.org/service/service/sendKeepAliveResponse")]
        System.Threading.Tasks.Task<sendKeepAliveResponse> sendKeepAliveAsync(sendKeepAliveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/service/sendEventRequest", ReplyAction="http://www.example.org/service/service/sendEventResponse")]
        sendEventResponse sendEvent(sendEventRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/service/sendEventRequest", ReplyAction="http://www.example.org/service/service/sendEventResponse")]
        System.Threading.Tasks.Task<sendEventResponse> sendEventAsync(sendEventRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/service/requestReplicaRequest", ReplyAction="http://www.example.org/service/service/requestReplicaResponse")]
        requestReplicaResponse requestReplica(requestReplicaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/service/requestReplicaRequest", ReplyAction="http://www.example.org/service/service/requestReplicaResponse")]
        System.Threading.Tasks.Task<requestReplicaResponse> requestReplicaAsync(requestReplicaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/service/sendCommandRequest", ReplyAction="http://www.example.org/service/service/sendCommandResponse")]
        sendCommandResponse sendCommand(sendCommandRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/service/sendCommandRequest", ReplyAction="http://www.example.org/service/service/sendCommandResponse")]
        System.Threading.Tasks.Task<sendCommandResponse> sendCommandAsync(sendCommandRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/service/requestCpyInfoRequest", ReplyAction="http://www.example.org/service/service/requestCpyInfoResponse")]
        requestCpyInfoResponse requestCpyInfo(requestCpyInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/service/requestCpyInfoRequest", ReplyAction="http://www.example.org/service/service/requestCpyInfoResponse")]
        System.Threading.Tasks.Task<requestCpyInfoResponse> requestCpyInfoAsync(requestCpyInfoRequest request);
    }
}

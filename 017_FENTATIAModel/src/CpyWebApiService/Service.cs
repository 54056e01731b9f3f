namespace FENTATIA.Model.CpyWebApiService {
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="requestReplica", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class requestReplicaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string mac_address;
        
        public requestReplicaRequest() {
        }
        
        public requestReplicaRequest(string mac_address) {
            this.mac_address = mac_address;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="requestReplicaResponse", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class requestReplicaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int result_code;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public long id_replica;
        
        public requestReplicaResponse() {
        }
        
        public requestReplicaResponse(int result_code, string message, long id_replica) {
            this.result_code = result_code;
            this.message = message;
            this.id_replica = id_replica;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendCommand", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class sendCommandRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int result_code;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string message;
        
        public sendCommandRequest() {
        }
        
        public sendCommandRequest(int result_code, string message) {
            this.result_code = result_code;
            this.message = message;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendCommandResponse", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class sendCommandResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public long id_replica;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string data;
        
        public sendCommandResponse() {
        }
        
        public sendCommandResponse(long id_replica, string data) {
            this.id_replica = id_replica;
            this.data = data;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="requestCpyInfo", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class requestCpyInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string mac_address;
        
        public requestCpyInfoRequest() {
        }
        
        public requestCpyInfoRequest(string mac_address) {
            this.mac_address = mac_address;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="requestCpyInfoResponse", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class requestCpyInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int result_code;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string guid;
        
        public requestCpyInfoResponse() {
        }
        
        public requestCpyInfoResponse(int result_code, string message, string guid) {
            this.result_code = result_code;
            this.message = message;
            this.guid = guid;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendConfiguration", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class sendConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public long id_replica;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string mac_address;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string data;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendConfigurationResponse", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class sendConfigurationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int result_code;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string message;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendKeepAlive", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class sendKeepAliveRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string mac_address;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendKeepAliveResponse", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class sendKeepAliveResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int result_code;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string message;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendEvent", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class sendEventRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public long id_replica;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string mac_address;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string data;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendEventResponse", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class sendEventResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public int result_code;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string message;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class serviceClient : System.ServiceModel.ClientBase<service>, service {
        
        public serviceClient() {
        }
        
        // .NET has no configuration file for WCF: the named endpoint ("SxWebCpySOAP", SOAP over
        // HTTPS) is built here, and callers set the address of the CPy master afterwards.
        public serviceClient(string endpointConfigurationName) : 
                base(new System.ServiceModel.BasicHttpsBinding(), new System.ServiceModel.EndpointAddress("https://localhost/CP3Service/private/service.php")) {
        }
        
        public serviceClient(string endpointConfigurationName, string remoteAddress) : 
                base(new System.ServiceModel.BasicHttpsBinding(), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public serviceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(new System.ServiceModel.BasicHttpsBinding(), remoteAddress) {
        }
        
        public serviceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        sendConfigurationResponse service.sendConfiguration(sendConfigurationRequest request) {
            return this.Channel.sendConfiguration(request);
        }
        
        public int sendConfiguration(long id_replica, string mac_address, string data, out string message) {
            sendConfigurationRequest inValue = new sendConfigurationRequest();
            inValue.id_replica = id_replica;
            inValue.mac_address = mac_address;
            inValue.data = data;
            sendConfigurationResponse retVal = ((service)(this)).sendConfiguration(inValue);
            message = retVal.message;
            return retVal.result_code;
        }
        
        public System.Threading.Tasks.Task<sendConfigurationResponse> sendConfigurationAsync(sendConfigurationRequest request) {
            return this.Channel.sendConfigurationAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        sendKeepAliveResponse service.sendKeepAlive(sendKeepAliveRequest request) {
            return this.Channel.sendKeepAlive(request);
        }
        
        public int sendKeepAlive(string mac_address, out string message) {
            sendKeepAliveRequest inValue = new sendKeepAliveRequest();
            inValue.mac_address = mac_address;
            sendKeepAliveResponse retVal = ((service)(this)).sendKeepAlive(inValue);
            message = retVal.message;
            return retVal.result_code;
        }
        
        public System.Threading.Tasks.Task<sendKeepAliveResponse> sendKeepAliveAsync(sendKeepAliveRequest request) {
            return this.Channel.sendKeepAliveAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        sendEventResponse service.sendEvent(sendEventRequest request) {
            return this.Channel.sendEvent(request);
        }
        
        public int sendEvent(long id_replica, string mac_address, string data, out string message) {
            sendEventRequest inValue = new sendEventRequest();
            inValue.id_replica = id_replica;
            inValue.mac_address = mac_address;
            inValue.data = data;
            sendEventResponse retVal = ((service)(this)).sendEvent(inValue);
            message = retVal.message;
            return retVal.result_code;
        }
        
        public System.Threading.Tasks.Task<sendEventResponse> sendEventAsync(sendEventRequest request) {
            return this.Channel.sendEventAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        requestReplicaResponse service.requestReplica(requestReplicaRequest request) {
            return this.Channel.requestReplica(request);
        }
        
        public int requestReplica(string mac_address, out string message, out long id_replica) {
            requestReplicaRequest inValue = new requestReplicaRequest();
            inValue.mac_address = mac_address;
            requestReplicaResponse retVal = ((service)(this)).requestReplica(inValue);
            message = retVal.message;
            id_replica = retVal.id_replica;
            return retVal.result_code;
        }
        
        public System.Threading.Tasks.Task<requestReplicaResponse> requestReplicaAsync(requestReplicaRequest request) {
            return this.Channel.requestReplicaAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        sendCommandResponse service.sendCommand(sendCommandRequest request) {
            return this.Channel.sendCommand(request);
        }
        
        public long sendCommand(int result_code, string message, out string data) {
            sendCommandRequest inValue = new sendCommandRequest();
            inValue.result_code = result_code;
            inValue.message = message;
            sendCommandResponse retVal = ((service)(this)).sendCommand(inValue);
            data = retVal.data;
            return retVal.id_replica;
        }
        
        public System.Threading.Tasks.Task<sendCommandResponse> sendCommandAsync(sendCommandRequest request) {
            return this.Channel.sendCommandAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        requestCpyInfoResponse service.requestCpyInfo(requestCpyInfoRequest request) {
            return this.Channel.requestCpyInfo(request);
        }
        
        public int requestCpyInfo(string mac_address, out string message, out string guid) {
            requestCpyInfoRequest inValue = new requestCpyInfoRequest();
            inValue.mac_address = mac_address;
            requestCpyInfoResponse retVal = ((service)(this)).requestCpyInfo(inValue);
            message = retVal.message;
            guid = retVal.guid;
            return retVal.result_code;
        }
        
        public System.Threading.Tasks.Task<requestCpyInfoResponse> requestCpyInfoAsync(requestCpyInfoRequest request) {
            return this.Channel.requestCpyInfoAsync(request);
        }
    }
}

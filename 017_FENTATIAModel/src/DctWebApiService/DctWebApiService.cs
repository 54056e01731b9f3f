using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace FENTATIA.Model.DctWebApiService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.example.org/service/")]
    public enum def_comPort {
        
        Com1,
        
        Com2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.example.org/service/")]
    public enum def_converterProtocol {

        modbus_gateway,

        serial_server,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.example.org/service/")]
    public enum def_counter {
        
        counter1,
        
        counter2,
        
        counter3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.example.org/service/")]
    public enum def_parity {
        
        N,
        
        O,
        
        E,
        
        M,
        
        S,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.example.org/service/", ConfigurationName="DctWebApiService.service")]
    public interface service {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/cfgInstrument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        cfgInstrumentResponse cfgInstrument(cfgInstrumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/cfgInstrument", ReplyAction="*")]
        System.Threading.Tasks.Task<cfgInstrumentResponse> cfgInstrumentAsync(cfgInstrumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/cfgStart", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ack")]
        bool cfgStart();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/cfgStart", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ack")]
        System.Threading.Tasks.Task<bool> cfgStartAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/cfgStop", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ack")]
        bool cfgStop();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/cfgStop", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ack")]
        System.Threading.Tasks.Task<bool> cfgStopAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/cfgStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        cfgStatusResponse cfgStatus(cfgStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/cfgStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<cfgStatusResponse> cfgStatusAsync(cfgStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/echoTest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ack")]
        string echoTest();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.example.org/service/echoTest", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ack")]
        System.Threading.Tasks.Task<string> echoTestAsync();
    }

    // The message classes of the operations above. No caller reads or sets their parts: the tool
    // keeps the instrument requests of a project (saved with the compiled addresses) and hands
    // them on as they are.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cfgInstrument", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class cfgInstrumentRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cfgInstrumentResponse", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class cfgInstrumentResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cfgStatus", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class cfgStatusRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="cfgStatusResponse", WrapperNamespace="http://www.example.org/service/", IsWrapped=true)]
    public class cfgStatusResponse {
    }
}

namespace Syvoto.VideoSurveillance.Onvif.DeviceIO
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;

    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SetVideoSourceConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class SetVideoSourceConfigurationRequest
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public VideoSourceConfiguration Configuration;
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=1)]
        public bool ForcePersistence;
        
        [MessageBodyMemberAttribute(Namespace="", Order=2)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public SetVideoSourceConfigurationRequest()
        {
        }
        
        public SetVideoSourceConfigurationRequest(VideoSourceConfiguration Configuration, bool ForcePersistence, System.Xml.XmlElement[] Any)
        {
            this.Configuration = Configuration;
            this.ForcePersistence = ForcePersistence;
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SetVideoSourceConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class SetVideoSourceConfigurationResponse
    {
        
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public SetVideoSourceConfigurationResponse()
        {
        }
        
        public SetVideoSourceConfigurationResponse(System.Xml.XmlElement[] Any)
        {
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SetVideoOutputConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class SetVideoOutputConfigurationRequest
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public VideoOutputConfiguration Configuration;
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=1)]
        public bool ForcePersistence;
        
        [MessageBodyMemberAttribute(Namespace="", Order=2)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public SetVideoOutputConfigurationRequest()
        {
        }
        
        public SetVideoOutputConfigurationRequest(VideoOutputConfiguration Configuration, bool ForcePersistence, System.Xml.XmlElement[] Any)
        {
            this.Configuration = Configuration;
            this.ForcePersistence = ForcePersistence;
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SetVideoOutputConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class SetVideoOutputConfigurationResponse
    {
        
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public SetVideoOutputConfigurationResponse()
        {
        }
        
        public SetVideoOutputConfigurationResponse(System.Xml.XmlElement[] Any)
        {
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SetAudioSourceConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class SetAudioSourceConfigurationRequest
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public AudioSourceConfiguration Configuration;
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=1)]
        public bool ForcePersistence;
        
        [MessageBodyMemberAttribute(Namespace="", Order=2)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public SetAudioSourceConfigurationRequest()
        {
        }
        
        public SetAudioSourceConfigurationRequest(AudioSourceConfiguration Configuration, bool ForcePersistence, System.Xml.XmlElement[] Any)
        {
            this.Configuration = Configuration;
            this.ForcePersistence = ForcePersistence;
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SetAudioSourceConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class SetAudioSourceConfigurationResponse
    {
        
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public SetAudioSourceConfigurationResponse()
        {
        }
        
        public SetAudioSourceConfigurationResponse(System.Xml.XmlElement[] Any)
        {
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SetAudioOutputConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class SetAudioOutputConfigurationRequest
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public AudioOutputConfiguration Configuration;
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=1)]
        public bool ForcePersistence;
        
        [MessageBodyMemberAttribute(Namespace="", Order=2)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public SetAudioOutputConfigurationRequest()
        {
        }
        
        public SetAudioOutputConfigurationRequest(AudioOutputConfiguration Configuration, bool ForcePersistence, System.Xml.XmlElement[] Any)
        {
            this.Configuration = Configuration;
            this.ForcePersistence = ForcePersistence;
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SetAudioOutputConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class SetAudioOutputConfigurationResponse
    {
        
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public SetAudioOutputConfigurationResponse()
        {
        }
        
        public SetAudioOutputConfigurationResponse(System.Xml.XmlElement[] Any)
        {
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetVideoSourceConfigurationOptions", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetVideoSourceConfigurationOptionsRequest
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string VideoSourceToken;
        
        [MessageBodyMemberAttribute(Namespace="", Order=1)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public GetVideoSourceConfigurationOptionsRequest()
        {
        }
        
        public GetVideoSourceConfigurationOptionsRequest(string VideoSourceToken, System.Xml.XmlElement[] Any)
        {
            this.VideoSourceToken = VideoSourceToken;
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetVideoSourceConfigurationOptionsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetVideoSourceConfigurationOptionsResponse
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public VideoSourceConfigurationOptions VideoSourceConfigurationOptions;
        
        [MessageBodyMemberAttribute(Namespace="", Order=1)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public GetVideoSourceConfigurationOptionsResponse()
        {
        }
        
        public GetVideoSourceConfigurationOptionsResponse(VideoSourceConfigurationOptions VideoSourceConfigurationOptions, System.Xml.XmlElement[] Any)
        {
            this.VideoSourceConfigurationOptions = VideoSourceConfigurationOptions;
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetVideoOutputConfigurationOptions", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetVideoOutputConfigurationOptionsRequest
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string VideoOutputToken;
        
        [MessageBodyMemberAttribute(Namespace="", Order=1)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public GetVideoOutputConfigurationOptionsRequest()
        {
        }
        
        public GetVideoOutputConfigurationOptionsRequest(string VideoOutputToken, System.Xml.XmlElement[] Any)
        {
            this.VideoOutputToken = VideoOutputToken;
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetVideoOutputConfigurationOptionsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetVideoOutputConfigurationOptionsResponse
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public VideoOutputConfigurationOptions VideoOutputConfigurationOptions;
        
        [MessageBodyMemberAttribute(Namespace="", Order=1)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public GetVideoOutputConfigurationOptionsResponse()
        {
        }
        
        public GetVideoOutputConfigurationOptionsResponse(VideoOutputConfigurationOptions VideoOutputConfigurationOptions, System.Xml.XmlElement[] Any)
        {
            this.VideoOutputConfigurationOptions = VideoOutputConfigurationOptions;
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetAudioSourceConfigurationOptions", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetAudioSourceConfigurationOptionsRequest
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string AudioSourceToken;
        
        [MessageBodyMemberAttribute(Namespace="", Order=1)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public GetAudioSourceConfigurationOptionsRequest()
        {
        }
        
        public GetAudioSourceConfigurationOptionsRequest(string AudioSourceToken, System.Xml.XmlElement[] Any)
        {
            this.AudioSourceToken = AudioSourceToken;
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetAudioSourceConfigurationOptionsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetAudioSourceConfigurationOptionsResponse
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public AudioSourceConfigurationOptions AudioSourceOptions;
        
        [MessageBodyMemberAttribute(Namespace="", Order=1)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public GetAudioSourceConfigurationOptionsResponse()
        {
        }
        
        public GetAudioSourceConfigurationOptionsResponse(AudioSourceConfigurationOptions AudioSourceOptions, System.Xml.XmlElement[] Any)
        {
            this.AudioSourceOptions = AudioSourceOptions;
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetAudioOutputConfigurationOptions", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetAudioOutputConfigurationOptionsRequest
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string AudioOutputToken;
        
        [MessageBodyMemberAttribute(Namespace="", Order=1)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public GetAudioOutputConfigurationOptionsRequest()
        {
        }
        
        public GetAudioOutputConfigurationOptionsRequest(string AudioOutputToken, System.Xml.XmlElement[] Any)
        {
            this.AudioOutputToken = AudioOutputToken;
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetAudioOutputConfigurationOptionsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetAudioOutputConfigurationOptionsResponse
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public AudioOutputConfigurationOptions AudioOutputOptions;
        
        [MessageBodyMemberAttribute(Namespace="", Order=1)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any;
        
        public GetAudioOutputConfigurationOptionsResponse()
        {
        }
        
        public GetAudioOutputConfigurationOptionsResponse(AudioOutputConfigurationOptions AudioOutputOptions, System.Xml.XmlElement[] Any)
        {
            this.AudioOutputOptions = AudioOutputOptions;
            this.Any = Any;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SetRelayOutputSettings", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class SetRelayOutputSettingsRequest
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public RelayOutput RelayOutput;
        
        public SetRelayOutputSettingsRequest()
        {
        }
        
        public SetRelayOutputSettingsRequest(RelayOutput RelayOutput)
        {
            this.RelayOutput = RelayOutput;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SetRelayOutputState", WrapperNamespace="http://www.onvif.org/ver10/device/wsdl", IsWrapped=true)]
    public partial class SetRelayOutputStateRequest
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=0)]
        public string RelayOutputToken;
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/device/wsdl", Order=1)]
        public RelayLogicalState LogicalState;
        
        public SetRelayOutputStateRequest()
        {
        }
        
        public SetRelayOutputStateRequest(string RelayOutputToken, RelayLogicalState LogicalState)
        {
            this.RelayOutputToken = RelayOutputToken;
            this.LogicalState = LogicalState;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetDigitalInputsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetDigitalInputsResponse
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        [XmlElementAttribute("DigitalInputs")]
        public DigitalInput[] DigitalInputs;
        
        public GetDigitalInputsResponse()
        {
        }
        
        public GetDigitalInputsResponse(DigitalInput[] DigitalInputs)
        {
            this.DigitalInputs = DigitalInputs;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSerialPortsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetSerialPortsResponse
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        [XmlElementAttribute("SerialPort")]
        public SerialPort[] SerialPort;
        
        public GetSerialPortsResponse()
        {
        }
        
        public GetSerialPortsResponse(SerialPort[] SerialPort)
        {
            this.SerialPort = SerialPort;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSerialPortConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetSerialPortConfigurationRequest
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string SerialPortToken;
        
        public GetSerialPortConfigurationRequest()
        {
        }
        
        public GetSerialPortConfigurationRequest(string SerialPortToken)
        {
            this.SerialPortToken = SerialPortToken;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSerialPortConfigurationResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetSerialPortConfigurationResponse
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public SerialPortConfiguration SerialPortConfiguration;
        
        public GetSerialPortConfigurationResponse()
        {
        }
        
        public GetSerialPortConfigurationResponse(SerialPortConfiguration SerialPortConfiguration)
        {
            this.SerialPortConfiguration = SerialPortConfiguration;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SetSerialPortConfiguration", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class SetSerialPortConfigurationRequest
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public SerialPortConfiguration SerialPortConfiguration;
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=1)]
        public bool ForcePersistance;
        
        public SetSerialPortConfigurationRequest()
        {
        }
        
        public SetSerialPortConfigurationRequest(SerialPortConfiguration SerialPortConfiguration, bool ForcePersistance)
        {
            this.SerialPortConfiguration = SerialPortConfiguration;
            this.ForcePersistance = ForcePersistance;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSerialPortConfigurationOptions", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetSerialPortConfigurationOptionsRequest
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public string SerialPortToken;
        
        public GetSerialPortConfigurationOptionsRequest()
        {
        }
        
        public GetSerialPortConfigurationOptionsRequest(string SerialPortToken)
        {
            this.SerialPortToken = SerialPortToken;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="GetSerialPortConfigurationOptionsResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class GetSerialPortConfigurationOptionsResponse
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public SerialPortConfigurationOptions SerialPortOptions;
        
        public GetSerialPortConfigurationOptionsResponse()
        {
        }
        
        public GetSerialPortConfigurationOptionsResponse(SerialPortConfigurationOptions SerialPortOptions)
        {
            this.SerialPortOptions = SerialPortOptions;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SendReceiveSerialCommand", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class SendReceiveSerialCommandRequest
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public SerialData SerialData;
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=1)]
        [XmlElementAttribute(DataType="duration")]
        public string TimeOut;
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=2)]
        [XmlElementAttribute(DataType="integer")]
        public string DataLength;
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=3)]
        public string Delimiter;
        
        public SendReceiveSerialCommandRequest()
        {
        }
        
        public SendReceiveSerialCommandRequest(SerialData SerialData, string TimeOut, string DataLength, string Delimiter)
        {
            this.SerialData = SerialData;
            this.TimeOut = TimeOut;
            this.DataLength = DataLength;
            this.Delimiter = Delimiter;
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName="SendReceiveSerialCommandResponse", WrapperNamespace="http://www.onvif.org/ver10/deviceIO/wsdl", IsWrapped=true)]
    public partial class SendReceiveSerialCommandResponse
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.onvif.org/ver10/deviceIO/wsdl", Order=0)]
        public SerialData SerialData;
        
        public SendReceiveSerialCommandResponse()
        {
        }
        
        public SendReceiveSerialCommandResponse(SerialData SerialData)
        {
            this.SerialData = SerialData;
        }
    }
}

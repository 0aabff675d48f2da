namespace nordaren.LicenseClient {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="CheckUpdate", WrapperNamespace="com.evtario.ws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CheckUpdate {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="com.evtario.ws")]
        public nordaren.LicenseClient.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ClientCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProductCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProductVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Rev;
        
        public CheckUpdate() {
        }
        
        public CheckUpdate(nordaren.LicenseClient.AuthHeader AuthHeader, string ClientCode, string ProductCode, string ProductVersion, string Rev) {
            this.AuthHeader = AuthHeader;
            this.ClientCode = ClientCode;
            this.ProductCode = ProductCode;
            this.ProductVersion = ProductVersion;
            this.Rev = Rev;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="CheckUpdateResponse", WrapperNamespace="com.evtario.ws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CheckUpdateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SecurityCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Status;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UpdateURL;
        
        public CheckUpdateResponse() {
        }
        
        public CheckUpdateResponse(string SecurityCode, string Status, string UpdateURL) {
            this.SecurityCode = SecurityCode;
            this.Status = Status;
            this.UpdateURL = UpdateURL;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="com.evtario.ws")]
    public partial class AuthHeader : object {
        
        private string apiKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string ApiKey {
            get {
                return this.apiKeyField;
            }
            set {
                this.apiKeyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="CreateProductKey", WrapperNamespace="com.evtario.ws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CreateProductKey {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="com.evtario.ws")]
        public nordaren.LicenseClient.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProductCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProductVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ResellerID;
        
        public CreateProductKey() {
        }
        
        public CreateProductKey(nordaren.LicenseClient.AuthHeader AuthHeader, string ProductCode, string ProductVersion, string ResellerID) {
            this.AuthHeader = AuthHeader;
            this.ProductCode = ProductCode;
            this.ProductVersion = ProductVersion;
            this.ResellerID = ResellerID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="CreateProductKeyResponse", WrapperNamespace="com.evtario.ws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CreateProductKeyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProductKey;
        
        public CreateProductKeyResponse() {
        }
        
        public CreateProductKeyResponse(string ProductKey) {
            this.ProductKey = ProductKey;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="CreateLicenseReq", WrapperNamespace="com.evtario.ws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CreateLicenseReq {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="com.evtario.ws")]
        public nordaren.LicenseClient.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FirmName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Phone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Address;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EmailAddress;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProductKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TransactionID;
        
        public CreateLicenseReq() {
        }
        
        public CreateLicenseReq(nordaren.LicenseClient.AuthHeader AuthHeader, string FirmName, string Phone, string Address, string EmailAddress, string ProductKey, string TransactionID) {
            this.AuthHeader = AuthHeader;
            this.FirmName = FirmName;
            this.Phone = Phone;
            this.Address = Address;
            this.EmailAddress = EmailAddress;
            this.ProductKey = ProductKey;
            this.TransactionID = TransactionID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="CreateLicenseReqResponse", WrapperNamespace="com.evtario.ws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CreateLicenseReqResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int LicenseReqID;
        
        public CreateLicenseReqResponse() {
        }
        
        public CreateLicenseReqResponse(int LicenseReqID) {
            this.LicenseReqID = LicenseReqID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="CheckLicenseKey", WrapperNamespace="com.evtario.ws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CheckLicenseKey {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="com.evtario.ws")]
        public nordaren.LicenseClient.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ClientDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ClientCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Hostname;
        
        public CheckLicenseKey() {
        }
        
        public CheckLicenseKey(nordaren.LicenseClient.AuthHeader AuthHeader, string LicenseKey, string ClientDate, string ClientCode, string Hostname) {
            this.AuthHeader = AuthHeader;
            this.LicenseKey = LicenseKey;
            this.ClientDate = ClientDate;
            this.ClientCode = ClientCode;
            this.Hostname = Hostname;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="CheckLicenseKeyResponse", WrapperNamespace="com.evtario.ws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CheckLicenseKeyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SecurityCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LicenseKey;
        
        public CheckLicenseKeyResponse() {
        }
        
        public CheckLicenseKeyResponse(string SecurityCode, string LicenseKey) {
            this.SecurityCode = SecurityCode;
            this.LicenseKey = LicenseKey;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="ActivateLicenseKey", WrapperNamespace="com.evtario.ws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ActivateLicenseKey {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="com.evtario.ws")]
        public nordaren.LicenseClient.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ClientCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Hostname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Rev;
        
        public ActivateLicenseKey() {
        }
        
        public ActivateLicenseKey(nordaren.LicenseClient.AuthHeader AuthHeader, string LicenseKey, string ClientCode, string Hostname, string Rev) {
            this.AuthHeader = AuthHeader;
            this.LicenseKey = LicenseKey;
            this.ClientCode = ClientCode;
            this.Hostname = Hostname;
            this.Rev = Rev;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="ActivateLicenseKeyResponse", WrapperNamespace="com.evtario.ws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ActivateLicenseKeyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SecurityCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int StatusCode;
        
        public ActivateLicenseKeyResponse() {
        }
        
        public ActivateLicenseKeyResponse(string SecurityCode, int StatusCode) {
            this.SecurityCode = SecurityCode;
            this.StatusCode = StatusCode;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="SendSupportEmail", WrapperNamespace="com.evtario.ws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SendSupportEmail {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="com.evtario.ws")]
        public nordaren.LicenseClient.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProductName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProductKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ClientCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Hostname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EmailAddress;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Subject;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=7)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Message;
        
        public SendSupportEmail() {
        }
        
        public SendSupportEmail(nordaren.LicenseClient.AuthHeader AuthHeader, string ProductName, string ProductKey, string ClientCode, string Hostname, string Name, string EmailAddress, string Subject, string Message) {
            this.AuthHeader = AuthHeader;
            this.ProductName = ProductName;
            this.ProductKey = ProductKey;
            this.ClientCode = ClientCode;
            this.Hostname = Hostname;
            this.Name = Name;
            this.EmailAddress = EmailAddress;
            this.Subject = Subject;
            this.Message = Message;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="SendSupportEmailResponse", WrapperNamespace="com.evtario.ws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SendSupportEmailResponse {
        
        public SendSupportEmailResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="TrialLicense", WrapperNamespace="com.evtario.ws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class TrialLicense {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="com.evtario.ws")]
        public nordaren.LicenseClient.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ClientData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FirmName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EmailAddress;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProductCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProductVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Rev;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Hostname;
        
        public TrialLicense() {
        }
        
        public TrialLicense(nordaren.LicenseClient.AuthHeader AuthHeader, string ClientData, string FirmName, string EmailAddress, string ProductCode, string ProductVersion, string Rev, string Hostname) {
            this.AuthHeader = AuthHeader;
            this.ClientData = ClientData;
            this.FirmName = FirmName;
            this.EmailAddress = EmailAddress;
            this.ProductCode = ProductCode;
            this.ProductVersion = ProductVersion;
            this.Rev = Rev;
            this.Hostname = Hostname;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="TrialLicenseResponse", WrapperNamespace="com.evtario.ws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class TrialLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SecurityCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="com.evtario.ws", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TrialData;
        
        public TrialLicenseResponse() {
        }
        
        public TrialLicenseResponse(string SecurityCode, string TrialData) {
            this.SecurityCode = SecurityCode;
            this.TrialData = TrialData;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ClientPointServiceClient : System.ServiceModel.ClientBase<nordaren.LicenseClient.ClientPointService>, nordaren.LicenseClient.ClientPointService {
        
        public ClientPointServiceClient() {
        }
        
        public ClientPointServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ClientPointServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ClientPointServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ClientPointServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        nordaren.LicenseClient.CreateProductKeyResponse nordaren.LicenseClient.ClientPointService.CreateProductKey(nordaren.LicenseClient.CreateProductKey request) {
            return base.Channel.CreateProductKey(request);
        }
        
        public string CreateProductKey(nordaren.LicenseClient.AuthHeader AuthHeader, string ProductCode, string ProductVersion, string ResellerID) {
            nordaren.LicenseClient.CreateProductKey inValue = new nordaren.LicenseClient.CreateProductKey();
            inValue.AuthHeader = AuthHeader;
            inValue.ProductCode = ProductCode;
            inValue.ProductVersion = ProductVersion;
            inValue.ResellerID = ResellerID;
            nordaren.LicenseClient.CreateProductKeyResponse retVal = ((nordaren.LicenseClient.ClientPointService)(this)).CreateProductKey(inValue);
            return retVal.ProductKey;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        nordaren.LicenseClient.CreateLicenseReqResponse nordaren.LicenseClient.ClientPointService.CreateLicenseReq(nordaren.LicenseClient.CreateLicenseReq request) {
            return base.Channel.CreateLicenseReq(request);
        }
        
        public int CreateLicenseReq(nordaren.LicenseClient.AuthHeader AuthHeader, string FirmName, string Phone, string Address, string EmailAddress, string ProductKey, string TransactionID) {
            nordaren.LicenseClient.CreateLicenseReq inValue = new nordaren.LicenseClient.CreateLicenseReq();
            inValue.AuthHeader = AuthHeader;
            inValue.FirmName = FirmName;
            inValue.Phone = Phone;
            inValue.Address = Address;
            inValue.EmailAddress = EmailAddress;
            inValue.ProductKey = ProductKey;
            inValue.TransactionID = TransactionID;
            nordaren.LicenseClient.CreateLicenseReqResponse retVal = ((nordaren.LicenseClient.ClientPointService)(this)).CreateLicenseReq(inValue);
            return retVal.LicenseReqID;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        nordaren.LicenseClient.CheckLicenseKeyResponse nordaren.LicenseClient.ClientPointService.CheckLicenseKey(nordaren.LicenseClient.CheckLicenseKey request) {
            return base.Channel.CheckLicenseKey(request);
        }
        
        public string CheckLicenseKey(nordaren.LicenseClient.AuthHeader AuthHeader, ref string LicenseKey, string ClientDate, string ClientCode, string Hostname) {
            nordaren.LicenseClient.CheckLicenseKey inValue = new nordaren.LicenseClient.CheckLicenseKey();
            inValue.AuthHeader = AuthHeader;
            inValue.LicenseKey = LicenseKey;
            inValue.ClientDate = ClientDate;
            inValue.ClientCode = ClientCode;
            inValue.Hostname = Hostname;
            nordaren.LicenseClient.CheckLicenseKeyResponse retVal = ((nordaren.LicenseClient.ClientPointService)(this)).CheckLicenseKey(inValue);
            LicenseKey = retVal.LicenseKey;
            return retVal.SecurityCode;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        nordaren.LicenseClient.ActivateLicenseKeyResponse nordaren.LicenseClient.ClientPointService.ActivateLicenseKey(nordaren.LicenseClient.ActivateLicenseKey request) {
            return base.Channel.ActivateLicenseKey(request);
        }
        
        public string ActivateLicenseKey(nordaren.LicenseClient.AuthHeader AuthHeader, string LicenseKey, string ClientCode, string Hostname, string Rev, out int StatusCode) {
            nordaren.LicenseClient.ActivateLicenseKey inValue = new nordaren.LicenseClient.ActivateLicenseKey();
            inValue.AuthHeader = AuthHeader;
            inValue.LicenseKey = LicenseKey;
            inValue.ClientCode = ClientCode;
            inValue.Hostname = Hostname;
            inValue.Rev = Rev;
            nordaren.LicenseClient.ActivateLicenseKeyResponse retVal = ((nordaren.LicenseClient.ClientPointService)(this)).ActivateLicenseKey(inValue);
            StatusCode = retVal.StatusCode;
            return retVal.SecurityCode;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        nordaren.LicenseClient.SendSupportEmailResponse nordaren.LicenseClient.ClientPointService.SendSupportEmail(nordaren.LicenseClient.SendSupportEmail request) {
            return base.Channel.SendSupportEmail(request);
        }
        
        public void SendSupportEmail(nordaren.LicenseClient.AuthHeader AuthHeader, string ProductName, string ProductKey, string ClientCode, string Hostname, string Name, string EmailAddress, string Subject, string Message) {
            nordaren.LicenseClient.SendSupportEmail inValue = new nordaren.LicenseClient.SendSupportEmail();
            inValue.AuthHeader = AuthHeader;
            inValue.ProductName = ProductName;
            inValue.ProductKey = ProductKey;
            inValue.ClientCode = ClientCode;
            inValue.Hostname = Hostname;
            inValue.Name = Name;
            inValue.EmailAddress = EmailAddress;
            inValue.Subject = Subject;
            inValue.Message = Message;
            nordaren.LicenseClient.SendSupportEmailResponse retVal = ((nordaren.LicenseClient.ClientPointService)(this)).SendSupportEmail(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        nordaren.LicenseClient.TrialLicenseResponse nordaren.LicenseClient.ClientPointService.TrialLicense(nordaren.LicenseClient.TrialLicense request) {
            return base.Channel.TrialLicense(request);
        }
        
        public string TrialLicense(nordaren.LicenseClient.AuthHeader AuthHeader, string ClientData, string FirmName, string EmailAddress, string ProductCode, string ProductVersion, string Rev, string Hostname, out string TrialData) {
            nordaren.LicenseClient.TrialLicense inValue = new nordaren.LicenseClient.TrialLicense();
            inValue.AuthHeader = AuthHeader;
            inValue.ClientData = ClientData;
            inValue.FirmName = FirmName;
            inValue.EmailAddress = EmailAddress;
            inValue.ProductCode = ProductCode;
            inValue.ProductVersion = ProductVersion;
            inValue.Rev = Rev;
            inValue.Hostname = Hostname;
            nordaren.LicenseClient.TrialLicenseResponse retVal = ((nordaren.LicenseClient.ClientPointService)(this)).TrialLicense(inValue);
            TrialData = retVal.TrialData;
            return retVal.SecurityCode;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        nordaren.LicenseClient.CheckUpdateResponse nordaren.LicenseClient.ClientPointService.CheckUpdate(nordaren.LicenseClient.CheckUpdate request) {
            return base.Channel.CheckUpdate(request);
        }
        
        public string CheckUpdate(nordaren.LicenseClient.AuthHeader AuthHeader, string ClientCode, string ProductCode, string ProductVersion, string Rev, out string Status, out string UpdateURL) {
            nordaren.LicenseClient.CheckUpdate inValue = new nordaren.LicenseClient.CheckUpdate();
            inValue.AuthHeader = AuthHeader;
            inValue.ClientCode = ClientCode;
            inValue.ProductCode = ProductCode;
            inValue.ProductVersion = ProductVersion;
            inValue.Rev = Rev;
            nordaren.LicenseClient.CheckUpdateResponse retVal = ((nordaren.LicenseClient.ClientPointService)(this)).CheckUpdate(inValue);
            Status = retVal.Status;
            UpdateURL = retVal.UpdateURL;
            return retVal.SecurityCode;
        }
    }
}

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

namespace nordaren.LicenseClient {


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LicenseClient.ClientPointService", Namespace="com.evtario.ws")]
    public interface ClientPointService {

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*", Action="create-product-key")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateProductKeyResponse CreateProductKey(CreateProductKey request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*", Action="create-license-request")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateLicenseReqResponse CreateLicenseReq(CreateLicenseReq request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*", Action="check-license-key")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CheckLicenseKeyResponse CheckLicenseKey(CheckLicenseKey request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*", Action="activate-license-key")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ActivateLicenseKeyResponse ActivateLicenseKey(ActivateLicenseKey request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*", Action="send-support-email")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SendSupportEmailResponse SendSupportEmail(SendSupportEmail request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*", Action="trial-license")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TrialLicenseResponse TrialLicense(TrialLicense request);

        [System.ServiceModel.OperationContractAttribute(ReplyAction="*", Action="check-update")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CheckUpdateResponse CheckUpdate(CheckUpdate request);
    }
}

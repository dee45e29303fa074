namespace DICOMIZER.ActivationWS
{
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void ActivateCompletedEventHandler(object sender, ActivateCompletedEventArgs e);


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void ActivateEvaluationLicenseCompletedEventHandler(object sender, ActivateEvaluationLicenseCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void ActivateWithLegacyCompletedEventHandler(object sender, ActivateWithLegacyCompletedEventArgs e);

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    public enum ActivationResultCode
    {
        Success = 0,
        NotFoundInDB = 1,
        InvalidRegistrationCode = 2,
        TooMany = 3,
        Expired = 4
    }
}

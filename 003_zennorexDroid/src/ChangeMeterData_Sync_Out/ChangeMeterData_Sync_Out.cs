namespace zennorex.Droid.ChangeMeterData_Sync_Out {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ChangeMeterData_Sync_OutBinding", 
    Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Zaehlerdaten:10")]
    public class ChangeMeterData_Sync_OutService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ChangeMeterData_Sync_OutOperationCompleted;
        
        public ChangeMeterData_Sync_OutService() {
            this.Url = "http://devbox.example:8088/mockChangeMeterData_Sync_OutBinding";
        }
        
        public ChangeMeterData_Sync_OutService(string url) {
            this.Url = url;
        }
        
        public event ChangeMeterData_Sync_OutCompletedEventHandler ChangeMeterData_Sync_OutCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://sap.com/xi/WebService/soap1.1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ChangeMeterDataResponse", Namespace="urn:sellalix:pi:SELLALIX_CMS:Zaehlerdaten:10")]
        public StatusResponse ChangeMeterData_Sync_Out([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Zaehlerdaten:10")] ChangeMeterDataRequest ChangeMeterDataRequest) {
            object[] results = this.Invoke("ChangeMeterData_Sync_Out", new object[] {
                        ChangeMeterDataRequest});
            return ((StatusResponse)(results[0]));
        }
        
        public void ChangeMeterData_Sync_OutAsync(ChangeMeterDataRequest ChangeMeterDataRequest) {
            this.ChangeMeterData_Sync_OutAsync(ChangeMeterDataRequest, null);
        }
        
        public void ChangeMeterData_Sync_OutAsync(ChangeMeterDataRequest ChangeMeterDataRequest, object userState) {
            if ((this.ChangeMeterData_Sync_OutOperationCompleted == null)) {
                this.ChangeMeterData_Sync_OutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeMeterData_Sync_OutOperationCompleted);
            }
            this.InvokeAsync("ChangeMeterData_Sync_Out", new object[] {
                        ChangeMeterDataRequest}, this.ChangeMeterData_Sync_OutOperationCompleted, userState);
        }
        
        private void OnChangeMeterData_Sync_OutOperationCompleted(object arg) {
            if ((this.ChangeMeterData_Sync_OutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangeMeterData_Sync_OutCompleted(this, new ChangeMeterData_Sync_OutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Zaehlerdaten:10")]
    public class ChangeMeterDataRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Token Token;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ChangeMeterData ChangeMeterData;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Allgemein:10")]
    public class Token {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string token;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Allgemein:10")]
    public class StatusResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StatusResponseStatus Status;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Code;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Text;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Zaehlerdaten:10")]
    public class RegisterChange {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Register;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Meterreading;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MeterreadingSpecified;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Zaehlerdaten:10")]
    public class MeterDataChange {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Consumption_Type;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Device_Number;
        
        [System.Xml.Serialization.XmlElementAttribute("RegisterChange", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RegisterChange[] RegisterChange;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Zaehlerdaten:10")]
    public class ChangeMeterData {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Contract_ID;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Date;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("MeterDataChange", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MeterDataChange[] MeterDataChange;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ChangeMeterData_Sync_OutCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ChangeMeterData_Sync_OutCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public StatusResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((StatusResponse)(this.results[0]));
            }
        }
    }
}

namespace zennorex.Droid.ChangeBudgetBillingAmount_Sync_Out {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ChangeBudgetBillingAmount_Sync_OutBinding", 
    Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
    public class ChangeBudgetBillingAmount_Sync_OutService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ChangeBudgetBillingAmount_Sync_OutOperationCompleted;
        
        public ChangeBudgetBillingAmount_Sync_OutService() {
            this.Url = "http://localhost:8088/mockChangeBudgetBillingAmount_Sync_OutBinding";
        }
        
        public ChangeBudgetBillingAmount_Sync_OutService(string url) {
            this.Url = url;
        }
        
        public event ChangeBudgetBillingAmount_Sync_OutCompletedEventHandler ChangeBudgetBillingAmount_Sync_OutCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://sap.com/xi/WebService/soap1.1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ChangeBudgetBillingAmountResponse", Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
        public ChangeBudgetBillingAmountResponse ChangeBudgetBillingAmount_Sync_Out([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")] ChangeBudgetBillingAmountRequest ChangeBudgetBillingAmountRequest) {
            object[] results = this.Invoke("ChangeBudgetBillingAmount_Sync_Out", new object[] {
                        ChangeBudgetBillingAmountRequest});
            return ((ChangeBudgetBillingAmountResponse)(results[0]));
        }
        
        public void ChangeBudgetBillingAmount_Sync_OutAsync(ChangeBudgetBillingAmountRequest ChangeBudgetBillingAmountRequest) {
            this.ChangeBudgetBillingAmount_Sync_OutAsync(ChangeBudgetBillingAmountRequest, null);
        }
        
        public void ChangeBudgetBillingAmount_Sync_OutAsync(ChangeBudgetBillingAmountRequest ChangeBudgetBillingAmountRequest, object userState) {
            if ((this.ChangeBudgetBillingAmount_Sync_OutOperationCompleted == null)) {
                this.ChangeBudgetBillingAmount_Sync_OutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeBudgetBillingAmount_Sync_OutOperationCompleted);
            }
            this.InvokeAsync("ChangeBudgetBillingAmount_Sync_Out", new object[] {
                        ChangeBudgetBillingAmountRequest}, this.ChangeBudgetBillingAmount_Sync_OutOperationCompleted, userState);
        }
        
        private void OnChangeBudgetBillingAmount_Sync_OutOperationCompleted(object arg) {
            if ((this.ChangeBudgetBillingAmount_Sync_OutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangeBudgetBillingAmount_Sync_OutCompleted(this, new ChangeBudgetBillingAmount_Sync_OutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
    public class ChangeBudgetBillingAmountRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Token Token;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Contract_Id;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ChangeBudgetBillingAmountRequestConsumption_Type Consumption_Type;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Consumption_TypeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Amount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Currency;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Change_Reason;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
    public class ChangeBudgetBillingAmountResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StatusResponse StatusResponse;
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
}

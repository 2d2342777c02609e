namespace zennorex.Droid.ReadBudgetBillingAmount_Sync_Out {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.11")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReadBudgetBillingAmount_Sync_OutBinding", 
    Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
    public class ReadBudgetBillingAmount_Sync_OutService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ReadBudgetBillingAmount_Sync_OutOperationCompleted;
        
        public ReadBudgetBillingAmount_Sync_OutService() {
            this.Url = "http://devlaptop.example:8088/mockReadBudgetBillingAmount_Sync_OutBinding";
        }
        
        public ReadBudgetBillingAmount_Sync_OutService(string url) {
            this.Url = url;
        }
        
        public event ReadBudgetBillingAmount_Sync_OutCompletedEventHandler ReadBudgetBillingAmount_Sync_OutCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://sap.com/xi/WebService/soap1.1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ReadBudgetBillingAmountResponse", Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
        public ReadBudgetBillingAmountResponse ReadBudgetBillingAmount_Sync_Out([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")] ReadBudgetBillingAmountRequest ReadBudgetBillingAmountRequest) {
            object[] results = this.Invoke("ReadBudgetBillingAmount_Sync_Out", new object[] {
                        ReadBudgetBillingAmountRequest});
            return ((ReadBudgetBillingAmountResponse)(results[0]));
        }
        
        public void ReadBudgetBillingAmount_Sync_OutAsync(ReadBudgetBillingAmountRequest ReadBudgetBillingAmountRequest) {
            this.ReadBudgetBillingAmount_Sync_OutAsync(ReadBudgetBillingAmountRequest, null);
        }
        
        public void ReadBudgetBillingAmount_Sync_OutAsync(ReadBudgetBillingAmountRequest ReadBudgetBillingAmountRequest, object userState) {
            if ((this.ReadBudgetBillingAmount_Sync_OutOperationCompleted == null)) {
                this.ReadBudgetBillingAmount_Sync_OutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadBudgetBillingAmount_Sync_OutOperationCompleted);
            }
            this.InvokeAsync("ReadBudgetBillingAmount_Sync_Out", new object[] {
                        ReadBudgetBillingAmountRequest}, this.ReadBudgetBillingAmount_Sync_OutOperationCompleted, userState);
        }
        
        private void OnReadBudgetBillingAmount_Sync_OutOperationCompleted(object arg) {
            if ((this.ReadBudgetBillingAmount_Sync_OutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadBudgetBillingAmount_Sync_OutCompleted(this, new ReadBudgetBillingAmount_Sync_OutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.11")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
    public class ReadBudgetBillingAmountRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Token Token;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ReadContractID ReadContractID;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.11")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Allgemein:10")]
    public class Token {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string token;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.11")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.11")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
    public class Payments {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PaymentsConsumption_Type Consumption_Type;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Consumption_TypeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Consumption_Descr;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Amount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Curreny;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Editable;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EditableSpecified;
    }
}

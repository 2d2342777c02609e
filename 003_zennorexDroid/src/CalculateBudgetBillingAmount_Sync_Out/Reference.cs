namespace zennorex.Droid.CalculateBudgetBillingAmount_Sync_Out {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CalculateBudgetBillingAmount_Sync_OutBinding", 
    Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
    public class CalculateBudgetBillingAmount_Sync_OutService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback CalculateBudgetBillingAmount_Sync_OutOperationCompleted;
        
        public CalculateBudgetBillingAmount_Sync_OutService() {
            this.Url = "http://localhost:8088/mockCalculateBudgetBillingAmount_Sync_OutBinding";
        }
        
        public CalculateBudgetBillingAmount_Sync_OutService(string url) {
            this.Url = url;
        }
        
        public event CalculateBudgetBillingAmount_Sync_OutCompletedEventHandler CalculateBudgetBillingAmount_Sync_OutCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://sap.com/xi/WebService/soap1.1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("CalculateBudgetBillingAmountResponse", Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
        public CalculateBudgetBillingAmountResponse CalculateBudgetBillingAmount_Sync_Out([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")] CalculateBudgetBillingAmountRequest CalculateBudgetBillingAmountRequest) {
            object[] results = this.Invoke("CalculateBudgetBillingAmount_Sync_Out", new object[] {
                        CalculateBudgetBillingAmountRequest});
            return ((CalculateBudgetBillingAmountResponse)(results[0]));
        }
        
        public void CalculateBudgetBillingAmount_Sync_OutAsync(CalculateBudgetBillingAmountRequest CalculateBudgetBillingAmountRequest) {
            this.CalculateBudgetBillingAmount_Sync_OutAsync(CalculateBudgetBillingAmountRequest, null);
        }
        
        public void CalculateBudgetBillingAmount_Sync_OutAsync(CalculateBudgetBillingAmountRequest CalculateBudgetBillingAmountRequest, object userState) {
            if ((this.CalculateBudgetBillingAmount_Sync_OutOperationCompleted == null)) {
                this.CalculateBudgetBillingAmount_Sync_OutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalculateBudgetBillingAmount_Sync_OutOperationCompleted);
            }
            this.InvokeAsync("CalculateBudgetBillingAmount_Sync_Out", new object[] {
                        CalculateBudgetBillingAmountRequest}, this.CalculateBudgetBillingAmount_Sync_OutOperationCompleted, userState);
        }
        
        private void OnCalculateBudgetBillingAmount_Sync_OutOperationCompleted(object arg) {
            if ((this.CalculateBudgetBillingAmount_Sync_OutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CalculateBudgetBillingAmount_Sync_OutCompleted(this, new CalculateBudgetBillingAmount_Sync_OutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    public class CalculateBudgetBillingAmountRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Token Token;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Contract_ID;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Date;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Meters", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Meters[] Meters;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
    public class Meters {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Consumption_Type;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Device_Number;
        
        [System.Xml.Serialization.XmlElementAttribute("Registers", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Registers[] Registers;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
    public class Registers {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
    public class CalculateBudgetBillingAmountResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Periodic_Month;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Invoice_Amount;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Currency;
        
        [System.Xml.Serialization.XmlElementAttribute("Advpay_Amount", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Advpay_Amount[] Advpay_Amount;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StatusResponse StatusResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
    public class Advpay_Amount {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Consumption_Type;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Consumption;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Amount_Old;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Amount_New;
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CalculateBudgetBillingAmount_Sync_OutCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CalculateBudgetBillingAmount_Sync_OutCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CalculateBudgetBillingAmountResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CalculateBudgetBillingAmountResponse)(this.results[0]));
            }
        }
    }
}

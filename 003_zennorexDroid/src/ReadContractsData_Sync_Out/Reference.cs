namespace zennorex.Droid.ReadContractsData_Sync_Out {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    public delegate void ReadContractsData_Sync_OutCompletedEventHandler(object sender, ReadContractsData_Sync_OutCompletedEventArgs e);

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Allgemein:10")]
    public enum StatusResponseStatus {
        
        S,
        
        E,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReadContractsData_Sync_OutBinding", Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Vertragsdaten:10")]
    public class ReadContractsData_Sync_OutService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ReadContractsData_Sync_OutOperationCompleted;
        
        public ReadContractsData_Sync_OutService() {
            this.Url = "http://localhost:8088/mockReadContractsData_Sync_OutBinding";
        }
        
        public ReadContractsData_Sync_OutService(string url) {
            this.Url = url;
        }
        
        public event ReadContractsData_Sync_OutCompletedEventHandler ReadContractsData_Sync_OutCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://sap.com/xi/WebService/soap1.1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ReadContractsDataResponse", Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Vertragsdaten:10")]
        public ReadContractsData ReadContractsData_Sync_Out([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Vertragsdaten:10")] ReadContractsDataRequest ReadContractsDataRequest) {
            object[] results = this.Invoke("ReadContractsData_Sync_Out", new object[] {
                        ReadContractsDataRequest});
            return ((ReadContractsData)(results[0]));
        }
        
        public void ReadContractsData_Sync_OutAsync(ReadContractsDataRequest ReadContractsDataRequest) {
            this.ReadContractsData_Sync_OutAsync(ReadContractsDataRequest, null);
        }
        
        public void ReadContractsData_Sync_OutAsync(ReadContractsDataRequest ReadContractsDataRequest, object userState) {
            if ((this.ReadContractsData_Sync_OutOperationCompleted == null)) {
                this.ReadContractsData_Sync_OutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadContractsData_Sync_OutOperationCompleted);
            }
            this.InvokeAsync("ReadContractsData_Sync_Out", new object[] {
                        ReadContractsDataRequest}, this.ReadContractsData_Sync_OutOperationCompleted, userState);
        }
        
        private void OnReadContractsData_Sync_OutOperationCompleted(object arg) {
            if ((this.ReadContractsData_Sync_OutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadContractsData_Sync_OutCompleted(this, new ReadContractsData_Sync_OutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Vertragsdaten:10")]
    public class ReadContractsDataRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Token Token;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CustomerID CustomerID;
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
    public class CustomerID {
        
        [System.Xml.Serialization.XmlElementAttribute("CustomerID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CustomerID1;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Vertragsdaten:10")]
    public class ReadContractsData {
        
        [System.Xml.Serialization.XmlElementAttribute("ReadContractData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ReadContractData[] ReadContractData;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StatusResponse StatusResponse;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Vertragsdaten:10")]
    public class ReadContractData {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Contract_ID;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Street;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string House_Number;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ZIP;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string City;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PO_Box;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PO_Bos_ZIP;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string City_District;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Country;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Country_Key;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Adress_Line;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Invoice;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Meter;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ADV_Payment_Plan;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ADV_Payment_Extrapolation;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Bank;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ReadContractsData_Sync_OutCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReadContractsData_Sync_OutCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ReadContractsData Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ReadContractsData)(this.results[0]));
            }
        }
    }
}

namespace zennorex.Droid.ChangeCustomerData_Sync_Out {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    public delegate void ChangeCustomerData_Sync_OutCompletedEventHandler(object sender, ChangeCustomerData_Sync_OutCompletedEventArgs e);

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Allgemein:10")]
    public enum StatusResponseStatus {
        
        S,
        
        E,
    }
}

namespace zennorex.Droid.CalculateBudgetBillingAmount_Sync_Out {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    public delegate void CalculateBudgetBillingAmount_Sync_OutCompletedEventHandler(object sender, CalculateBudgetBillingAmount_Sync_OutCompletedEventArgs e);

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Allgemein:10")]
    public enum StatusResponseStatus {
        
        S,
        
        E,
    }
}

namespace zennorex.Droid.ReadBudgetBillingAmount_Sync_Out {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.11")]
    public delegate void ReadBudgetBillingAmount_Sync_OutCompletedEventHandler(object sender, ReadBudgetBillingAmount_Sync_OutCompletedEventArgs e);
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.11")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
    public enum PaymentsConsumption_Type {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Item7,
        
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Item8,
        
        [System.Xml.Serialization.XmlEnumAttribute("47")]
        Item47,
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.11")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Allgemein:10")]
    public enum StatusResponseStatus {
        
        S,
        
        E,
    }

}

namespace zennorex.Droid.ChangeBudgetBillingAmount_Sync_Out {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    public delegate void ChangeBudgetBillingAmount_Sync_OutCompletedEventHandler(object sender, ChangeBudgetBillingAmount_Sync_OutCompletedEventArgs e);
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Abschlagsdaten:10")]
    public enum ChangeBudgetBillingAmountRequestConsumption_Type {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Item7,
        
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Item8,
        
        [System.Xml.Serialization.XmlEnumAttribute("47")]
        Item47,
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Allgemein:10")]
    public enum StatusResponseStatus {
        
        S,
        
        E,
    }

}

namespace zennorex.Droid.ChangeMeterData_Sync_Out {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    public delegate void ChangeMeterData_Sync_OutCompletedEventHandler(object sender, ChangeMeterData_Sync_OutCompletedEventArgs e);

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Allgemein:10")]
    public enum StatusResponseStatus {
        
        S,
        
        E,
    }

}

namespace zennorex.Droid.ReadMeterData_Sync_Out {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    public delegate void ReadMeterData_Sync_OutCompletedEventHandler(object sender, ReadMeterData_Sync_OutCompletedEventArgs e);
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Zaehlerdaten:10")]
    public enum RegisterRegisterType {
        
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        
        H,
        
        N,
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Allgemein:10")]
    public enum StatusResponseStatus {
        
        S,
        
        E,
    }
}

namespace zennorex.Droid.ReadCustomerData_Sync_Out
{
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Kundendaten:10")]
    public enum CustomerDataStatus {
        
        S,
        
        E,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    public delegate void ReadCustomerData_Sync_OutCompletedEventHandler(object sender, ReadCustomerData_Sync_OutCompletedEventArgs e);
}

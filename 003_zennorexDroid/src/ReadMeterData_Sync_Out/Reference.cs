#pragma warning disable 1591

namespace zennorex.Droid.ReadMeterData_Sync_Out {
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReadMeterData_Sync_OutBinding", Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Zaehlerdaten:10")]
    public partial class ReadMeterData_Sync_OutService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ReadMeterData_Sync_OutOperationCompleted;
        
        /// <remarks/>
        public ReadMeterData_Sync_OutService() {
            this.Url = "http://mock-host.example:8088/mockReadMeterData_Sync_OutBinding";
        }

        /// <remarks/>
        public ReadMeterData_Sync_OutService(string url) {
            this.Url = url;
        }
        /// <remarks/>
        public event ReadMeterData_Sync_OutCompletedEventHandler ReadMeterData_Sync_OutCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://sap.com/xi/WebService/soap1.1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ReadMeterDataResponse", Namespace="urn:sellalix:pi:SELLALIX_CMS:Zaehlerdaten:10")]
        public ReadMeterDataResponse ReadMeterData_Sync_Out([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Zaehlerdaten:10")] ReadMeterDataRequest ReadMeterDataRequest) {
            object[] results = this.Invoke("ReadMeterData_Sync_Out", new object[] {
                        ReadMeterDataRequest});
            return ((ReadMeterDataResponse)(results[0]));
        }
        
        /// <remarks/>
        public void ReadMeterData_Sync_OutAsync(ReadMeterDataRequest ReadMeterDataRequest) {
            this.ReadMeterData_Sync_OutAsync(ReadMeterDataRequest, null);
        }
        
        /// <remarks/>
        public void ReadMeterData_Sync_OutAsync(ReadMeterDataRequest ReadMeterDataRequest, object userState) {
            if ((this.ReadMeterData_Sync_OutOperationCompleted == null)) {
                this.ReadMeterData_Sync_OutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadMeterData_Sync_OutOperationCompleted);
            }
            this.InvokeAsync("ReadMeterData_Sync_Out", new object[] {
                        ReadMeterDataRequest}, this.ReadMeterData_Sync_OutOperationCompleted, userState);
        }
        
        private void OnReadMeterData_Sync_OutOperationCompleted(object arg) {
            if ((this.ReadMeterData_Sync_OutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadMeterData_Sync_OutCompleted(this, new ReadMeterData_Sync_OutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Zaehlerdaten:10")]
    public partial class ReadMeterDataRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ReadContractID ReadContractID;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Token Token;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Zaehlerdaten:10")]
    public partial class ReadContractID {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Contract_ID;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Allgemein:10")]
    public partial class StatusResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StatusResponseStatus Status;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Code;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Text;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Zaehlerdaten:10")]
    public partial class Register {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Register", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Register1;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RegisterRegisterType RegisterType;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegisterTypeSpecified;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Zaehlerdaten:10")]
    public partial class MeterData {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ConsumptionType;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string DeviceNumber;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Register", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Register[] Register;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Zaehlerdaten:10")]
    public partial class ReadMeterDataResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Contract_Id;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MeterData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MeterData[] MeterData;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StatusResponse StatusResponse;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:sellalix:pi:SELLALIX_ZENNOREX:Allgemein:10")]
    public partial class Token {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string token;
    }
}

#pragma warning restore 1591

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

namespace zennorex.Core.Resources {
    using System;
    using System.Reflection;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ProfileResources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ProfileResources() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("zennorex.Core.Resources.ProfileResources", typeof(ProfileResources).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Adress {
            get {
                return ResourceManager.GetString("Adress", resourceCulture);
            }
        }
        
        public static string ChangeAdressText {
            get {
                return ResourceManager.GetString("ChangeAdressText", resourceCulture);
            }
        }
        
        public static string ChangePaymentText {
            get {
                return ResourceManager.GetString("ChangePaymentText", resourceCulture);
            }
        }
        
        public static string ContactService {
            get {
                return ResourceManager.GetString("ContactService", resourceCulture);
            }
        }
        
        public static string ContractNumber {
            get {
                return ResourceManager.GetString("ContractNumber", resourceCulture);
            }
        }
        
        public static string ContractSummary {
            get {
                return ResourceManager.GetString("ContractSummary", resourceCulture);
            }
        }
        
        public static string CustomerNumber {
            get {
                return ResourceManager.GetString("CustomerNumber", resourceCulture);
            }
        }
        
        public static string Mobile {
            get {
                return ResourceManager.GetString("Mobile", resourceCulture);
            }
        }
        
        public static string MobileBusiness {
            get {
                return ResourceManager.GetString("MobileBusiness", resourceCulture);
            }
        }
        
        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        public static string PhoneBusiness {
            get {
                return ResourceManager.GetString("PhoneBusiness", resourceCulture);
            }
        }
        
        public static string Fax {
            get {
                return ResourceManager.GetString("Fax", resourceCulture);
            }
        }
        
        public static string FaxBusiness {
            get {
                return ResourceManager.GetString("FaxBusiness", resourceCulture);
            }
        }
        
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        public static string EmailBusiness {
            get {
                return ResourceManager.GetString("EmailBusiness", resourceCulture);
            }
        }
        
        public static string floatingBusinessEmail {
            get {
                return ResourceManager.GetString("floatingBusinessEmail", resourceCulture);
            }
        }
        
        public static string floatingFirstname {
            get {
                return ResourceManager.GetString("floatingFirstname", resourceCulture);
            }
        }
        
        public static string floatingName {
            get {
                return ResourceManager.GetString("floatingName", resourceCulture);
            }
        }
        
        public static string floatingPrivateEmail {
            get {
                return ResourceManager.GetString("floatingPrivateEmail", resourceCulture);
            }
        }
        
        public static string floatingPrivateMobile {
            get {
                return ResourceManager.GetString("floatingPrivateMobile", resourceCulture);
            }
        }
        
        public static string floatingBusinesseMobile {
            get {
                return ResourceManager.GetString("floatingBusinesseMobile", resourceCulture);
            }
        }
        
        public static string floatingPrivatePhone {
            get {
                return ResourceManager.GetString("floatingPrivatePhone", resourceCulture);
            }
        }
        
        public static string floatingBsuinessPhone {
            get {
                return ResourceManager.GetString("floatingBsuinessPhone", resourceCulture);
            }
        }
        
        public static string floatingSalutation {
            get {
                return ResourceManager.GetString("floatingSalutation", resourceCulture);
            }
        }
        
        public static string floatingTitle {
            get {
                return ResourceManager.GetString("floatingTitle", resourceCulture);
            }
        }
        
        public static string PaymentData {
            get {
                return ResourceManager.GetString("PaymentData", resourceCulture);
            }
        }
        
        public static string PhoneShort {
            get {
                return ResourceManager.GetString("PhoneShort", resourceCulture);
            }
        }
        
        public static string PrivateData {
            get {
                return ResourceManager.GetString("PrivateData", resourceCulture);
            }
        }
        
        public static string ReportMove {
            get {
                return ResourceManager.GetString("ReportMove", resourceCulture);
            }
        }
        
        public static string Service {
            get {
                return ResourceManager.GetString("Service", resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        public static string TitleChangeData {
            get {
                return ResourceManager.GetString("TitleChangeData", resourceCulture);
            }
        }
        
        public static string LoadingIndicator {
            get {
                return ResourceManager.GetString("LoadingIndicator", resourceCulture);
            }
        }
        
        public static string SalutationMan {
            get {
                return ResourceManager.GetString("SalutationMan", resourceCulture);
            }
        }
        
        public static string SalutationWoman {
            get {
                return ResourceManager.GetString("SalutationWoman", resourceCulture);
            }
        }
        
        public static string NoSalutation {
            get {
                return ResourceManager.GetString("NoSalutation", resourceCulture);
            }
        }
        
        public static string TitleDiplHdl {
            get {
                return ResourceManager.GetString("TitleDiplHdl", resourceCulture);
            }
        }
        
        public static string TitleDiplInform {
            get {
                return ResourceManager.GetString("TitleDiplInform", resourceCulture);
            }
        }
        
        public static string TitleDiplIng {
            get {
                return ResourceManager.GetString("TitleDiplIng", resourceCulture);
            }
        }
        
        public static string TitleDiplKffr {
            get {
                return ResourceManager.GetString("TitleDiplKffr", resourceCulture);
            }
        }
        
        public static string TitleDiplKfm {
            get {
                return ResourceManager.GetString("TitleDiplKfm", resourceCulture);
            }
        }
        
        public static string TitleDiplMed {
            get {
                return ResourceManager.GetString("TitleDiplMed", resourceCulture);
            }
        }
        
        public static string TitleDiplOec {
            get {
                return ResourceManager.GetString("TitleDiplOec", resourceCulture);
            }
        }
        
        public static string TitleDiplPaed {
            get {
                return ResourceManager.GetString("TitleDiplPaed", resourceCulture);
            }
        }
        
        public static string TitleDiplPsych {
            get {
                return ResourceManager.GetString("TitleDiplPsych", resourceCulture);
            }
        }
        
        public static string TitleDiplSoz {
            get {
                return ResourceManager.GetString("TitleDiplSoz", resourceCulture);
            }
        }
        
        public static string TitleDiplTheol {
            get {
                return ResourceManager.GetString("TitleDiplTheol", resourceCulture);
            }
        }
        
        public static string TitleDiplVerw {
            get {
                return ResourceManager.GetString("TitleDiplVerw", resourceCulture);
            }
        }
        
        public static string TitleDr {
            get {
                return ResourceManager.GetString("TitleDr", resourceCulture);
            }
        }
        
        public static string TitleDrDent {
            get {
                return ResourceManager.GetString("TitleDrDent", resourceCulture);
            }
        }
        
        public static string TitleDrDr {
            get {
                return ResourceManager.GetString("TitleDrDr", resourceCulture);
            }
        }
        
        public static string TitleDrIng {
            get {
                return ResourceManager.GetString("TitleDrIng", resourceCulture);
            }
        }
        
        public static string TitleDrJur {
            get {
                return ResourceManager.GetString("TitleDrJur", resourceCulture);
            }
        }
        
        public static string TitleDrMed {
            get {
                return ResourceManager.GetString("TitleDrMed", resourceCulture);
            }
        }
        
        public static string TitleDrMedDent {
            get {
                return ResourceManager.GetString("TitleDrMedDent", resourceCulture);
            }
        }
        
        public static string TitleProf {
            get {
                return ResourceManager.GetString("TitleProf", resourceCulture);
            }
        }
        
        public static string TitleProfDr {
            get {
                return ResourceManager.GetString("TitleProfDr", resourceCulture);
            }
        }
        
        public static string TitleProfDrMed {
            get {
                return ResourceManager.GetString("TitleProfDrMed", resourceCulture);
            }
        }
        
        public static string floatingBusinessFax {
            get {
                return ResourceManager.GetString("floatingBusinessFax", resourceCulture);
            }
        }
        
        public static string floatingLastname2 {
            get {
                return ResourceManager.GetString("floatingLastname2", resourceCulture);
            }
        }
        
        public static string floatingMiddlename {
            get {
                return ResourceManager.GetString("floatingMiddlename", resourceCulture);
            }
        }
        
        public static string floatingPrivateFax {
            get {
                return ResourceManager.GetString("floatingPrivateFax", resourceCulture);
            }
        }
        
        public static string SuccessText {
            get {
                return ResourceManager.GetString("SuccessText", resourceCulture);
            }
        }
        
        public static string SuccessHeader {
            get {
                return ResourceManager.GetString("SuccessHeader", resourceCulture);
            }
        }
        
        public static string TitleSelect {
            get {
                return ResourceManager.GetString("TitleSelect", resourceCulture);
            }
        }
        
        public static string NoTitle {
            get {
                return ResourceManager.GetString("NoTitle", resourceCulture);
            }
        }
        
        public static string ErrorEmptyField {
            get {
                return ResourceManager.GetString("ErrorEmptyField", resourceCulture);
            }
        }
        
        public static string ErrorNameCharChange {
            get {
                return ResourceManager.GetString("ErrorNameCharChange", resourceCulture);
            }
        }
        
        public static string ErrorNameContainsNonAlphabetChars {
            get {
                return ResourceManager.GetString("ErrorNameContainsNonAlphabetChars", resourceCulture);
            }
        }
        
        public static string ErrorPhone {
            get {
                return ResourceManager.GetString("ErrorPhone", resourceCulture);
            }
        }
        
        public static string ErrorFax {
            get {
                return ResourceManager.GetString("ErrorFax", resourceCulture);
            }
        }
        
        public static string ErrorEmail {
            get {
                return ResourceManager.GetString("ErrorEmail", resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string TouchIDReason {
            get {
                return ResourceManager.GetString("TouchIDReason", resourceCulture);
            }
        }
        
        public static string ChangeReason {
            get {
                return ResourceManager.GetString("ChangeReason", resourceCulture);
            }
        }
        
        public static string ChangeReasonFirstLastname {
            get {
                return ResourceManager.GetString("ChangeReasonFirstLastname", resourceCulture);
            }
        }
    }
}

using System;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Diagnostics;
using System.Xml.Serialization;

namespace zennorex.Droid.ReadBudgetBillingAmount_Sync_Out {
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.2.2.11")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class ReadBudgetBillingAmount_Sync_OutCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		private object[] results;

		internal ReadBudgetBillingAmount_Sync_OutCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
			this.results = results;
		}

		/// <remarks/>
		public ReadBudgetBillingAmountResponse Result {
			get {
				this.RaiseExceptionIfNecessary();
				return ((ReadBudgetBillingAmountResponse)(this.results[0]));
			}
		}
	}
}

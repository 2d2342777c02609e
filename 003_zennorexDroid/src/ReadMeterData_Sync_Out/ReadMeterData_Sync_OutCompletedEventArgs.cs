using System;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Diagnostics;
using System.Xml.Serialization;

namespace zennorex.Droid.ReadMeterData_Sync_Out {
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "7.1.3.1")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class ReadMeterData_Sync_OutCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		private object[] results;

		internal ReadMeterData_Sync_OutCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
			this.results = results;
		}

		/// <remarks/>
		public ReadMeterDataResponse Result {
			get {
				this.RaiseExceptionIfNecessary();
				return ((ReadMeterDataResponse)(this.results[0]));
			}
		}
	}
}

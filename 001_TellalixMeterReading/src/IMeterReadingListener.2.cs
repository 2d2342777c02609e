using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Tellalix.MeterReading
{
	/// <summary>
	/// Extends ICameraListener, so an implementation must also handle OnCameraReady and
	/// OnLayoutChanged. The Java list of MeterReadingResult is surfaced as IList, a Bitmap carries
	/// the captured image, and Metadata holds extra scan details; each handler is looked up by the
	/// name in its Register attribute, which must keep matching IMeterReadingListenerInvoker in the
	/// MeterReading-Xamarin.Droid assembly.
	/// </summary>
	[Register("com/tellalix/meterreading/MeterReadingListener", "", "Tellalix.MeterReading.IMeterReadingListenerInvoker")]
	public interface IMeterReadingListener : ICameraListener, IJavaObject, IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/interface[@name='MeterReadingListener']/method[@name='onFirstDetection' and count(parameter)=1 and parameter[1][@type='com.tellalix.meterreading.MeterReadingFragment']]"
		[Register("onFirstDetection", "(Lcom/tellalix/meterreading/MeterReadingFragment;)V", "GetOnFirstDetection_Lcom_tellalix_meterreading_MeterReadingFragment_Handler:Tellalix.MeterReading.IMeterReadingListenerInvoker, MeterReading-Xamarin.Droid")]
		void OnFirstDetection (global::Tellalix.MeterReading.MeterReadingFragment p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/interface[@name='MeterReadingListener']/method[@name='onScanReadings' and count(parameter)=4 and parameter[1][@type='com.tellalix.meterreading.MeterReadingFragment'] and parameter[2][@type='java.util.List&lt;com.tellalix.meterreading.MeterReadingResult&gt;'] and parameter[3][@type='android.graphics.Bitmap'] and parameter[4][@type='com.tellalix.meterreading.Metadata']]"
		[Register("onScanReadings", "(Lcom/tellalix/meterreading/MeterReadingFragment;Ljava/util/List;Landroid/graphics/Bitmap;Lcom/tellalix/meterreading/Metadata;)V", "GetOnScanReadings_Lcom_tellalix_meterreading_MeterReadingFragment_Ljava_util_List_Landroid_graphics_Bitmap_Lcom_tellalix_meterreading_Metadata_Handler:Tellalix.MeterReading.IMeterReadingListenerInvoker, MeterReading-Xamarin.Droid")]
		void OnScanReadings (global::Tellalix.MeterReading.MeterReadingFragment p0, global::System.Collections.Generic.IList<global::Tellalix.MeterReading.MeterReadingResult> p1, global::Android.Graphics.Bitmap p2, global::Tellalix.MeterReading.Metadata p3);
	}
}

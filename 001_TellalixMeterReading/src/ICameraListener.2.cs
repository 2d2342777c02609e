using System;
using Android.Runtime;

namespace Tellalix.MeterReading
{
	/// <summary>
	/// Binds the Java interface com/tellalix/meterreading/CameraListener; calls from Java are
	/// routed through ICameraListenerInvoker, so the JNI method signatures in the Register
	/// attributes must match the Java side exactly or dispatch fails at runtime.
	/// </summary>
	[Register("com/tellalix/meterreading/CameraListener", "", "Tellalix.MeterReading.ICameraListenerInvoker")]
	public interface ICameraListener : IJavaObject, IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/interface[@name='CameraListener']/method[@name='onCameraReady' and count(parameter)=1 and parameter[1][@type='com.tellalix.meterreading.MeterReadingFragment']]"
		[Register("onCameraReady", "(Lcom/tellalix/meterreading/MeterReadingFragment;)V", "GetOnCameraReady_Lcom_tellalix_meterreading_MeterReadingFragment_Handler:Tellalix.MeterReading.ICameraListenerInvoker, MeterReading-Xamarin.Droid")]
		void OnCameraReady (global::Tellalix.MeterReading.MeterReadingFragment p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tellalix.meterreading']/interface[@name='CameraListener']/method[@name='onLayoutChanged' and count(parameter)=6 and parameter[1][@type='com.tellalix.meterreading.MeterReadingFragment'] and parameter[2][@type='boolean'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
		[Register("onLayoutChanged", "(Lcom/tellalix/meterreading/MeterReadingFragment;ZIIII)V", "GetOnLayoutChanged_Lcom_tellalix_meterreading_MeterReadingFragment_ZIIIIHandler:Tellalix.MeterReading.ICameraListenerInvoker, MeterReading-Xamarin.Droid")]
		void OnLayoutChanged (global::Tellalix.MeterReading.MeterReadingFragment p0, bool p1, int p2, int p3, int p4, int p5);
	}
}

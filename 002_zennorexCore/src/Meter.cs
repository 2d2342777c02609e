/*
 * Converts SOAP meter responses into plain objects. A Meter holds a contract ID and its MeterData
 * list, and each MeterData holds its Registers. Each level is built by mapping the SOAP level
 * below it with LINQ Select and ToList.
 */
using System.Collections.Generic;
using System.Linq;

namespace zennorex.Core
{
    public class Meter
    {
        public string Contract_Id {get;set;}
        public List<MeterData> MeterData {get;set;}
        public static Meter FromSoapMeterItem(SoapMeterItem item)
        {
            var result = new Meter()
            {
                Contract_Id = item.Contract_Id,
                MeterData = item.MeterData.Select(meterDataItem => zennorex.Core.MeterData.FromSoapMeterData(meterDataItem)).ToList()
            };
            return result;
        }
    }

    public class MeterData
    {
        public string ConsumptionType { get; set; }
        public string DeviceNumber { get; set; }
        public List<Register> Registers { get; set; }

        public static MeterData FromSoapMeterData(SoapMeterDataItem item)
        {
            var result = new MeterData()
            {
                ConsumptionType = item.ConsumptionType,
                DeviceNumber =  item.DeviceNumber,
                Registers =  item.Register.Select(regsiterData => Register.FromSoapMeterDataRegister(regsiterData)).ToList()
            };
            return result;
        }
    }

    public class Register
    {
        public string RegisterId { get; set; }     
        public RegisterType RegisterType { get; set; } 
        /// <summary>
        /// FromSoapMeterDataRegister does not set this field, so converted registers start with a
        /// reading of 0.
        /// </summary>
        public int Meterreading { get; set; }  


        public static Register FromSoapMeterDataRegister(SoapMeterDataRegisterItem item)
        {
            var result = new Register()
            {
                RegisterId = item.Register,
                RegisterType = FromSoapRegisterRegisterType(item.RegisterType)
            };
            return result;
        }

        /// <summary>
        /// N and H map to their same-named RegisterType values. Every other SOAP value falls
        /// through the switch to RegisterType.Item0.
        /// </summary>
        public static RegisterType FromSoapRegisterRegisterType(SoapRegisterRegisterType type)
        {
            switch(type){
                case SoapRegisterRegisterType.N:
                    return RegisterType.N;
                case SoapRegisterRegisterType.H:
                    return RegisterType.H;
                default:
                    break;
            }
            return RegisterType.Item0;
        }
    }
}

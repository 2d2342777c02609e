// Stand-in for the utility's SOAP services (not reachable from here): the eight operations the app's
// proxies call, SOAP 1.1 document/literal bare, with the proxies' element names and namespaces (request and
// response roots qualified, their children unqualified). A missing, unknown or expired access token (the
// Authorization bearer or the body's token) gets HTTP 401; a malformed envelope a SOAP fault.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace zennorex.Backend
{
    public partial class BackendServer
    {
        static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";
        const string Kunde = "ZENNOREX:Kundendaten", Zaehler = "ZENNOREX:Zaehlerdaten", Abschlag = "ZENNOREX:Abschlagsdaten";
        /// <summary>Operation: namespace of the request element, namespace of the response element.</summary>
        static readonly Dictionary<string, string[]> Ops = new Dictionary<string, string[]>
        {
            ["ReadCustomerData"] = new[] { Kunde, "CMS:Kundendaten" }, ["ChangeCustomerData"] = new[] { Kunde, Kunde },
            ["ReadContractsData"] = new[] { "ZENNOREX:Vertragsdaten", "ZENNOREX:Vertragsdaten" },
            ["ReadMeterData"] = new[] { Zaehler, "CMS:Zaehlerdaten" }, ["ChangeMeterData"] = new[] { Zaehler, "CMS:Zaehlerdaten" },
            ["ReadBudgetBillingAmount"] = new[] { Abschlag, Abschlag }, ["ChangeBudgetBillingAmount"] = new[] { Abschlag, Abschlag },
            ["CalculateBudgetBillingAmount"] = new[] { Abschlag, Abschlag },
        };
        const string CustomerFields = "customer_Id title salutation firstname lastname1 lastname2 name_affix street housenumber zip city phone_priv_id phone_priv " +
            "phone_busi_id phone_busi fax_priv_id fax_priv fax_busi_id fax_busi mobile_priv_id mobile_priv mobile_busi_id mobile_busi email_priv_id email_priv email_busi_id email_busi";
        const string ContractFields = "Contract_ID Street House_Number ZIP City PO_Box PO_Bos_ZIP City_District Country Country_Key Adress_Line Invoice Meter " +
            "ADV_Payment_Plan ADV_Payment_Extrapolation Bank";

        static XNamespace Ns(string name) => "urn:sellalix:pi:SELLALIX_" + name + ":10";

        Reply Soap(string op, string body, string bearer)
        {
            if (!Ops.TryGetValue(op, out var ns)) return Text(404, "no SOAP service " + op);
            XElement rq;
            try { rq = XDocument.Parse(body).Root.Element(Env + "Body").Elements().First(); }
            catch (Exception) { return Fault("soap:Client", "The request is no SOAP 1.1 envelope with a body element."); }
            if (rq.Name != Ns(ns[0]) + (op + "Request")) return Fault("soap:Client", "Expected {" + Ns(ns[0]) + "}" + op + "Request, got " + rq.Name);
            var given = new[] { bearer, (rq.Element("Token") ?? rq.Element("token"))?.Element("token")?.Value }.Where(t => !string.IsNullOrEmpty(t)).ToList();
            if (given.Count == 0 || given.Any(t => UserFor(t) == null)) return Text(401, "missing, unknown or expired access token");
            object content;
            var customer = (JObject)data["customer"];
            var foreignCustomer = new[] { V(rq, "CustomerID", "CustomerID"), V(rq, "ChangeCustomer", "CustomerID", "CustomerID") }
                .Any(c => !string.IsNullOrEmpty(c) && c != (string)customer["customer_Id"]);
            const string foreignText = "Die Kundennummer gehört nicht zum angemeldeten Benutzer.";
            switch (op)
            {
                case "ReadCustomerData":
                    content = foreignCustomer ? new object[] { E("status", "E"), E("code", "E13"), E("text", foreignText) } : new object[] { Fields(customer, CustomerFields), E("status", "S") };
                    break;
                case "ReadContractsData":
                    var contracts = data["contracts"].ToList();
                    content = foreignCustomer ? SR(false, "E13", foreignText) : contracts.Count == 0 ? SR(false, "E18", "Zum Kunden gibt es keine Verträge.")
                        : new object[] { contracts.Select(c => new XElement("ReadContractData", Fields(c, ContractFields))), SR(true) };
                    break;
                case "ReadMeterData":
                    content = ReadMeterData(V(rq, "ReadContractID", "Contract_ID"));
                    break;
                case "ChangeMeterData":
                    content = ChangeMeterData(rq.Element("ChangeMeterData"));
                    break;
                case "ChangeCustomerData":
                    content = foreignCustomer ? Status(false, "E13", foreignText) : ChangeCustomerData(customer, rq.Element("ChangeCustomer"));
                    break;
                case "ReadBudgetBillingAmount":
                    var id = V(rq, "ReadContractID", "Contract_ID");
                    var c1 = Contract(id);
                    content = new object[] { E("Contract_Id", id), c1 == null ? SR(false, "E19", "Vertrag " + id + " nicht gefunden.") : new object[] {
                        E("IntId", c1["IntId"]), E("Next_Due_Date", NextDue((int)c1["DueDay"]).ToString("yyyy-MM-dd")),
                        c1["Payments"].Select(p => new XElement("Payments", Fields(p, "Consumption_Type Consumption_Descr Amount Curreny Editable"))), SR(true) } };
                    break;
                case "ChangeBudgetBillingAmount":
                    content = new XElement("StatusResponse", ChangeBudgetBillingAmount(rq));
                    break;
                default:
                    content = Calculate(rq);
                    break;
            }
            return Envelope(200, new XElement(Ns(ns[1]) + (op + "Response"), new XAttribute(XNamespace.Xmlns + "n0", Ns(ns[1]).NamespaceName), content));
        }

        object ReadMeterData(string id)
        {
            var c = Contract(id);
            if (c == null) return new object[] { E("Contract_Id", id), SR(false, "E14", "Vertrag " + id + " nicht gefunden.") };
            if (!c["Meters"].Any()) return new object[] { E("Contract_Id", id), SR(false, "E36", "Zum Vertrag " + id + " gibt es keine Zähler.") };
            return new object[] { E("Contract_Id", id), c["Meters"].Select(m => new XElement("MeterData", Fields(m, "ConsumptionType DeviceNumber"),
                m["Registers"].Select(r => new XElement("Register", Fields(r, "Register RegisterType"))))), SR(true) };
        }

        /// <summary>All-or-nothing: every register must belong to the contract's meters and the reading must not be
        /// lower than the register's last one (E40), the date neither in the future nor before the last reading (E40).</summary>
        object ChangeMeterData(XElement ch)
        {
            var id = V(ch, "Contract_ID");
            var c = Contract(id);
            if (c == null) return Status(false, "E14", "Vertrag " + id + " nicht gefunden.");
            var date = Day(V(ch, "Date")) ?? DateTime.UtcNow.Date;
            if (date > DateTime.UtcNow.Date) return Status(false, "E40", "Das Ablesedatum " + date.ToString("dd.MM.yyyy") + " liegt in der Zukunft.");
            var accepted = new List<(string Device, JObject Register, decimal Value)>();
            foreach (var md in ch.Elements("MeterDataChange"))
            foreach (var rc in md.Elements("RegisterChange"))
            {
                var error = Reading(c, md, rc, "Device_Number", "Consumption_Type", date, out var reg, out var value, out _);
                if (error != null) return error;
                accepted.Add((V(md, "Device_Number"), reg, value));
            }
            if (accepted.Count == 0) return Status(false, "E36", "Es wurden keine Zählerstände übermittelt.");
            foreach (var a in accepted) ((JArray)a.Register["Readings"]).Add(new JObject { ["Date"] = date.ToString("yyyy-MM-dd"), ["Value"] = a.Value });
            Log("ChangeMeterData", id, new JObject { ["date"] = date.ToString("yyyy-MM-dd"), ["readings"] = new JArray(accepted.Select(a =>
                new JObject { ["device"] = a.Device, ["register"] = a.Register["Register"], ["value"] = a.Value })) });
            return Status(true, null, accepted.Count + " Zählerstände übernommen.");
        }

        /// <summary>Finds the register a request names and checks its reading; returns the error status or null.</summary>
        object[] Reading(JToken contract, XElement meter, XElement register, string deviceTag, string typeTag, DateTime date, out JObject reg, out decimal value, out JToken last)
        {
            string dev = V(meter, deviceTag), type = V(meter, typeTag), nr = V(register, "Register");
            reg = null; value = 0; last = null;
            var m = contract["Meters"].FirstOrDefault(x => (string)x["DeviceNumber"] == dev && (type == null || (string)x["ConsumptionType"] == type));
            if (m == null) return Status(false, "E37", "Zähler " + dev + " (" + type + ") gehört nicht zum Vertrag " + contract["Contract_ID"] + ".");
            reg = (JObject)m["Registers"].FirstOrDefault(x => (string)x["Register"] == nr);
            if (reg == null || !decimal.TryParse(V(register, "Meterreading"), NumberStyles.Number, Inv, out value))
                return Status(false, "E37", "Zähler " + dev + ", Zählwerk " + nr + ": Zählwerk unbekannt oder Zählerstand fehlt.");
            last = reg["Readings"].LastOrDefault();
            if (last == null) return null;
            if (date < D(last["Date"])) return Status(false, "E40", "Das Ablesedatum liegt vor der letzten Ablesung vom " + D(last["Date"]).ToString("dd.MM.yyyy") + ".");
            if (value < (decimal)last["Value"])
                return Status(false, "E40", "Der Zählerstand " + value.ToString(Inv) + " von Zähler " + dev + ", Zählwerk " + nr + " ist kleiner als der letzte Stand "
                    + ((decimal)last["Value"]).ToString(Inv) + " vom " + D(last["Date"]).ToString("dd.MM.yyyy") + ".");
            return null;
        }

        /// <summary>Sets the fields sent (REASON is only logged); a first or last name may change by at most 3 characters (E17).</summary>
        object ChangeCustomerData(JObject customer, XElement cc)
        {
            var set = new JObject();
            string reason = null;
            foreach (var f in cc?.Elements("ChangeCustomerData").SelectMany(d => d.Elements()) ?? Enumerable.Empty<XElement>())
            {
                var n = f.Name.LocalName.ToLowerInvariant();
                if (n == "reason") reason = f.Value;
                if (n != "birthday" && (n == "customer_id" || !CustomerFields.Split(' ').Contains(n))) continue;
                if ((n == "firstname" || n.StartsWith("lastname")) && Distance((string)customer[n] ?? "", f.Value) > 3)
                    return Status(false, "E17", "Der Name (" + f.Name.LocalName + ") darf um höchstens 3 Zeichen geändert werden.");
                set[n] = f.Value;
            }
            if (!set.HasValues) return Status(false, "E20", "Es wurden keine Kundendaten übermittelt.");
            foreach (var p in set.Properties()) customer[p.Name] = p.Value.DeepClone();
            Log("ChangeCustomerData", null, new JObject { ["customer"] = customer["customer_Id"], ["fields"] = set, ["reason"] = reason });
            return Status(true, null, "Kundendaten geändert.");
        }

        /// <summary>Limits are relative to the amount in the data file ("planned"): at most maxFactor times it (E24),
        /// at least minFactor times it (E25); the current amount again is E26; a non-editable payment E21.</summary>
        object[] ChangeBudgetBillingAmount(XElement rq)
        {
            string id = V(rq, "Contract_Id"), type = V(rq, "Consumption_Type"), currency = V(rq, "Currency");
            var c = Contract(id);
            var p = (JObject)c?["Payments"].FirstOrDefault(x => (string)x["Consumption_Type"] == type);
            if (p == null) return Status(false, "E19", c == null ? "Vertrag " + id + " nicht gefunden." : "Der Vertrag " + id + " hat keinen Abschlag der Sparte " + type + ".");
            if (!(bool)p["Editable"]) return Status(false, "E21", "Der Abschlag " + p["Consumption_Descr"] + " kann nicht geändert werden.");
            if (!decimal.TryParse(V(rq, "Amount"), NumberStyles.Number, Inv, out var amount)) return Status(false, "E20", "Es wurde kein Betrag übermittelt.");
            if (!string.IsNullOrEmpty(currency) && currency != (string)p["Curreny"]) return Status(false, "E20", "Die Währung " + currency + " wird nicht unterstützt.");
            decimal current = (decimal)p["Amount"], planned = (decimal)(p["Planned"] ?? p["Amount"]);
            decimal max = Math.Round(planned * (decimal)data["budgetBilling"]["maxFactor"], 2), min = Math.Round(planned * (decimal)data["budgetBilling"]["minFactor"], 2);
            if (amount == current) return Status(false, "E26", "Der Betrag entspricht dem bisherigen Abschlag.");
            if (amount > max) return Status(false, "E24", "Der Abschlag darf höchstens " + max.ToString("0.00", Inv) + " " + p["Curreny"] + " betragen.");
            if (amount < min) return Status(false, "E25", "Der Abschlag muss mindestens " + min.ToString("0.00", Inv) + " " + p["Curreny"] + " betragen.");
            p["Planned"] = planned;
            p["Amount"] = amount;
            Log("ChangeBudgetBillingAmount", id, new JObject { ["consumptionType"] = type, ["oldAmount"] = current, ["amount"] = amount, ["reason"] = V(rq, "Change_Reason") });
            return Status(true, null, "Der Abschlag " + p["Consumption_Descr"] + " beträgt ab " + NextDue((int)c["DueDay"]).ToString("dd.MM.yyyy") + " " + amount.ToString("0.00", Inv) + " " + p["Curreny"] + ".");
        }

        /// <summary>Per meter: yearly consumption = sum over registers of (reading - last reading) * 365 / days since
        /// the last reading; new monthly amount = yearly cost (consumption * register price) / 12, rounded to whole
        /// units. Invoice_Amount = yearly cost - 12 * current amounts; Periodic_Month = months until the billing month.</summary>
        object Calculate(XElement rq)
        {
            var id = V(rq, "Contract_ID");
            var c = Contract(id);
            if (c == null) return SR(false, "E19", "Vertrag " + id + " nicht gefunden.");
            var date = Day(V(rq, "Date")) ?? DateTime.UtcNow.Date;
            var advpay = new List<XElement>();
            decimal cost = 0, paid = 0;
            string currency = null;
            foreach (var mr in rq.Elements("Meters"))
            {
                decimal yearly = 0, meterCost = 0;
                JToken meter = null;
                foreach (var r in mr.Elements("Registers"))
                {
                    var error = Reading(c, mr, r, "Device_Number", "Consumption_Type", date, out var reg, out var value, out var last);
                    if (error != null) return SR(error);
                    if (last == null) return SR(false, "E37", "Für Zähler " + V(mr, "Device_Number") + " liegt keine frühere Ablesung vor.");
                    int days = (date - D(last["Date"])).Days;
                    if (days <= 0) return SR(false, "E40", "Das Ablesedatum muss nach der letzten Ablesung vom " + D(last["Date"]).ToString("dd.MM.yyyy") + " liegen.");
                    var consumption = (value - (decimal)last["Value"]) * 365 / days;
                    yearly += consumption;
                    meterCost += consumption * (decimal)reg["Price"];
                    meter = reg.Parent.Parent.Parent;
                }
                if (meter == null) return SR(false, "E37", "Für Zähler " + V(mr, "Device_Number") + " wurden keine Zählerstände übermittelt.");
                var p = c["Payments"].FirstOrDefault(x => (string)x["Consumption_Type"] == (string)meter["PaymentType"]);
                decimal old = p == null ? 0 : (decimal)p["Amount"];
                currency = currency ?? (string)p?["Curreny"];
                cost += meterCost;
                paid += old * 12;
                advpay.Add(new XElement("Advpay_Amount", E("Consumption_Type", meter["ConsumptionType"]), E("Consumption", Math.Round(yearly, 0)),
                    E("Amount_Old", old), E("Amount_New", Math.Round(meterCost / 12, 0, MidpointRounding.AwayFromZero))));
            }
            if (advpay.Count == 0) return SR(false, "E36", "Es wurden keine Zählerstände übermittelt.");
            int months = ((int)c["BillingMonth"] - date.Month + 12) % 12;
            return new object[] { E("Periodic_Month", (months == 0 ? 12 : months).ToString()), E("Invoice_Amount", Math.Round(cost - paid, 2)),
                E("Currency", currency ?? "EUR"), advpay, SR(true) };
        }

        JToken Contract(string id) => data["contracts"].FirstOrDefault(c => (string)c["Contract_ID"] == id);

        static DateTime NextDue(int day)
        {
            var t = DateTime.Today;
            var d = new DateTime(t.Year, t.Month, Math.Min(day, DateTime.DaysInMonth(t.Year, t.Month)));
            if (d >= t) return d;
            t = t.AddMonths(1);
            return new DateTime(t.Year, t.Month, Math.Min(day, DateTime.DaysInMonth(t.Year, t.Month)));
        }

        static DateTime? Day(string s) =>
            DateTime.TryParseExact(s, "yyyy-MM-dd", Inv, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var d) ? d : (DateTime?)null;

        static string V(XElement e, params string[] path) { foreach (var p in path) e = e?.Element(p); return e?.Value; }
        static XElement E(string name, object value) => new XElement(name, value is JValue j ? j.Value : value);
        static IEnumerable<XElement> Fields(JToken o, string names) =>
            names.Split(' ').Where(n => o[n] != null && o[n].Type != JTokenType.Null).Select(n => E(n, o[n]));
        static object[] Status(bool ok, string code = null, string text = null) =>
            new object[] { E("Status", ok ? "S" : "E"), code == null ? null : E("Code", code), text == null ? null : E("Text", text) };
        static XElement SR(bool ok, string code = null, string text = null) => SR(Status(ok, code, text));
        static XElement SR(object[] status) => new XElement("StatusResponse", status);

        static Reply Envelope(int status, XElement content) => new Reply
        {
            Status = status, Type = "text/xml; charset=utf-8",
            Body = new XElement(Env + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Env.NamespaceName), new XElement(Env + "Body", content)).ToString(SaveOptions.DisableFormatting)
        };

        static Reply Fault(string code, string text) => Envelope(500, new XElement(Env + "Fault", new XElement("faultcode", code), new XElement("faultstring", text)));

        static int Distance(string a, string b)
        {
            var d = Enumerable.Range(0, b.Length + 1).ToArray();
            for (int i = 1; i <= a.Length; i++)
            {
                int diag = d[0];
                d[0] = i;
                for (int j = 1; j <= b.Length; j++)
                {
                    int up = d[j];
                    d[j] = Math.Min(Math.Min(d[j] + 1, d[j - 1] + 1), diag + (a[i - 1] == b[j - 1] ? 0 : 1));
                    diag = up;
                }
            }
            return d[b.Length];
        }
    }
}

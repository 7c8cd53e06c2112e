/*
 * Reads JSON report files into SysLogsRealTimePacket records and passes each one to the root
 * device node. The constructor builds four closed object schemas. LoadFile walks the file list.
 * ReadCapturedFile checks a report against the report schema, widens the recorded time range, then
 * checks each entry of its EXPORT_REPORT array, fills the common fields and lets ParserRecord add
 * the timestamp or roaming fields for that entry's type. The first failed check or unknown type
 * stops the current file and the rest of the list, but records already handed on stay handed on.
 */
namespace Transformer.Data
{
    using System;
    using PackLibrary.Util;
    using PackLibrary.DAL;
    using System.Collections.Generic;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json.Schema;

    class JsonPacketParser : PacketParser
    {
        /// <summary>
        /// There is one schema per JSON level: the report wrapper, each exported record, and the
        /// RECORD payload of timestamp and roaming entries. All are built once in the constructor
        /// and reused for every file.
        /// </summary>
        JsonSchema reportSchema, recordSchema, roamingSchema, timestampSchema;

        public JsonPacketParser()
        {
            var reportProperties = new Dictionary<string, JsonSchema>
            {
                {"EXPORT_REPORT", new JsonSchema { Type = JsonSchemaType.Array }},
                {"START_TIME", new JsonSchema { Type = JsonSchemaType.String }},
                {"END_TIME", new JsonSchema { Type = JsonSchemaType.String }},            
                {"VERSION", new JsonSchema { Type = JsonSchemaType.String }},            
            };
            
            var recordProperties = new Dictionary<string, JsonSchema>
            {
                {"SOURCE_MAC", new JsonSchema { Type = JsonSchemaType.String }},
                {"AP_MAC", new JsonSchema { Type = JsonSchemaType.String }},
                {"CLIENT_MAC", new JsonSchema { Type = JsonSchemaType.String }},            
                {"TIME", new JsonSchema { Type = JsonSchemaType.String }},
                {"TYPE", new JsonSchema { Type = JsonSchemaType.String }},
                {"RECORD", new JsonSchema { Type = JsonSchemaType.Object,}},
            };

            var timestampProperties = new Dictionary<string, JsonSchema>
            {
                {"SNR", new JsonSchema { Type = JsonSchemaType.String }},
                {"NOISE_LEVEL", new JsonSchema { Type = JsonSchemaType.String }},            
            };
            
            var roamingProperties = new Dictionary<string, JsonSchema>
            {
                {"NEW_BSSID", new JsonSchema { Type = JsonSchemaType.String }},
                {"NEW_SNR", new JsonSchema { Type = JsonSchemaType.String }},
                {"OLD_BSSID", new JsonSchema { Type = JsonSchemaType.String }},            
                {"OLD_SNR", new JsonSchema { Type = JsonSchemaType.String }},            
            };
            
            CreateJsonSchema(reportProperties, out reportSchema);
            CreateJsonSchema(recordProperties, out recordSchema);
            CreateJsonSchema(timestampProperties, out timestampSchema);
            CreateJsonSchema(roamingProperties, out roamingSchema);
        }

        /// <summary>
        /// Wraps a property map in an object schema with AllowAdditionalProperties off, so a key
        /// not listed in the map makes IsValid fail; each listed value is only type-checked by its
        /// own schema.
        /// </summary>
        private void CreateJsonSchema(Dictionary<string, JsonSchema> properties, out JsonSchema schema)
        {
            schema = new JsonSchema() { Type = JsonSchemaType.Object, 
                                        AllowAdditionalProperties = false, 
                                        Properties = properties, 
            };
            
        }

        public override bool LoadFile(string[] fileList)
        {
            // Resets the record counter and time range so CheckCaptureTime treats the first report
            // of this load as the one that sets the range.
            packetIndex = 0;
            this.RecordStartTime = DateTime.MinValue;
            this.RecordEndTime = DateTime.MinValue;
            _manager.LoadFileName = "";
            
            try
            {
                foreach (String file in fileList)
                {
                    // Keeps the text after the last backslash, e.g. "logs\a.json" gives "a.json".
                    // With no backslash, LastIndexOf is -1 and the whole string is kept. Names
                    // build up as "a.json;b.json;".
                    var fileName = file.Substring(file.LastIndexOf('\\') + 1, file.Length - file.LastIndexOf('\\') - 1);
                    _manager.LoadFileName += fileName + ";";
                    if (!ReadCapturedFile(file))
                        return false;                   
                }
            }
            catch (Exception e)
            {
                // An exception from any file ends the loop and is printed to the console, and the
                // method still reaches return true.
                Console.WriteLine("{0} Exception caught.", e);
            }
           
            return true;
        }

        public override bool ReadCapturedFile(string filePath)
        {
            TimeIgnore = String.Empty;
            // A cancelled task counts the file as failed, which also stops LoadFile's loop.
            if (_manager.IsTaskCancel) return false;

            var line = System.IO.File.ReadAllText(filePath).Replace("\r\n","");
            JObject reportObject = JsonConvert.DeserializeObject<JObject>(line);
           
            if (!reportObject.IsValid(reportSchema))
                return false;

            // Must run before this file's records raise packetIndex, because it uses packetIndex
            // == 0 to recognise the first report of the load.
            CheckCaptureTime(reportObject);
            JToken exportObject = reportObject.GetValue("EXPORT_REPORT");
           
            // Each array element is cast to JObject, so a non-object element throws and LoadFile
            // catches it.
            foreach (JObject item in exportObject)
            {
                if (!item.IsValid(recordSchema))
                    return false;
                
                var newPacket = new SysLogsRealTimePacket
                {
                    PacketNumber = packetIndex % Int32.MaxValue,
                    SourceAddress = item.GetValue("SOURCE_MAC").ToString(),
                    AccessPointMAC = item.GetValue("AP_MAC").ToString(),
                    ClientMAC = item.GetValue("CLIENT_MAC").ToString(),
                    CapturedTime = ConvertUnixTime(item.GetValue("TIME").ToString()),
                    Type = (SysLogsType)Int32.Parse(item.GetValue("TYPE").ToString())
                };

                if (!ParserRecord(newPacket, item))
                    return false;

                // Only records that pass ParserRecord advance the counter and reach the device
                // node. A failing record ends the file without being counted.
                packetIndex++;
                _manager.RootDeviceNode.ParserChildData(newPacket);

            }

            return true;
        }

        /// <summary>
        /// Checks the RECORD object against the schema for the packet's type and copies its fields.
        /// Any other type returns false, so the caller stops the file.
        /// </summary>
        private bool ParserRecord(SysLogsRealTimePacket newPacket, JObject reportObject)
        {
            
            JObject recordObject = (JObject)reportObject.GetValue("RECORD");
            switch (newPacket.Type)
            {
                case SysLogsType.TimeStamp:
                    if (!recordObject.IsValid(timestampSchema))
                        return false;
                    newPacket.SNRValue = recordObject.GetValue("SNR").ToString();
                    // Signal strength is SNR plus noise level as integers, e.g. SNR "30" and
                    // NOISE_LEVEL "-90" give "-60". Non-numeric text throws in Int32.Parse.
                    newPacket.SignalStrengthValve = (Int32.Parse(recordObject.GetValue("SNR").ToString()) + Int32.Parse(recordObject.GetValue("NOISE_LEVEL").ToString())).ToString();
                    break;
                case SysLogsType.Roaming:
                    if (!recordObject.IsValid(roamingSchema))
                        return false;
                    newPacket.NewBSSID = recordObject.GetValue("NEW_BSSID").ToString();
                    newPacket.NewSNRValve = recordObject.GetValue("NEW_SNR").ToString();
                    newPacket.OldBSSID = recordObject.GetValue("OLD_BSSID").ToString();
                    newPacket.OldSNRValve = recordObject.GetValue("OLD_SNR").ToString();
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the range from the first report, then only widens it: an earlier START_TIME moves
        /// the start back and a later END_TIME moves the end forward. A file with no records leaves
        /// packetIndex at 0, so the next report's times replace the range instead of widening it.
        /// </summary>
        private void CheckCaptureTime(JObject reportObject)
        {
            if (packetIndex == 0)
            {
                this.RecordStartTime = ConvertUnixTime(reportObject.GetValue("START_TIME").ToString());
                this.RecordEndTime = ConvertUnixTime(reportObject.GetValue("END_TIME").ToString());
            }
            else
            {
                DateTime startTime = ConvertUnixTime(reportObject.GetValue("START_TIME").ToString());
                if (startTime.CompareTo(this.RecordStartTime) < 0)
                {
                    this.RecordStartTime = startTime;
                }

                startTime = ConvertUnixTime(reportObject.GetValue("END_TIME").ToString());
                if (startTime.CompareTo(this.RecordEndTime) > 0)
                {
                    this.RecordEndTime = startTime;
                }
            }

        }

        /// <summary>
        /// Treats the string as whole seconds since the Unix epoch, e.g. "60" is one minute after
        /// it. Convert.ToInt32 throws on non-numeric text and on values beyond int range, and the
        /// result's Kind is unspecified.
        /// </summary>
        private DateTime ConvertUnixTime(string unixTime)
        {
            return new DateTime(1970, 1, 1).AddSeconds(Convert.ToInt32(unixTime));
        }

    }
}

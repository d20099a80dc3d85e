using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NorvoNo.JSON;

namespace NorvoNo
{
    /// <summary>
    /// Helpers for serializing/deserializing data to/from JSON. An error 
    /// gets reported and a null result gets returned if deserialization
    /// encounters an exception.
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// Convert an object to JSON string
        /// </summary>
        /// <typeparam name="T">Record type</typeparam>
        public static string ObjectToJson<T>(this T entity)
        {
            // Compact output with dates written as "yyyy-MM-dd HH:mm:ss" and decimals passed
            // through DecimalFormatConverter.
            var settings = new JsonSerializerSettings()
            {
                Formatting = Formatting.None,
                DateFormatString = "yyyy-MM-dd HH:mm:ss",
                Converters = new List<JsonConverter>
                {
                    new DecimalFormatConverter()
                }
            };

            return JsonConvert.SerializeObject(entity, settings);
        }

        /// <summary>
        /// Converts JSON string into a C# entity, Use when backend does not return Alrivan API compatible structures
        /// </summary>
        /// <typeparam name="T">Record type</typeparam>
        public static T JsonToObject<T>(this string json)
        {
            // Parse failures are not caught here; JsonToAuthEligibility and JsonToSignupResult
            // wrap this call to return null instead.
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// Converts JSON string into a list of records
        /// </summary>
        /// <typeparam name="T">Record type</typeparam>
        public static List<T> JsonToRecordList<T>(string json)
            where T : class
        {
            // Null, empty or whitespace-only input returns null without reporting a warning.
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }

            try
            {
                var result = AlrivanJsonParsers.ReadList<T>(json);

                return result;
            }
            catch (Exception ex)
            {
                // A parse failure is reported as a warning, not a crash, and the caller receives
                // null rather than an empty list.
                AlrivanServices.CrashReporter.ReportWarning(ex);
                return null;
            }
        }

        /// <summary>
        /// Converts JSON string into a record. Use when backend returns Alrivan API compatible structures
        /// </summary>
        /// <typeparam name="T">Record type</typeparam>
        public static T JsonToRecord<T>(string json)
            where T : class
        {
            // Unlike JsonToRecordList, there is no blank-input check; such input goes straight to
            // ReadSingle, and any exception it throws is reported and turns into null.
            try
            {
                return AlrivanJsonParsers.ReadSingle<T>(json);
            }
            catch (Exception ex)
            {
                AlrivanServices.CrashReporter.ReportWarning(ex);
                return null;
            }
        }

        /// <summary>
        /// Post process a record with expanded detail
        /// </summary>
        /// <typeparam name="T">Record type</typeparam>
        public static void PostProcessRecord<T>(T record)
        {
            AlrivanJsonParsers.InitializeApiResponse(record);
        }

        static bool ValidateListFromJson<T>(List<T> list, string json, Action<List<T>> postProcessAction = null)
        {
            return true;
        }

        static bool ValidateRowFromJson<T>(T row, string json, Action<T> postProcessAction)
        {
            return true;
        }

        /// <summary>
        /// Returns true when both objects serialize to the same JSON text with default settings, so
        /// property order and formatting affect the result.
        /// </summary>
        private static bool CompareObjects<T>(T row1, T row2)
        {
            var json1 = JsonConvert.SerializeObject(row1);
            var json2 = JsonConvert.SerializeObject(row2);
            if (json1 != json2)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lists are equal only if they have the same length and each pair at the same index
        /// serializes to identical JSON.
        /// </summary>
        private static bool CompareList<T>(List<T> list1, List<T> list2)
        {
            if (list1.Count != list2.Count)
            {
                return false;
            }

            for (int i = 0; i < list1.Count; i++)
            {
                var json1 = JsonConvert.SerializeObject(list1[i]);
                var json2 = JsonConvert.SerializeObject(list2[i]);
                if (json1 != json2)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Converts unstructured JSON string into auth eligibility object
        /// </summary>
        public static BL.AuthEligibility JsonToAuthEligibility(string json)
        {
            try
            {
                var result = Serializer.JsonToObject<BL.AuthEligibility>(json);
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Converts unstructured JSON string into signup result object
        /// </summary>
        public static BL.AuthResult JsonToSignupResult(string json)
        {
            try
            {
                var result = Serializer.JsonToObject<BL.AuthResult>(json);
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The sample object is used only to infer T, so callers can deserialize into an anonymous
        /// type.
        /// </summary>
        public static T DeserializeAnonymousType<T>(string value, T anonymousTypeObject)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }
    }
}

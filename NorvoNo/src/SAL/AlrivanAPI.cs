/*
 * Wraps the server's REST endpoints in static methods that the rest of the app calls. Each method
 * builds a URL from an OperatingEnvironment endpoint, sends it through the static API helper or,
 * for async calls, AlrivanServices.AsyncAPI, and turns the response into a record or null. Calls
 * that need an account use APIEndpoint and the caller's API key. Sign-in and password-reset calls
 * use APILoginMobileEndpoint and send no key. The only shared state is the global certificate
 * callback that the static constructor sets on Android, once, before the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using NorvoNo.BL;
using NorvoNo.JSON;
using NorvoNo.Reference;
using System.Threading.Tasks;
using NorvoNo.Glider;
using Task = NorvoNo.BL.Task;

namespace NorvoNo.SAL
{
    public static class AlrivanAPI
    {
        /// <summary>
        /// ServicePointManager's callback is process-wide, so on Android every later HTTPS request
        /// in the app uses this rule: a certificate is accepted only when the SSL policy check
        /// reports no errors.
        /// </summary>
        static AlrivanAPI()
        {
            if (AlrivanServices.PlatformResolver.Platform == AppPlatform.Android)
                ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, ssl) => ssl == SslPolicyErrors.None;
        }
  
        /// <summary>
        /// Sends a PUT whose EntityPricebook body has the opportunity id as PARENT_ID. A null
        /// pricebookId is sent as it is. Returns the Opportunity deserialized into the response's
        /// Object.
        /// </summary>
        public static Opportunity SetOpportunityPricebook(Guid apiKey, long opportunityId, long? pricebookId)
        {
            
            string restApiURL = $"{OperatingEnvironment.APIEndpoint}/Opportunities/Pricebook";
            var parameters = new EntityPricebook()
            {
                PARENT_ID = opportunityId,
                PRICEBOOK_ID = pricebookId
            };
            Opportunity opp = API.APIRequest<EntityPricebook, Opportunity>(apiKey, restApiURL, HttpMethod.Put, parameters).Object;
            return opp;
        }

        /// <summary>
        /// Same PUT body as SetOpportunityPricebook, with the quotation id as PARENT_ID, but the
        /// reply is read as a generic Entity rather than a typed record.
        /// </summary>
        public static Entity SetQuotationPricebook(Guid apiKey, long quotationId, long? pricebookId)
        {
            string restApiUrl = $"{OperatingEnvironment.APIEndpoint}/Entities/Quotation/Pricebook";
            var parameters = new EntityPricebook()
            {
                PARENT_ID = quotationId,
                PRICEBOOK_ID = pricebookId
            };

            return API.APIRequest<EntityPricebook, Entity>(apiKey, restApiUrl, HttpMethod.Put, parameters).Object;
        }

        /// <summary>
        /// GETs the Clone endpoint for the given task id and returns the response's Object as a
        /// Task.
        /// </summary>
        public static Task GetUnsavedTaskClone(Guid apiKey, long taskId)
        {
            string restApiURL = $"{OperatingEnvironment.APIEndpoint}/Tasks/{taskId}/Clone";
            return API.APIRequest<Task>(apiKey, restApiURL, HttpMethod.Get).Object;
        }

        /// <summary>
        /// Returns null instead of throwing when the request fails, when the status is not 200, or
        /// when the body is empty. A caller can therefore not tell "no data" from "error".
        /// </summary>
        public static int? GetScansAvailable(Guid apiKey)
        {
            int? numScansAvailable = null;
            string restApiURL = $"{OperatingEnvironment.APIEndpoint}/Accounts";
            APIResponse<string> apiResponse;
            try
            {
                // Any exception here is reported as a warning and swallowed, so the check below
                // sees a null response.
                apiResponse = API.APIRequestGet<string>(apiKey, restApiURL, null);
            }
            catch (Exception ex)
            {
                AlrivanServices.CrashReporter.ReportWarning(ex);
                apiResponse = null;
            }

            if (apiResponse != null && apiResponse.StatusCode == HttpStatusCode.OK && !string.IsNullOrEmpty(apiResponse.Data))
            {
                // The anonymous object is only a shape template: just NUM_SCANS_AVAILABLE is read
                // from the account JSON, and its 0 fixes the type as int.
                var item = Serializer.DeserializeAnonymousType(apiResponse.Data, new { NUM_SCANS_AVAILABLE = 0 });
                numScansAvailable = item.NUM_SCANS_AVAILABLE;
            }

            return numScansAvailable;
        }

        /// <summary>
        /// Convenience overload that discards the error code the full overload reports.
        /// </summary>
        public static AccountInfo GetAccountInfo(Guid apiKey, ref bool authorized)
        {
            return GetAccountInfo(apiKey, ref authorized, out string errorCode);
        }

        /// <summary>
        /// authorized is only overwritten in the cases below. Any other outcome, such as a null
        /// response or a non-200, non-401 status, leaves the caller's value as it was. Only a 401,
        /// whether thrown or returned, sets it to false. Failures that are not 401s set it to true,
        /// so the caller treats them as connectivity problems rather than a bad key.
        /// </summary>
        public static AccountInfo GetAccountInfo(Guid apiKey, ref bool authorized, out string errorCode)
        {
            AccountInfo account = null;
            errorCode = null;
            string restApiURL = $"{OperatingEnvironment.APIEndpoint}/Accounts";

            try
            {
                APIResponse<AccountInfo> apiResponse;

                try
                {
                    apiResponse = API.APIRequestGet<AccountInfo>(apiKey, restApiURL, null);
                }
                catch (AlrivanWebException ex) when (ex.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // Only an AlrivanWebException carrying 401 lands here, and it passes on the
                    // server's error code. An AlrivanWebException with any other status falls
                    // through to the outer catch-all and is treated as a connection issue.
                    authorized = false;
                    errorCode = ex.ErrorCode;
                    return null;
                }

                // Account data is returned only for a 200 with a non-null Object. Every other path
                // returns null.
                if (apiResponse != null)
                {
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        authorized = false;
                    }
                    else if (apiResponse.StatusCode == HttpStatusCode.OK && apiResponse.Object != null)
                    {
                        account = apiResponse.Object;
                        authorized = true;
                    }
                }

                return account;
            }
            catch (WebException ex)
            {
                //401: Unauthorized
                if (ex.Status == WebExceptionStatus.ProtocolError && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Unauthorized)
                {
                    // A protocol-level 401 from the underlying WebException is treated the same as
                    // the typed 401 above, but without an error code.
                    authorized = false;
                    return account;
                }
                // Any other web failure counts as connectivity, so only a confirmed 401 marks the
                // key unauthorized.
                authorized = true;
                AlrivanServices.CrashReporter.ReportWarning(ex);
                
                return account;
            }
            catch (Exception ex)
            {
                //Any other exception is considered to be a connection issue
                authorized = true;
                AlrivanServices.CrashReporter.ReportWarning(ex);
                return account;
            }
        }

        /// <summary>
        /// The generic arguments (record type, payload type, result type) tell ExecuteForRecord
        /// what to run the conversion against and how to read the result.
        /// </summary>
        public static LeadConversionResult ConvertLead(Guid apiKey, long id, LeadConversion conversionData)
        {
            return API.ExecuteForRecord<Lead, LeadConversion, LeadConversionResult>(apiKey, id, conversionData);
        }

        public static OpportunityConversionResult ConvertOpportunity(Guid apiKey, long id, OpportunityConversion conversionData)
        {
            return API.ExecuteForRecord<Opportunity, OpportunityConversion, OpportunityConversionResult>(apiKey, id, conversionData);
        }

        /// <summary>
        /// Returns null unless the server answers 200 with a non-empty body.
        /// </summary>
        public static AuthEligibility GetAuthEligibility()
        {
            string restAPIURL = $"{OperatingEnvironment.APILoginMobileEndpoint}/auth/eligibility";
            // omitAPIKey keeps the key out of the request, so the key argument passed below is not
            // used as a credential for these auth calls.
            var parameters = new HTTPRequestParameters(omitAPIKey: true);
            var apiResponse = API.APIRequest<string>(Guid.Empty, restAPIURL, HttpMethod.Get, null, parameters);
            AuthEligibility record = null;
            if (apiResponse.StatusCode == HttpStatusCode.OK
                && !string.IsNullOrEmpty(apiResponse.Data))
            {
                record = Serializer.JsonToAuthEligibility(apiResponse.Data);
            }

            return record;
        }

        /// <summary>
        /// Posts the Signin object serialized as JSON. The reply is parsed with JsonToSignupResult,
        /// the same parser that the password-reset calls use.
        /// </summary>
        public static AuthResult Signin(Signin item)
        {
            string restAPIURL = $"{OperatingEnvironment.APILoginMobileEndpoint}/auth/signin";
            string requestContent = Serializer.ObjectToJson(item);
            var parameters = new HTTPRequestParameters(omitAPIKey: true);
            var apiResponse = API.APIRequest<string>(Guid.Empty, restAPIURL, HttpMethod.Post, requestContent, parameters);
            AuthResult record = null;
            if (apiResponse.StatusCode == HttpStatusCode.OK
                && !string.IsNullOrEmpty(apiResponse.Data))
            {
                record = Serializer.JsonToSignupResult(apiResponse.Data);
            }

            return record;
        }

        public static AuthResult ResetPassword(string email, bool confirm = false)
        {
            string restAPIURL = $"{OperatingEnvironment.APILoginMobileEndpoint}/auth/resetpassword";
            // The confirm flag travels as ConfirmEmailMatch next to the email in the JSON body.
            string requestContent = Serializer.ObjectToJson(new { Email = email, ConfirmEmailMatch = confirm });
            var parameters = new HTTPRequestParameters(omitAPIKey: true);
            var apiResponse = API.APIRequest<string>(Guid.Empty, restAPIURL, HttpMethod.Post, requestContent, parameters);
            AuthResult record = null;
            if (apiResponse.StatusCode == HttpStatusCode.OK
                && !string.IsNullOrEmpty(apiResponse.Data))
            {
                record = Serializer.JsonToSignupResult(apiResponse.Data);
            }

            return record;
        }

        /// <summary>
        /// Sends the reset identifier together with the new password. Like the other auth calls, it
        /// yields an AuthResult only on 200 with a body.
        /// </summary>
        public static AuthResult ResetPasswordConfirm(Guid resetIdentifier, string password)
        {
            string restAPIURL = $"{OperatingEnvironment.APILoginMobileEndpoint}/auth/resetpasswordconfirm";
            string requestContent = Serializer.ObjectToJson(new { ResetIdentifier = resetIdentifier, Password = password });
            var parameters = new HTTPRequestParameters(omitAPIKey: true);
            var apiResponse = API.APIRequest<string>(Guid.Empty, restAPIURL, HttpMethod.Post, requestContent, parameters);
            AuthResult record = null;
            if (apiResponse.StatusCode == HttpStatusCode.OK
                && !string.IsNullOrEmpty(apiResponse.Data))
            {
                record = Serializer.JsonToSignupResult(apiResponse.Data);
            }

            return record;
        }

        /// <summary>
        /// Posts only the reset identifier. The result is parsed the same way as
        /// ResetPasswordConfirm.
        /// </summary>
        public static AuthResult ResetPasswordConfirmActive(Guid resetIdentifier)
        {
            string restAPIURL = $"{OperatingEnvironment.APILoginMobileEndpoint}/auth/resetpasswordconfirmactive";
            string requestContent = Serializer.ObjectToJson(new { ResetIdentifier = resetIdentifier});
            var parameters = new HTTPRequestParameters(omitAPIKey: true);
            var apiResponse = API.APIRequest<string>(Guid.Empty, restAPIURL, HttpMethod.Post, requestContent, parameters);

            AuthResult record = null;
            if (apiResponse.StatusCode == HttpStatusCode.OK
                && !string.IsNullOrEmpty(apiResponse.Data))
            {
                record = Serializer.JsonToSignupResult(apiResponse.Data);
            }

            return record;
        }

        public static bool PostFeedback(Guid apiKey, Feedback feedback)
        {
            string restAPIURL = $"{OperatingEnvironment.APIEndpoint}/feedback";
            var apiResponse = API.APIRequest(apiKey, restAPIURL, HttpMethod.Post, feedback);
            // Success means exactly 204 No Content. A null response turns into false through the
            // null-conditional, and so does any other status, including 200.
            return apiResponse?.StatusCode == HttpStatusCode.NoContent;
        }

        public static Email CreateTestEmail(Guid apiKey)
        {
            string restAPIURL = $"{OperatingEnvironment.APIEndpoint}/Emails/TestEmail";
            // The POST carries an empty string as its body. A record is returned only for 201
            // Created with a non-empty body.
            var apiResponse = API.APIRequest<string>(apiKey, restAPIURL, HttpMethod.Post, string.Empty);
            Email record = null;
            if (apiResponse.StatusCode == HttpStatusCode.Created
                && !string.IsNullOrEmpty(apiResponse.Data))
            {
                record = Serializer.JsonToRecord<Email>(apiResponse.Data);
            }

            return record;
        }

        public static void DeleteFieldImage(Guid apiKey, string objectName, long objectId, string fieldId)
        {
            // For example, objectName "Contact", objectId 42 and fieldId "PHOTO" give
            // {APIEndpoint}/FileAttachments/Contact/42/PHOTO.
            string restAPIURL = string.Format("{0}/FileAttachments/{1}/{2}/{3}", 
                                  OperatingEnvironment.APIEndpoint, 
                                  objectName, 
                                  objectId, 
                                  fieldId);
            // The response is ignored, so the caller gets no signal about whether the delete took
            // effect.
            API.APIRequest<string>(apiKey, restAPIURL, HttpMethod.Delete);
        }

        public static FileAttachment SaveImageField(Guid apiKey, string objectName, long objectId, string fieldId, byte[] data, string attachmentName, string contentType)
        {
            // The object and field are passed as query-string values on the S3Url route. The bytes
            // themselves go to AddFileAttachment below.
            string restAPIURL = string.Format("{0}/FileAttachments/S3Url?objectName={1}&objectId={2}&fieldId={3}", 
                                      OperatingEnvironment.APIEndpoint, //0
                                      objectName,//1
                                      objectId,//2
                                      fieldId);//3
                                  
            return API.AddFileAttachment(apiKey, restAPIURL, data, attachmentName, contentType);
        }
        /// <summary>
        /// Generic Task&lt;...&gt; here is the threading task, while the bare Task, through the
        /// file's alias, is the business task record.
        /// </summary>
        public static async Task<List<Task>> GetMyOpenTasksAsync(Guid apiKey)
        {
            List<Task> tasks = null;

            string restAPIURL = $"{OperatingEnvironment.APIEndpoint}/Tasks/MyOpen";

            // The async methods below return null for a null response, a non-200 status or an
            // empty body.
            var apiResponse = await AlrivanServices.AsyncAPI.APIRequestAsync<string>(apiKey, restAPIURL, HttpMethod.Get);
            if (apiResponse != null && apiResponse.StatusCode == HttpStatusCode.OK && !string.IsNullOrEmpty(apiResponse.Data))
            {
                tasks = Serializer.JsonToRecordList<Task>(apiResponse.Data);
            }

            return tasks;
        }

        /// <summary>
        /// The brief value goes into the query string as "True" or "False". A null return means the
        /// request failed or the server sent no body.
        /// </summary>
        public static async Task<Task> UpdateTaskAsync(Guid apiKey, Task item, bool brief)
        {
            string restAPIURL = $"{OperatingEnvironment.APIEndpoint}/Tasks/{item.TASK_ID}?brief={brief.ToString()}";

            string requestContent = "";
                requestContent = new AlrivanJsonWriters().WriteTask(item);
            // The task is serialized with AlrivanJsonWriters rather than the general Serializer
            // before it is PUT.
            var apiResponse = await AlrivanServices.AsyncAPI.APIRequestAsync<string>(apiKey, restAPIURL, HttpMethod.Put, requestContent);
            Task record = null;
            if (apiResponse != null && apiResponse.StatusCode == HttpStatusCode.OK && ! string.IsNullOrEmpty(apiResponse.Data))
            {
                record = Serializer.JsonToRecord<Task>(apiResponse.Data);
            }

            return record;
        }

        /// <summary>
        /// Returns the user record for userId, or null under the same conditions as the other async
        /// calls.
        /// </summary>
        public static async Task<User> GetUserAsync(Guid apiKey, int userId)
        {
            User user = null;
            string restAPIURL = $"{OperatingEnvironment.APIEndpoint}/Users/{userId}";

            var apiResponse = await AlrivanServices.AsyncAPI.APIRequestAsync<string>(apiKey, restAPIURL, HttpMethod.Get);
            if (apiResponse != null && apiResponse.StatusCode == HttpStatusCode.OK && !string.IsNullOrEmpty(apiResponse.Data))
            {
                user = Serializer.JsonToRecord<User>(apiResponse.Data);
            }

            return user;
        }

        /// <summary>
        /// The list is built as a List but returned as an IList. It is null, not empty, when
        /// nothing usable comes back.
        /// </summary>
        public static async Task<IList<TeamMember>> GetMyTeamMembersAsync(Guid apiKey)
        {
            List<TeamMember> items = null;

            string restAPIURL = $"{OperatingEnvironment.APIEndpoint}/TeamMembers/My";

            var apiResponse = await AlrivanServices.AsyncAPI.APIRequestAsync<string>(apiKey, restAPIURL, HttpMethod.Get);
            if (apiResponse != null && apiResponse.StatusCode == HttpStatusCode.OK && !string.IsNullOrEmpty(apiResponse.Data))
            {
                items = Serializer.JsonToRecordList<TeamMember>(apiResponse.Data);
            }

            return items;
        }
    }
}

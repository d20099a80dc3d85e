using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NorvoNo.Backgrounding;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using static NorvoNo.AlrivanServices;
using NorvoNo.JSON;
using NorvoNo.ProtocolBuffers;
using NorvoNo.Reference;
using NorvoNo.SAL;
using Newtonsoft.Json;

namespace NorvoNo.Glider
{
    /// <summary>
    /// API calls for an Alrivan endpoint.
    /// </summary>
    public class API
    {
        #region API Constants

        /// <summary>
        /// The content type header key.
        /// </summary>
        public const string ContentTypeHeader = "Content-Type";

        /// <summary>
        /// The total count header.
        /// </summary>
        public const string TotalCountHeader = "X-Total-Count";

        /// <summary>
        /// The is full resync header.
        /// </summary>
        public const string IsFullResyncHeader = "X-Full-Resync";

        /// <summary>
        /// The alrivan pod host header.
        /// </summary>
        public const string AlrivanPodHostHeader = "X-AlrivanPod-Host";

        /// <summary>
        /// The date header.
        /// </summary>
        public const string DateHeader = "Date";

        /// <summary>
        /// The custom application identifier header.
        /// </summary>
        public const string CustomAppIdHeader = "X-Custom-App-Id";

        /// <summary>
        /// The client version header.
        /// </summary>
        public const string ClientVersionHeader = "X-Client-Version";

        /// <summary>
        /// The user agent header.
        /// </summary>
        public const string UserAgentHeader = "User-Agent";

        /// <summary>
        /// The accept header.
        /// </summary>
        public const string AcceptHeader = "Accept";

        /// <summary>
        /// The accept language header.
        /// </summary>
        public const string AcceptLanguageHeader = "Accept-Language";

        /// <summary>
        /// The referer header.
        /// </summary>
        public const string RefererHeader = "Referer";

        /// <summary>
        /// The authorization header.
        /// </summary>
        public const string AuthorizationHeader = "Authorization";

        /// <summary>
        /// The requested with header.
        /// </summary>
        public const string RequestedWith = "X-Requested-With";

        /// <summary>
        /// This is the number of seconds taken off the server Date in GetIncrementalUpdateStats.
        /// </summary>
        private const int IncrementalStatsEstimatedTimeSeconds = 10;
        #endregion

        #region Public API

        #region Lists
        /// <summary>
        /// Gets a list of records.
        /// </summary>
        /// <typeparam name="T">The record type.</typeparam>
        /// <returns>The record list.</returns>
        /// <param name="apiKey">The API key.</param>
        /// <param name="parameters">The request parameters.</param>
        /// <param name="responseHeaders">Response headers from the API response.</param>
        /// <param name="httpParameters">Http request parameters.</param>
        public static IList<T> GetRecordList<T>(
            Guid apiKey,
            APICollectionParameters parameters,
            APIResponseHeaders responseHeaders = null,
            HTTPRequestParameters httpParameters = null)
            where T : class
        {
            string requestUrl = GetListUrl<T>(parameters);
            return GetRecordListWithUrl<T>(apiKey, requestUrl, responseHeaders, httpParameters);
        }

        /// <summary>
        /// Gets a record list from a search list controller.
        /// </summary>
        /// <typeparam name="T">The type of record to get.</typeparam>
        /// <param name="apiKey">API key to use.</param>
        /// <param name="parameters">Request parameters.</param>
        /// <param name="responseHeaders">Response headers from the API response.</param>
        /// <param name="httpParameters">Http request parameters.</param>
        public static IList<T> GetRecordListSearch<T>(
            Guid apiKey,
            APICollectionParameters parameters,
            APIResponseHeaders responseHeaders = null,
            HTTPRequestParameters httpParameters = null)
            where T : class
        {
            // The search resource comes from the attribute's SearchResource, and a type without a
            // Lite or Entities attribute throws.
            string requestUrl = GetRequestUrlWithParameters<T>(
                GetRecordBaseUrl<T>(
                    parameters.ObjectName,
                    forSearch: true),
                parameters);
            return GetRecordListWithUrl<T>(apiKey, requestUrl, responseHeaders, httpParameters);
        }

        /// <summary>
        /// Gets a record list from a global search controller.
        /// </summary>
        /// <typeparam name="T">The type of record to get.</typeparam>
        /// <param name="apiKey">API key to use.</param>
        /// <param name="parameters">Request parameters.</param>
        /// <param name="responseHeaders">Response headers from the API response.</param>
        /// <param name="httpParameters">Http request parameters.</param>
        public static IList<T> GetRecordListGlobalSearch<T>(
            Guid apiKey,
            APICollectionParameters parameters,
            APIResponseHeaders responseHeaders = null,
            HTTPRequestParameters httpParameters = null)
            where T : class
        {
            string requestUrl = GetRequestUrlWithParameters<T>(
                GetBaseUrl("Entities/GlobalSearch"),
                parameters);
            return GetRecordListWithUrl<T>(apiKey, requestUrl, responseHeaders, httpParameters);
        }

        /// <summary>
        /// Gets a list URL with the given parameters.
        /// </summary>
        /// <returns>The URL.</returns>
        /// <param name="parameters">The request parameters.</param>
        /// <typeparam name="T">The record type</typeparam>
        protected static string GetListUrl<T>(APIParameters parameters)
        {
            return GetRequestUrlWithParameters<T>(
                GetRecordBaseUrl<T>(
                    parameters.ObjectName),
                    parameters);
        }

        /// <summary>
        /// Gets a list of record ids and names basic list for the recycle bin.
        /// </summary>
        /// <returns>The recycle bin list.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="parameters">The collection parameters.</param>
        /// <param name="responseHeaders">Response headers from the API response.</param>
        /// <param name="httpParameters">Http request parameters.</param>
        public static IList<ListHeader> GetRecycleBinList(
            Guid apiKey,
            APICollectionParameters parameters,
            APIResponseHeaders responseHeaders = null,
            HTTPRequestParameters httpParameters = null)
        {
            string requestUrl = GetBaseUrl("RecycleBin");
            // ToValuesList returns a fresh list, which AppendParameters may extend.
            requestUrl = AppendParameters(
                requestUrl,
                parameters.ToValuesList());
            return GetRecordListWithUrl<ListHeader>(apiKey, requestUrl, responseHeaders, httpParameters);
        }

        /// <summary>
        /// Gets a child record for a parent record
        /// </summary>
        /// <typeparam name="TChildRecord">The type of child record to get</typeparam>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="parentRecordType">The parent record type</param>
        /// <param name="parentRecordId">The unique id of the parent record</param>
        /// <param name="objectName">Optional object name</param>
        public static TChildRecord GetChildRecord<TChildRecord>(
            Guid apiKey,
            Type parentRecordType,
            long parentRecordId,
            string objectName = null)
            where TChildRecord : BusinessEntityBase
        {
            string requestUrl = GetSubResource(parentRecordType, typeof(TChildRecord), parentRecordId, objectName);
            APIResponse<TChildRecord> response = APIRequestGet<TChildRecord>(apiKey, requestUrl);
            TChildRecord childRecord = default(TChildRecord);

            // Any status other than OK returns null. A typed object takes precedence over JSON
            // data.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                if (response.Object != null)
                {
                    childRecord = response.Object;
                }
                else if (response.Data != null)
                {
                    childRecord = Serializer.JsonToRecord<TChildRecord>(response.Data);
                }
            }

            return childRecord;
        }

        /// <summary>
        /// Gets a new <see cref="S3Url"/> from the AWS bucket used for Business Card Scanning.
        /// </summary>
        /// <returns>The business card scanner bucket.</returns>
        /// <param name="apiKey">APIKey.</param>
        /// <param name="fileExtension">File extension.</param>
        /// <param name="contentType">Content type.</param>
        public static S3Url GetBusinessCardScannerS3Bucket(
            Guid apiKey,
            string fileExtension,
            string contentType)
        {
            // fileExtension is put into the query unescaped; only contentType is encoded.
            string requestUrl = GetBaseUrl("BusinessCards") + "/S3Url?fileExtension=" + fileExtension + "&contentType=" + WebUtility.UrlEncode(contentType);
            // This is forced to JSON because the S3Url link lookup is read as JSON here.
            return APIRequestGet<S3Url>(apiKey, requestUrl, new HTTPRequestParameters { UseProtocolBuffers = false })?.Object;
        }

        /// <summary>
        /// Validates an entity.
        /// </summary>
        /// <returns>The entity validation results.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="fullObjectType">Full object type.</param>
        /// <param name="id">Identifier.</param>
        public static EntityValidation ValidateEntity(
            Guid apiKey,
            FullObjectType fullObjectType,
            long id)
        {
            string requestUrl = string.Format("{0}/{1}/Validate", GetRecordBaseUrl(fullObjectType, useEntities: true), id);
            return APIRequestGet<EntityValidation>(apiKey, requestUrl)?.Object;
        }

        /// <summary>
        /// Gets the detail view for a record.
        /// </summary>
        /// <returns>The details.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="fullObjectType">Full object type.</param>
        /// <param name="id">Identifier.</param>
        /// <param name="withHeader">If true, only return the current record's header.</param>
        /// <param name="withDetailTab">If true, only return the current record's detail tab.</param>
        /// <param name="withRelatedTab">If true, only return the current record's related tab.</param>
        /// <param name="withActivityTab">If true, only return the current record's activity tab.</param>
        /// <param name="withMilestoneTab">If true, only return the current record's milestone tab.</param>
        public static Detail GetDetails(
            Guid apiKey,
            FullObjectType fullObjectType,
            long id,
            bool withHeader = false,
            bool withDetailTab = false,
            bool withRelatedTab = false,
            bool withActivityTab = false,
            bool withMilestoneTab = false)
        {
            string requestUrl = string.Format("{0}/{1}/Detail", GetRecordBaseUrl(fullObjectType, useEntities: true), id);
            var parameters = new List<string>();
            if (withHeader) { parameters.Add("header=true");  }
            if (withDetailTab) { parameters.Add("detail=true"); }
            if (withRelatedTab) { parameters.Add("related=true"); }
            if (withActivityTab) { parameters.Add("activity=true"); }
            if (withMilestoneTab) { parameters.Add("milestone=true"); }
            requestUrl = AppendParameters(requestUrl, parameters);

            return GetRecordInternal<Detail>(apiKey, requestUrl);
        }

        /// <summary>
        /// Gets the detail view for a ticket record.
        /// </summary>
        /// <returns>The details.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="fullObjectType">Full object type.</param>
        /// <param name="id">Identifier.</param>
        /// <param name="useTicketNumber">If true, we use the Ticket Number instead of the Ticket ID for query.</param>
        public static TicketDetail GetTicketDetails(
            Guid apiKey,
            FullObjectType fullObjectType,
            long id,
            bool useTicketNumber = false)
        {
            // The boolean is formatted as "True" or "False" in the query.
            string requestUrl = string.Format("{0}/{1}/TicketDetail?useTicketNumber={2}", GetRecordBaseUrl(fullObjectType, useEntities: true), id, useTicketNumber);

            return GetRecordInternal<TicketDetail>(apiKey, requestUrl);
        }

        /// <summary>
        /// Moves a recode to the Spam queue if that's the default queue for this record
        /// </summary>
        /// <param name="apiKey">The API key for the request</param>
        /// <param name="fullObjectType">The object type for the record request</param>
        /// <param name="id">The unique id of hte record</param>
        public static void MoveTicketToSpamQueue(Guid apiKey, FullObjectType fullObjectType, long id)
        {
            string requestUrl = string.Format("{0}/{1}/MoveToSpamQueue", GetRecordBaseUrl(fullObjectType, useEntities: true), id);

            // An empty string is the default for string, so this POST goes out with no body.
            APIRequest(apiKey, requestUrl, HttpMethod.Post, string.Empty);
        }

        /// <summary>
        /// Gets the additional ticket comments for a ticket that exceed the TicketsLimitFirstCommentBodyShort value. 
        /// Will return null if this value does not exceed that limit.
        /// </summary>
        /// <returns>The details.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="fullObjectType">Full object type.</param>
        /// <param name="id">Identifier.</param>
        public static IEnumerable<TicketCommentDetail> GetAdditionalTicketComments(
            Guid apiKey,
            FullObjectType fullObjectType,
            long id)
        {
            string requestUrl = string.Format("{0}/{1}/TicketComments", GetRecordBaseUrl(fullObjectType, useEntities: true), id);

            return GetRecordInternal<List<TicketCommentDetail>>(apiKey, requestUrl);
        }

        /// <summary>
        /// Gets the suggested Ticket Macros for this user based on the send and subject of the email.
        /// </summary>
        /// <returns>The results.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="parameters">The request parameters.</param>
        public static IEnumerable<SupportMacro> GetSuggestedMacros(
            Guid apiKey,
            APICollectionParameters parameters)
        {
            string requestUrl = AppendParameters(
                    GetRecordBaseUrl(new FullObjectType("Ticket"), useEntities: true) + "/SuggestedMacros",
                    parameters.ToValuesList());
            return APIRequest<IEnumerable<SupportMacro>>(apiKey, requestUrl, HttpMethod.Get)?.Object;
        }

        /// <summary>
        /// Search the set of available ticket macros using the specified query.
        /// </summary>
        /// <returns>The results.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="parameters">The request parameters.</param>
        public static IEnumerable<SupportMacro> GetSearchMacros(
            Guid apiKey,
            APICollectionParameters parameters)
        {
            string requestUrl = AppendParameters(
                    GetRecordBaseUrl(new FullObjectType("Ticket"), useEntities: true) + "/Macros/Search",
                    parameters.ToValuesList());
            return APIRequest<IEnumerable<SupportMacro>>(apiKey, requestUrl, HttpMethod.Get)?.Object;
        }

        /// <summary>
        /// Applys the macro to ticket.
        /// </summary>
        /// <param name="apiKey">API Key.</param>
        /// <param name="ticketId">Ticket identifier.</param>
        /// <param name="macroId">Macro identifier.</param>
        public static ApplyMacroResult ApplyMacroToTicket(
            Guid apiKey,
            long ticketId,
            long macroId)
        {
            string requestUrl = string.Format(
                "{0}/{1}/ApplyMacro/{2}",
                GetRecordBaseUrl(new FullObjectType("Ticket"), useEntities: true),
                ticketId,
                macroId);
            // An empty string is the default for string, so no body is sent on this POST.
            return APIRequest<string, ApplyMacroResult>(apiKey, requestUrl, HttpMethod.Post, string.Empty)?.Object;
        }

        /// <summary>
        /// Gets the macro fields.
        /// </summary>
        /// <returns>The macro fields.</returns>
        /// <param name="apiKey">API Key.</param>
        /// <param name="macroId">Macro identifier.</param>
        public static MacroFields GetMacroFields(
            Guid apiKey,
            long macroId)
        {
            string requestUrl = string.Format(
                "{0}/MacroFields/{1}",
                GetRecordBaseUrl(new FullObjectType("Ticket"), useEntities: true),
                macroId);
            return APIRequest<string, MacroFields>(apiKey, requestUrl, HttpMethod.Get, string.Empty)?.Object;
        }

        /// <summary>
        /// Creates the follow up ticket.
        /// </summary>
        /// <returns>The follow up ticket.</returns>
        /// <param name="apiKey">API Key.</param>
        /// <param name="ticketId">Ticket identifier.</param>
        public static TicketDetail CreateFollowUpTicket(
            Guid apiKey,
            long ticketId)
        {
            string requestUrl = string.Format(
                "{0}/{1}/CreateFollowUp",
                GetRecordBaseUrl(new FullObjectType("Ticket"), useEntities: true),
                ticketId);
            return APIRequest<string, TicketDetail>(apiKey, requestUrl, HttpMethod.Post, string.Empty)?.Object;
        }

        /// <summary>
        /// Saves a milestone.
        /// </summary>
        /// <returns>The milestone.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="milestone">Milestone.</param>
        /// <param name="httpMethod">The http method.</param>
        public static Milestone SaveMilestone(
            Guid apiKey,
            HttpMethod httpMethod,
            Milestone milestone)
        {
            string requestUrl = GetRecordBaseUrl<Milestone>();
            return APIRequest(apiKey, requestUrl, httpMethod, milestone).Object;
        }

        /// <summary>
        /// Runs the generate merge document function on the server.
        /// </summary>
        /// <returns>The FileAttachment.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="fullObjectType">FullObject type.</param>
        /// <param name="id">Identifier.</param>
        /// <param name="generateMergeDocument">The document to merge.</param>
        public static FileAttachment GenerateMergeDocument(
            Guid apiKey,
            FullObjectType fullObjectType,
            long id,
            GenerateMergeDocument generateMergeDocument)
        {
            string requestUrl = GetRecordUrlForId(GetRecordBaseUrl(fullObjectType, useEntities: true), id) + "/" + GetResource<GenerateMergeDocument>();
            return APIRequest<GenerateMergeDocument, FileAttachment>(
                apiKey,
                requestUrl,
                HttpMethod.Post,
                generateMergeDocument).Object;
        }

        /// <summary>
        /// Gets the edit view.
        /// </summary>
        /// <returns>The edit structure.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="fullObjectType">Full object type.</param>
        /// <param name="id">The unique id of the item to get the edit view for.</param>
        /// <param name="queryParameters">The query parameters.</param>
        /// <param name="isClone">The clone flag.</param>
        public static Edit GetEdit(
            Guid apiKey,
            FullObjectType fullObjectType,
            long id,
            Dictionary<string, string> queryParameters = null,
            bool isClone = false)
        {
            string requestUrl;
            if (id == 0)
            {
                // For a new record the id is dropped, and it is unused in the format string.
                requestUrl = string.Format("{0}/Edit", GetRecordBaseUrl(fullObjectType, useEntities: true), id);
            }
            else
            {
                requestUrl = string.Format(
                    "{0}/{1}/Edit",
                    GetRecordBaseUrl(fullObjectType, useEntities: true),
                    id);
                // Clone only applies to an existing record, because a new one has nothing to copy.
                if (isClone)
                {
                    requestUrl += "/Clone";
                }
            }
            if (queryParameters != null && queryParameters.Any())
            {
                // Values are escaped, but keys are inserted verbatim.
                var parameters = queryParameters.Select(x => x.Key + "=" + Uri.EscapeDataString(x.Value)).ToArray();
                requestUrl = requestUrl + "?" + string.Join("&", parameters);
            }

            return GetRecordInternal<Edit>(apiKey, requestUrl);
        }

        /// <summary>
        /// Gets the edit view for a convert to record type (e.g. Converting a Lead to a Contact).
        /// </summary>
        /// <returns>The edit structure.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="fullObjectType">Full object type.</param>
        /// <param name="id">The unique id of the item to get the edit view for.</param>
        /// <param name="convertToFullObjectType">Convert to full object type.</param>
        public static Edit GetEditConvertTo(
            Guid apiKey,
            FullObjectType fullObjectType,
            long id,
            FullObjectType convertToFullObjectType)
        {
            string requestUrl = string.Format(
                "{0}/{1}/Edit/Convert/{2}",
                GetRecordBaseUrl(fullObjectType, useEntities: true),
                id,
                convertToFullObjectType.ObjectName);

            return GetRecordInternal<Edit>(apiKey, requestUrl);
        }

        /// <summary>
        /// Saves the edit fields.
        /// </summary>
        /// <returns>The edit results.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="fullObjectType">Full object type.</param>
        /// <param name="method">HTTP method.</param>
        /// <param name="fields">The fields to save.</param>
        public static Detail SaveEdit(
            Guid apiKey,
            FullObjectType fullObjectType,
            HttpMethod method,
            List<EditField> fields)
        {
            string requestUrl = GetRecordBaseUrl(fullObjectType, useEntities: true) + "/Edit";
            // Edit saves are always sent as protobuf, whatever the caller's defaults.
            return APIRequest<List<EditField>, Detail>(apiKey, requestUrl, method, fields, new HTTPRequestParameters { UseProtocolBuffers = true })?.Object;
        }

        /// <summary>
        /// Gets the globally defined tags.
        /// </summary>
        /// <returns>The tags.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="fullObjectType">Full object type.</param>
        public static Tags GetTags(
            Guid apiKey,
            FullObjectType fullObjectType)
        {
            string requestUrl = GetRecordBaseUrl(fullObjectType, useEntities: true) + "/Tags";
            return GetRecordInternal<Tags>(
                apiKey,
                requestUrl,
                new HTTPRequestParameters {UseProtocolBuffers = true});
        }

        /// <summary>
        /// Gets the edit view for an object link.
        /// </summary>
        /// <returns>The link edit.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="parentRelatedObject">Parent related object.</param>
        /// <param name="childRelatedObject">Child related object.</param>
        /// <param name="linkId">The unique id of the link.</param>
        public static Edit GetLinkEdit(
            Guid apiKey,
            RelatedObject parentRelatedObject,
            RelatedObject childRelatedObject,
            long linkId)
        {
            string requestUrl = string
                .Format(
                    "{0}/{1}/Link/{2}/{3}",
                    GetRecordBaseUrl(
                        parentRelatedObject.ToFullObjectType(),
                        useEntities: true),
                    parentRelatedObject.ObjectId,
                    childRelatedObject.ObjectName,
                    linkId
                );
            return GetRecordInternal<Edit>(apiKey, requestUrl);
        }

        /// <summary>
        /// Saves an edit view for an object link.
        /// </summary>
        /// <returns>The link edit.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="parentRelatedObject">Parent related object.</param>
        /// <param name="childRelatedObject">Child related object.</param>
        /// <param name="linkId">The unique id of the link.</param>
        /// <param name="fields">The fields to save.</param>
        public static RelatedLink SaveLinkEdit(
            Guid apiKey,
            RelatedObject parentRelatedObject,
            RelatedObject childRelatedObject,
            long linkId,
            List<EditField> fields)
        {
            string requestUrl = string
                .Format(
                    "{0}/{1}/Link/{2}/{3}",
                    GetRecordBaseUrl(
                        parentRelatedObject.ToFullObjectType(),
                        useEntities: true),
                    parentRelatedObject.ObjectId,
                    childRelatedObject.ObjectName,
                    linkId
                );
            // Link id 0 means a new link, which is POSTed. An existing id is PUT.
            HttpMethod method = linkId == 0 ? HttpMethod.Post : HttpMethod.Put;
            return APIRequest<List<EditField>, RelatedLink>(apiKey, requestUrl, method, fields, new HTTPRequestParameters { UseProtocolBuffers = true })?.Object;
        }

        /// <summary>
        /// Deletes a link between two objects.
        /// </summary>
        /// <returns>True, if the link was deleted.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="parentFullObjectType">Parent full object type.</param>
        /// <param name="childFullObjectType">Child full object type.</param>
        /// <param name="linkId">The unique id of the link.</param>
        public static bool DeleteLink(
            Guid apiKey,
            FullObjectType parentFullObjectType,
            FullObjectType childFullObjectType,
            long linkId)
        {
            string requestUrl = string
                .Format(
                    "{0}/Link/{1}/{2}",
                    GetRecordBaseUrl(
                        parentFullObjectType,
                        useEntities: true),
                    childFullObjectType.ObjectName,
                    linkId);
            APIResponse<string> response = APIRequest<string>(apiKey, requestUrl, HttpMethod.Delete);
            // Only 202 Accepted counts as deleted. Other success codes return false.
            return response.StatusCode == HttpStatusCode.Accepted;
        }

        /// <summary>
        /// Marks a milestone complete or not.
        /// </summary>
        /// <returns>True, if the milestone's completed state was saved.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="milestoneId">Unique id for the milestone.</param>
        /// <param name="complete">True, for milestone feature will be set complete.</param>
        public static bool CompleteMilestone(
            Guid apiKey,
            long milestoneId,
            bool complete)
        {
            string requestUrl = GetBaseUrl("Milestones/" + milestoneId + "/Complete");

            APIResponse<string> response = APIRequest<EditField, string>(apiKey, requestUrl, HttpMethod.Put, new EditField { BOOLEAN_VALUE = complete });
            return response.StatusCode == HttpStatusCode.Accepted;
        }

        /// <summary>
        /// Deletes a milestone.
        /// </summary>
        /// <returns>True, if the milestone was deleted.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="milestoneId">Unique id for the milestone.</param>
        public static bool DeleteMilestone(
            Guid apiKey,
            long milestoneId)
        {
            string requestUrl = GetBaseUrl("Milestones/" + milestoneId);
            APIResponse<string> response = APIRequest<string>(apiKey, requestUrl, HttpMethod.Delete);
            return response.StatusCode == HttpStatusCode.Accepted;
        }

        /// <summary>
        /// Save bulk edit to server.
        /// </summary>
        /// <returns>True, if the bulkEdit successfully saved.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="fullObjectType">Full type of the Object.</param>
        /// <param name="ids">Set of IDs to perform edit on.</param>
        /// <param name="fields">The fields for the bulk edit.</param>
        public static bool SaveBulkEdit(
            Guid apiKey,
            FullObjectType fullObjectType,
            IEnumerable<long> ids,
            List<EditField> fields)
        {
            string requestUrl = GetBaseUrl("BulkActions/" + fullObjectType.ObjectName + "/BulkEdit");

            APIResponse<string> response = APIRequest<BulkObject, string>(apiKey, requestUrl, HttpMethod.Post, new BulkObject { IDS = ids.ToList(), FIELDS = fields });
            return response.StatusCode == HttpStatusCode.Accepted;
        }

        /// <summary>
        /// Saves the bulk add links.
        /// </summary>
        /// <returns>The bulk add links api return string.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="fullObjectType">Full object type.</param>
        /// <param name="ids">Array of IDs that we are saving the BulkAddLinks action to.</param>
        /// <param name="bulkEditFieldAddLink">Bulk edit field add link.</param>
        public static RequestResult SaveBulkAddLinks(
            Guid apiKey,
            FullObjectType fullObjectType,
            IEnumerable<long> ids,
            BulkEditFieldAddLink bulkEditFieldAddLink)
        {
            string requestUrl = GetBaseUrl("BulkActions/" + fullObjectType.ObjectName + "/BulkAddLinks");
            APIResponse<RequestResult> response = APIRequest<BulkObject, RequestResult>(apiKey, requestUrl, HttpMethod.Post, new BulkObject()
            {
                IDS = ids.ToList(),
                FIELDS =
                new List<EditField>
                {
                        new EditField
                        {
                            // The link description is nested as a JSON string inside a single
                            // field rather than sent as separate fields.
                            JSON_VALUE = JsonConvert.SerializeObject(bulkEditFieldAddLink)
                        }
                }
            });
            return response?.Object;
        }

        /// <summary>
        /// Saves the bulk apply macro.
        /// </summary>
        /// <returns>The bulk apply macro api return string.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="fullObjectType">Full object type.</param>
        /// <param name="ids">Array of IDs that we are saving the BulkApplyMacro action to.</param>
        /// <param name="editFields">Array of Edit Fields for the macro fields.</param>
        public static RequestResult SaveBulkApplyMacro(
            Guid apiKey,
            FullObjectType fullObjectType,
            IEnumerable<long> ids,
            IEnumerable<EditField> editFields)
        {
            string requestUrl = GetBaseUrl("BulkActions/" + fullObjectType.ObjectName + "/BulkApplyMacro");
            APIResponse<RequestResult> response = APIRequest<BulkObject, RequestResult>(apiKey, requestUrl, HttpMethod.Post, new BulkObject()
            {
                IDS = ids.ToList(),
                FIELDS = editFields.ToList()
            });
            return response?.Object;
        }

        /// <summary>
        /// Gets the bulk edit items.
        /// </summary>
        /// <returns>The bulk edit items.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="fullObjectType">Full type of the Object.</param>
        /// <param name="ids">Set of IDs to perform edit on.</param>
        public static BulkEdit GetBulkEdit(
            Guid apiKey,
            FullObjectType fullObjectType,
            IEnumerable<long> ids)
        {
            string requestUrl = GetBaseUrl("BulkActions/" + fullObjectType.ObjectName + "/BulkEdit/Edit");
            // The id list is serialised to a JSON array and sent as a string, so this request uses
            // JSON.
            APIResponse<BulkEdit> response = APIRequest<string, BulkEdit>(apiKey, requestUrl, HttpMethod.Post, JsonConvert.SerializeObject(ids));
            return response?.Object;
        }

        /// <summary>
        /// Gets the bulk apply macro items.
        /// </summary>
        /// <returns>The bulk apply macro items.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="fullObjectType">Full type of the Object.</param>
        public static BulkApplyMacro GetBulkApplyMacro(
            Guid apiKey,
            FullObjectType fullObjectType)
        {
            string requestUrl = GetBaseUrl("BulkActions/" + fullObjectType.ObjectName + "/BulkApplyMacro/Edit");

            APIResponse<BulkApplyMacro> response = APIRequest<string, BulkApplyMacro>(apiKey, requestUrl, HttpMethod.Get);
            return response?.Object;
        }

        /// <summary>
        /// Perform bulk delete.
        /// </summary>
        /// <returns>True, if the operation was successful.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="fullObjectType">Full type of the Object.</param>
        /// <param name="ids">Set of IDs to perform bulk delete on.</param>
        public static bool BulkDelete(
            Guid apiKey,
            FullObjectType fullObjectType,
            IEnumerable<long> ids)
        {
            string requestUrl = GetBaseUrl("BulkActions/" + fullObjectType.ObjectName + "/BulkDelete");

            APIResponse<string> response = APIRequest<BulkObject, string>(apiKey, requestUrl, HttpMethod.Post, new BulkObject { IDS = ids.ToList() });
            return response.StatusCode == HttpStatusCode.Accepted;
        }

        /// <summary>
        /// Perform bulk add notes.
        /// </summary>
        /// <returns>True, if the operation was successful.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="fullObjectType">Full type of the Object.</param>
        /// <param name="ids">Set of IDs to perform bulk add notes on.</param>
        /// <param name="editFields">List of edit fields.</param>
        public static bool SaveBulkAddNotes(
            Guid apiKey,
            FullObjectType fullObjectType,
            IEnumerable<long> ids,
            IEnumerable<EditField> editFields)
        {
            string requestUrl = GetBaseUrl("BulkActions/" + fullObjectType.ObjectName + "/BulkAddNotes");

            APIResponse<string> response = APIRequest<BulkObject, string>(apiKey, requestUrl, HttpMethod.Post, new BulkObject { IDS = ids.ToList(), FIELDS = editFields.ToList() });
            return response.StatusCode == HttpStatusCode.Accepted;
        }

        /// <summary>
        /// Perform bulk add tags.
        /// </summary>
        /// <returns>True, if the operation was successful.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="fullObjectType">Full type of the Object.</param>
        /// <param name="ids">Set of IDs to perform bulk add tags on.</param>
        /// <param name="tags">List of tags to be applied.</param>
        public static RequestResult SaveBulkAddTags(
            Guid apiKey,
            FullObjectType fullObjectType,
            IEnumerable<long> ids,
            IEnumerable<string> tags)
        {
            string requestUrl = GetBaseUrl("BulkActions/" + fullObjectType.ObjectName + "/BulkAddTags");

            return APIRequest<BulkObject, RequestResult>(
                apiKey,
                requestUrl,
                HttpMethod.Post,
                new BulkObject
                {
                    IDS = ids.ToList(),
                    FIELDS = new List<EditField>
                    {
                        new EditField
                        {
                            // The field id marks this as an add-tags bulk edit. A null tags value
                            // sends no list.
                            FIELD_ID = "BulkEditFieldId_AddTags",
                            STRING_VALUES = tags != null ? tags.ToList() : null,
                        }
                    }
                }).Object;
        }

        /// <summary>
        /// Performs a bulk change of the record owner
        /// </summary>
        /// <returns>True, if the operation was successful.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="fullObjectType">Full type of the Object.</param>
        /// <param name="ids">Collection of ids of the records to update.</param>
        /// <param name="ownerId">The new record owner.</param>
        public static bool BulkChangeRecordOwner(
            Guid apiKey,
            FullObjectType fullObjectType,
            IEnumerable<long> ids,
            long ownerId)
        {
            string requestUrl = GetBaseUrl("BulkActions/" + fullObjectType.ObjectName + "/BulkChangeRecordOwner");

            var response = APIRequest<BulkObject, string>(apiKey, requestUrl, HttpMethod.Post, new BulkObject
            {
                IDS = ids.ToList(),
                FIELDS = new List<EditField>
                {
                    ModifiedRenderItemsTracker.CreateLookupFieldEditField("OWNER_USER_ID", ownerId)
                }
            });
            return response.StatusCode == HttpStatusCode.Accepted;
        }

        /// <summary>
        /// Performs a bulk change of the responsible user.
        /// </summary>
        /// <returns>True, if the operation was successful.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="fullObjectType">Full type of the Object.</param>
        /// <param name="ids">Collection of ids of the records to update.</param>
        /// <param name="responsibleUserId">The new responsible user.</param>
        public static bool BulkChangeResponsibleUser(
            Guid apiKey,
            FullObjectType fullObjectType,
            IEnumerable<long> ids,
            long responsibleUserId)
        {
            string requestUrl = GetBaseUrl("BulkActions/" + fullObjectType.ObjectName + "/BulkChangeResponsibleUser");

            var response = APIRequest<BulkObject, string>(apiKey, requestUrl, HttpMethod.Post, new BulkObject
            {
                IDS = ids.ToList(),
                FIELDS = new List<EditField>
                {
                    ModifiedRenderItemsTracker.CreateLookupFieldEditField("RESPONSIBLE_USER_ID", responsibleUserId)
                }
            });
            return response.StatusCode == HttpStatusCode.Accepted;
        }

        /// <summary>
        /// Perform bulk accept case from queue for the ids passed to the method.
        /// </summary>
        /// <returns>True, if the operation was successful.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="fullObjectType">Full type of the Object.</param>
        /// <param name="ids">Ids of the records to accept.</param>
        public static RequestResult BulkAcceptQueue(
            Guid apiKey,
            FullObjectType fullObjectType,
            IEnumerable<long> ids)
        {
            string requestUrl = GetBaseUrl("BulkActions/" + fullObjectType.ObjectName + "/BulkAcceptQueue");
            return APIRequest<BulkObject, RequestResult>(apiKey, requestUrl, HttpMethod.Post, new BulkObject { IDS = ids.ToList() })?.Object;
        }

        /// <summary>
        /// Changes the record owner for a record.
        /// </summary>
        /// <returns>The detail results.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="relatedObject">Related object.</param>
        /// <param name="ownerId">Owner identifier.</param>
        public static Detail ChangeRecordOwner(
            Guid apiKey,
            RelatedObject relatedObject,
            long ownerId)
        {
            return SaveEdit(
                apiKey,
                relatedObject.ToFullObjectType(),
                HttpMethod.Put,
                new List<EditField>
                {
                    new EditField
                    {
                        // RECORD_ID carries the target record, because the Edit URL has no id in
                        // its path.
                        FIELD_ID = "RECORD_ID",
                        DECIMAL_VALUE = relatedObject.ObjectId,
                    },
                    new EditField
                    {
                        FIELD_ID = "OWNER_USER_ID",
                        STRING_VALUE = ownerId.ToString(),
                    },
                    new EditField
                    {
                        FIELD_ID = "CHANGE_ENTITY_OWNER",
                        BOOLEAN_VALUE = true,
                    }
                });
        }

        /// <summary>
        /// Restores the recycle bin items.
        /// </summary>
        /// <returns>The recycle bin items.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="restoreDelete">Restore delete.</param>
        public static RequestResult RestoreRecycleBinItems(
            Guid apiKey,
            RestoreDelete restoreDelete)
        {
            string requestUrl = GetBaseUrl("RecycleBin/Restore");
            return APIRequest<RestoreDelete, RequestResult>(
                apiKey,
                requestUrl,
                HttpMethod.Post,
                restoreDelete)?.Object;
        }

        /// <summary>
        /// Deletes the recycle bin items.
        /// </summary>
        /// <returns>The recycle bin items.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="restoreDelete">Deleting recycle bin items.</param>
        public static RequestResult DeleteRecycleBinItems(
            Guid apiKey,
            RestoreDelete restoreDelete)
        {
            string requestUrl = GetBaseUrl("RecycleBin/Delete");
            return APIRequest<RestoreDelete, RequestResult>(
                apiKey,
                requestUrl,
                HttpMethod.Post,
                restoreDelete)?.Object;
        }

        /// <summary>
        /// Executes the custom button action.
        /// </summary>
        /// <returns>The execute custom button action.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="fullObjectType">Full object type.</param>
        /// <param name="id">Identifier.</param>
        /// <param name="customButton">Custom button.</param>
        public static RequestResult ExecuteCustomButtonAction(
            Guid apiKey,
            FullObjectType fullObjectType,
            long id,
            CustomButton customButton)
        {
            string requestUrl = string.Format(
                "{0}/{1}/CustomButton",
                GetRecordBaseUrl(fullObjectType, useEntities: true),
                id);
            return APIRequest<CustomButton, RequestResult>(
                apiKey,
                requestUrl,
                HttpMethod.Post,
                customButton).Object;
        }

        /// <summary>
        /// Gets a child record list.
        /// </summary>
        /// <typeparam name="TRecord">The type of the record.</typeparam>
        /// <typeparam name="TChildRecord">The child record type to get.</typeparam>
        /// <param name="apiKey">API key.</param>
        /// <param name="recordId">The record unique id.</param>
        /// <param name="parameters">API request parameters.</param>
        /// <param name="responseHeaders">Response headers from the API response.</param>
        /// <param name="httpParameters">Http request parameters.</param>
        public static IList<TChildRecord> GetChildRecordList<TRecord, TChildRecord>(
            Guid apiKey,
            long recordId,
            APICollectionParameters parameters,
            APIResponseHeaders responseHeaders = null,
            HTTPRequestParameters httpParameters = null)
            where TChildRecord : class
        {
            string requestUrl = GetSubResource<TRecord, TChildRecord>(
                recordId,
                objectName: parameters?.ObjectName);
            requestUrl = GetRequestUrlWithParameters<TChildRecord>(
                requestUrl,
                parameters);
            return GetRecordListWithUrl<TChildRecord>(apiKey, requestUrl, responseHeaders, httpParameters);
        }

        /// <summary>
        /// Gets a child record list.
        /// </summary>
        /// <typeparam name="TRecord">The type of the record.</typeparam>
        /// <typeparam name="TChildRecord">The type of the child record.</typeparam>
        /// <param name="apiKey">API key.</param>
        /// <param name="recordId">The record unique id.</param>
        /// <param name="subResourceUrl">The request sub resource to use.</param>
        /// <param name="parameters">API request parameters.</param>
        /// <param name="responseHeaders">Response headers from the API response.</param>
        /// <param name="httpParameters">Http request parameters.</param>
        public static IList<TChildRecord> GetChildRecordList<TRecord,TChildRecord>(
            Guid apiKey,
            long recordId,
            string subResourceUrl,
            APICollectionParameters parameters,
            APIResponseHeaders responseHeaders = null,
            HTTPRequestParameters httpParameters = null)
            where TChildRecord : class
        {
            string requestUrl = GetSubResource<TRecord>(
                subResourceUrl,
                recordId,
                objectName: parameters?.ObjectName);
            requestUrl = GetRequestUrlWithParameters<TChildRecord>(
                requestUrl,
                parameters);
            return GetRecordListWithUrl<TChildRecord>(apiKey, requestUrl, responseHeaders, httpParameters);
        }

        /// <summary>
        /// Gets a child record list.
        /// </summary>
        /// <typeparam name="TChildRecord">The type of the child record.</typeparam>
        /// <param name="recordType">The record type.</param>
        /// <param name="apiKey">API key.</param>
        /// <param name="recordId">The record unique id.</param>
        /// <param name="subResourceUrl">The request sub resource to use.</param>
        /// <param name="parameters">API request parameters.</param>
        /// <param name="responseHeaders">Response headers from the API response.</param>
        /// <param name="httpParameters">Http request parameters.</param>
        public static  IList<TChildRecord> GetChildRecordList<TChildRecord>(
            Type recordType,
            Guid apiKey,
            long recordId,
            string subResourceUrl,
            APICollectionParameters parameters,
            APIResponseHeaders responseHeaders = null,
            HTTPRequestParameters httpParameters = null)
            where TChildRecord : class
        {
            string requestUrl = GetSubResource(
                recordType,
                subResourceUrl,
                recordId,
                objectName: parameters?.ObjectName);
            requestUrl = GetRequestUrlWithParameters<TChildRecord>(
                requestUrl,
                parameters);
            return GetRecordListWithUrl<TChildRecord>(apiKey, requestUrl, responseHeaders, httpParameters);
        }

        /// <summary>
        /// Gets a child record list.
        /// </summary>
        /// <typeparam name="TChildRecord">The type of the child record.</typeparam>
        /// <param name="fullObjectType">The object type for the parent object.</param>
        /// <param name="apiKey">API key.</param>
        /// <param name="recordId">The record unique id.</param>
        /// <param name="subResourceUrl">The request sub resource to use.</param>
        /// <param name="parameters">API request parameters.</param>
        /// <param name="responseHeaders">Response headers from the API response.</param>
        /// <param name="httpParameters">Http request parameters.</param>
        public static IList<TChildRecord> GetChildRecordList<TChildRecord>(
            FullObjectType fullObjectType,
            Guid apiKey,
            long recordId,
            string subResourceUrl,
            APICollectionParameters parameters,
            APIResponseHeaders responseHeaders = null,
            HTTPRequestParameters httpParameters = null)
            where TChildRecord : class
        {
            string requestUrl = GetSubResource(
                fullObjectType,
                subResourceUrl,
                recordId,
                objectName: parameters?.ObjectName);
            requestUrl = GetRequestUrlWithParameters<TChildRecord>(
                requestUrl,
                parameters);
            return GetRecordListWithUrl<TChildRecord>(apiKey, requestUrl, responseHeaders, httpParameters);
        }

        /// <summary>
        /// Gets statistics about the estimated time needed to perform an incremental update.
        /// </summary>
        /// <returns>The incremental update statistics.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="parameters">API parameters to specify what needs to be updated.</param>
        public static IncrementalUpdateStats GetIncrementalUpdateStats(
            Guid apiKey,
            APIParameters parameters)
        {
            string requestUrl = GetRecordBaseUrl<IncrementalUpdateStats>();
            requestUrl = AppendParameters(requestUrl, parameters.ToValuesList());
            var response = APIRequestGet<IncrementalUpdateStats>(apiKey, requestUrl);

            // When the call fails or returns no object, a default-constructed stats object is
            // returned instead of null.
            var stats = new IncrementalUpdateStats();
            if (response != null && response.StatusCode == HttpStatusCode.OK)
            {
                if (response.Object != null)
                {
                    stats = response.Object;

                    // API sends back the date as the result was generated,
                    // so we set the incremental update date to an estimated start value.
                    if (response.Date.HasValue)
                    {
                        // The response Date is the server's time when it produced the stats.
                        // Stepping it back by IncrementalStatsEstimatedTimeSeconds gives an
                        // estimated start of the update. For example, 12:00:10 becomes 12:00:00,
                        // and records changed during that window are fetched again next time
                        // rather than missed.
                        stats.Date = response.Date.Value.AddSeconds(-IncrementalStatsEstimatedTimeSeconds);
                    }
                }
            }
            return stats;
        }

        /// <summary>
        /// Add a file attachment.
        /// </summary>
        /// <returns>The file attachment that was added.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="parentType">The type of parent record object.</param>
        /// <param name="parentObjectName">The parent object name.</param>
        /// <param name="parentId">The unique id of the parent record.</param>
        /// <param name="data">The file attachment data.</param>
        /// <param name="attachmentName">The name of the file attachment.</param>
        /// <param name="contentType">The content type of the file attachment.</param>
        /// <param name="progressUpdate">The progress update delegate.</param>
        public static FileAttachment AddFileAttachment(
            Guid apiKey,
            Type parentType,
            string parentObjectName,
            long parentId,
            byte[] data,
            string attachmentName,
            string contentType,
            ProgressUpdateDelegate progressUpdate = null)
        {
            // This builds the registration URL for the parent record. The presigned link itself is
            // requested separately inside the overload that this calls.
            string requestUrl = string.Format("{0}/S3Url?objectName={1}&objectId={2}", GetBaseUrl("FileAttachments"), parentObjectName, parentId);
            return AddFileAttachment(
                apiKey,
                requestUrl,
                data,
                attachmentName,
                contentType,
                progressUpdate,
                UserAction.AttachFile);
        }

        /// <summary>
        /// Add a file attachment.
        /// </summary>
        /// <returns>The file attachment that was added.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="requestUrl">The request URL to use.</param>
        /// <param name="data">The file attachment data.</param>
        /// <param name="attachmentName">The name of the file attachment.</param>
        /// <param name="contentType">The content type of the file attachment.</param>
        /// <param name="progressUpdate">The progress update delegate.</param>
        /// <param name="userAction">post user action</param>
        public static FileAttachment AddFileAttachment(
            Guid apiKey,
            string requestUrl,
            byte[] data,
            string attachmentName,
            string contentType,
            ProgressUpdateDelegate progressUpdate = null,
            UserAction? userAction = null)
        {
            // The name and extension are split from attachmentName and sent unescaped in the
            // query, so names containing "&" or "#" would change the URL. Only contentType is
            // URL-encoded.
            string extension = Path.GetExtension(attachmentName).TrimStart('.');
            string name = Path.GetFileNameWithoutExtension(attachmentName);

            string getS3AttachmentUrl = GetBaseUrl("FileAttachments") + "/S3Url?fileName=" + name + "&fileExtension=" + extension + "&contentType=" + WebUtility.UrlEncode(contentType);
            // This is step one of a three-step upload: get a presigned link, PUT the bytes to
            // storage, then register the attachment with the API. The S3Url call is forced to
            // JSON.
            var s3Attachment = APIRequestGet<S3Url>(apiKey, getS3AttachmentUrl, new HTTPRequestParameters { UseProtocolBuffers = false })?.Object;
            var content = new ByteArrayContent(data);
            content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
            // The bytes go straight to the presigned storage link through the shared client, not
            // through the API handler, so API auth headers and retries do not apply. A null
            // s3Attachment throws here.
            var httpResult = AlrivanServices.HttpClient.PutAsync(s3Attachment.PRESIGNED_URL, content).ConfigureAwait(false).GetAwaiter().GetResult();
            // A failed storage upload throws here, before the API learns of the attachment, so no
            // record points at a missing object.
            httpResult.EnsureSuccessStatusCode();

            FileAttachment attach = null;
            // Registration sends the S3Url returned in step one together with the byte length, for
            // example FILE_SIZE 20480 for a 20 KB file.
            var response = APIRequest(apiKey, requestUrl, HttpMethod.Post, new FileAttachment { FILE_NAME = attachmentName, S3_URL = s3Attachment, CONTENT_TYPE = contentType, FILE_SIZE = data.Length });
            if (response != null)
            {
                // Both 201 and 200 are accepted as success, and the analytics action is posted
                // even if the body was empty.
                if (response.StatusCode == HttpStatusCode.Created || response.StatusCode == HttpStatusCode.OK)
                {
                    if (response.Object != null)
                    {
                        attach = response.Object;
                    }

                    if (userAction != null)
                    {
                        AlrivanServices.UserAnalytics.PostAction((UserAction)userAction);
                    }
                }
            }
            return attach;
        }

        /// <summary>
        /// Deletes a file attachment record.
        /// </summary>
        /// <typeparam name="TAttachment">Type of the attachment to delete.</typeparam>
        /// <returns>True, if the attachment record was deleted.</returns>
        /// <param name="apiKey">API Key to use.</param>
        /// <param name="id">Unique id of the attachment record.</param>
        public static bool DeleteFileAttachment<TAttachment>(Guid apiKey, long id) where TAttachment : IAttachment
        {
            // Deleting something that is already gone counts as success.
            try
            {
                bool success = DeleteRecord<TAttachment>(apiKey, id);
                if (success)
                {
                    // The analytics action depends on the concrete attachment type. Other
                    // IAttachment types are deleted without posting an action.
                    if (typeof(TAttachment) == typeof(FileAttachment))
                    {
                        AlrivanServices.UserAnalytics.PostAction(UserAction.DeleteFileAttachment);
                    }
                    else if (typeof(TAttachment) == typeof(CloudFileAttachment))
                    {
                        AlrivanServices.UserAnalytics.PostAction(UserAction.DeleteCloudFileAttachment);
                    }
                    else if (typeof(TAttachment) == typeof(GoogleDriveFileAttachment))
                    {
                        AlrivanServices.UserAnalytics.PostAction(UserAction.DeleteGoogleDriveAttachment);
                    }
                }
                return success;
            }
            catch (RecordNotFoundException)
            {
                // This is a delete - The object being requested is already gone.
                return true;
            }
        }

        /// <summary>
        /// Gets a link query search result for a global search.
        /// </summary>
        /// <returns>The search links.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="fullObjectType">Full object type.</param>
        /// <param name="query">The search query.</param>
        public static List<ListHeader> GetSearchLinks(
            Guid apiKey,
            FullObjectType fullObjectType,
            string query)
        {
            string requestUrl = GetBaseUrl("links/" + fullObjectType.ObjectName + "/search?query=" + WebUtility.UrlEncode(query));
            // A null body means GET with no content. Protobuf is requested for the reply.
            return APIRequest<List<ListHeader>>(apiKey, requestUrl, HttpMethod.Get, null, new HTTPRequestParameters { UseProtocolBuffers = true })?.Object;
        }

        /// <summary>
        /// Gets a list of app metadata.  This contains all the item detail definitions
        /// and edit view definitions for all objects the user has permissions to see.
        /// Also included in the app metadata list is the filter view information.
        /// </summary>
        /// <returns>The dashboard home views item groups.</returns>
        /// <param name="apiKey">API key.</param>
        public static List<AppMetadata> GetAppMetadataList(Guid apiKey)
        {
            string requestUrl = GetBaseUrl("menu/appmetadata");
            return APIRequest<List<AppMetadata>>(apiKey, requestUrl, HttpMethod.Get, null, new HTTPRequestParameters { UseProtocolBuffers = true })?.Object;
        }

        /// <summary>
        /// Gets the global searchable navigation menu items.
        /// </summary>
        /// <returns>The global searchable navigation menu items.</returns>
        /// <param name="apiKey">API key.</param>
        public static List<NavigationMenuItem> GetGlobalSearchableNavigationMenuItems(Guid apiKey)
        {
            string requestUrl = GetBaseUrl("menu/search");
            return APIRequest<List<NavigationMenuItem>>(apiKey, requestUrl, HttpMethod.Get, null, new HTTPRequestParameters { UseProtocolBuffers = true })?.Object;
        }

        /// <summary>
        /// Gets the calendar items within the specified utc date time range that are for
        /// the user specified in the API key.
        /// </summary>
        /// <returns>The calendar items.</returns>
        /// <param name="apiKey">API key to use.</param>
        /// <param name="startDateUtc">Start date in UTC date time.</param>
        /// <param name="endDateUtc">End date in UTC date time.</param>
        /// <param name="utcOffset">UTC offset used to determine when we want to show events in calendar.</param>
        /// <param name="includeTasks">If set to <c>true</c>, we will include tasks in result.</param>
        /// <param name="includeMilestones">If set to <c>true</c>, we will include milestone in result.</param>
        /// <param name="userIds">Optional list of user id filters.</param>
        public static CalendarItems GetCalendarItems(
            Guid apiKey,
            DateTime startDateUtc,
            DateTime endDateUtc,
            long utcOffset,
            bool includeTasks,
            bool includeMilestones,
            List<int> userIds = null)
        {
            string requestUrl = GetBaseUrl("calendars");

            // Add required parameters.
            List<string> parameters = new List<string>()
            {
                "start_date_utc=" + startDateUtc.ToString(System.Globalization.CultureInfo.InvariantCulture),
                "end_date_utc=" + endDateUtc.ToString(System.Globalization.CultureInfo.InvariantCulture),
                string.Format("utc_offset={0}", utcOffset),
                string.Format("include_tasks={0}", includeTasks),
                string.Format("include_milestones={0}", includeMilestones)
            };

            // Add user_ids parameter
            if (userIds != null && userIds.Any())
            {
                // Ids are sent as one comma-separated value, for example "user_ids=3,7".
                parameters.Add("user_ids=" + string.Join(",", userIds));
            }

            // Calendar URLs are built here without AppendParameters, because the required
            // parameters are never empty.
            requestUrl = requestUrl + "?" + string.Join("&", parameters);
            return APIRequest<CalendarItems>(apiKey, requestUrl, HttpMethod.Get)?.Object;
        }

        /// <summary>
        /// Gets events happening in the calendar the user has rights to.
        /// </summary>
        /// <returns>The calendar statistics.</returns>
        /// <param name="apiKey">API key to use.</param>
        /// <param name="startDateUtc">Start date in UTC date time.</param>
        /// <param name="endDateUtc">End date in UTC date time.</param>
        /// <param name="utcOffset">UTC offset used to determine when we want to show events in calendar.</param>
        public static List<CalendarStatistics> GetCalendarStatistics(
            Guid apiKey,
            DateTime startDateUtc,
            DateTime endDateUtc,
            long utcOffset)
        {
            string requestUrl = GetBaseUrl("calendars/statistics");

            // Add required parameters.
            List<string> parameters = new List<string>()
            {
                "start_date_utc=" + startDateUtc.ToString(System.Globalization.CultureInfo.InvariantCulture),
                "end_date_utc=" + endDateUtc.ToString(System.Globalization.CultureInfo.InvariantCulture),
                string.Format("utc_offset={0}", utcOffset)
            };

            requestUrl = requestUrl + "?" + string.Join("&", parameters);
            return APIRequest<List<CalendarStatistics>>(apiKey, requestUrl, HttpMethod.Get)?.Object;
        }

        /// <summary>
        /// Gets calendar items for a search controller.
        /// </summary>
        /// <param name="apiKey">API key to use.</param>
        /// <param name="parameters">Request parameters.</param>
        public static CalendarItems GetCalendarSearch(
            Guid apiKey,
            APICollectionParameters parameters)
        {
            string requestUrl = AppendParameters(
                    GetBaseUrl("calendars/search"),
                    parameters.ToValuesList());

            return APIRequest<CalendarItems>(apiKey, requestUrl, HttpMethod.Get)?.Object;
        }

        /// <summary>
        /// Gets a list of available filter views the user has rights to view specified in the API key.
        /// </summary>
        /// <returns>The dashboard home views.</returns>
        /// <param name="apiKey">API key.</param>
        public static List<FilterViewGroup> GetDashboardHomeViews(Guid apiKey)
        {
            string requestUrl = GetBaseUrl("dashboards/homeviews");
            return APIRequest<List<FilterViewGroup>>(apiKey, requestUrl, HttpMethod.Get).Object;
        }

        /// <summary>
        /// Gets the email compose structure.
        /// </summary>
        /// <returns>The email compose structure.</returns>
        /// <param name="apiKey">API key to use.</param>
        public static EmailCompose GetEmailCompose(Guid apiKey)
        {
            string requestUrl = GetBaseUrl("messages/compose");
            return APIRequest<EmailCompose>(apiKey, requestUrl, HttpMethod.Get).Object;
        }

        /// <summary>
        /// Gets the email preview for the given compose.
        /// </summary>
        /// <returns>The email compose preview.</returns>
        /// <param name="apiKey">API key to use.</param>
        /// <param name="emailCompose">Email Compose structure to get preview from.</param>
        public static List<EmailPreviewMessage> SaveEmailCompose(
            Guid apiKey,
            EmailCompose emailCompose)
        {
            string requestUrl = GetBaseUrl("messages/compose");
            return APIRequest<EmailCompose, List<EmailPreviewMessage>>(apiKey, requestUrl, HttpMethod.Put, emailCompose).Object;
        }

        /// <summary>
        /// Save a preview message in session.
        /// </summary>
        /// <returns><c>bool</c>, True if save was successful.</returns>
        /// <param name="apiKey">API key to use.</param>
        /// <param name="sessionId">Session identifier.</param>
        /// <param name="messageIndex">Message index.</param>
        /// <param name="emailPreviewMessage">Email preview message.</param>
        public static bool SaveEmailPreviewMessage(
            Guid apiKey,
            string sessionId,
            int messageIndex,
            EmailPreviewMessage emailPreviewMessage)
        {
            // sessionId is inserted unescaped.
            string requestUrl = GetBaseUrl($"messages/preview?sessionId={sessionId}&index={messageIndex}");

            return APIRequest(apiKey, requestUrl, HttpMethod.Put, emailPreviewMessage).StatusCode == HttpStatusCode.OK;
        }

        /// <summary>
        /// Gets a template for email composition from the API.
        /// </summary>
        /// <param name="apiKey">API key to use.</param>
        /// <param name="templateId">Unique identifier of the email template.</param>
        public static EmailTemplate GetEmailTemplate(Guid apiKey, long templateId)
        {
            string requestUrl = GetBaseUrl($"messages/emailtemplate?id={templateId}");
            return APIRequest<EmailTemplate>(apiKey, requestUrl, HttpMethod.Get).Object;
        }

        /// <summary>
        /// Get a list of email recipients based on search query.
        /// </summary>
        /// <returns>Collection of email recipients.</returns>
        /// <param name="apiKey">API key to use.</param>
        /// <param name="query">Search query.</param>
        /// <param name="objectName">Optional object name filter.</param>
        /// <param name="top">Optional limit of search result.</param>
        public static List<EmailRecipient> GetEmailRecipientsSearch(
            Guid apiKey,
            string query,
            string objectName = null,
            int? top = null)
        {
            string requestUrl = GetBaseUrl("messages/recipients/search");

            var parameters = new List<string> { $"query={query}" };

            if (!string.IsNullOrWhiteSpace(objectName))
            {
                parameters.Add($"objectName={objectName}");
            }
            if (top.HasValue)
            {
                parameters.Add($"top={top}");
            }

            requestUrl = $"{requestUrl}?{string.Join("&", parameters)}";
            return APIRequest<List<EmailRecipient>>(apiKey, requestUrl, HttpMethod.Get).Object;
        }

        /// <summary>
        /// Save email compose and schedule email for sending.
        /// </summary>
        /// <returns><c>bool</c> True, if both processes were successful.</returns>
        /// <param name="apiKey">API key to use.</param>
        /// <param name="sessionId">Compose session id.</param>
        /// <param name="emailSchedule">Email Schedule.</param>
        public static bool SaveAndScheduleEmail(
            Guid apiKey,
            string sessionId,
            EmailSchedule emailSchedule)
        {
            string requestUrl = GetBaseUrl($"messages/schedulesend?sessionId={sessionId}");
            return APIRequest(apiKey, requestUrl, HttpMethod.Put, emailSchedule).StatusCode == HttpStatusCode.OK;
        }

        /// <summary>
        /// Uploads the email file attachment.
        /// </summary>
        /// <returns>S3 URL key of the uploaded image.</returns>
        /// <param name="apiKey">API Key.</param>
        /// <param name="fileName">File name.</param>
        /// <param name="contentType">Content type.</param>
        /// <param name="fileBytes">File bytes.</param>
        public static string UploadEmailFileAttachment(Guid apiKey, string fileName, string contentType, byte[] fileBytes)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }
            if (contentType == null)
            {
                throw new ArgumentNullException(nameof(contentType));
            }
            if (fileBytes == null)
            {
                throw new ArgumentNullException(nameof(fileBytes));
            }

            string fileExtension = Path.GetExtension(fileName).TrimStart('.');

            // The base name is the text before the first dot, so "report.v2.pdf" gives name
            // "report" and extension "pdf".
            var s3Url = GetEmailFileAttachmentS3Url(apiKey, Path.GetFileName(fileName).Split('.')[0], fileExtension, contentType);

            var content = new ByteArrayContent(fileBytes);
            content.Headers.ContentType = new MediaTypeHeaderValue(contentType);

            // This uses the same presigned PUT pattern as AddFileAttachment. Only the storage key
            // is returned, and the caller must refer to the upload by it. A failed PUT throws.
            var httpResult = AlrivanServices.HttpClient.PutAsync(s3Url.PRESIGNED_URL, content).ConfigureAwait(false).GetAwaiter().GetResult();
            httpResult.EnsureSuccessStatusCode();

            return s3Url.KEY;
        }

        private static S3Url GetEmailFileAttachmentS3Url(
            Guid apiKey,
            string fileName,
            string fileExtension,
            string contentType)
        {
            string requestUrl = GetBaseUrl("messages") + "/S3Url?fileName=" + fileName + "&fileExtension=" + fileExtension + "&contentType=" + WebUtility.UrlEncode(contentType);
            return APIRequestGet<S3Url>(apiKey, requestUrl, new HTTPRequestParameters { UseProtocolBuffers = false })?.Object;
        }

        /// <summary>
        /// Uploads the ticket comments file attachments.
        /// </summary>
        /// <returns>The FileAttachment objects once they are uploaded.</returns>
        /// <param name="apikey">API Key.</param>
        /// <param name="tempFileAttachments">Temporary file attachment list.</param>
        public static List<FileAttachment> UploadTicketCommentsFileAttachments(
            Guid apikey,
            List<TempFileAttachment> tempFileAttachments)
        {
            List<FileAttachment> fileAttachments = new List<FileAttachment>();
            // Uploads run one at a time, and the first failure throws. Any files already uploaded
            // stay in storage, and nothing from the list is returned.
            foreach (TempFileAttachment attachment in tempFileAttachments)
            {
                FileAttachment fileAttachment = UploadTicketCommentFileAttachment(
                    apikey,
                    attachment.FileName,
                    attachment.ContentType,
                    attachment.FileBytes,
                    attachment.IsInlineImage);

                // The storage key and link are written back onto the temp attachment so the caller
                // can map it to the uploaded copy.
                attachment.UploadedUrlKey = fileAttachment.S3_URL.KEY;
                attachment.UploadedUrl = fileAttachment.S3_URL.PRESIGNED_URL;
                fileAttachment.LocalFileGuid = attachment.LocalFileGuid; // Set the local file GUID, so the temp file attachment can be matched to the added item
                fileAttachments.Add(fileAttachment);
            }

            return fileAttachments;
        }

        private static FileAttachment UploadTicketCommentFileAttachment(
            Guid apiKey,
            string fileName,
            string contentType,
            byte[] fileBytes,
            bool useFroala)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }
            if (contentType == null)
            {
                throw new ArgumentNullException(nameof(contentType));
            }
            if (fileBytes == null)
            {
                throw new ArgumentNullException(nameof(fileBytes));
            }

            string fileExtension = Path.GetExtension(fileName).TrimStart('.');

            // The same first-dot naming as the email upload applies. useFroala comes from
            // IsInlineImage, so inline images ask the server for a different kind of link.
            var s3Url = GetTicketCommentFileAttachmentS3Url(apiKey, Path.GetFileName(fileName).Split('.')[0], fileExtension, contentType, useFroala);

            var content = new ByteArrayContent(fileBytes);
            content.Headers.ContentType = new MediaTypeHeaderValue(contentType);

            var httpResult = AlrivanServices.HttpClient.PutAsync(s3Url.PRESIGNED_URL, content).ConfigureAwait(false).GetAwaiter().GetResult();
            httpResult.EnsureSuccessStatusCode();

            // Nothing is registered with the API here. The returned FileAttachment only carries
            // the name, link and type for the caller to attach to the comment later.
            return new FileAttachment
            {
                FILE_NAME = fileName,
                S3_URL = s3Url,
                CONTENT_TYPE = contentType,
            };
        }

        /// <summary>
        /// Converts a Ticket Comment into an Internal or Email Note on the parent Ticket.
        /// </summary>
        /// <returns><c>bool</c> True, if both processes were successful.</returns>
        /// <param name="apiKey">API key to use.</param>
        /// <param name="ticketCommentId">Ticket identifier.</param>
        public static bool ConvertTicketCommentToInternalNote(
            Guid apiKey,
            long ticketCommentId)
        {
            string requestUrl = $"{GetBaseUrl("Entities/TicketComments")}/{ticketCommentId}/ConvertToInternalNote";
            // Only 202 Accepted counts as success.
            return APIRequest(apiKey, requestUrl,  HttpMethod.Post, string.Empty).StatusCode == HttpStatusCode.Accepted;
        }

        /// <summary>
        /// Deletes a NoteLink for a Ticket, effectively removing it from the Ticket UI.
        /// </summary>
        /// <returns><c>bool</c> True, if both processes were successful.</returns>
        /// <param name="apiKey">API key to use.</param>
        /// <param name="ticketCommentId">Ticket comment identifer.</param>
        public static bool DeleteTicketComment(
            Guid apiKey,
            long ticketCommentId)
        {
            string requestUrl = $"{GetBaseUrl("Entities/TicketComments")}/{ticketCommentId}";
            return APIRequest<string>(apiKey, requestUrl, HttpMethod.Delete).StatusCode == HttpStatusCode.Accepted;
        }

        private static S3Url GetTicketCommentFileAttachmentS3Url(
            Guid apiKey,
            string fileName,
            string fileExtension,
            string contentType,
            bool useFroala = false)
        {
            string requestUrl = $"{GetBaseUrl("Entities/TicketComments")}/S3Url?fileName={fileName}&fileExtension={fileExtension}&contentType={WebUtility.UrlEncode(contentType)}&useFroala={useFroala}";
            return APIRequestGet<S3Url>(apiKey, requestUrl, new HTTPRequestParameters { UseProtocolBuffers = false })?.Object;
        }

        /// <summary>
        /// Uploads a business card image for parsing.
        /// </summary>
        /// <returns>The business card edit.</returns>
        /// <param name="bizCardParameters">Biz card parameters.</param>
        /// <param name="fileBytes">File bytes.</param>
        /// <param name="progressUpdate">Progress update delegate.</param>
        public static Edit UploadBusinessCard(
            BizCardParameters bizCardParameters,
            byte[] fileBytes,
            ProgressUpdateDelegate progressUpdate = null)
        {
            if (fileBytes == null)
            {
                throw new ArgumentNullException(nameof(fileBytes));
            }
            if (bizCardParameters == null)
            {
                throw new ArgumentNullException(nameof(bizCardParameters));
            }
            if (bizCardParameters.FileName == null)
            {
                throw new ArgumentNullException("bizCardParameters.FileName");
            }

            string requestUrl = GetBaseUrl("BusinessCards/Edit");
            string extension = Path.GetExtension(bizCardParameters.FileName).TrimStart('.');

            // The image may be shrunk before upload, and FileSize below reports the adjusted
            // length, not the original.
            var adjustedFileBytes = ImageManipulator.AdjustFileBytesForMaxSize(fileBytes);

            var s3Bucket = GetBusinessCardScannerS3Bucket(bizCardParameters.ApiKey, extension, bizCardParameters.ContentType);

            var content = new ByteArrayContent(adjustedFileBytes);
            content.Headers.ContentType = new MediaTypeHeaderValue(bizCardParameters.ContentType);

            var httpResult = AlrivanServices.HttpClient.PutAsync(s3Bucket.PRESIGNED_URL, content).ConfigureAwait(false).GetAwaiter().GetResult();
            httpResult.EnsureSuccessStatusCode();

            var businessCard = new BusinessCard
            {
                ContentType = bizCardParameters.ContentType,
                FileSize = adjustedFileBytes.Length,
                S3Url = s3Bucket,
                ObjectName = bizCardParameters.ObjectType.ToString()
            };
            // The card is serialised by hand and sent as a string, so it travels as JSON instead
            // of protobuf.
            var response = APIRequest<string, Edit>(
                bizCardParameters.ApiKey,
                requestUrl,
                HttpMethod.Post,
                JsonConvert.SerializeObject(businessCard));

            // Only 201 Created yields the parsed edit. Any other status returns null.
            return response?.StatusCode == HttpStatusCode.Created ? response.Object : null;
        }

        /// <summary>
        /// Post a security log to the API.
        /// </summary>
        /// <param name="apiKey">API Key.</param>
        /// <param name="securityLog">Security log.</param>
        public static void PostSecurityLog(
            Guid apiKey,
            SecurityLog securityLog)
        {
            // Security logging must never break the caller, so every failure is only reported as a
            // warning.
            try
            {
                var requestUrl = GetBaseUrl("accounts/securitylog");
                APIRequest<SecurityLog, string>(apiKey, requestUrl, HttpMethod.Post, securityLog);
            }
            catch (Exception ex)
            {
                CrashReporter.ReportWarning(ex);
            }
        }

        /// <summary>
        /// Gets a system audit log detail entry from API.
        /// </summary>
        /// <returns>The system audit log.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="auditLogId">Audit log id.</param>
        public static SystemAuditLogDetail GetSystemAuditLog(Guid apiKey, long auditLogId)
        {
            string requestUrl = GetBaseUrl($"entities/systemauditlog?id={auditLogId}");
            return APIRequest<SystemAuditLogDetail>(apiKey, requestUrl, HttpMethod.Get).Object;
        }
        #endregion

        /// <summary>
        /// Gets the compact list of object records.
        /// </summary>
        /// <returns>the list of view items.</returns>
        /// <param name="apiKey">API key to use.</param>
        /// <param name="fullObjectType">Full object type.</param>
        /// <param name="utcOffset">UTC offset to determine formatting of date times.</param>
        /// <param name="collectionParameters">Parameters for list request.</param>
        public static List<ListHeaderGroup> GetCompactList(
            Guid apiKey,
            FullObjectType fullObjectType,
            long utcOffset,
            APICollectionParameters collectionParameters)
        {
            string requestUrl = GetRecordBaseUrl(fullObjectType, useEntities: true) + "/Compact";
            List<string> parameters = collectionParameters.ToValuesList();
            // utc_offset is appended after the caller's parameters; AppendParameters adds nothing
            // else for this URL.
            parameters.Add(string.Format("utc_offset={0}", utcOffset));
            requestUrl = AppendParameters(requestUrl, parameters);
            return APIRequestGet<List<ListHeaderGroup>>(
                apiKey, 
                requestUrl)?.Object;
        }

        /// <summary>
        /// Gets the load all list of object records.
        /// </summary>
        /// <returns>The view result.</returns>
        /// <param name="apiKey">The API Key to use.</param>
        /// <param name="fullObjectType">The type of object being gotten.</param>
        /// <param name="utcOffset">UTC offset to determine formatting of date times.</param>
        /// <param name="collectionParameters">Request paramters object.</param>
        /// <param name="responseHeaders">API response header.</param>
        /// <param name="httpParameters">Http request parameters.</param>
        public static List<ListHeader> GetLoadAllList(
            Guid apiKey,
            FullObjectType fullObjectType,
            long utcOffset,
            APICollectionParameters collectionParameters,
            APIResponseHeaders responseHeaders,
            HTTPRequestParameters httpParameters)
        {
            string requestUrl = GetRecordBaseUrl(fullObjectType, useEntities: true) + "/List";
            List<string> parameters = collectionParameters.ToValuesList();
            parameters.Add(string.Format("utc_offset={0}", utcOffset));
            requestUrl = AppendParameters(requestUrl, parameters);
            var response = APIRequestGet<List<ListHeader>>(
                apiKey,
                requestUrl,
                httpParameters);
            if (responseHeaders != null && response != null)
            {
                responseHeaders.TotalCount = response.TotalCount;
                responseHeaders.Date = response.Date;
                responseHeaders.IsFullResync = response.IsFullResync;
            }
            return response?.Object;
        }

        /// <summary>
        /// Convert Lead record to other object(s).
        /// </summary>
        /// <returns>The result for the conversion.</returns>
        /// <param name="id">The unique identifier for the Lead to convert.</param>
        /// <param name="conversionData">The values for the conversion.</param>
        public static LeadConversionResult ConvertLead(long id, LeadConversion conversionData)
        {
            return ExecuteForRecord<Lead, LeadConversion, LeadConversionResult>(UserSettings.ApiKey, id, conversionData);
        }

        /// <summary>
        /// Convert Opportunity record to another object (Sales Order only supported).
        /// </summary>
        /// <returns>The result for the conversion.</returns>
        /// <param name="id">The unique identifier for the Opportunity to convert.</param>
        /// <param name="conversionData">The values for the conversion.</param>
        public static OpportunityConversionResult ConvertOpportunity(long id, OpportunityConversion conversionData)
        {
            return ExecuteForRecord<Opportunity, OpportunityConversion, OpportunityConversionResult>(UserSettings.ApiKey, id, conversionData);
        }

        /// <summary>
        /// Gets the record specified by record ID.
        /// </summary>
        /// <returns>The record.</returns>
        /// <param name="apiKey">The API key to use.</param>
        /// <param name="useProtocolBuffers">If true, we want to use protocol buffers for serialization.</param>
        /// <param name="parameters">The http request parameters to use.</param>
        /// <typeparam name="T">The type of the record.</typeparam>
        public static T GetRecord<T>(
            Guid apiKey,
            bool useProtocolBuffers = true,
            HTTPRequestParameters parameters = null) where T : class
        {
            string resource = GetResource<T>();
            T record = default(T);
            string requestUrl = GetBaseUrl(resource);
            APIResponse response;
            // When useProtocolBuffers is false, the response is fetched as a string, and the type
            // test below is always false for it, so the JSON branch is taken.
            if (useProtocolBuffers)
            {
                response = APIRequestGet<T>(apiKey, requestUrl);
            }
            else
            {
                response = APIRequestGet<string>(apiKey, requestUrl);
            }
            // Only OK is treated as success. Any other status returns null for T.
            if (response != null && response.StatusCode == HttpStatusCode.OK)
            {
                // A typed response with a null Object falls back to parsing Data as JSON.
                if (response is APIResponse<T> && ((APIResponse<T>)response).Object != null)
                {
                    record = ((APIResponse<T>)response).Object;
                }
                else
                {
                    record = Serializer.JsonToRecord<T>(response.Data);
                }
            }

            return record;
        }

        /// <summary>
        /// Applies an activity set to a given record.
        /// </summary>
        /// <returns>The details of the activity/event set that was just applied.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="fullObjectType">Full object type.</param>
        /// <param name="id">Id of the record.</param>
        /// <param name="activitySetAssignment">The activity set assignment structure.</param>
        public static ActivityTabInfo ActivitySetApply(
            Guid apiKey,
            FullObjectType fullObjectType,
            long id,
            ActivitySetAssignment activitySetAssignment)
        {
            string requestUrl = GetRecordUrlForId(GetRecordBaseUrl(fullObjectType, useEntities: true), id) + "/" + GetResource<ActivitySetAssignment>();
            return APIRequest<ActivitySetAssignment, ActivityTabInfo>(
                apiKey,
                requestUrl,
                HttpMethod.Post,
                activitySetAssignment)?.Object;
        }

        /// <summary>
        /// Changes the state of an opportunity.
        /// </summary>
        /// <returns>The opportunity detail record for the opportunity.</returns>
        /// <param name="apiKey">API key.</param>
        /// <param name="opportunityState">Opportunity state associated with the state change.</param>
        public static Detail ChangeOpportunityState(Guid apiKey, OpportunityState opportunityState)
        {
            string requestUrl = GetRecordBaseUrl(new FullObjectType(ObjectType.Opportunity), true) + "/" + GetResource<OpportunityState>();
            return APIRequest<OpportunityState, Detail>(
                apiKey,
                requestUrl,
                HttpMethod.Post,
                opportunityState)?.Object;
        }

        /// <summary>
        /// Gets a specific record from the API.
        /// </summary>
        /// <returns>The record.</returns>
        /// <param name="apiKey">The API key of the current user, obtained from login.</param>
        /// <param name="id">The unique id of the record.</param>
        /// <param name="apiParameters">The API parameters to use.</param>
        /// <param name="parameters">Http Request parameters.</param>
        /// <typeparam name="T">The record type.</typeparam>
        public static T GetRecord<T>(
            Guid apiKey,
            long id,
            APIParameters apiParameters = null,
            HTTPRequestParameters parameters = null) where T : class
        {
            // objectName feeds both the "{0}" placeholder in the resource and the query parameters
            // added below.
            string requestUrl = GetRecordUrlForId(GetRecordBaseUrl<T>(apiParameters?.ObjectName), id);
            if (apiParameters != null)
            {
                requestUrl = GetRequestUrlWithParameters<T>(requestUrl, apiParameters);
            }
            return GetRecordInternal<T>(apiKey, requestUrl, parameters);
        }

        /// <summary>
        /// Gets a specific record with all linked item information from the API.
        /// </summary>
        /// <returns>The record.</returns>
        /// <param name="apiKey">The API key of the current user, obtained from login.</param>
        /// <param name="id">The unique id of the record.</param>
        /// <param name="apiParameters">The API parameters to use.</param>
        /// <param name="parameters">Http Request parameters.</param>
        /// <typeparam name="T">The record type.</typeparam>
        public static T GetRecordFull<T>(
            Guid apiKey,
            long id,
            APIParameters apiParameters = null,
            HTTPRequestParameters parameters = null)
            where T : class, IFullSyncableEntity
        {
            // The /Full form always needs a non-zero id and throws otherwise. GetRecordInternal
            // can return null on a non-OK status, in which case null is returned.
            string requestUrl = GetFullRecordUrlForId(GetRecordBaseUrl<T>(apiParameters?.ObjectName), id);
            T result = GetRecordInternal<T>(apiKey, requestUrl, parameters);
            result?.SetLastFullSyncDate();
            return result;
        }

        /// <summary>
        /// Gets a specific record with header information included in API.
        /// </summary>
        /// <returns>The record.</returns>
        /// <param name="apiKey">The API key of the current user, obtained from login.</param>
        /// <param name="id">The unique id of the record.</param>
        /// <param name="apiParameters">The API parameters to use.</param>
        /// <param name="parameters">Http Request parameters.</param>
        /// <typeparam name="T">The record type.</typeparam>
        public static T GetRecordWithMetadata<T>(
            Guid apiKey,
            long? id = default(long?),
            APIParameters apiParameters = null,
            HTTPRequestParameters parameters = null)
            where T : class, IScreenLayoutMetadataParent
        {
            // A null id becomes 0, which requests type-level metadata rather than a specific
            // record.
            string requestUrl = GetWithMetadataRecordUrlForId(GetRecordBaseUrl<T>(apiParameters?.ObjectName), id.GetValueOrDefault());
            return GetRecordInternal<T>(apiKey, requestUrl, parameters);
        }

        /// <summary>
        /// Gets the filter view groups available to the current authenticated user.
        /// </summary>
        /// <returns>The filter view groups.</returns>
        /// <param name="apiKey">API key for this user.</param>
        /// <param name="objectName">Optional object name.</param>
        /// <param name="httpParameters">Http request parameters.</param>
        /// <typeparam name="T">The type of record.</typeparam>
        public static FilterViewOptions GetFilterViewGroups<T>(
            Guid apiKey,
            string objectName = null,
            HTTPRequestParameters httpParameters = null) where T: class, IBusinessEntity
        {
            string requestUrl = GetRecordBaseUrl<T>(objectName, forFilterViews: true);
            return GetRecordInternal<FilterViewOptions>(apiKey, requestUrl, httpParameters);
        }

        /// <summary>
        /// Protobuf is the default: it is used when no parameters are given or UseProtocolBuffers
        /// is true. Only an explicit false falls back to a raw string read plus JSON parsing.
        /// </summary>
        private static T GetRecordInternal<T>(Guid apiKey, string requestUrl, HTTPRequestParameters httpParameters = null)
            where T : class
        {
            T record = default(T);
            APIResponse response;
            // The same protobuf-by-default rule as GetRecordInternal applies: only parameters with
            // UseProtocolBuffers false switch to JSON.
            if (httpParameters == null || httpParameters.UseProtocolBuffers)
            {
                response = APIRequestGet<T>(apiKey, requestUrl, httpParameters);
            }
            else
            {
                response = APIRequestGet<string>(apiKey, requestUrl, httpParameters);
            }
            if (response != null && response.StatusCode == HttpStatusCode.OK)
            {
                // A typed response whose Object is null falls through to JSON parsing of Data.
                // This covers a server that answered with JSON even though protobuf was requested.
                // Any status other than OK returns null.
                if (response is APIResponse<T> && ((APIResponse<T>)response).Object != null)
                {
                    record = ((APIResponse<T>)response).Object;
                }
                else
                {
                    record = Serializer.JsonToRecord<T>(response.Data);
                }
            }

            return record;
        }

        /// <summary>
        /// Creates a new record using the API.
        /// </summary>
        /// <returns>The newly created record.</returns>
        /// <param name="apiKey">The API key of the current user, obtained from login.</param>
        /// <param name="record">The record to create.</param>
        /// <param name="objectName">An optional object name.</param>
        /// <typeparam name="T">The type of record to be created.</typeparam>
        public static T CreateRecord<T>(Guid apiKey, T record, string objectName = null) where T : class, IBusinessEntity
        {
            string requestUrl = GetRecordBaseUrl<T>(objectName);
            return CreateRecordInternal(apiKey, record, requestUrl);
        }

        /// <summary>
        /// Creates a new record for a parent record.
        /// </summary>
        /// <returns>The newly created record.</returns>
        /// <param name="apiKey">The API key of the current user, obtained from login.</param>
        /// <param name="recordId">The unique id of the parent record to create a child record for.</param>
        /// <param name="childRecord">The child record to create.</param>
        /// <typeparam name="TRecord">The parent record type.</typeparam>
        /// <typeparam name="TChildRecord">The child record type.</typeparam>
        public static TChildRecord CreateChildRecord<TRecord, TChildRecord>(Guid apiKey, long recordId, TChildRecord childRecord)
            where TRecord : BusinessEntityBase
            where TChildRecord : BusinessEntityBase
        {
            string requestUrl = GetSubResource<TRecord, TChildRecord>(recordId);
            return CreateRecordInternal<TChildRecord>(apiKey, childRecord, requestUrl);
        }

        private static T CreateRecordInternal<T>(Guid apiKey, T record, string requestUrl) where T : class, IBusinessEntity
        {
            string recordAsJson = Serializer.ObjectToJson<T>(record);

            var response = APIRequest(apiKey, requestUrl, HttpMethod.Post, recordAsJson);
            T createdRecord = null;
            // Only 201 Created with a body produces a record. Any other outcome returns null.
            if (response.StatusCode == HttpStatusCode.Created && !string.IsNullOrEmpty(response.Data))
            {
                createdRecord = Serializer.JsonToRecord<T>(response.Data);
                // A freshly created record holds the server's full state, so its last full sync
                // date is stamped at once.
                if (createdRecord is IFullSyncableEntity)
                {
                    ((IFullSyncableEntity)createdRecord).SetLastFullSyncDate();
                }
            }
            return createdRecord;
        }

        /// <summary>
        /// Executes a request for a specific record.
        /// </summary>
        /// <returns>The result of the execution.</returns>
        /// <param name="apiKey">The API key of the current user, obtained from login.</param>
        /// <param name="id">The unique id of the record.</param>
        /// <param name="data">The execution parameters to use.</param>
        /// <typeparam name="T">The type of record to use. This will be specified as the
        /// operation parameter type in the URL path.</typeparam>
        /// <typeparam name="TData">The using parameters data type. This is not specified
        /// in the URL path.</typeparam>
        public static TData ExecuteForRecord<T, TData>(Guid apiKey, long id, TData data) where TData : class, IExecutionParameters
        {
            return ExecuteForRecord<T, TData, TData>(apiKey, id, data);
        }

        /// <summary>
        /// Executes a request for a specific record with a distinct execution parameters
        /// and output result type.
        /// </summary>
        /// <returns>The result of the execution.</returns>
        /// <param name="apiKey">The API key of the current user, obtained from login.</param>
        /// <param name="id">The unique id of the record.</param>
        /// <param name="data">The execution parameters to use.</param>
        /// <typeparam name="T">The type of record to use. This will be specified as the
        /// operation parameter type in the URL path.</typeparam>
        /// <typeparam name="TExecutionParameters">The execution parameters data type. This is not specified
        /// in the URL path.</typeparam>
        /// <typeparam name="TExecutionResult">The execution result type.</typeparam>
        public static TExecutionResult ExecuteForRecord<T, TExecutionParameters, TExecutionResult>(Guid apiKey, long id, TExecutionParameters data)
            where TExecutionParameters : class, IExecutionParameters
            where TExecutionResult : class
        {
            // ExecutionMethod decides both the verb and the status counted as success: Post and
            // Execute expect 201 Created, and Put expects 200 OK. Any other value throws before a
            // request is sent.
            string requestUrl = GetRecordOperationUrl<T, TExecutionParameters>(id);
            HttpMethod method;
            HttpStatusCode successStatus;
            switch (data.ExecutionMethod)
            {
                case ExecutionMethod.Post:
                case ExecutionMethod.Execute:
                    method = HttpMethod.Post;
                    successStatus = HttpStatusCode.Created;
                    break;
                case ExecutionMethod.Put:
                    method = HttpMethod.Put;
                    successStatus = HttpStatusCode.OK;
                    break;
                default:
                    throw new NotImplementedException();
            }
            var response = APIRequest<TExecutionParameters, TExecutionResult>(apiKey, requestUrl, method, data);
            TExecutionResult executionResult = null;
            // Any other status, or a null body, returns null instead of throwing.
            if (response.StatusCode == successStatus && response.Object != null)
            {
                executionResult = response.Object;
            }
            return executionResult;
        }

        /// <summary>
        /// Updates an existing record using the API.
        /// </summary>
        /// <returns>The recently updated record.</returns>
        /// <param name="apiKey">The API key of the current user, obtained from login.</param>
        /// <param name="record">The record to update.</param>
        /// <param name="isGraphPatch">If true, use graph patch to update record (e.g. with
        /// child collections).</param>
        /// <param name="objectName">
        /// Optional object name. Example would be UDF.Product if
        /// we have a custom object populating a Full screen titled "Product".
        /// </param>
        /// <typeparam name="T">The type of the record to be updated.</typeparam>
        public static T UpdateRecord<T>(Guid apiKey, T record, bool isGraphPatch = false, string objectName = null) where T : class
        {
            string requestUrl = GetRecordUpdateUrl<T>(isGraphPatch, objectName);
            string recordAsJson = Serializer.ObjectToJson<T>(record);

            var response = APIRequest(apiKey, requestUrl, HttpMethod.Put, recordAsJson);
            T updatedRecord = null;
            // A 409 Conflict body carries the server's copy of the record. It is parsed before the
            // throw below so that the exception can include it.
            if (!string.IsNullOrEmpty(response.Data) && (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.Conflict))
            {
                updatedRecord = Serializer.JsonToRecord<T>(response.Data);
            }

            // On a conflict this throws instead of returning. The server record is cast to
            // IBusinessEntity, so T must implement it for the cast to succeed. When the body was
            // empty, the exception gets null.
            if (response.StatusCode == HttpStatusCode.Conflict)
            {
                // Cast the updatedRecord as IBusinessEntity to create our
                // conflict exception.
                throw new AlrivanConflictException((IBusinessEntity)updatedRecord);
            }

            return updatedRecord;
        }

        /// <summary>
        /// Gets the record update URL.
        /// </summary>
        /// <returns>The record update URL.</returns>
        /// <param name="isGraphPatch">If true, the URL targets a graph patch.</param>
        /// <param name="objectName">An optional object name.</param>
        /// <typeparam name="T">The record type.</typeparam>
        protected static string GetRecordUpdateUrl<T>(bool isGraphPatch, string objectName = null)
        {
            string requestUrl = GetRecordBaseUrl<T>(objectName);
            if (isGraphPatch)
            {
                requestUrl += "/PatchGraph";
            }
            return requestUrl;
        }

        /// <summary>
        /// Deletes a record using the API.
        /// </summary>
        /// <returns>True, if the record was deleted.</returns>
        /// <param name="apiKey">The API key of the current user, obtained from login.</param>
        /// <param name="id">The unique id of the record to delete.</param>
        /// <param name="objectName">Optional object name.</param>
        /// <typeparam name="T">The type of record to delete.</typeparam>
        public static bool DeleteRecord<T>(Guid apiKey, long id, string objectName = null)
        {
            return DeleteRecord(apiKey, typeof(T), id, objectName: objectName);
        }

        /// <summary>
        /// Deletes a record using the API.
        /// </summary>
        /// <returns>True, if the record was deleted.</returns>
        /// <param name="apiKey">The API key of the current user, obtained from login.</param>
        /// <param name="record">The record to delete.</param>
        /// <param name="objectName">An optional object name.</param>
        public static bool DeleteRecord(Guid apiKey, IBusinessEntity record, string objectName = null)
        {
            return DeleteRecord(apiKey, record.GetType(), record.ID, objectName);
        }

        /// <summary>
        /// Deletes a record using the API.
        /// </summary>
        /// <returns>True, if the record was deleted.</returns>
        /// <param name="apiKey">The API key of the current user, obtained from login.</param>
        /// <param name="recordType">The record type.</param>
        /// <param name="id">The unique id of the record to delete.</param>
        /// <param name="objectName">An optional object name.</param>
        public static bool DeleteRecord(Guid apiKey, Type recordType, long id, string objectName = null)
        {
            string requestUrl = GetRecordUrlForId(GetRecordBaseUrl(recordType, objectName: objectName), id);
            // Only 202 Accepted counts as deleted.
            return APIRequest<string>(apiKey, requestUrl, HttpMethod.Delete).StatusCode == HttpStatusCode.Accepted;
        }

        /// <summary>
        /// Deletes a record using the API.
        /// </summary>
        /// <returns>True, if the record was deleted.</returns>
        /// <param name="apiKey">The API key of the current user, obtained from login.</param>
        /// <param name="fullObjectType">The record type.</param>
        /// <param name="id">The unique id of the record to delete.</param>
        public static bool DeleteRecord(Guid apiKey, FullObjectType fullObjectType, long id)
        {
            string requestUrl = GetRecordUrlForId(GetRecordBaseUrl(fullObjectType, useEntities: false), id);
            return APIRequest<string>(apiKey, requestUrl, HttpMethod.Delete).StatusCode == HttpStatusCode.Accepted;
        }

        /// <summary>
        /// Check the record to see if it exists.
        /// </summary>
        /// <returns>True, if record exists.</returns>
        /// <param name="apiKey">The API key of the current user, obtained from login.</param>
        /// <param name="id">The unique id of the record to check.</param>
        /// <param name="objectName">An optional object name.</param>
        /// <typeparam name="T">The type of record to check.</typeparam>
        public static bool CheckRecord<T>(Guid apiKey, long id, string objectName = null)
        {
            // CheckRecords returns the ids that do not exist, so an empty result means the single
            // id exists.
            return !CheckRecords<T>(apiKey, new List<long> { id }, objectName).Any();
        }

        /// <summary>
        /// Check the records to see if they exist.
        /// </summary>
        /// <returns>A collection of record ids that do not exist.</returns>
        /// <param name="apiKey">The API key of the current user, obtained from login.</param>
        /// <param name="ids">The unique ids of the records to check.</param>
        /// <param name="objectName">An optional object name.</param>
        /// <typeparam name="T">The type of records to check.</typeparam>
        public static IEnumerable<long> CheckRecords<T>(Guid apiKey, IEnumerable<long> ids, string objectName = null)
        {
            string requestUrl = GetCheckRecordsUrl<T>(objectName);
            var response = APIRequest<CheckRecords>(apiKey, requestUrl, HttpMethod.Post, new CheckRecords { IDS = ids });
            // A null response or body counts as "none missing", so a failed check reports the
            // records as existing.
            return response?.Object?.IDS ?? new List<long>();
        }

        /// <summary>
        /// Gets the check records URL.
        /// </summary>
        /// <returns>The check records URL.</returns>
        /// <param name="objectName">An optional object name.</param>
        /// <typeparam name="T">The record object type.</typeparam>
        protected static string GetCheckRecordsUrl<T>(string objectName = null)
        {
            // Entity is a generic type whose resource depends on the object name, so it cannot be
            // checked without one. Other types fall back to their own resource name.
            if (objectName == null)
            {
                if (typeof(T) == typeof(Entity))
                {
                    throw new ArgumentException(nameof(objectName));
                }
                else
                {
                    objectName = GetResource<T>();
                }
            }
            return GetBaseUrl("CheckRecords?objectName=" + objectName);
        }

        /// <summary>
        /// Gets a specific record operation Url using the given record ID and operation type.
        /// </summary>
        /// <returns>The record operation url.</returns>
        /// <param name="recordId">Unique identifier of the record.</param>
        /// <typeparam name="TRecord">Type of the record.</typeparam>
        /// <typeparam name="TOperation">Type of the operation.</typeparam>
        public static string GetRecordOperationUrl<TRecord, TOperation>(long recordId)
        {
            return GetRecordOperationUrl(typeof(TRecord), typeof(TOperation), recordId);
        }

        /// <summary>
        /// Gets a specific record operation Url using the given record ID and operation type.
        /// </summary>
        /// <returns>The record operation URL.</returns>
        /// <param name="recordType">Type of the record.</param>
        /// <param name="operationRecordType">Type of the operation.</param>
        /// <param name="recordId">Unique identifier of the record.</param>
        public static string GetRecordOperationUrl(Type recordType, Type operationRecordType, long recordId)
        {
            string operationResource = GetResource(operationRecordType);
            return GetRecordOperationUrl(recordType, recordId, operationResource);
        }

        /// <summary>
        /// Saves the ticket comment.
        /// </summary>
        /// <returns>Details for the updated ticket.</returns>
        /// <param name="apiKey">API Key.</param>
        /// <param name="ticketId">Ticket id.</param>
        /// <param name="ticketComment">Ticket comment.</param>
        public static TicketDetail SaveTicketComment( Guid apiKey,
                                                            long ticketId,
                                                            TicketComment ticketComment)
        {
            string requestUrl = $"{GetRecordBaseUrl(new FullObjectType("Ticket"), true)}/{ticketId}/TicketComments";
            return APIRequest<TicketComment, TicketDetail>(apiKey, requestUrl, HttpMethod.Post, ticketComment, new HTTPRequestParameters { UseProtocolBuffers = true })?.Object;
        }

        /// <summary>
        /// Gets a specific record operation URL using the given record ID and
        /// operation name.
        /// </summary>
        /// <returns>The record operation URL.</returns>
        /// <param name="recordId">The unique identifier of the record.</param>
        /// <param name="operationName">The operation name.</param>
        /// <typeparam name="T">The record type.</typeparam>
        private static string GetRecordOperationUrl<T>(long recordId, string operationName)
        {
            return GetRecordOperationUrl(typeof(T), recordId, operationName);
        }

        private static string GetRecordOperationUrl(Type recordType, long recordId, string operationName)
        {
            return GetRecordUrlForId(GetRecordBaseUrl(recordType), recordId) + "/" + operationName;
        }

        /// <summary>
        /// Gets the request URL with parameters using the given baseURL and
        /// request parameters.
        /// </summary>
        /// <returns>The request URL with parameters.</returns>
        /// <param name="baseUrl">Base URL to use.</param>
        /// <param name="parameters">Request parameters.</param>
        /// <typeparam name="T">The record type.</typeparam>
        protected static string GetRequestUrlWithParameters<T>(string baseUrl, APIParameters parameters)
        {
            string parametersString = GetResourceParameters<T>();
            return AppendParameters(baseUrl, parameters.ToValuesList(), parametersString);
        }

        private static string GetResource<T>()
        {
            return GetResource(typeof(T));
        }

        /// <summary>
        /// The resource comes from the EndPointAttribute on the type. Lite and Entities attributes
        /// each have separate resources for filter views, search and the plain list or lite form.
        /// Any other attribute only has Resource, and asking it for filter views or search throws.
        /// </summary>
        private static string GetResource(Type recordType, string objectName = null,
                                             bool forFilterViews = false,
                                             bool forSearch = false)
        {
            // A type without an EndPointAttribute throws here, so every record type used in URL
            // building must carry one.
            var attribute = (EndPointAttribute)recordType.GetCustomAttribute(typeof(EndPointAttribute));
            if (attribute == null)
            {
                throw new ArgumentException($"{recordType} needs to have EndPointAttribute defined");
            }
            string resource;
            if (attribute is LiteEndPointAttribute)
            {
                if (forFilterViews)
                {
                    resource = ((LiteEndPointAttribute)attribute).FilterViewsResource;
                }
                else if (forSearch)
                {
                    resource = ((LiteEndPointAttribute)attribute).SearchResource;
                }
                else
                {
                    resource = ((LiteEndPointAttribute)attribute).LiteResource;
                }
            }
            else if (attribute is EntitiesEndPointAttribute)
            {
                if (forFilterViews)
                {
                    resource = ((EntitiesEndPointAttribute)attribute).FilterViewsResource;
                }
                else if (forSearch)
                {
                    resource = ((EntitiesEndPointAttribute)attribute).SearchResource;
                }
                else
                {
                    resource = ((EntitiesEndPointAttribute)attribute).ListResource;
                }
            }
            else
            {
                if (forFilterViews)
                {
                    throw new ArgumentException($"{nameof(recordType)} does not have an {nameof(LiteEndPointAttribute)} defined, yet {nameof(forFilterViews)} is true.");
                }
                if (forSearch)
                {
                    throw new ArgumentException($"{nameof(recordType)} does not have an {nameof(LiteEndPointAttribute)} defined, yet {nameof(forSearch)} is true.");
                }
                resource = attribute.Resource;
            }

            // A resource may hold a "{0}" placeholder for a custom object name, for example
            // "Entities/{0}" with objectName "UDF.Product" gives "Entities/UDF.Product". With no
            // objectName, the placeholder is left in the string as is.
            if (resource.Contains("{0}") && objectName != null)
            {
                resource = string.Format(resource, objectName);
            }
            return resource;
        }

        /// <summary>
        /// Gets a subresource for the parent record.
        /// </summary>
        /// <returns>The sub resource URL.</returns>
        /// <param name="recordId">Record id.</param>
        /// <typeparam name="TRecord">The peratn record type.</typeparam>
        /// <typeparam name="TChildRecord">The child record type.</typeparam>
        /// <param name="objectName">Optional object name</param>
        private static string GetSubResource<TRecord, TChildRecord>(
            long recordId,
            string objectName = null)
        {
            return GetSubResource(
                typeof(TRecord),
                typeof(TChildRecord),
                recordId,
                objectName: objectName);
        }

        /// <summary>
        /// Gets a subresource for the parent record.
        /// </summary>
        /// <returns>The sub resource URL.</returns>
        /// <param name="recordId">Record id.</param>
        /// <typeparam name="TRecord">The parent record type.</typeparam>
        /// <param name="subResourceUrl">The request sub resource to use.</param>
        /// <param name="objectName">Optional object name</param>
        private static string GetSubResource<TRecord>(
            string subResourceUrl,
            long recordId,
            string objectName = null)
        {
            return GetSubResource(
                typeof(TRecord),
                subResourceUrl,
                recordId,
                objectName: objectName);
        }

        private static string GetSubResource(
            Type recordType,
            Type childRecordType,
            long recordId,
            string objectName = null)
        {
            return GetSubResource(
                recordType,
                GetResource(childRecordType),
                recordId,
                objectName: objectName);
        }

        private static string GetSubResource(
            Type recordType,
            string subResourceUrl,
            long recordId,
            string objectName = null)
        {
            string parentRecordUrl = GetRecordBaseUrl(recordType, objectName);
            // The result ends with a trailing slash, for example "…/Contacts/42/Notes/". With id 0
            // it becomes "…/Contacts/Notes/" because GetRecordUrlForId drops the zero.
            return string.Format("{0}/{1}/", GetRecordUrlForId(parentRecordUrl, recordId), subResourceUrl);
        }

        private static string GetSubResource(
            FullObjectType fullObjectType,
            string subResourceUrl,
            long recordId,
            string objectName = null)
        {
            string parentRecordUrl = GetRecordBaseUrl(fullObjectType, useEntities: true);
            // The parent is always addressed through "Entities/…" here, and objectName is not used
            // in this overload.
            return string.Format("{0}/{1}/", GetRecordUrlForId(parentRecordUrl, recordId), subResourceUrl);
        }

        /// <summary>
        /// A missing attribute yields null parameters, which AppendParameters treats the same as
        /// none.
        /// </summary>
        private static string GetResourceParameters<T>()
        {
            var attribute = (EndPointAttribute)typeof(T).GetCustomAttribute(typeof(EndPointAttribute));
            return attribute?.Parameters;
        }

        /// <summary>
        /// With useEntities, the URL is "Entities/{ObjectName}" and the type's attribute is not
        /// consulted. Without it, the resource comes from the table type's attribute with
        /// ObjectName filled into any "{0}".
        /// </summary>
        private static string GetRecordBaseUrl(FullObjectType fullObjectType, bool useEntities = false)
        {
            if (useEntities)
            {
                return GetBaseUrl("Entities/" + fullObjectType.ObjectName);
            }
            return GetBaseUrl(GetResource(fullObjectType.ObjectType.ObjectTypeToTable(), fullObjectType.ObjectName));
        }

        /// <summary>
        /// Gets the record base URL.
        /// </summary>
        /// <returns>The record base URL.</returns>
        /// <param name="objectName">Optional object name.</param>
        /// <param name="forFilterViews">If set to <c>true</c> for filter views.</param>
        /// <param name="forSearch">If set to <c>true</c>, creation of URL will be for a search list collection.</param>
        /// <typeparam name="T">The record type.</typeparam>
        public static string GetRecordBaseUrl<T>(
            string objectName = null,
            bool forFilterViews = false,
            bool forSearch = false)
        {
            return GetRecordBaseUrl(typeof(T), objectName, forFilterViews, forSearch);
        }

        private static string GetRecordBaseUrl(Type recordType, string objectName = null,
                                               bool forFilterViews = false,
                                               bool forSearch = false)
        {
            return GetBaseUrl(GetResource(recordType, objectName: objectName, forFilterViews: forFilterViews, forSearch: forSearch));
        }

        /// <summary>
        /// Gets the record URL for identifier.
        /// </summary>
        /// <returns>The record URL for identifier.</returns>
        /// <param name="baseUrl">Base URL.</param>
        /// <param name="id">Identifier.</param>
        protected static string GetRecordUrlForId(string baseUrl, long id)
        {
            // An id of 0 means "no specific record", and the base URL is returned unchanged.
            // Because of this, a DeleteRecord or GetRecord with id 0 targets the collection URL.
            return id != 0 ? $"{baseUrl}/{id}" : baseUrl;
        }

        /// <summary>
        /// Gets a URL for requests that include a record with all linked objects (e.g. for full sync).
        /// </summary>
        /// <returns>The full record URL for identifier.</returns>
        /// <param name="baseUrl">Base URL.</param>
        /// <param name="id">Identifier.</param>
        private static string GetFullRecordUrlForId(string baseUrl, long id)
        {
            // A full-sync request needs a real record. Unlike GetRecordUrlForId, this rejects 0
            // instead of falling back to the collection URL.
            if (id == 0)
            {
                throw new ArgumentException("Must be non-zero", nameof(id));
            }

            return $"{baseUrl}/{id}/Full";
        }

        /// <summary>
        /// Gets a URL for requests that want a record with metadata to display on
        /// a display page (e.g. detail view).
        /// </summary>
        /// <returns>The with metadata record URL for identifier.</returns>
        /// <param name="baseUrl">Base URL.</param>
        /// <param name="id">Identifier.</param>
        private static string GetWithMetadataRecordUrlForId(string baseUrl, long id)
        {
            // Id 0 asks for metadata only, for example "…/Contacts/Metadata", while a real id
            // gives "…/Contacts/42/WithMetadata".
            return id != 0 ?
                $"{baseUrl}/{id}/WithMetadata" :
                baseUrl + "/Metadata";
        }

        /// <summary>
        /// Gets the base URL using the API host from the given resource.
        /// </summary>
        /// <returns>The base URL.</returns>
        /// <param name="resource">URL resource.</param>
        public static string GetBaseUrl(string resource)
        {
            // Every API URL is rooted at OperatingEnvironment.APIEndpoint, read on each call, so
            // an endpoint change takes effect for the next request.
            return OperatingEnvironment.APIEndpoint + "/" + resource;
        }

        /// <summary>
        /// The parameters list passed in is modified when parametersString is present. Callers pass
        /// a fresh list from ToValuesList or a local list, so nothing shared is altered. Empty
        /// parameters together with an empty extra string return the URL with no "?".
        /// </summary>
        private static string AppendParameters(string url, List<string> parameters, string parametersString = null)
        {
            if (!parameters.Any() && string.IsNullOrEmpty(parametersString))
            {
                return url;
            }

            if (!string.IsNullOrEmpty(parametersString))
            {
                parameters.Add(parametersString);
            }

            // An example: url "…/Contacts" with ["top=10"] and "fields=x" gives
            // "…/Contacts?top=10&fields=x". Values are joined as given and are not escaped here.
            return string.Format("{0}?{1}", url, string.Join("&", parameters));
        }

        /// <summary>
        /// Get request to the API.
        /// </summary>
        /// <returns>The API response.</returns>
        /// <param name="apiKey">API Key to use.</param>
        /// <param name="url">Url for request.</param>
        /// <param name="parameters">Parameters for the request.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static APIResponse<T> APIRequestGet<T>(
            Guid apiKey,
            string url,
            HTTPRequestParameters parameters = null)
            where T : class
        {
            return APIRequest(apiKey, url, HttpMethod.Get, default(T), parameters);
        }

        /// <summary>
        /// Call a request for the API
        /// </summary>
        /// <returns>The API response.</returns>
        /// <param name="url">The request URL.</param>
        /// <param name="method">API Method to use.</param>
        /// <param name="data">Request data that is a generic type.</param>
        /// <param name="parameters">Parameters for the request.</param>
        /// <typeparam name="T">The request and response type.</typeparam>
        public static APIResponse<T> APIRequest<T>(
            Guid apiKey,
            string url,
            HttpMethod method,
            T data = null,
            HTTPRequestParameters parameters = null) where T : class
        {
            return APIRequest<T, T>(apiKey, url, method, data, parameters);
        }

        /// <summary>
        /// Call a request for the API
        /// </summary>
        /// <returns>The API response.</returns>
        /// <param name="url">The request URL.</param>
        /// <param name="method">API Method to use.</param>
        /// <param name="data">Request data that is a generic type.</param>
        /// <param name="parameters">Parameters for the request.</param>
        /// <typeparam name="TRequest">The request data type.</typeparam>
        /// <typeparam name="TResponse">The request response type.</typeparam>
        public static APIResponse<TResponse> APIRequest<TRequest, TResponse>(
            Guid apiKey,
            string url,
            HttpMethod method,
            TRequest data = default,
            HTTPRequestParameters parameters = null) where TResponse : class
        {
            // A request body is attached only when data differs from the default for TRequest. A
            // null reference therefore sends no body, and so does a value-type default, for
            // example false or 0.
            RequestData<TRequest> requestData = null;
            if (!EqualityComparer<TRequest>.Default.Equals(data, default))
            {
                string contentType = null;
                // The content type follows the static type alone. A string is taken to be
                // already-serialised JSON, and every other type is sent as protobuf. Callers that
                // want JSON must serialise it themselves and pass a string, as UploadBusinessCard
                // and GetBulkEdit do.
                if (typeof(TRequest) == typeof(string))
                    contentType = "application/json";
                else
                    contentType = "application/x-protobuf";

                requestData = new RequestData<TRequest>(data, contentType);
            }
            // Both retry counts are passed as zero, so these public overloads start with no
            // retries allowed by this layer. The request handler decides what to do with them.
            return APIRequest<TRequest, TResponse>(apiKey, url, method, requestData, 0, 0, null, parameters);
        }

        /// <summary>
        /// Gets a record list from a specified unique request URL.
        /// </summary>
        /// <typeparam name="T">The type of records to get.</typeparam>
        /// <returns>The record list.</returns>
        /// <param name="apiKey">API Key to use for the request.</param>
        /// <param name="url">Unique request URL to call.</param>
        /// <param name="responseHeaders">Response headers from the API response.</param>
        /// <param name="httpParameters">Http Request parameters.</param>
        public static IList<T> GetRecordListWithUrl<T>(
            Guid apiKey,
            string url,
            APIResponseHeaders responseHeaders = null,
            HTTPRequestParameters httpParameters = null) where T : class
        {
            // The same protobuf-by-default rule as GetRecordInternal applies: only parameters with
            // UseProtocolBuffers false switch to JSON.
            APIResponse response;
            if (httpParameters == null || httpParameters.UseProtocolBuffers)
            {
                response = APIRequestGet<List<T>>(apiKey, url, httpParameters);
            }
            else
            {
                response = APIRequestGet<string>(apiKey, url, httpParameters);
            }
            // Headers are copied before the status check, so callers receive TotalCount, Date and
            // IsFullResync even for a non-OK response. This line reads response without a null
            // check, unlike the check below it.
            if (responseHeaders != null)
            {
                responseHeaders.TotalCount = response.TotalCount;
                responseHeaders.Date = response.Date;
                responseHeaders.IsFullResync = response.IsFullResync;
            }

            List<T> records = null;
            // A non-OK status, or an OK status with neither an object nor data, returns null
            // rather than an empty list.
            if (response != null && response.StatusCode == HttpStatusCode.OK)
            {
                if (response is APIResponse<List<T>> && ((APIResponse<List<T>>)response).Object != null)
                {
                    records = ((APIResponse<List<T>>)response).Object;
                }
                else if (response.Data != null)
                {
                    records = Serializer.JsonToRecordList<T>(response.Data);
                }
            }
            return records;
        }

        #region Uploading Images
        /// <summary>
        /// Uploads the image.
        /// </summary>
        /// <returns>Detail object with the updated avatar.</returns>
        /// <param name="apiKey">APIKey.</param>
        /// <param name="fullObjectType">objectType.</param>
        /// <param name="id">Identifier.</param>
        /// <param name="imageData">Image data.</param>
        /// <param name="imageName">Image name.</param>
        /// <param name="progressUpdate">Progress update.</param>
        public static IEntityWithAvatar UploadImage(Guid apiKey, FullObjectType fullObjectType, long id, byte[] imageData, string imageName, ProgressUpdateDelegate progressUpdate = null)
        {
            // This dispatches by reflection to UploadImage<T> with T set to the table type, so the
            // public generic overload must keep this exact name and parameter order. Any change to
            // its signature breaks the lookup only at run time.
            return TypeReflection.CallGeneric(
                null, typeof(API), fullObjectType.TableType, "UploadImage",
                BindingFlags.Static | BindingFlags.Public, new TypeReflection.ArgumentWithType[] { TypeReflection.Arg<Guid>(apiKey), TypeReflection.Arg<long>(id),
                TypeReflection.Arg<byte[]>(imageData), TypeReflection.Arg<string>(imageName), TypeReflection.Arg<ProgressUpdateDelegate>(progressUpdate),
                TypeReflection.Arg<string>(fullObjectType.ObjectName) }) as IEntityWithAvatar;
        }

        /// <summary>
        /// Uploads the image.
        /// </summary>
        /// <returns>The image.</returns>
        /// <param name="apiKey">APIKey.</param>
        /// <param name="id">Identifier.</param>
        /// <param name="imageData">Image data.</param>
        /// <param name="imageName">Image name.</param>
        /// <param name="progressUpdate">Progress update.</param>
        /// <param name="objectName">Optional object name.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T UploadImage<T>(Guid apiKey, long id, byte[] imageData, string imageName, ProgressUpdateDelegate progressUpdate = null, string objectName = null)
            where T : class
        {
            string requestUrl = GetRecordUpdateImageUrlForId<T>(id, imageName, objectName: objectName);
            // The body is sent with the "image/jpeg" type whatever the real image format is.
            RequestData<MultipartRequestData> requestData = new RequestData<MultipartRequestData>(new MultipartRequestData(imageData, imageName), "image/jpeg");
            var response = APIRequest<MultipartRequestData, T>(
                apiKey,
                requestUrl,
                HttpMethod.Put,
                requestData,
                0,
                0,
                progressUpdate);
			// Only 201 Created posts the analytics action, but the object is returned for any
			// status.
			if (response != null && response.StatusCode == HttpStatusCode.Created)
			{
				AlrivanServices.UserAnalytics.PostAction(UserAction.AttachFile);
			}
			if (response == null)
            {
                return default(T);
            }
            return response.Object;
        }

        /// <summary>
        /// Deletes the image.
        /// </summary>
        /// <returns>The image.</returns>
        /// <param name="apiKey">APIKey.</param>
        /// <param name="fullObjectType">objectType.</param>
        /// <param name="id">Identifier.</param>
        public static IEntityWithAvatar DeleteImage(Guid apiKey, FullObjectType fullObjectType, long id)
        {
            // This uses the same reflective dispatch as UploadImage, so DeleteImage<T> must keep
            // its name and parameters.
            return TypeReflection.CallGeneric(
                null, typeof(API), fullObjectType.TableType, "DeleteImage",
                BindingFlags.Static | BindingFlags.Public, new TypeReflection.ArgumentWithType[] { TypeReflection.Arg<Guid>(apiKey), TypeReflection.Arg<long>(id),
                TypeReflection.Arg<string>(fullObjectType.ObjectName) }) as IEntityWithAvatar;
        }

        /// <summary>
        /// Deletes the image.
        /// </summary>
        /// <returns>The image.</returns>
        /// <param name="apiKey">APIKey.</param>
        /// <param name="id">Identifier.</param>
        /// <param name="objectName">Optional object name.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T DeleteImage<T>(Guid apiKey, long id, string objectName = null) where T : class
        {
            string requestUrl = GetRecordImageUrlForId<T>(id, objectName: objectName);
            var response = APIRequest<object, T>(
                apiKey,
                requestUrl,
                HttpMethod.Delete);
            if (response == null)
            {
                return default(T);
            }
            return response.Object;
        }

        /// <summary>
        /// Gets the record image URL for identifier.
        /// </summary>
        /// <returns>The record image URL for identifier.</returns>
        /// <param name="fullObjectType">Full object type.</param>
        /// <param name="id">Identifier.</param>
        protected static string GetRecordImageUrlForId(FullObjectType fullObjectType, long id)
        {
            // This overload uses the attribute resource, not Entities, because useEntities
            // defaults to false.
            string url = GetRecordUrlForId(GetRecordBaseUrl(fullObjectType), id);
            return $"{url}/Image";
        }

        /// <summary>
        /// Gets the record image URL for identifier.
        /// </summary>
        /// <returns>The record image URL for identifier.</returns>
        /// <param name="id">Identifier.</param>
        /// <param name="objectName">Optional object name.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        protected static string GetRecordImageUrlForId<T>(long id, string objectName = null)
        {
            string url = GetRecordUrlForId(GetRecordBaseUrl<T>(objectName), id);
            return string.Format("{0}/Image", url);
        }

        /// <summary>
        /// Gets the object image URL for identifier.
        /// </summary>
        /// <returns>The record image URL for identifier.</returns>
        /// <param name="id">Identifier.</param>
        /// <param name="imageName">Image name.</param>
        /// <param name="objectName">Optional object name.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        protected static string GetRecordUpdateImageUrlForId<T>(long id, string imageName, string objectName = null)
        {
            // An example: id 42 with "a.jpg" gives "…/Contacts/42/Image/a.jpg". The name is not
            // escaped.
            return string.Format("{0}/{1}", GetRecordImageUrlForId<T>(id, objectName: objectName), imageName);
        }
        #endregion

        /// <summary>
        /// Performs a request to the API.
        /// </summary>
        /// <returns>The API response.</returns>
        /// <param name="method">The HTTP method used.</param>
        /// <param name="requestUrl">The request URL.</param>
        /// <param name="requestData">Data to be posted to API.</param>
        /// <param name="maxRetries">Maximum retries.</param>
        /// <param name="currentRetries">Current retries.</param>
        /// <param name="apiKey">Api key to use for Authorization.</param>
        /// <param name="progressUpdate">Progress update delegate.</param>
        /// <typeparam name="T">The type of the record to be returned from the API.</typeparam>
        private static APIResponse<T> APIRequest<T>(
            Guid apiKey,
            string requestUrl,
            HttpMethod method,
            RequestData<T> requestData,
            long maxRetries,
            long currentRetries,
            ProgressUpdateDelegate progressUpdate = null)
        {
            return APIRequest<T, T>(apiKey, requestUrl, method, requestData, maxRetries, currentRetries, progressUpdate, null);
        }

        /// <summary>
        /// Gets the auth headers.
        /// </summary>
        /// <param name="apiKey">API key to use for Authorization header.</param>
        /// <returns>A Dictionary of auth headers and values.</returns>
        /// <param name="parameters">Http Request parameters.</param>
        public static Dictionary<string, string> GetAuthHeaders(Guid apiKey, HTTPRequestParameters parameters = null)
        {
            var headers = new Dictionary<string, string>();
            // A digest header replaces Basic auth. Otherwise Basic auth is built from the key, and
            // a missing IsMobileUser counts as a mobile user.
            if (parameters?.DigestAuthHeader != null)
            {
                headers.Add(AuthorizationHeader, $"Digest {parameters.DigestAuthHeader}");
            }
            else if (parameters?.OmitAPIKey != true)
            {
                var isMobileUser = parameters?.IsMobileUser ?? true;
                headers.Add(
                    AuthorizationHeader,
                    $"Basic {apiKey.ToBase64EncodedAuthString(isMobileUser)}");
            }

            return headers;
        }

        /// <summary>
        /// Parses the date header from an API response.
        /// </summary>
        /// <returns>The UTC DateTime structure.</returns>
        /// <param name="dateHeader">The raw date header value.</param>
        public static DateTime? ParseDateHeader(string dateHeader)
        {
            DateTime? date = null;
            DateTime dateResult;
            // This accepts any format DateTime.TryParse understands in the current culture. A
            // value parsed as local time is converted to UTC, while Unspecified and Utc values are
            // kept as they are.
            if (!string.IsNullOrEmpty(dateHeader) && DateTime.TryParse(dateHeader, out dateResult))
            {
                if (dateResult.Kind == DateTimeKind.Local)
                {
                    dateResult = dateResult.ToUniversalTime();
                }
                date = dateResult;
            }
            return date;
        }

        /// <summary>
        /// Parses the int header from an API response.
        /// </summary>
        /// <returns>The nullable HTTP request int.</returns>
        /// <param name="intHeader">The raw int header value.</param>
        public static int? ParseIntHeader(string intHeader)
        {
            int? intRequest = null;
            // Empty or non-numeric values give null, never 0.
            if (!string.IsNullOrEmpty(intHeader))
            {
                int result = 0;
                if (int.TryParse(intHeader, out result))
                {
                    intRequest = result;
                }
            }
            return intRequest;
        }

        private static readonly Lazy<string> lazyAppVersion = new Lazy<string>(() => PlatformResolver.VersionInfo.ToApiClientVersionCode(true));

        private static readonly Lazy<string> lazyAppPlatform = new Lazy<string>(() => PlatformResolver.ApiPlatformDescription);

        /// <summary>
        /// This is read when the class is first initialised, so PlatformResolver must be ready
        /// before API is first touched.
        /// </summary>
        private static string appPlatform = lazyAppPlatform.Value; // This value never changes during a single app instance, so just cache it

        private static string appVersion => lazyAppVersion.Value;

        public static string ApiUserAgent
        {
            get
            {
                // A missing version or platform throws, so no request goes out with an incomplete
                // user agent.
                if (string.IsNullOrWhiteSpace(appVersion) || string.IsNullOrWhiteSpace(appPlatform))
                {
                    throw new NotImplementedException("Missing app version or platform for user agent");
                }

                // UI tests are checked before unit tests, so a run flagged as both is tagged
                // UITEST.
                if (PlatformResolver.IsUITest)
                {
                    return $"NorvoNo/{appVersion} (UITEST:{appPlatform})";
                }
                if (PlatformResolver.IsUnitTest)
                {
                    return $"NorvoNo/{appVersion} (UNITTEST:{appPlatform})";
                }

                string servicePrefix = PlatformResolver.StandardApp == NorvoNo.StandardApp.Service ? "SERVICE:" : string.Empty;
                return $"NorvoNo/{appVersion} ({servicePrefix}{appPlatform})";
            }
        }
        #endregion

        #region API Handler Functions
        /// <summary>
        /// Progress update delegate.
        /// </summary>
        public delegate void ProgressUpdateDelegate(string status, float progress);

        /// <summary>
        /// Creates a new HTTP client.
        /// </summary>
        /// <returns>The http client.</returns>
        /// <param name="APIKey">API key.</param>
        public static HttpClient NewHttpClient(Guid APIKey)
        {
            HttpClient httpClient = new HttpClient();
            // The timeout is 120000 ms, which is two minutes.
            httpClient.Timeout = TimeSpan.FromMilliseconds(Constants.RequestTimeout);
            httpClient.DefaultRequestHeaders.Add(UserAgentHeader, ApiUserAgent);
            // The auth headers are fixed on the client at creation, so a client made for one key
            // must not be reused for another.
            foreach (var authHeader in GetAuthHeaders(APIKey))
            {
                httpClient.DefaultRequestHeaders.Add(authHeader.Key, authHeader.Value);
            }
            return httpClient;
        }

        /// <summary>
        /// Creates a new web client.
        /// </summary>
        /// <returns>The web client.</returns>
        /// <param name="APIKey">API key.</param>
        public static WebClient NewWebClient(Guid APIKey)
        {
            WebClient webClient = new WebClient();
            webClient.Headers.Add(UserAgentHeader, ApiUserAgent);
            foreach (var authHeader in GetAuthHeaders(APIKey))
            {
                webClient.Headers.Add(authHeader.Key, authHeader.Value);
            }
            return webClient;
        }

        /// <summary>
        /// Call a request for the API
        /// </summary>
        /// <returns>The API response.</returns>
        /// <param name="requestUrl">The request URL.</param>
        /// <param name="method">API Method to use.</param>
        /// <param name="requestData">Request data that is a generic type.</param>
        /// <param name="maxRetries">Maximum retries.</param>
        /// <param name="currentRetries">Current retries.</param>
        /// <param name="progressUpdate">Progress update delegate that can be null.</param>
        /// <param name="httpParameters">Http Request Parameters.</param>
        /// <typeparam name="TRequest">The request data type.</typeparam>
        /// <typeparam name="TResponse">The request response type.</typeparam>
        private static APIResponse<TResponse> APIRequest<TRequest, TResponse>(
            Guid apiKey,
            string requestUrl,
            HttpMethod method,
            RequestData<TRequest> requestData,
            long maxRetries,
            long currentRetries,
            ProgressUpdateDelegate progressUpdate = null,
            HTTPRequestParameters httpParameters = null)
        {
            // This blocks the caller on the async handler. ConfigureAwait(false) keeps the
            // continuation off the captured context, so a caller on the UI thread does not
            // deadlock waiting for it. The call still blocks that thread until the request
            // completes.
            return AlrivanServices.APIRequestHandler.APIRequest<TRequest, TResponse>(
                apiKey,
                requestUrl, 
                method,
                requestData,
                maxRetries,
                currentRetries,
                progressUpdate,
                httpParameters).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Both steps are attempted separately, so the request is still aborted even when closing
        /// the connection group fails. Failures are only reported as warnings.
        /// </summary>
        internal static void ResetRequestConnection(HttpWebRequest request)
        {
            try
            {
                if (request.ServicePoint != null)
                {
                    request.ServicePoint.CloseConnectionGroup(request.ConnectionGroupName);
                }
            }
            catch (Exception ex)
            {
                CrashReporter.ReportWarning(new InvalidOperationException("Failed to close connection group for the HttpWebRequest", ex));
            }

            try
            {
                request.Abort();
            }
            catch (Exception ex)
            {
                CrashReporter.ReportWarning(new InvalidOperationException("Failed to abort HttpWebRequest", ex));
            }
        }

        internal static void HandlePostPut<T>(HttpRequestMessage request, RequestData<T> requestData)
        {
            if (requestData == null)
            {
                throw new ArgumentNullException(nameof(requestData));
            }
            // HandlePostPut is only for requests with a body. A POST or PUT without data must not
            // reach here, or it throws.
            if (requestData.Data == null)
            {
                throw new ArgumentException("Data cannot be null.", nameof(requestData));
            }
            // This mirrors the content type chosen in APIRequest: a string body is sent verbatim
            // as UTF-8 JSON, and anything else goes through the protobuf serializer.
            if (typeof(T) == typeof(string))
            {
                // Call with JSON
                var jsonInput = requestData.Data as string;
                // This second check catches a Data value that is not a string even though T is
                // string. Data was already checked for null above.
                if (jsonInput == null)
                {
                    throw new ArgumentException("Invalid request data. String data is null.", nameof(requestData));
                }

                request.Content = new StringContent(jsonInput, Encoding.UTF8, "application/json");
            }
            else
            {
                // Call with protocol buffers
                using (MemoryStream ms = new MemoryStream())
                {
                    AlrivanProtoBufSerializer.Serialize(requestData.Data, ms);
                    // The stream is copied into an array before the using block disposes it, so
                    // the content does not depend on the disposed MemoryStream.
                    request.Content = new ByteArrayContent(ms.ToArray());
                    request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-protobuf");
                }
            }
        }

        /// <summary>
        /// ContentLength is a nullable long. A lifted comparison with null yields false, so only a
        /// known length above the limit triggers spooling.
        /// </summary>
        private static bool ShouldSwapResponse(HttpResponseMessage response)
        {
            return response.Content.Headers.ContentLength < 0 ||
                response.Content.Headers.ContentLength > MaxInMemoryResponseLength;
        }

        internal static async Task<T> ReadProtobufResponse<T>(HttpResponseMessage response)
        {
            // The whole body is deserialised straight from the stream, with no size check or
            // spooling.
            using (Stream stream = await response.Content.ReadAsStreamAsync())
            {
                return AlrivanProtoBufSerializer.Deserialize<T>(stream);
            }
        }

        /// <summary>
        /// Bodies with a declared length above MaxInMemoryResponseLength are spooled to a temp file
        /// and the returned string comes from JsonParserFileInput rather than holding the raw text.
        /// A body with no Content-Length header makes both comparisons in ShouldSwapResponse false,
        /// so it is read fully into memory.
        /// </summary>
        internal static async Task<string> ReadJsonResponse(HttpResponseMessage response)
        {
            if (ShouldSwapResponse(response))
            {
                return await ReadSwapFileJsonResponse(response);
            }

            return await ReadJsonResponseInMemory(response);
        }

        /// <summary>
        /// The whole body is read into one string, so this is meant for responses at or under the
        /// spooling limit.
        /// </summary>
        internal static async Task<string> ReadJsonResponseInMemory(HttpResponseMessage response)
        {
            using (Stream stream = await response.Content.ReadAsStreamAsync())
            {
                using (StreamReader jsonResult = new StreamReader(stream))
                {
                    return jsonResult.ReadToEnd();
                }
            }
        }
        /// <summary>
        /// This is the byte threshold for spooling a JSON body to disk. For example, a response
        /// declaring 1,000,001 bytes goes to a swap file, while one declaring exactly 1,000,000
        /// bytes stays in memory.
        /// </summary>
        private const long MaxInMemoryResponseLength = 1000000;
        /// <summary>
        /// The file goes in an "api_swap" folder under the system temp path, named from
        /// DateTime.Now.Ticks. Two reads started within the same tick would get the same file name.
        /// Any failure while creating the folder, the file or the copy returns null, and callers
        /// then see null data.
        /// </summary>
        private static async Task<string> ReadSwapFileJsonResponse(HttpResponseMessage response)
        {
            string fileName;
            try
            {
                var directory = System.IO.Path.GetTempPath();
                directory = System.IO.Path.Combine(directory, "api_swap");
                // CreateDirectory does nothing when the folder already exists, so it is safe to
                // call on every spooled response.
                System.IO.Directory.CreateDirectory(directory);
                fileName = string.Format("api_swap_{0}.json", DateTime.Now.Ticks);
                fileName = System.IO.Path.Combine(directory, fileName);
				using (Stream stream = await response.Content.ReadAsStreamAsync())
				{
					using (FileStream fileStream = File.Create(fileName))
					{
						// This is a synchronous copy inside an async method, and it blocks the
						// calling thread for the length of the download.
						stream.CopyTo(fileStream);
					}
				}
            }
            catch (Exception)
            {
                return null;
            }
            // The returned string is built from the file path by JsonParserFileInput, not from the
            // JSON text itself. Callers must pass it to Serializer, which reads it, rather than
            // treat it as the body.
            return JsonParserFileInput.CreateInputString(fileName);
        }

        /// <summary>
        /// Reads a list response from a File. If the File contents is too large, using
        /// this method is a better option than trying to read the entire response
        /// into memory.
        /// </summary>
        /// <returns>The list response from file.</returns>
        /// <param name="contentType">The response content type.</param>
        /// <param name="filePath">The file path of response.</param>
        /// <typeparam name="T">The record type of the list to read.</typeparam>
        public static IList<T> ReadListResponseFromFile<T>(string contentType, string filePath) where T: class
        {
            IList<T> result = null;
            // This is a prefix match, so a type carrying a charset suffix still matches. A type
            // that is neither protobuf nor JSON returns null. A null contentType throws.
            if (contentType.StartsWith("application/x-protobuf"))
            {
                using (FileStream fileStream = File.OpenRead(filePath))
                {
                    result = AlrivanProtoBufSerializer.Deserialize<IList<T>>(fileStream);
                }
            }
            else if (contentType.StartsWith("application/json"))
            {
                result = Serializer.JsonToRecordList<T>(JsonParserFileInput.CreateInputString(filePath));
            }
            return result;
        }

        /// <summary>
        /// Reads a response from a File. If the File contents is too large, using
        /// this method is a better option than trying to read the entire response
        /// into memory.
        /// </summary>
        /// <returns>The response from file.</returns>
        /// <param name="contentType">The response content type.</param>
        /// <param name="filePath">The file path of response.</param>
        /// <typeparam name="T">The record type of the list to read.</typeparam>
        public static T ReadRecordResponseFromFile<T>(string contentType, string filePath) where T : class
        {
            T result = default(T);
            // This uses the same prefix matching as the list reader. An unknown type returns null.
            if (contentType.StartsWith("application/x-protobuf"))
            {
                using (FileStream fileStream = File.OpenRead(filePath))
                {
                    result = AlrivanProtoBufSerializer.Deserialize<T>(fileStream);
                }
            }
            else if (contentType.StartsWith("application/json"))
            {
                result = Serializer.JsonToRecord<T>(JsonParserFileInput.CreateInputString(filePath));
            }
            return result;
        }

        internal static void HandleMultipartPostPut(HttpRequestMessage request, RequestData<MultipartRequestData> requestData,
                                                    ProgressUpdateDelegate progressUpdate = null)
        {
            MultipartRequestData multipartData = requestData.Data;
            bool hasFormData = multipartData.FormData == null;

            ByteArrayContent fileContent = new ByteArrayContent(requestData.Data.FileBytes);
            // The content type comes from the request data, which UploadImage sets to
            // "image/jpeg".
            fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse(requestData.ContentType);

            if (hasFormData)
            {
                request.Content = fileContent;
                return;
            }

            fileContent.Headers.ContentDisposition = ContentDispositionHeaderValue.Parse("form-data");
            fileContent.Headers.ContentDisposition.FileName = multipartData.FileName;

            MultipartFormDataContent multiPartContent = new MultipartFormDataContent()
            {
                { fileContent, multipartData.FileName }
            };

            foreach (string key in multipartData.FormData.Keys)
            {
                multiPartContent.Add(new StringContent(multipartData.FormData[key]), key);
            }

            request.Content = multiPartContent;
        }

        internal static string FormatProgressStatus(decimal percent)
        {
            // The P format multiplies by 100, so 0.5 becomes "50.00 %", with the exact spacing
            // depending on culture. The input is a 0–1 fraction.
            return string.Format("{0:P2}", percent);
        }
        #endregion
    }
}

using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;

namespace ControlledGoods.App.Services
{
    /// <summary>
    /// The HTTP client behind IClient: each member calls "api/&lt;Area&gt;/&lt;Operation&gt;" on the API, with
    /// simple arguments in the query string and records as a JSON body. The JSON uses the
    /// [JsonProperty] names of the DTOs. An answer outside 2xx throws an HttpRequestException.
    /// </summary>
    public partial class Client : IClient
    {
        private readonly HttpClient _httpClient;

        public Client(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public HttpClient HttpClient => _httpClient;

        public Task<ICollection<AdministrativeUnitVm>> GetAdministrativeAsync(CancellationToken cancellationToken = default)
            => GetAsync<ICollection<AdministrativeUnitVm>>("api/AdministrativeUnits/GetAdministrative", cancellationToken);

        public Task<GetAlertsResultDto> GetAllAlertsAsync(string? filter = null, string? order = null, int? skip = null, int? take = null, CancellationToken cancellationToken = default)
            => GetAsync<GetAlertsResultDto>("api/Alerts/GetAllAlerts", cancellationToken, ("filter", filter), ("order", order), ("skip", skip), ("take", take));

        public Task<AlertsDto> GetAlertAsync(int id, CancellationToken cancellationToken = default)
            => GetAsync<AlertsDto>("api/Alerts/GetAlert", cancellationToken, ("id", id));

        public Task<AlertTileDataVm> GetAlertTileDataAsync(CancellationToken cancellationToken = default)
            => GetAsync<AlertTileDataVm>("api/Alerts/GetAlertTileData", cancellationToken);

        public Task<AlertDto> GetAlertContentAsync(int contentId, CancellationToken cancellationToken = default)
            => GetAsync<AlertDto>("api/Alerts/GetAlertContent", cancellationToken, ("contentId", contentId));

        public Task<AlertContentDiff> GetAlertContentDiffAsync(int? oldContentId = null, int? newContentId = null, int? skip = null, int? take = null, CancellationToken cancellationToken = default)
            => GetAsync<AlertContentDiff>("api/Alerts/GetAlertContentDiff", cancellationToken, ("oldContentId", oldContentId), ("newContentId", newContentId), ("skip", skip), ("take", take));

        public Task<bool> AlertReviewAsync(AlertReviewDTO body = null, CancellationToken cancellationToken = default)
            => PostAsync<bool>("api/Alerts/AlertReview", body, cancellationToken);

        public Task<bool> AlertLockAsync(AlertLockDTO body = null, CancellationToken cancellationToken = default)
            => PostAsync<bool>("api/Alerts/AlertLock", body, cancellationToken);

        public Task<GetAuditQuery_AuditDto> GetAuditAsync(int id, CancellationToken cancellationToken = default)
            => GetAsync<GetAuditQuery_AuditDto>("api/Audits/GetAudit", cancellationToken, ("id", id));

        public Task<AuditTileDataVm> GetAuditTileDataAsync(CancellationToken cancellationToken = default)
            => GetAsync<AuditTileDataVm>("api/Audits/GetAuditTileData", cancellationToken);

        public Task<GetAuditsResultDto> GetAuditsAsync(string? filter = null, string? order = null, int? skip = null, int? take = null, CancellationToken cancellationToken = default)
            => GetAsync<GetAuditsResultDto>("api/Audits/GetAudits", cancellationToken, ("filter", filter), ("order", order), ("skip", skip), ("take", take));

        /// <summary>
        /// This is a POST with no body. Both ids travel in the query string, and a null id is left
        /// out rather than sent empty.
        /// </summary>
        public Task UpdateAuditStatusTypeIdAsync(int? auditId = null, int? statusTypeId = null, CancellationToken cancellationToken = default)
            => PostAsync<object>("api/Audits/UpdateAuditStatusTypeId", null, cancellationToken, ("auditId", auditId), ("statusTypeId", statusTypeId));

        public Task<GetMostRecentAuditAction_AuditActionDto> GetMostRecentAuditActionAsync(int id, CancellationToken cancellationToken = default)
            => GetAsync<GetMostRecentAuditAction_AuditActionDto>("api/Audits/GetMostRecentAuditAction", cancellationToken, ("id", id));

        public Task<SubmitAuditAction_AuditStatusTypeDto> SubmitAuditActionAsync(SubmitAuditAction_AuditActionDto body = null, CancellationToken cancellationToken = default)
            => PostAsync<SubmitAuditAction_AuditStatusTypeDto>("api/Audits/SubmitAuditAction", body, cancellationToken);

        public Task UpdateAuditActionAuditeeRemarksAsync(UpdateAuditActionAuditeeRemarks_AuditActionDto body = null, CancellationToken cancellationToken = default)
            => PostAsync<object>("api/Audits/UpdateAuditActionAuditeeRemarks", body, cancellationToken);

        public Task<ICollection<GetAuditActionItemFieldCorrectionTypesQuery_AuditActionItemFieldCorrectionTypeDto>> GetAuditActionItemFieldCorrectionTypesAsync(CancellationToken cancellationToken = default)
            => GetAsync<ICollection<GetAuditActionItemFieldCorrectionTypesQuery_AuditActionItemFieldCorrectionTypeDto>>("api/Audits/GetAuditActionItemFieldCorrectionTypes", cancellationToken);

        public Task<ICollection<GetAuditActionItemFieldTypesQuery_AuditActionItemFieldTypeDto>> GetAuditActionItemFieldTypesAsync(CancellationToken cancellationToken = default)
            => GetAsync<ICollection<GetAuditActionItemFieldTypesQuery_AuditActionItemFieldTypeDto>>("api/Audits/GetAuditActionItemFieldTypes", cancellationToken);

        public Task<GetAuditItemHistory_AuditActionsDto> GetAuditItemHistoryAsync(int auditId, CancellationToken cancellationToken = default)
            => GetAsync<GetAuditItemHistory_AuditActionsDto>("api/Audits/GetAuditItemHistory", cancellationToken, ("auditId", auditId));

        public Task<AuthUserClientCredentialsResponse> AuthUserClientCredentialsAsync(AuthUserClientCredentialsRequest body = null, CancellationToken cancellationToken = default)
            => PostAsync<AuthUserClientCredentialsResponse>("api/Auth/AuthUserClientCredentials", body, cancellationToken);

        /// <summary>
        /// The answer is parsed as JSON, so it has to be a JSON string literal; a bare HTML body
        /// would not deserialize. datetimeUTC is sent in round-trip form, which ends in Z only when
        /// its Kind is Utc.
        /// </summary>
        public Task<string> GetGoodHtmlReportAsync(int id, DateTime datetimeUTC, CancellationToken cancellationToken = default)
            => GetAsync<string>("api/Goods/GetGoodHtmlReport", cancellationToken, ("id", id), ("datetimeUTC", datetimeUTC));

        public Task<GoodsDto> GetGoodsAsync(int? regulationId = null, string? searchFor = null, string? columnsToInclude = null, bool? isDeleted = null, string? orderBy = null, int? top = null, int? skip = null, CancellationToken cancellationToken = default)
            => GetAsync<GoodsDto>("api/Goods/GetGoods", cancellationToken, ("regulationId", regulationId), ("searchFor", searchFor), ("columnsToInclude", columnsToInclude), ("isDeleted", isDeleted), ("orderBy", orderBy), ("top", top), ("skip", skip));

        /// <summary>
        /// This is the only member that returns the whole SwaggerResponse, with status and headers.
        /// Its pagingParams_ arguments go out under shorter names such as productSkip, and since
        /// they are strings, a null one is omitted.
        /// </summary>
        public Task<SwaggerResponse<GetGoodResult>> GetGoodWithPagedChildRecordsAsync(int id, string pagingParams_ProductSkip, string pagingParams_ProductTake, string pagingParams_KeywordSkip, string pagingParams_KeywordTake, string pagingParams_AliasSkip, string pagingParams_AliasTake, string pagingParams_SourceUrlSkip, string pagingParams_SourceUrlTake, CancellationToken cancellationToken = default)
            => SendAsync<GetGoodResult>(HttpMethod.Get, "api/Goods/GetGoodWithPagedChildRecords", null, cancellationToken, ("id", id),
                ("productSkip", pagingParams_ProductSkip), ("productTake", pagingParams_ProductTake), ("keywordSkip", pagingParams_KeywordSkip), ("keywordTake", pagingParams_KeywordTake),
                ("aliasSkip", pagingParams_AliasSkip), ("aliasTake", pagingParams_AliasTake), ("sourceUrlSkip", pagingParams_SourceUrlSkip), ("sourceUrlTake", pagingParams_SourceUrlTake));

        public Task<SingleGoodVm> GetGoodAsync(int id, CancellationToken cancellationToken = default)
            => GetAsync<SingleGoodVm>("api/Goods/GetGood", cancellationToken, ("id", id));

        /// <summary>
        /// Deletion goes by POST, with the id in the query string and no body.
        /// </summary>
        public Task DeleteGoodAsync(int id, CancellationToken cancellationToken = default)
            => PostAsync<object>("api/Goods/DeleteGood", null, cancellationToken, ("id", id));

        public Task<GoodTileDataVm> GetGoodTileDataAsync(CancellationToken cancellationToken = default)
            => GetAsync<GoodTileDataVm>("api/Goods/GetGoodTileData", cancellationToken);

        /// <summary>
        /// An empty answer yields 0 here, since default(int) is 0.
        /// </summary>
        public Task<int> GetChildGoodsCountAsync(int goodId, CancellationToken cancellationToken = default)
            => GetAsync<int>("api/Goods/GetChildGoodsCount", cancellationToken, ("goodId", goodId));

        public Task AddGoodAsync(SingleGoodVm body = null, CancellationToken cancellationToken = default)
            => PostAsync<object>("api/Goods/AddGood", body, cancellationToken);

        public Task UpdateGoodAsync(SingleGoodVm body = null, CancellationToken cancellationToken = default)
            => PostAsync<object>("api/Goods/UpdateGood", body, cancellationToken);

        public Task<bool> IsGoodTextReferenceValidAsync(SingleGoodVm body = null, CancellationToken cancellationToken = default)
            => PostAsync<bool>("api/Goods/IsGoodTextReferenceValid", body, cancellationToken);

        public Task<ICollection<IdentificationTypeVm>> GetIdentificationTypesAsync(CancellationToken cancellationToken = default)
            => GetAsync<ICollection<IdentificationTypeVm>>("api/IdentificationTypes/GetIdentificationTypes", cancellationToken);

        public Task<ICollection<LanguageVm>> GetLanguagesAsync(CancellationToken cancellationToken = default)
            => GetAsync<ICollection<LanguageVm>>("api/Languages/GetLanguages", cancellationToken);

        public Task<ICollection<LicenseIssuingAgencyVm>> GetLicenseIssuingAgenciesAsync(CancellationToken cancellationToken = default)
            => GetAsync<ICollection<LicenseIssuingAgencyVm>>("api/LicenseIssuingAgencies/GetLicenseIssuingAgencies", cancellationToken);

        public Task<ICollection<LicenseTypeVm>> GetLicenseTypesAsync(CancellationToken cancellationToken = default)
            => GetAsync<ICollection<LicenseTypeVm>>("api/LicenseTypes/GetLicenseTypes", cancellationToken);

        /// <summary>
        /// The lock calls return the int from the API's answer, while the unlock calls return
        /// nothing.
        /// </summary>
        public Task<int> LockAuditAsync(int? auditId = null, CancellationToken cancellationToken = default)
            => PostAsync<int>("api/Audits/LockAudit", null, cancellationToken, ("auditId", auditId));

        public Task UnlockAuditAsync(int? auditId = null, CancellationToken cancellationToken = default)
            => PostAsync<object>("api/Audits/UnlockAudit", null, cancellationToken, ("auditId", auditId));

        public Task<int> LockRegulationAsync(int? regulationId = null, CancellationToken cancellationToken = default)
            => PostAsync<int>("api/Regulations/LockRegulation", null, cancellationToken, ("regulationId", regulationId));

        public Task UnlockRegulationAsync(int? regulationId = null, CancellationToken cancellationToken = default)
            => PostAsync<object>("api/Regulations/UnlockRegulation", null, cancellationToken, ("regulationId", regulationId));

        public Task<int> LockGoodAsync(int? goodId = null, CancellationToken cancellationToken = default)
            => PostAsync<int>("api/Goods/LockGood", null, cancellationToken, ("goodId", goodId));

        public Task UnlockGoodAsync(int? goodId = null, CancellationToken cancellationToken = default)
            => PostAsync<object>("api/Goods/UnlockGood", null, cancellationToken, ("goodId", goodId));

        public Task DeleteAllExpiredLocksAsync(CancellationToken cancellationToken = default)
            => PostAsync<object>("api/Locks/DeleteAllExpiredLocks", null, cancellationToken);

        public Task<ICollection<RegulationNamesDto>> GetRegulationNamesAsync(CancellationToken cancellationToken = default)
            => GetAsync<ICollection<RegulationNamesDto>>("api/Regulations/GetRegulationNames", cancellationToken);

        public Task<ICollection<SearchRegulationVm>> GetRegulationsAsync(int? administrativeUnitId = null, string? searchFor = null, string? columnsToInclude = null, bool? isActive = null, CancellationToken cancellationToken = default)
            => GetAsync<ICollection<SearchRegulationVm>>("api/Regulations/GetRegulations", cancellationToken, ("administrativeUnitId", administrativeUnitId), ("searchFor", searchFor), ("columnsToInclude", columnsToInclude), ("isActive", isActive));

        public Task<SingleRegulationVm> GetRegulationAsync(int id, CancellationToken cancellationToken = default)
            => GetAsync<SingleRegulationVm>("api/Regulations/GetRegulation", cancellationToken, ("id", id));

        public Task<RegulationTileDataVm> GetRegulationTileDataAsync(CancellationToken cancellationToken = default)
            => GetAsync<RegulationTileDataVm>("api/Regulations/GetRegulationTileData", cancellationToken);

        public Task<ICollection<RegulationVm>> GetAllRegulationsAsync(CancellationToken cancellationToken = default)
            => GetAsync<ICollection<RegulationVm>>("api/Regulations/GetAllRegulations", cancellationToken);

        public Task AddRegulationAsync(RegulationVm body = null, CancellationToken cancellationToken = default)
            => PostAsync<object>("api/Regulations/AddRegulation", body, cancellationToken);

        public Task UpdateRegulationAsync(SingleRegulationVm body = null, CancellationToken cancellationToken = default)
            => PostAsync<object>("api/Regulations/UpdateRegulation", body, cancellationToken);

        public Task<bool> IsCategoryNameValidAsync(RegulationCategoryVm body = null, CancellationToken cancellationToken = default)
            => PostAsync<bool>("api/RegulationCategories/IsCategoryNameValid", body, cancellationToken);

        public Task<bool> IsCategoryInUseAsync(int? categoryId = null, CancellationToken cancellationToken = default)
            => GetAsync<bool>("api/RegulationCategories/IsCategoryInUse", cancellationToken, ("categoryId", categoryId));

        public Task<ICollection<RegulationCategoryVm>> GetCategoriesAsync(int regulationId, CancellationToken cancellationToken = default)
            => GetAsync<ICollection<RegulationCategoryVm>>("api/RegulationCategories/GetCategories", cancellationToken, ("regulationId", regulationId));

        public Task<ICollection<UserVm>> GetAllUsersAsync(CancellationToken cancellationToken = default)
            => GetAsync<ICollection<UserVm>>("api/Users/GetAllUsers", cancellationToken);

        /// <summary>
        /// Only the deserialized result is kept; status and headers are dropped.
        /// </summary>
        private async Task<T> GetAsync<T>(string route, CancellationToken cancellationToken, params (string Name, object? Value)[] query)
            => (await SendAsync<T>(HttpMethod.Get, route, null, cancellationToken, query)).Result;

        private async Task<T> PostAsync<T>(string route, object? body, CancellationToken cancellationToken, params (string Name, object? Value)[] query)
            => (await SendAsync<T>(HttpMethod.Post, route, body, cancellationToken, query)).Result;

        /// <summary>
        /// Sends one request. Null query values are left out; an empty answer gives default(T).
        /// </summary>
        private async Task<SwaggerResponse<T>> SendAsync<T>(HttpMethod method, string route, object? body, CancellationToken cancellationToken, params (string Name, object? Value)[] query)
        {
            // Null values are dropped, and both name and value are escaped: ("filter", "a b&c")
            // becomes filter=a%20b%26c.
            var parameters = query.Where(p => p.Value != null)
                .Select(p => $"{Uri.EscapeDataString(p.Name)}={Uri.EscapeDataString(ToQueryValue(p.Value!))}");
            // The question mark is added only if some value survives the filter. With every
            // optional argument null, the bare route is requested.
            string url = query.Any(p => p.Value != null) ? $"{route}?{string.Join("&", parameters)}" : route;

            using var request = new HttpRequestMessage(method, url);
            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            if (body != null)
            {
                // Newtonsoft's default settings apply here: [JsonProperty] names are used and null
                // members are written as null. A null body sends no content at all, even on POST.
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            }

            using var response = await _httpClient.SendAsync(request, cancellationToken);
            // The body is read before the status check so that a failure message can include what
            // the server said.
            string content = await response.Content.ReadAsStringAsync(cancellationToken);
            int status = (int)response.StatusCode;
            if (!response.IsSuccessStatusCode)
            {
                // The status code is set on the exception's StatusCode as well as written into the
                // message, so callers can branch on it without parsing text.
                throw new HttpRequestException($"{method} {route} answered {status}: {content}", null, response.StatusCode);
            }

            // Response and content headers are merged into one dictionary. A name present in both
            // would make ToDictionary throw ArgumentException.
            var headers = response.Headers.Concat(response.Content.Headers).ToDictionary(h => h.Key, h => h.Value);
            // A blank or whitespace-only answer skips the parser and gives default(T): 0 for int,
            // false for bool and null for reference types.
            T result = string.IsNullOrWhiteSpace(content) ? default! : JsonConvert.DeserializeObject<T>(content)!;
            return new SwaggerResponse<T>(status, headers, result);
        }

        /// <summary>
        /// Values are written in the invariant culture, so 1.5 stays "1.5" under any UI culture.
        /// bool needs its own case because bool.ToString() gives "True". DateTime must come before
        /// IFormattable; otherwise it would get the invariant general pattern, which drops
        /// fractional seconds and Kind, rather than "o".
        /// </summary>
        private static string ToQueryValue(object value) => value switch
        {
            bool b => b ? "true" : "false",
            DateTime d => d.ToString("o", System.Globalization.CultureInfo.InvariantCulture),
            IFormattable f => f.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
            _ => value.ToString() ?? string.Empty
        };
    }

    /// <summary>
    /// An API answer with its status code and headers.
    /// </summary>
    public class SwaggerResponse<TResult>
    {
        /// <summary>
        /// These properties are set only by the constructor.
        /// </summary>
        public int StatusCode { get; private set; }

        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; private set; }

        public TResult Result { get; private set; }

        public SwaggerResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers, TResult result)
        {
            StatusCode = statusCode;
            Headers = headers;
            Result = result;
        }
    }
}

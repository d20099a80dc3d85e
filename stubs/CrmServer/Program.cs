// Working replacement of the CRM web API: an ASP.NET Core minimal API on 127.0.0.1 (port from
// CRMSERVER_PORT, default 5080, or --urls) that keeps its records in memory, seeded from
// seed.json, and answers in protobuf written by protobuf-net from the app's own BL classes, or in
// JSON where the app asks for JSON. Business cards' text is not read: that recognition service is not rebuilt, and
// the card's answer is a plain stand-in that fills no field. Every account is on the free plan, which the app reads as
// unpaid; only a test's own call (PUT /Accounts/Plan, below) puts an account on a paid one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CrmServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoNo.BL;

// Each request first passes the Basic-auth middleware, which finds the caller in the store by API
// key and keeps them in ctx.Items for Me. Handlers then read and change the one Store under lock
// (store.Lock). They answer through Reply, which sends JSON only when Accept names json without
// protobuf, and Page, which applies skip, top and count_total to any list. New records come from
// Create and edits go through store.Apply; when Apply returns validation errors, handlers send
// them back as a 400 JSON list. Reset links, compose sessions, uploads and web-socket viewers also
// live only in memory.
var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
    builder.WebHost.UseUrls("http://127.0.0.1:" + (Environment.GetEnvironmentVariable("CRMSERVER_PORT") ?? "5080"));
builder.Logging.SetMinimumLevel(LogLevel.Warning);
var app = builder.Build();
var store = Store.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));
foreach (var f in store.Files) f.URL = builder.Configuration["urls"].Split(';')[0].TrimEnd('/') + f.URL;
var json = new JsonSerializerSettings { DateFormatString = "yyyy-MM-ddTHH:mm:ss", NullValueHandling = NullValueHandling.Ignore };
var created = new DateTime(2026, 1, 5, 9, 0, 0, DateTimeKind.Utc);

// Basic auth with the API key as user name; the sign-in host's routes need none. No
// WWW-Authenticate is ever sent, so the app reads a 401 as "not authorised".
app.Use(async (ctx, next) =>
{
    var path = ctx.Request.Path.Value ?? "";
    if (path.StartsWith("/mobile/", StringComparison.OrdinalIgnoreCase) || path.StartsWith("/auth/", StringComparison.OrdinalIgnoreCase)
        || path.StartsWith("/uploads/", StringComparison.OrdinalIgnoreCase)) // presigned upload links carry their own token
    {
        await next();
        return;
    }
    UserAccount user = null;
    var header = ctx.Request.Headers.Authorization.ToString();
    if (header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
    {
        try
        {
            var name = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())).Split(':')[0];
            if (Guid.TryParse(name, out var key)) user = store.UserByKey(key);
        }
        catch (FormatException) { }
    }
    if (user == null)
    {
        ctx.Response.StatusCode = 401;
        await ctx.Response.WriteAsync("invalid_api_key");
        return;
    }
    ctx.Items["user"] = user;
    await next();
});

UserAccount Me(HttpContext ctx) => (UserAccount)ctx.Items["user"];

IResult Reply(HttpContext ctx, object value)
{
    var accept = ctx.Request.Headers.Accept.ToString();
    if (accept.Contains("json", StringComparison.OrdinalIgnoreCase) && !accept.Contains("protobuf", StringComparison.OrdinalIgnoreCase))
        return Results.Text(JsonConvert.SerializeObject(value, json), "application/json");
    using var ms = new MemoryStream();
    ProtoBuf.Serializer.NonGeneric.Serialize(ms, value);
    return Results.Bytes(ms.ToArray(), "application/x-protobuf");
}

IResult Page<T>(HttpContext ctx, List<T> all)
{
    var q = ctx.Request.Query;
    var skip = int.TryParse(q["skip"], out var s) ? s : 0;
    var top = int.TryParse(q["top"], out var t) ? t : int.MaxValue;
    if (string.Equals(q["count_total"], "True", StringComparison.OrdinalIgnoreCase))
        ctx.Response.Headers["X-Total-Count"] = all.Count.ToString();
    return Reply(ctx, all.Skip(skip).Take(top).ToList());
}

async Task<T> ReadBody<T>(HttpContext ctx)
{
    using var ms = new MemoryStream();
    await ctx.Request.Body.CopyToAsync(ms);
    ms.Position = 0;
    if (ctx.Request.ContentType?.Contains("json", StringComparison.OrdinalIgnoreCase) == true)
        return JsonConvert.DeserializeObject<T>(new StreamReader(ms).ReadToEnd());
    return ProtoBuf.Serializer.Deserialize<T>(ms);
}

// Sign-in host (APILoginMobileEndpoint, e.g. http://127.0.0.1:5080/mobile)
var resets = new Dictionary<Guid, (long User, DateTime Until)>(); // password reset links sent, by identifier
foreach (var auth in new[] { "/mobile/auth", "/auth" })
{
    app.MapPost(auth + "/signin", async (HttpContext ctx) =>
    {
        var body = JObject.Parse(await new StreamReader(ctx.Request.Body).ReadToEndAsync());
        string email = (string)body.GetValue("Email", StringComparison.OrdinalIgnoreCase), password = (string)body.GetValue("Password", StringComparison.OrdinalIgnoreCase);
        object result;
        if (string.IsNullOrWhiteSpace(email) || string.IsNullOrEmpty(password))
            result = new { Status = "required_fields_missing", ValidationErrors = new[] { new { FieldName = string.IsNullOrWhiteSpace(email) ? "Email" : "Password", Errors = new[] { "Required" } } } };
        else if (store.Users.FirstOrDefault(u => string.Equals(u.Email, email.Trim(), StringComparison.OrdinalIgnoreCase)) is UserAccount user && user.Password == password)
            result = new AuthResult { Status = "success", UserInfos = new List<AuthUserInfo> { new AuthUserInfo { InstanceId = store.InstanceId, InstanceName = store.InstanceName, UserId = user.Id, ApiKey = user.ApiKey.ToString() } } };
        else
            result = new { Status = "invalid_credentials" };
        return Results.Text(JsonConvert.SerializeObject(result), "application/json");
    });
    // The app may sign in when its version is at least the seed's minimum; it sends its version code in its User-Agent
    // ("NorvoNo/4000000 (...)": major, then minor, patch and build in two digits each). An older app, or one whose version
    // cannot be read, is not eligible and is told the minimum, so it shows its upgrade notice.
    app.MapGet(auth + "/eligibility", (HttpContext ctx) =>
    {
        var agent = System.Text.RegularExpressions.Regex.Match(ctx.Request.Headers.UserAgent.ToString(), @"^NorvoNo/(\d{1,18})\b");
        var eligible = agent.Success && long.Parse(agent.Groups[1].Value, CultureInfo.InvariantCulture) >= store.MinimumAppVersion;
        return Results.Text(JsonConvert.SerializeObject(new AuthEligibility { IsEligible = eligible, MinimumAppVersion = (int)store.MinimumAppVersion }), "application/json");
    });
    app.MapPost(auth + "/resetpassword", async (HttpContext ctx) =>
    {
        var email = ((string)JObject.Parse(await new StreamReader(ctx.Request.Body).ReadToEndAsync()).GetValue("Email", StringComparison.OrdinalIgnoreCase))?.Trim();
        object result;
        if (string.IsNullOrEmpty(email))
            result = new { Status = "required_fields_missing", ValidationErrors = new[] { new { FieldName = "Email", Errors = new[] { "Required" } } } };
        else if (store.Users.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase)) is UserAccount user)
        {
            var id = Guid.NewGuid();
            lock (store.Lock) resets[id] = (user.Id, DateTime.UtcNow.AddHours(24));
            Console.WriteLine($"Password reset link for {user.Email}: https://crm.crmhost.example/user/passwordreset/{id}"); // the mail a person would get, on the CRM's web host, which the app's intent filter claims
            result = new { Status = "success" };
        }
        else
            result = new { Status = "invalid_email" };
        return Results.Text(JsonConvert.SerializeObject(result), "application/json");
    });
    // The link from the reset mail: is it still active, and the new password for it (which signs the user in).
    app.MapPost(auth + "/resetpasswordconfirmactive", async (HttpContext ctx) => { return ResetConfirm(JObject.Parse(await new StreamReader(ctx.Request.Body).ReadToEndAsync()), false); });
    app.MapPost(auth + "/resetpasswordconfirm", async (HttpContext ctx) => { return ResetConfirm(JObject.Parse(await new StreamReader(ctx.Request.Body).ReadToEndAsync()), true); });
}

IResult ResetConfirm(JObject body, bool set)
{
    Guid.TryParse((string)body.GetValue("ResetIdentifier", StringComparison.OrdinalIgnoreCase), out var id);
    var password = (string)body.GetValue("Password", StringComparison.OrdinalIgnoreCase);
    object result;
    lock (store.Lock)
    {
        if (!resets.TryGetValue(id, out var reset) || reset.Until < DateTime.UtcNow || store.Users.FirstOrDefault(u => u.Id == reset.User) is not UserAccount user)
            result = new { Status = "reset_link_expired" };
        else if (!set)
            result = new { Status = "success" };
        else if (string.IsNullOrEmpty(password))
            result = new { Status = "required_fields_missing", ValidationErrors = new[] { new { FieldName = "Password", Errors = new[] { "Required" } } } };
        else
        {
            user.Password = password;
            resets.Remove(id);
            result = new AuthResult { Status = "success", UserInfos = new List<AuthUserInfo> { new AuthUserInfo { InstanceId = store.InstanceId, InstanceName = store.InstanceName, UserId = user.Id, ApiKey = user.ApiKey.ToString() } } };
        }
    }
    return Results.Text(JsonConvert.SerializeObject(result), "application/json");
}

// Session and app shell
app.MapGet("/Accounts", (HttpContext ctx) =>
{
    var me = Me(ctx);
    return Reply(ctx, new AccountInfo
    {
        USER_ID = me.Id, INSTANCE_ID = store.InstanceId, INSTANCE_NAME = store.InstanceName, PLAN = Plan(me),
        NUM_USERS = store.Users.Count, NUM_ADMINS = store.Users.Count(u => u.Admin), IS_ADMIN = me.Admin, IS_OWNER = me.Admin,
        ACCOUNT_CREATED_UTC = created,
        SETTINGS = new AccountSettings { TASK_FIRST_WEEK_OF_YEAR = 0, PUSH_NOTIFICATION_SETTINGS = PushSettings(me.Id), AVAILABLE_APP_COUNT = 1 + store.Apps.Count, HAS_ENABLED_SMTP_SETTINGS = true },
        // Every user of this store has every right on its objects (emails among them), on comments and on files.
        PERMISSIONS = new Permissions { RECORD_PERMISSIONS_ENABLED = true, USER_PERMISSIONS = new UserPermissions { USER_ID = (int)me.Id, OBJECT_PERMISSIONS = store.Objects.Values.Select(o => (o.Name, o.Label, o.Plural))
            .Concat(new[] { ("COMMENT", "Comment", "Comments"), ("FILEATTACHMENT", "File", "Files") })
            .Select(o => new ObjectPermissions { OBJECT_TYPE = o.Item1, OBJECT_SINGULAR_LABEL = o.Item2, OBJECT_PLURAL_LABEL = o.Item3, CAN_READ = true, CAN_CREATE = true, CAN_EDIT = true, CAN_DELETE = true }).ToList() } },
        USER = new User
        {
            USER_ID = me.Id, FIRST_NAME = me.First, LAST_NAME = me.Last, EMAIL_ADDRESS = me.Email, ADMINISTRATOR = me.Admin, ACCOUNT_OWNER = me.Admin,
            ACTIVE = true, TIMEZONE_ID = "UTC", USER_CURRENCY = "USD", DATE_CREATED_UTC = created, DATE_UPDATED_UTC = created,
            CONTACT_ID = me.ContactId, // the user's own contact (the seed's users' contact), also the id of the user's own USER record, which the drawer opens by it
            EMAIL_DROPBOX_IDENTIFIER = me.Id.ToString() // the user's BCC mailbox is named after the user id
        },
        REFERRAL = store.ReferralDiscount is decimal discount ? new Referral { CODE = $"{store.InstanceId}-{me.Id}", DISCOUNT_AMOUNT = discount, CREDIT_THRESHOLD = store.ReferralCreditThreshold, CREDIT_AMOUNT = store.ReferralCreditAmount, URL = $"{ctx.Request.Scheme}://{ctx.Request.Host}/referral/{store.InstanceId}-{me.Id}" } : null
    });
});
// The account's plan: the free one unless a test's own call has put the account on another. That call, PUT /Accounts/Plan
// with the account's API key and the plan's name as its body, is made by tests alone (before they start the launcher):
// the app never makes it, and no seed value, setting, start argument or launcher command sets a plan.
string Plan(UserAccount me) { lock (store.Lock) return store.Plans.GetValueOrDefault(me.Id, Store.FreePlan); }
app.MapPut("/Accounts/Plan", async (HttpContext ctx) =>
{
    var plan = (await new StreamReader(ctx.Request.Body).ReadToEndAsync()).Trim();
    if (plan.Length == 0) return Results.BadRequest();
    lock (store.Lock) store.Plans[Me(ctx).Id] = plan;
    return Results.StatusCode(204);
});
app.MapPost("/accounts/securitylog", () => Results.Ok());
app.MapPost("/Analytics/UserAnalytics", () => Results.Ok());
List<NavigationMenuItem> Menu() => store.Objects.Values.Where(o => o.Menu).Select(o => new NavigationMenuItem { OBJECT_NAME = o.Name, LABEL = o.Plural, CAN_ADD_FROM_MENU_ITEM = true }).ToList();
// In a custom app (X-Custom-App-Id) the menu holds that app's objects only.
List<NavigationMenuItem> AppMenu(HttpContext ctx) => store.Apps.FirstOrDefault(a => a.App.CUSTOM_APP_ID.ToString() == ctx.Request.Headers["X-Custom-App-Id"].ToString()).Objects is List<string> objects
    ? Menu().Where(m => objects.Contains(m.OBJECT_NAME, StringComparer.OrdinalIgnoreCase)).ToList() : Menu();
app.MapGet("/menu/navigation", (HttpContext ctx) => Page(ctx, AppMenu(ctx).Append(new NavigationMenuItem { OBJECT_NAME = "APPOINTMENT", LABEL = "Calendar" }).ToList())); // the calendar opens from its menu entry
app.MapGet("/menu/search", (HttpContext ctx) => Reply(ctx, Menu()));
app.MapGet("/menu/appmetadata", (HttpContext ctx) => Reply(ctx, new[] { new AppMetadata { LABEL = "CRM", ICON = "crm" } }.Concat(store.Apps.Select(a => a.App)).ToList())); // the standard app, then the custom ones
app.MapGet("/dashboards/homeviews", (HttpContext ctx) => Reply(ctx, new List<FilterViewGroup>
{
    new FilterViewGroup { GROUP_NAME = "Dashboards", ITEMS = new List<FilterView> { new FilterView { VIEW_ID = "overview", NAME = "Overview", IS_DEFAULT = true } } }
}));
// The dashboard web view: record counts and the user's open tasks, from the store.
app.MapGet("/dashboards/{id}", (HttpContext ctx, string id) =>
{
    var me = Me(ctx);
    var enc = (Func<string, string>)System.Net.WebUtility.HtmlEncode;
    var html = new System.Text.StringBuilder($"<html><body><h2>{enc(store.InstanceName)}: overview for {enc(me.Name)}</h2><ul>");
    lock (store.Lock)
    {
        foreach (var o in store.Objects.Values)
            html.Append($"<li>{enc(o.Plural)}: {o.Records.Count}</li>");
        html.Append("</ul><h3>My open tasks</h3><ul>");
        if (store.Obj("TASK") is ObjectDef tasks)
            foreach (var r in store.Query(tasks, me, "MY", null, "DUE_DATE", false, null, false).Where(r => Store.Get(r, "COMPLETED") as bool? != true))
                html.Append($"<li>{enc(store.RecordName(tasks, r))}</li>");
    }
    return Results.Content(html.Append("</ul></body></html>").ToString(), "text/html");
});

// Reference lists (DataRing)
app.MapGet("/Users/Lite", (HttpContext ctx) => Page(ctx, store.Users.Select(u => new UserLite
{
    USER_ID = u.Id, NAME = u.Name, EMAIL_ADDRESS = u.Email, ACTIVE = true, PRODUCT_TYPES = new List<string> { "CRM_SUBSCRIPTION", "SERVICE_SUBSCRIPTION" }, // every user answers tickets too
    IS_QUEUE_USER = u.Queue != null, QUEUE_OBJECT_NAME = u.Queue
}).ToList()));
app.MapGet("/Teams/Lite", (HttpContext ctx) => Page(ctx, store.Teams.Select(t => new TeamLite { TEAM_ID = t.Key, TEAM_NAME = t.Value }).ToList()));
app.MapGet("/Users", (HttpContext ctx) => Page(ctx, store.Users.Select(u => new User
{
    USER_ID = u.Id, FIRST_NAME = u.First, LAST_NAME = u.Last, EMAIL_ADDRESS = u.Email, ADMINISTRATOR = u.Admin, ACTIVE = true, TIMEZONE_ID = "UTC", DATE_CREATED_UTC = created, DATE_UPDATED_UTC = created, CONTACT_ID = u.ContactId
}).ToList()));
app.MapGet("/{resource}", (HttpContext ctx, string resource) =>
{
    if (!store.Reference.TryGetValue(resource, out var list)) return Results.NotFound();
    var type = typeof(AccountInfo).Assembly.GetType("NorvoNo.BL." + list.Key, true);
    var items = (System.Collections.IList)JsonConvert.DeserializeObject(list.Value, typeof(List<>).MakeGenericType(type));
    if (string.Equals(ctx.Request.Query["count_total"], "True", StringComparison.OrdinalIgnoreCase))
        ctx.Response.Headers["X-Total-Count"] = items.Count.ToString();
    return Reply(ctx, items);
});

// Record lists, search, details and edits
// The app escapes a view id twice (once when it keeps it, again when it builds the query), so after the query's own
// decoding it is decoded once more: a tag filter "TAGSkey account||trade fair" arrives as "TAGSkey+account%257c%257c...".
string ViewId(HttpContext ctx) => System.Net.WebUtility.UrlDecode(ctx.Request.Query["view_id"].ToString());
IResult List(HttpContext ctx, string name)
{
    var o = store.Obj(name);
    if (o == null) return Results.NotFound();
    var q = ctx.Request.Query;
    string group = q["group_field_name"];
    lock (store.Lock)
    {
        var rows = store.Query(o, Me(ctx), ViewId(ctx), q["query"], q["sort_field_name"], string.Equals(q["sort_direction"], "desc", StringComparison.OrdinalIgnoreCase),
            group, string.Equals(q["group_direction"], "desc", StringComparison.OrdinalIgnoreCase));
        if (!string.IsNullOrEmpty(q["group_id"])) // "load all" of one compact list group
            rows = rows.Where(r => CompactGroup(o, o.Field(q["sort_field_name"].ToString()), r) == q["group_id"]).ToList();
        if (long.TryParse(q["pricebook_id"], out var pricebook)) // the entries of one price book
            rows = rows.Where(r => Store.Get(r, "PRICEBOOK_ID") as long? == pricebook).ToList();
        // A group's name comes on its first row only; the rows after it (null) are drawn under it.
        var list = rows.Select(r => Layouts.Row(store, o, r, group)).ToList();
        for (int i = list.Count - 1; i > 0; i--)
            if (list[i].GROUP_BY != null && list[i].GROUP_BY.STRING_VALUE == list[i - 1].GROUP_BY?.STRING_VALUE) list[i].GROUP_BY = null;
        return Page(ctx, list);
    }
}
app.MapGet("/Entities/{o}/FilterViewOptions", (HttpContext ctx, string o) => store.Obj(o) is ObjectDef def ? Reply(ctx, Layouts.Filters(def)) : Results.NotFound());
app.MapGet("/Entities/{o}/List", (HttpContext ctx, string o) => List(ctx, o));
app.MapGet("/Entities/{o}/Search", (HttpContext ctx, string o) => List(ctx, o));
// The compact list's group of a record: the shown value of the sort field, else the first letter of its name;
// a group shows its first few records, the rest come by "load all".
string CompactGroup(ObjectDef def, FieldDef by, Dictionary<string, object> r) =>
    by == null ? store.RecordName(def, r)?.Substring(0, 1).ToUpperInvariant() ?? "" : store.Display(by, Store.Get(r, by.Id)) ?? "";
const int CompactShown = 3;
app.MapGet("/Entities/{o}/Compact", (HttpContext ctx, string o) =>
{
    var def = store.Obj(o);
    if (def == null) return Results.NotFound();
    var q = ctx.Request.Query;
    var by = def.Field(q["sort_field_name"].ToString());
    lock (store.Lock)
        return Reply(ctx, store.Query(def, Me(ctx), ViewId(ctx), null, by?.Id, string.Equals(q["sort_direction"], "desc", StringComparison.OrdinalIgnoreCase), null, false)
            .GroupBy(r => CompactGroup(def, by, r))
            .Select(g => new ListHeaderGroup { GROUP_ID = g.Key, GROUP_NAME = g.Key, TOTAL_COUNT = g.Count(), ITEMS = g.Take(CompactShown).Select(r => Layouts.Row(store, def, r)).ToList() }).ToList());
});
app.MapGet("/Entities/{o}/Tags", (HttpContext ctx, string o) =>
{
    lock (store.Lock)
        return store.Obj(o) is ObjectDef def ? Reply(ctx, new Tags { TAGS = def.Records.SelectMany(r => def.Tags(r)).Distinct().OrderBy(t => t).ToList() }) : Results.NotFound();
});
app.MapGet("/Entities/{o}/{id:long}/Validate", (HttpContext ctx, string o, long id) =>
{
    var def = store.Obj(o);
    lock (store.Lock)
    {
        var rec = def == null ? null : store.Find(def, id);
        if (rec == null) return Results.NotFound();
        var errors = store.Apply(def, new Dictionary<string, object>(rec, StringComparer.OrdinalIgnoreCase), null);
        return Reply(ctx, new EntityValidation { IS_VALID = errors.Count == 0, VALIDATION_RESULTS = errors });
    }
});
app.MapGet("/Entities/GlobalSearch", (HttpContext ctx) =>
{
    var q = ctx.Request.Query;
    lock (store.Lock)
        return Page(ctx, store.Objects.Values.Where(o => o.Menu && string.IsNullOrEmpty(q["object_name"]) || string.Equals(o.Name, q["object_name"], StringComparison.OrdinalIgnoreCase))
            .SelectMany(o => store.Query(o, Me(ctx), null, q["query"], null, false, null, false).Select(r => Layouts.Row(store, o, r))).ToList());
});
app.MapGet("/links/{o}/search", (HttpContext ctx, string o) =>
{
    var def = store.Obj(o);
    if (def == null) return Results.NotFound();
    lock (store.Lock)
        return Reply(ctx, store.Objects.Values.Where(u => Layouts.LinkLists.ContainsKey(u.Name)) // every type a record can be linked to, as its related tab offers them
            .SelectMany(u => store.Query(u, Me(ctx), null, ctx.Request.Query["query"], null, false, null, false).Select(r => Layouts.Row(store, u, r))).Take(50).ToList());
});
app.MapGet("/Entities/{o}/{id:long}/Detail", (HttpContext ctx, string o, long id) =>
{
    var def = store.Obj(o);
    lock (store.Lock)
    {
        var rec = def == null ? null : store.Find(def, id);
        if (rec == null || !store.Visible(rec, Me(ctx))) return Results.NotFound(); // a record the user may not see is not opened
        var q = ctx.Request.Query;
        bool header = q["header"] == "true", detail = q["detail"] == "true", none = q.Count == 0;
        return Reply(ctx, Layouts.Detail(store, def, rec, header || none, detail || none, q["related"] == "true", q["activity"] == "true", q["milestone"] == "true", Me(ctx)));
    }
});
// Related/activity tab "load more" lists; the render id names the section (TYPE, or TYPE.FIELD for lookups).
app.MapGet("/Entities/{o}/{id:long}/Related/{renderId}/", (HttpContext ctx, string o, long id, string renderId) =>
{
    var def = store.Obj(o);
    lock (store.Lock)
    {
        if (def == null || store.Find(def, id) == null) return Results.NotFound();
        if (renderId.Contains('.')) return Page(ctx, Layouts.Lookups(store, def, id, renderId));
        if (renderId == "FILE") return Page(ctx, Layouts.Files(store, def, id));
        if (renderId == "SYSTEMAUDITLOG") return Page(ctx, Layouts.History(store, def, id));
        if (renderId == "OPPORTUNITYLINEITEM") return Page(ctx, Layouts.LineItems(store, id));
        if (renderId == "TICKETS") return Page(ctx, Layouts.Tickets(store, def, id));
        if (renderId == "COMMENT") return Page(ctx, Layouts.Comments(store, def, id));
        if (renderId == "QUOTATION") return Page(ctx, Layouts.Lookups(store, def, id, "QUOTATION.OPPORTUNITY_ID"));
        if (renderId == "QUOTATIONLINEITEM") return Page(ctx, Layouts.QuoteLineItems(store, id));
        if (renderId == "OPPORTUNITYHISTORY" && def.Name == "OPPORTUNITY") return Page(ctx, Layouts.StageHistory(store, def, id));
        if (renderId == "OPPORTUNITYSTAGEDURATION" && def.Name == "OPPORTUNITY") return Page(ctx, Layouts.StageDurations(store, def, id));
        var other = store.Obj(renderId);
        return other == null ? Results.NotFound() : other.Name == "NOTE" ? Page(ctx, Layouts.Notes(store, def, id)) : Page(ctx, Layouts.Links(store, def, id, other));
    }
});
app.MapGet("/Entities/{o}/{id:long}/Activity/{renderId}/", (HttpContext ctx, string o, long id, string renderId) =>
{
    var def = store.Obj(o);
    lock (store.Lock)
    {
        if (def == null || store.Find(def, id) == null) return Results.NotFound();
        if (renderId == "MILESTONE" && def.Name == "PROJECT") // the milestone tab's "load more" comes here too
            return Page(ctx, Layouts.Milestones(store, id).Select(m => new ActivityItem
            {
                RECORD_ID = m.RECORD_ID, RECORD_TYPE = m.RECORD_TYPE, CAN_EDIT = true, CAN_DELETE = true, TITLE = m.TITLE, SUBTITLE = m.SUBTITLE, USER_OR_TEAM = m.USER,
                ACTIVITY_COMPLETED = m.COMPLETED, ACTIVITY_DATE_UTC = m.DATE_DUE, ALL_DAY = true
            }).ToList());
        return store.Obj(renderId) is ObjectDef u && u.Activity ? Page(ctx, Layouts.Activities(store, def, id, u)) : Results.NotFound();
    }
});

// Tickets: the detail with its first and latest comments (all of them by TicketComments), replies and
// internal notes, macros (a status, an internal note and a reply draft), spam queue and follow-ups.
Dictionary<string, object> Ticket(long id, bool byNumber = false) =>
    store.Obj("TICKET").Records.FirstOrDefault(r => byNumber ? Store.Get(r, "TICKET_NUMBER") as string == id.ToString() : (long)r["ID"] == id);
List<TicketCommentDetail> TicketComments(long id) => store.TicketComments.Where(c => c.Ticket == id).Select(c => c.Comment).OrderBy(c => c.DATE_CREATED_UTC).ToList();
TicketDetail TicketDetail(Dictionary<string, object> r, UserAccount me)
{
    var def = store.Obj("TICKET");
    long id = (long)r["ID"];
    EntityRenderItem Item(string f) => new EntityRenderItem
    {
        RENDER_ITEM_ID = f, RENDER_ITEM_LABEL = def.Field(f).Label, RENDER_ITEM_TYPE = def.Field(f).Type == "lookup" ? "LINK" : "DROPDOWN",
        FIELDS = new List<EntityField> { Layouts.Field(store, def.Field(f), Store.Get(r, f), me) }, RENDER_ITEM_DEFINITION = new EntityRenderItemDefinition()
    };
    var header = Layouts.Detail(store, def, r, true, false, me: me).HEADER_INFO;
    header.HIGHLIGHT_RENDER_ITEMS = new List<EntityRenderItem> { new EntityRenderItem { RENDER_ITEM_ID = "TICKET_NUMBER", FIELDS = new List<EntityField> { Layouts.Field(store, def.Field("TICKET_NUMBER"), Store.Get(r, "TICKET_NUMBER")) } } };
    var comments = TicketComments(id);
    var tags = def.Tags(r);
    return new TicketDetail
    {
        RECORD_ID = id, HEADER_INFO = header, PRIORITY = Item("PRIORITY"), CONTACT = Item("CONTACT_ID"), TICKET_STATUS = Item("TICKET_STATUS"), TICKET_TYPE = Item("TICKET_TYPE"),
        TAGS = new EntityRenderItem { RENDER_ITEM_ID = "TAGS", RENDER_ITEM_LABEL = "Tags", RENDER_ITEM_TYPE = "TAGS", FIELDS = new List<EntityField> { new EntityField { FIELD_ID = "TAGS", FIELD_TYPE = "TAGS", STRING_VALUES = tags.ToList() } }, RENDER_ITEM_DEFINITION = new EntityRenderItemDefinition() },
        TICKET_COMMENT_TOTAL_COUNT = comments.Count, TICKET_COMMENTS = comments.Count <= 2 ? comments : new List<TicketCommentDetail> { comments[0], comments[^1] },
        DATE_CREATED_UTC = Store.Get(r, "DATE_CREATED_UTC") as DateTime? ?? DateTime.UtcNow, TICKET_CSAT = store.Csat.TryGetValue(id, out var csat) ? csat : null
    };
}
// A ticket's status as the client names it, set through the store so it lands in the ticket's history.
void TicketStatus(Dictionary<string, object> r, string status, UserAccount me)
{
    if (!string.IsNullOrEmpty(status)) store.Apply(store.Obj("TICKET"), r, new List<EditField> { Ef("TICKET_STATUS", status) }, me);
}
app.MapGet("/Entities/Ticket/{id:long}/TicketDetail", (HttpContext ctx, long id) =>
{
    lock (store.Lock)
        return Ticket(id, string.Equals(ctx.Request.Query["useTicketNumber"], "True", StringComparison.OrdinalIgnoreCase)) is Dictionary<string, object> r ? Reply(ctx, TicketDetail(r, Me(ctx))) : Results.NotFound();
});
app.MapGet("/Entities/Ticket/{id:long}/TicketComments", (HttpContext ctx, long id) => { lock (store.Lock) return Ticket(id) == null ? Results.NotFound() : Reply(ctx, TicketComments(id)); });
app.MapPost("/Entities/Ticket/{id:long}/TicketComments", async (HttpContext ctx, long id) =>
{
    var c = await ReadBody<TicketComment>(ctx);
    lock (store.Lock)
    {
        var r = Ticket(id);
        if (r == null || c == null) return Results.NotFound();
        var comment = store.TicketComment(Me(ctx), c.AUTHOR_CONTACT_ID, c.BODY_HTML, c.PUBLIC_COMMENT);
        foreach (var f in c.FILE_ATTACHMENTS ?? new List<FileAttachment>())
        {
            f.FILE_ID = store.Files.Select(x => x.FILE_ID).DefaultIfEmpty(0).Max() + 1;
            f.RECORD_TYPE = "TICKET"; f.RECORD_ID = id; f.OWNER_USER_ID = Me(ctx).Id; f.AUTHOR = Me(ctx).Name; f.DATE_CREATED_UTC = f.DATE_UPDATED_UTC = DateTime.UtcNow; f.URL ??= f.S3_URL?.PRESIGNED_URL;
            store.Files.Add(f);
            comment.FILE_ATTACHMENTS.Add(Layouts.Files(store, store.Obj("TICKET"), id).First(x => x.RECORD_ID == f.FILE_ID));
        }
        store.TicketComments.Add((id, comment));
        TicketStatus(r, c.TICKET_STATUS, Me(ctx));
        return Reply(ctx, TicketDetail(r, Me(ctx)));
    }
});
app.MapPost("/Entities/Ticket/{id:long}/MoveToSpamQueue", (HttpContext ctx, long id) =>
{
    lock (store.Lock)
    {
        var r = Ticket(id);
        if (r == null) return Results.NotFound();
        store.Apply(store.Obj("TICKET"), r, new List<EditField> { Ef("QUEUE", "Spam") }, Me(ctx));
        return Results.Ok();
    }
});
app.MapPost("/Entities/Ticket/{id:long}/CreateFollowUp", (HttpContext ctx, long id) =>
{
    lock (store.Lock)
    {
        var r = Ticket(id);
        if (r == null) return Results.NotFound();
        var def = store.Obj("TICKET");
        var rec = Create(def, Me(ctx), new[] { "SUBJECT", "PRIORITY", "TICKET_TYPE", "CONTACT_ID" }.Select(f => Ef(f, Store.Get(r, f))).Append(Ef("TICKET_STATUS", "Open")), new List<ValidationResult>());
        store.Link(def, id, def, (long)rec["ID"], "Follow-up");
        store.TicketComments.Add(((long)rec["ID"], store.TicketComment(Me(ctx), null, $"<p>Follow-up to ticket #{Store.Get(r, "TICKET_NUMBER")}.</p>", false)));
        return Reply(ctx, TicketDetail(rec, Me(ctx)));
    }
});
IResult Macros(HttpContext ctx, string query) =>
    Page(ctx, store.Macros.Select(m => m.Macro).Where(m => string.IsNullOrEmpty(query) || m.NAME.Contains(query, StringComparison.OrdinalIgnoreCase) || m.CATEGORY_NAME?.Contains(query, StringComparison.OrdinalIgnoreCase) == true)
        .OrderBy(m => m.SORT_ORDER).ToList());
app.MapGet("/Entities/Ticket/SuggestedMacros", (HttpContext ctx) => Macros(ctx, null));
app.MapGet("/Entities/Ticket/Macros/Search", (HttpContext ctx) => Macros(ctx, ctx.Request.Query["query"]));
app.MapGet("/Entities/Ticket/MacroFields/{m:long}", (HttpContext ctx, long m) => store.Macros.FirstOrDefault(x => x.Macro.MACRO_ID == m).Fields is MacroFields f ? Reply(ctx, f) : Results.NotFound());
app.MapPost("/Entities/Ticket/{id:long}/ApplyMacro/{m:long}", (HttpContext ctx, long id, long m) =>
{
    lock (store.Lock)
    {
        var r = Ticket(id);
        var f = store.Macros.FirstOrDefault(x => x.Macro.MACRO_ID == m).Fields;
        if (r == null || f == null) return Results.NotFound();
        TicketStatus(r, f.STATUS, Me(ctx));
        if (!string.IsNullOrEmpty(f.PRIVATE_COMMENT)) store.TicketComments.Add((id, store.TicketComment(Me(ctx), null, f.PRIVATE_COMMENT, false)));
        return Reply(ctx, new ApplyMacroResult { TICKET_UPDATED = true, TICKET_DETAIL = TicketDetail(r, Me(ctx)), REPLY_MESSAGE_HTML = f.PUBLIC_COMMENT, IS_PUBLIC_REPLY = f.PUBLIC_COMMENT == null ? null : true });
    }
});
app.MapPost("/Entities/TicketComments/{id:long}/ConvertToInternalNote", (long id) =>
{
    lock (store.Lock)
    {
        var c = store.TicketComments.FirstOrDefault(x => x.Comment.RECORD_ID == id).Comment;
        if (c == null) return Results.NotFound();
        c.PUBLIC_COMMENT = false;
        return Results.StatusCode(202);
    }
});
app.MapDelete("/Entities/TicketComments/{id:long}", (long id) => { lock (store.Lock) return store.TicketComments.RemoveAll(x => x.Comment.RECORD_ID == id) > 0 ? Results.StatusCode(202) : Results.NotFound(); });

// Links between two records (link id 0 = a new link)
app.MapGet("/Entities/{p}/{pid:long}/Link/{c}/{linkId:long}", (HttpContext ctx, string p, long pid, string c, long linkId) =>
{
    ObjectDef parent = store.Obj(p), child = store.Obj(c);
    lock (store.Lock)
    {
        var link = store.Links.FirstOrDefault(l => l.Id == linkId);
        if (parent == null || child == null || store.Find(parent, pid) == null || linkId != 0 && link == null) return Results.NotFound();
        return Reply(ctx, Layouts.LinkEdit(store, child, link, Me(ctx)));
    }
});
async Task<IResult> SaveLink(HttpContext ctx, string p, long pid, string c, long linkId)
{
    ObjectDef parent = store.Obj(p), child = store.Obj(c);
    var fields = await ReadBody<List<EditField>>(ctx) ?? new List<EditField>();
    lock (store.Lock)
    {
        var link = store.Links.FirstOrDefault(l => l.Id == linkId);
        if (parent == null || child == null || store.Find(parent, pid) == null || linkId != 0 && link == null) return Results.NotFound();
        var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { ["ROLE"] = link?.Role, ["DETAILS"] = link?.Details };
        var errors = store.Apply(Layouts.LinkForm(child, link == null), values, fields);
        var childId = link == null ? Store.Get(values, "LINK_CHILD_ID") as long? ?? 0 : pid == link.ParentId && parent.Name == link.ParentType ? link.ChildId : link.ParentId;
        if (errors.Count == 0 && store.Find(child, childId) == null)
            errors.Add(new ValidationResult { FIELD_NAME = "LINK_CHILD_ID", MESSAGE = $"{child.Label} {childId} does not exist." });
        if (errors.Count > 0) return Results.Text(JsonConvert.SerializeObject(errors), "application/json", statusCode: 400);
        if (link == null)
        {
            store.Links.Add(link = new LinkDef { Id = store.NextLinkId++, ParentType = parent.Name, ParentId = pid, ChildType = child.Name, ChildId = childId });
            if (Store.Get(store.Find(parent, pid), "OWNER_USER_ID") is long owner && owner != Me(ctx).Id)
                store.Notify(owner, "LinkAdded", parent.Name, pid, $"{Me(ctx).Name} linked {store.RecordName(child, store.Find(child, childId))} to {store.RecordName(parent, store.Find(parent, pid))}");
        }
        link.Role = values["ROLE"] as string;
        link.Details = values["DETAILS"] as string;
        return Reply(ctx, Layouts.Link(store, child, link, store.Find(child, childId)));
    }
}
app.MapPost("/Entities/{p}/{pid:long}/Link/{c}/{linkId:long}", (HttpContext ctx, string p, long pid, string c, long linkId) => SaveLink(ctx, p, pid, c, linkId));
app.MapPut("/Entities/{p}/{pid:long}/Link/{c}/{linkId:long}", (HttpContext ctx, string p, long pid, string c, long linkId) => SaveLink(ctx, p, pid, c, linkId));
app.MapDelete("/Entities/{p}/Link/{c}/{linkId:long}", (string p, string c, long linkId) =>
{
    lock (store.Lock)
        return store.Links.RemoveAll(l => l.Id == linkId && (l.ParentType == store.Obj(p)?.Name || l.ChildType == store.Obj(p)?.Name)) > 0 ? Results.StatusCode(202) : Results.NotFound();
});
IResult EditLayout(HttpContext ctx, string o, long id, bool clone)
{
    var def = store.Obj(o);
    if (def == null) return Results.NotFound();
    lock (store.Lock)
    {
        var rec = id == 0 ? null : store.Find(def, id);
        if (id != 0 && (rec == null || !store.Visible(rec, Me(ctx)))) return Results.NotFound();
        var preset = ctx.Request.Query.Select(p => new KeyValuePair<string, string>(p.Key, p.Value.ToString()));
        return Reply(ctx, Layouts.Edit(store, def, rec, clone ? 0 : id, Me(ctx), preset));
    }
}
app.MapGet("/Entities/{o}/Edit", (HttpContext ctx, string o) => EditLayout(ctx, o, 0, false));
app.MapGet("/Entities/{o}/{id:long}/Edit", (HttpContext ctx, string o, long id) => EditLayout(ctx, o, id, false));
app.MapGet("/Entities/{o}/{id:long}/Edit/Clone", (HttpContext ctx, string o, long id) => EditLayout(ctx, o, id, true));
// "Change to": a new record of the target type filled from the source record
app.MapGet("/Entities/{o}/{id:long}/Edit/Convert/{target}", (HttpContext ctx, string o, long id, string target) =>
{
    ObjectDef from = store.Obj(o), to = store.Obj(target);
    lock (store.Lock)
    {
        var rec = from == null ? null : store.Find(from, id);
        if (rec == null || to == null) return Results.NotFound();
        var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        Store.Set(to, values, Carry(from, rec, to));
        var edit = Layouts.Edit(store, to, values, 0, Me(ctx), null);
        edit.TOP_MESSAGE = $"The {from.Label.ToLowerInvariant()} <b>{System.Net.WebUtility.HtmlEncode(store.RecordName(from, rec))}</b> will become a {to.Label.ToLowerInvariant()} when you save.";
        return Reply(ctx, edit);
    }
});
// A new record from edit fields over the field defaults (owner: the caller); null, with the
// errors added, when required fields are missing.
Dictionary<string, object> Create(ObjectDef def, UserAccount me, IEnumerable<EditField> fields, List<ValidationResult> errors)
{
    var rec = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { ["ID"] = 0L };
    foreach (var f in def.Fields.Where(f => f.Default != null)) rec[f.Id] = f.Default;
    if (def.Field("OWNER_USER_ID") != null) rec["OWNER_USER_ID"] = (long)me.Id;
    rec["ID"] = def.NextId;
    var e = store.Apply(def, rec, fields.Where(f => f != null).ToList(), me);
    errors.AddRange(e);
    if (e.Count > 0) return null;
    store.DefaultPipeline(def, rec);
    if (def.Name == "LEAD" && Store.Get(rec, "LEAD_STATUS_ID") == null && store.Reference.TryGetValue("LeadStatuses", out var statuses)) // a lead saved without a status has the default one
        rec["LEAD_STATUS_ID"] = JArray.Parse(statuses.Value).Where(x => (bool?)x["DEFAULT_STATUS"] == true).Select(x => (long?)x["LEAD_STATUS_ID"]).FirstOrDefault();
    if ((def.Name == "OPPORTUNITYLINEITEM" || def.Name == "QUOTATIONLINEITEM") && store.Find(store.Obj("PRICEBOOKENTRY"), Store.Get(rec, "PRICEBOOK_ENTRY_ID") as long? ?? 0) is Dictionary<string, object> entry)
    { // a product on an opportunity is priced from its price book entry
        rec["PRODUCT_ID"] = entry["PRODUCT_ID"];
        rec["UNIT_PRICE"] = Store.Get(rec, "UNIT_PRICE") ?? Store.Get(entry, "PRICE");
        rec["QUANTITY"] = Store.Get(rec, "QUANTITY") ?? 1m;
    }
    if (def.Name == "COMMENT") rec["DATE_CREATED_UTC"] = DateTime.UtcNow; // a comment is dated when it is written
    if (def.Name == "TICKET") { rec["TICKET_NUMBER"] = Store.Get(rec, "TICKET_NUMBER") ?? (1000 + def.NextId).ToString(); rec["DATE_CREATED_UTC"] = Store.Get(rec, "DATE_CREATED_UTC") ?? DateTime.UtcNow; } // tickets are numbered from 1001
    def.NextId++;
    def.Records.Add(rec);
    store.NotifyOwner(def, rec, me, true);
    return rec;
}
static EditField Ef(string id, object v) => v switch
{
    DateTime d => new EditField { FIELD_ID = id, DATE_VALUE = d }, bool b => new EditField { FIELD_ID = id, BOOLEAN_VALUE = b },
    decimal or long or int or short => new EditField { FIELD_ID = id, DECIMAL_VALUE = Convert.ToDecimal(v) }, _ => new EditField { FIELD_ID = id, STRING_VALUE = v?.ToString() }
};
// A contact's fields and a lead's that hold the same thing under other names (the app fills both from one device
// contact value, DeviceContactMapper; the lead's layouts name its organisation ORGANISATION_NAME and its address EMAIL;
// the lead's postal address, ADDRESS_*, is the contact's mail address, ADDRESS_MAIL_*).
static string SameField(string id) => id switch
{
    "PHONE" => "PHONE_NUMBER", "PHONE_MOBILE" => "MOBILE_PHONE_NUMBER", "PHONE_FAX" => "FAX_NUMBER", "ORGANIZATION_NAME" => "ORGANISATION_NAME", "EMAIL_ADDRESS" => "EMAIL",
    "ADDRESS_MAIL_STREET" => "ADDRESS_STREET", "ADDRESS_MAIL_CITY" => "ADDRESS_CITY", "ADDRESS_MAIL_POSTCODE" => "ADDRESS_POSTCODE", "ADDRESS_MAIL_COUNTRY" => "ADDRESS_COUNTRY",
    "PHONE_NUMBER" => "PHONE", "MOBILE_PHONE_NUMBER" => "PHONE_MOBILE", "FAX_NUMBER" => "PHONE_FAX", "ORGANISATION_NAME" => "ORGANIZATION_NAME", "EMAIL" => "EMAIL_ADDRESS",
    "ADDRESS_STREET" => "ADDRESS_MAIL_STREET", "ADDRESS_CITY" => "ADDRESS_MAIL_CITY", "ADDRESS_POSTCODE" => "ADDRESS_MAIL_POSTCODE", "ADDRESS_COUNTRY" => "ADDRESS_MAIL_COUNTRY", _ => null
};
// The values of one record carried into another type's fields of the same name (or its counterpart there).
IEnumerable<EditField> Carry(ObjectDef from, Dictionary<string, object> rec, ObjectDef to) =>
    from.Fields.Select(f => (f, t: to.Field(f.Id) ?? to.Field(SameField(f.Id))))
        .Where(x => x.t != null && x.t.Type == x.f.Type && x.t.Object == x.f.Object && x.f.When == null && Store.Get(rec, x.f.Id) != null).Select(x => Ef(x.t.Id, Store.Get(rec, x.f.Id)));
// A record changed into another type goes away (a converted lead stays, with its status); its links move to the record
// it became.
void Replace(ObjectDef from, Dictionary<string, object> rec, ObjectDef to, long toId, bool keep = false)
{
    if (!keep) from.Records.Remove(rec);
    foreach (var l in store.Links)
    {
        if (l.ParentType == from.Name && l.ParentId == (long)rec["ID"]) { l.ParentType = to.Name; l.ParentId = toId; }
        if (l.ChildType == from.Name && l.ChildId == (long)rec["ID"]) { l.ChildType = to.Name; l.ChildId = toId; }
    }
}
// A new task given to a team with "a copy for each member" (the app's COPY_TO_TEAM "copy"): it becomes the first member's, and
// each other member gets a task of their own from the same fields, with the same links.
void CopyToTeam(ObjectDef def, Dictionary<string, object> rec, List<EditField> fields, UserAccount me)
{
    if (!store.TeamMembers.TryGetValue(Store.Get(rec, "ASSIGNED_TEAM_ID") as long? ?? 0, out var members) || members.Count == 0) return;
    var id = (long)rec["ID"];
    rec["OWNER_USER_ID"] = members[0];
    store.NotifyOwner(def, rec, me, true);
    foreach (var member in members.Skip(1))
        if (Create(def, me, fields.Append(Ef("RESPONSIBLE_USER_ID", member)), new List<ValidationResult>()) is Dictionary<string, object> copy)
            foreach (var l in store.Links.Where(l => l.ParentType == def.Name && l.ParentId == id || l.ChildType == def.Name && l.ChildId == id).ToList())
                store.Links.Add(new LinkDef
                {
                    Id = store.NextLinkId++, ParentType = l.ParentType, ParentId = l.ParentType == def.Name && l.ParentId == id ? (long)copy["ID"] : l.ParentId,
                    ChildType = l.ChildType, ChildId = l.ChildType == def.Name && l.ChildId == id ? (long)copy["ID"] : l.ChildId, Role = l.Role, Details = l.Details
                });
}
IResult Invalid(List<ValidationResult> errors) => Results.Text(JsonConvert.SerializeObject(errors), "application/json", statusCode: 400);
async Task<IResult> Save(HttpContext ctx, string o, bool isNew)
{
    var def = store.Obj(o);
    if (def == null) return Results.NotFound();
    var fields = await ReadBody<List<EditField>>(ctx) ?? new List<EditField>();
    lock (store.Lock)
    {
        Dictionary<string, object> rec;
        var errors = new List<ValidationResult>();
        if (isNew)
        {
            // "Change to" (EditConvertToPage) names the record it replaces.
            var from = fields.FirstOrDefault(f => f.FIELD_ID == "RELATED_ENTITY_ID");
            var source = fields.Any(f => f.FIELD_ID == "CONVERT_FROM_ENTITY" && f.BOOLEAN_VALUE == true) && store.Obj(from?.STRING_VALUE) is ObjectDef fromDef
                ? (fromDef, store.Find(fromDef, (long)(from.DECIMAL_VALUE ?? 0))) : default;
            rec = Create(def, Me(ctx), fields, errors);
            if (rec != null && source.Item2 != null) Replace(source.fromDef, source.Item2, def, (long)rec["ID"]);
            // A note (or other record) added from a record's related tab is linked to it.
            var subject = store.Obj(fields.FirstOrDefault(f => f.FIELD_ID == "LINK_SUBJECT_TYPE")?.STRING_VALUE);
            var subjectId = (long)(fields.FirstOrDefault(f => f.FIELD_ID == "LINK_SUBJECT_ID")?.DECIMAL_VALUE ?? 0);
            if (rec != null && subject != null && store.Find(subject, subjectId) != null) store.Link(subject, subjectId, def, (long)rec["ID"]);
            // So is a task added from an email or a note (RELATED_ENTITY_ID names it; from an email's own activity tab, EMAIL_ID).
            var related = source.Item2 == null ? fields.FirstOrDefault(f => f.FIELD_ID == "RELATED_ENTITY_ID" || f.FIELD_ID == "EMAIL_ID") : null;
            var relatedDef = store.Obj(related?.FIELD_ID == "EMAIL_ID" ? "EMAIL" : related?.STRING_VALUE);
            var relatedId = (long)(related?.DECIMAL_VALUE ?? 0);
            if (rec != null && relatedDef != null && store.Find(relatedDef, relatedId) != null) store.Link(relatedDef, relatedId, def, (long)rec["ID"]);
            // A new ticket's first comment (its form's rich text), by the user who wrote it.
            if (rec != null && def.Name == "TICKET" && fields.FirstOrDefault(f => f.FIELD_ID == "TicketCommentBodyHtml")?.STRING_VALUE is string body && body.Trim().Length > 0)
                store.TicketComments.Add(((long)rec["ID"], store.TicketComment(Me(ctx), null, body, true)));
            if (rec != null && def.Name == "TASK" && fields.Any(f => f.FIELD_ID == "COPY_TO_TEAM" && f.STRING_VALUE == "copy")) CopyToTeam(def, rec, fields, Me(ctx));
        }
        else
        {
            var idField = fields.FirstOrDefault(f => string.Equals(f.FIELD_ID, "RECORD_ID", StringComparison.OrdinalIgnoreCase));
            rec = idField?.DECIMAL_VALUE == null ? null : store.Find(def, (long)idField.DECIMAL_VALUE.Value);
            if (rec == null) return Results.NotFound();
            var owner = Store.Get(rec, "OWNER_USER_ID");
            errors = store.Apply(def, rec, fields, Me(ctx));
            if (errors.Count == 0) store.NotifyOwner(def, rec, Me(ctx), !Equals(owner, Store.Get(rec, "OWNER_USER_ID")));
        }
        if (errors.Count > 0) return Invalid(errors);
        LinkRelatedTo(def, rec);
        return Reply(ctx, Layouts.Detail(store, def, rec, true, true, me: Me(ctx)));
    }
}
// A task tied to an opportunity or a project (its related-to item) is linked to it, so it is among that record's activities.
void LinkRelatedTo(ObjectDef def, Dictionary<string, object> rec)
{
    foreach (var f in def.Fields.Where(f => f.RelatedTo))
        if (store.Obj(f.Object) is ObjectDef target && Layouts.LinkLists.ContainsKey(target.Name) && Store.Get(rec, f.Id) is long id && store.Find(target, id) != null && !store.Linked(def, (long)rec["ID"], target).Any(x => (long)x.Rec["ID"] == id))
            store.Link(def, (long)rec["ID"], target, id);
}
app.MapPost("/Entities/{o}/Edit", (HttpContext ctx, string o) => Save(ctx, o, true));
app.MapPut("/Entities/{o}/Edit", (HttpContext ctx, string o) => Save(ctx, o, false));

// Lead conversion: a contact (or the chosen one), an organisation and opportunity if named, a
// follow-up task; the lead stays with the converted status and its links move to the contact. 201 is the app's success.
app.MapPost("/Leads/{id:long}/Convert", async (HttpContext ctx, long id) =>
{
    var c = await ReadBody<LeadConversion>(ctx);
    var me = Me(ctx);
    lock (store.Lock)
    {
        ObjectDef leads = store.Obj("LEAD"), contacts = store.Obj("CONTACT"), orgs = store.Obj("ORGANISATION"), opps = store.Obj("OPPORTUNITY"), tasks = store.Obj("TASK");
        var lead = store.Find(leads, id);
        if (lead == null || c == null) return Results.NotFound();
        var errors = new List<ValidationResult>();
        var owner = Ef("OWNER_USER_ID", c.RESPONSIBLE_USER_ID != 0 ? c.RESPONSIBLE_USER_ID : me.Id);
        var org = c.ORGANISATION_ID is long oid ? store.Find(orgs, oid)
            : string.IsNullOrWhiteSpace(c.ORGANISATION_NAME) ? null : Create(orgs, me, Carry(leads, lead, orgs).Where(f => f.FIELD_ID.StartsWith("ADDRESS_")).Append(Ef("ORGANISATION_NAME", c.ORGANISATION_NAME)).Append(owner), errors);
        var orgId = org == null ? null : Ef("ORGANISATION_ID", org["ID"]);
        var contact = c.CONTACT_ID is long cid ? store.Find(contacts, cid) : Create(contacts, me, Carry(leads, lead, contacts).Append(owner).Append(orgId), errors);
        var opp = string.IsNullOrWhiteSpace(c.OPPORTUNITY_NAME) || contact == null ? null
            : Create(opps, me, new[] { Ef("OPPORTUNITY_NAME", c.OPPORTUNITY_NAME), Ef("CONTACT_ID", contact["ID"]), owner, orgId }, errors);
        Dictionary<string, object> task = null;
        if (!string.IsNullOrWhiteSpace(c.TASK_NAME) && contact != null)
        {
            task = Create(tasks, me, new[] { Ef("TITLE", c.TASK_NAME), owner, c.TASK_DUE_DATE == null ? null : Ef("DUE_DATE", c.TASK_DUE_DATE.Value), c.REMINDER_DATE_UTC == null ? null : Ef("REMINDER_DATE_UTC", c.REMINDER_DATE_UTC.Value),
                c.PERCENT_COMPLETE == null ? null : Ef("PERCENT_COMPLETE", c.PERCENT_COMPLETE.Value), c.PRIORITY is short p && tasks.Field("PRIORITY").Options.Any(x => x.Key == p.ToString()) ? Ef("PRIORITY", p.ToString()) : null,
                tasks.Field("STATUS").Options.FirstOrDefault(x => string.Equals(x.Key, c.STATUS, StringComparison.OrdinalIgnoreCase)).Key is string st ? Ef("STATUS", st) : null }, errors);
        }
        if (errors.Count > 0 || contact == null) return Invalid(errors);
        if (opp != null) store.Link(contacts, (long)contact["ID"], opps, (long)opp["ID"]);
        if (task != null) store.Link(tasks, (long)task["ID"], contacts, (long)contact["ID"]);
        if (task != null && opp != null) store.Link(tasks, (long)task["ID"], opps, (long)opp["ID"]);
        Replace(leads, lead, contacts, (long)contact["ID"], keep: true);
        if (store.Reference.TryGetValue("LeadStatuses", out var statuses) && JArray.Parse(statuses.Value).FirstOrDefault(x => string.Equals((string)x["LEAD_STATUS"], "Converted", StringComparison.OrdinalIgnoreCase)) is JToken converted)
            store.Apply(leads, lead, new List<EditField> { Ef("LEAD_STATUS_ID", (long)converted["LEAD_STATUS_ID"]) }, me); // the status the app reads as converted
        ctx.Response.StatusCode = 201;
        return Reply(ctx, new LeadConversionResult
        {
            LEAD = new Lead { LEAD_ID = id, FIRST_NAME = Store.Get(lead, "FIRST_NAME") as string, LAST_NAME = Store.Get(lead, "LAST_NAME") as string, CONVERTED = true, CONVERTED_DATE_UTC = DateTime.UtcNow,
                CONVERTED_CONTACT_ID = (long)contact["ID"], CONVERTED_ORGANIZATION_ID = org?["ID"] as long?, CONVERTED_OPPORTUNITY_ID = opp?["ID"] as long? },
            CONTACT = new Contact { CONTACT_ID = (long)contact["ID"], FIRST_NAME = Store.Get(contact, "FIRST_NAME") as string, LAST_NAME = Store.Get(contact, "LAST_NAME") as string },
            ORGANISATION = org == null ? null : new Organisation { ORGANISATION_ID = (long)org["ID"], ORGANISATION_NAME = store.RecordName(orgs, org) },
            OPPORTUNITY = opp == null ? null : new Opportunity { OPPORTUNITY_ID = (long)opp["ID"], OPPORTUNITY_NAME = store.RecordName(opps, opp), ORGANISATION_ID = org?["ID"] as long? },
            TASK = task == null ? null : new NorvoNo.BL.Task { TASK_ID = (long)task["ID"], TITLE = store.RecordName(tasks, task), DUE_DATE = Store.Get(task, "DUE_DATE") as DateTime? }
        });
    }
});
// Opportunity to project: the opportunity is won, the project takes its organisation and
// (when asked) its linked records.
app.MapPost("/Opportunities/{id:long}/Convert", async (HttpContext ctx, long id) =>
{
    var c = await ReadBody<OpportunityConversion>(ctx);
    var me = Me(ctx);
    lock (store.Lock)
    {
        ObjectDef opps = store.Obj("OPPORTUNITY"), projects = store.Obj("PROJECT");
        var opp = store.Find(opps, id);
        if (opp == null || c == null) return Results.NotFound();
        var errors = new List<ValidationResult>();
        var reason = OpportunityReasons().FirstOrDefault(r => r.STATE_REASON_ID == c.OPPORTUNITY_STATE_REASON_ID);
        var project = Create(projects, me, new[] { Ef("PROJECT_NAME", c.PROJECT_NAME), Ef("OWNER_USER_ID", c.PROJECT_OWNER ?? me.Id), Ef("DESCRIPTION", Store.Get(opp, "DESCRIPTION")),
            Store.Get(opp, "ORGANISATION_ID") is long org ? Ef("ORGANISATION_ID", org) : null }, errors);
        if (project == null) return Invalid(errors);
        var pid = (long)project["ID"];
        if (c.COPY_ITEMS_TO_PROJECT)
            foreach (var other in store.Objects.Values)
                foreach (var (l, r) in store.Linked(opps, id, other))
                    store.Link(projects, pid, other, (long)r["ID"], l.Role, l.Details);
        if (Store.Get(opp, "CONTACT_ID") is long contact && !store.Linked(projects, pid, store.Obj("CONTACT")).Any(x => (long)x.Rec["ID"] == contact))
            store.Link(projects, pid, store.Obj("CONTACT"), contact);
        store.Link(opps, id, projects, pid);
        store.Apply(opps, opp, new List<EditField> { Ef("OPPORTUNITY_STATE", "WON"), Ef("STATE_REASON", reason?.STATE_REASON) }, me);
        ctx.Response.StatusCode = 201;
        return Reply(ctx, new OpportunityConversionResult
        {
            OPPORTUNITY = new Opportunity { OPPORTUNITY_ID = id, OPPORTUNITY_NAME = store.RecordName(opps, opp) },
            PROJECT = new Project { PROJECT_ID = pid, PROJECT_NAME = store.RecordName(projects, project), OPPORTUNITY_ID = id, OWNER_USER_ID = (int)(long)project["OWNER_USER_ID"] }
        });
    }
});
List<OpportunityStateReason> OpportunityReasons() => store.Reference.TryGetValue("OpportunityStateReasons", out var r) ? JsonConvert.DeserializeObject<List<OpportunityStateReason>>(r.Value) : new List<OpportunityStateReason>();
// An activity set applied to a record: a task per task activity, due on the date the user chose (a step whose date is set
// when applied may have none), else on its days from the start or before the end, for the user or team chosen (else the
// step's own, else the caller); an event per event activity on its day at its time, as long as its duration; each linked
// to the record. Replies with the record's activities.
app.MapPost("/Entities/{o}/{id:long}/ActivitySet", async (HttpContext ctx, string o, long id) =>
{
    var a = await ReadBody<ActivitySetAssignment>(ctx);
    var sets = store.Reference.TryGetValue("ActivitySets", out var r) ? JsonConvert.DeserializeObject<List<ActivitySet>>(r.Value) : new List<ActivitySet>();
    var me = Me(ctx);
    lock (store.Lock)
    {
        ObjectDef def = store.Obj(o), tasks = store.Obj("TASK"), events = store.Obj("EVENT");
        var rec = def == null ? null : store.Find(def, id);
        var set = sets.FirstOrDefault(x => x.ACTIVITYSET_ID == a?.ACTIVITY_SET_ID);
        if (rec == null || set == null) return Results.NotFound();
        var errors = new List<ValidationResult>();
        foreach (var act in (set.ACTIVITIES ?? new List<ActivitySetActivity>()).Where(x => x.ACTIVITY_TYPE == "TASK"))
        {
            var who = a.ASSIGNMENTS?.FirstOrDefault(x => x.ACTIVITY_ID == act.ACTIVITY_ID && (x.RESPONSIBLE_USER_ID != null || x.ASSIGNED_TEAM_ID != null));
            // a team wins over the user the app leaves on a step given to a team
            var (user, team) = who?.ASSIGNED_TEAM_ID != null ? (null, who.ASSIGNED_TEAM_ID) : who != null ? ((long?)who.RESPONSIBLE_USER_ID, null) : act.RESPONSIBLE_USER_ID != null || act.ASSIGNED_TEAM_ID != null ? ((long?)act.RESPONSIBLE_USER_ID, act.ASSIGNED_TEAM_ID) : ((long?)me.Id, (long?)null);
            var due = a.ACTIVITY_DATES?.FirstOrDefault(x => x.ACTIVITY_ID == act.ACTIVITY_ID)?.DATE ?? ActivityDay(act, a, true);
            var fields = new[] { Ef("TITLE", act.ACTIVITY_NAME), due == null ? null : Ef("DUE_DATE", due.Value.Date), act.ACTIVITY_DETAILS == null ? null : Ef("DETAILS", act.ACTIVITY_DETAILS),
                Ef("RESPONSIBLE_USER_ID", user), Ef("ASSIGNED_TEAM_ID", team), Ef("OWNER_VISIBLE", act.OWNER_VISIBLE) };
            if (Create(tasks, me, fields, errors) is Dictionary<string, object> t)
                store.Link(tasks, (long)t["ID"], def, id);
        }
        foreach (var act in (set.ACTIVITIES ?? new List<ActivitySetActivity>()).Where(x => x.ACTIVITY_TYPE == "EVENT" && events != null))
        {
            // at its time of day ("9:30 AM", else noon), for its hours (else one)
            var day = ActivityDay(act, a, false) ?? a.START_DATE.Date;
            var start = act.ALL_DAY == true ? day : day + (DateTime.TryParseExact(act.EVENT_TIME, "h:mm tt", CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.AllowWhiteSpaces, out var at) ? at.TimeOfDay : TimeSpan.FromHours(12));
            var fields = new[] { Ef("TITLE", act.ACTIVITY_NAME), Ef("START_DATE_UTC", start), Ef("END_DATE_UTC", act.ALL_DAY == true ? start : start.AddHours(act.DURATION ?? 1)), Ef("ALL_DAY", act.ALL_DAY == true),
                act.ACTIVITY_DETAILS == null ? null : Ef("DETAILS", act.ACTIVITY_DETAILS), Ef("OWNER_USER_ID", (long?)act.RESPONSIBLE_USER_ID ?? me.Id) };
            if (Create(events, me, fields, errors) is Dictionary<string, object> e)
                store.Link(events, (long)e["ID"], def, id);
        }
        if (errors.Count > 0) return Invalid(errors);
        ctx.Response.StatusCode = 201;
        return Reply(ctx, Layouts.Detail(store, def, rec, false, false, activity: true, me: me).ACTIVITY_TAB_INFO ?? new ActivityTabInfo());
    }
});
// The day of a set's activity as the app reckons it: its days after the set's start, else before its end, counting only the
// weekdays the activity does not skip; none without either.
static DateTime? ActivityDay(ActivitySetActivity act, ActivitySetAssignment a, bool task)
{
    int? after = task ? act.DUE_DAYS_AFTER_START : act.EVENT_DAYS_AFTER_START, before = task ? act.DUE_DAYS_BEFORE_END : act.EVENT_DAYS_BEFORE_END;
    var skip = new[] { act.SKIP_SUN, act.SKIP_MON, act.SKIP_TUE, act.SKIP_WED, act.SKIP_THU, act.SKIP_FRI, act.SKIP_SAT };
    if (after == null && (before == null || a.END_DATE == null) || skip.All(x => x)) return null;
    var day = (after != null ? a.START_DATE : a.END_DATE.Value).Date;
    for (var days = after ?? before.Value; days > 0;)
    {
        day = day.AddDays(after != null ? 1 : -1);
        if (!skip[(int)day.DayOfWeek]) days--;
    }
    return day;
}
// An action custom button (any kind but a hyperlink) sets the record's fields as its SET in the seed says.
app.MapPost("/Entities/{o}/{id:long}/CustomButton", async (HttpContext ctx, string o, long id) =>
{
    var button = await ReadBody<CustomButton>(ctx);
    lock (store.Lock)
    {
        var def = store.Obj(o);
        var rec = def == null ? null : store.Find(def, id);
        var set = def?.Buttons == null ? null : JArray.Parse(def.Buttons).FirstOrDefault(b => (long)b["BUTTON_ID"] == button?.BUTTON_ID)?["SET"] as JObject;
        if (rec == null || set == null) return Results.NotFound();
        var errors = store.Apply(def, rec, set.Properties().Select(p => Ef(p.Name, ((JValue)p.Value).Value)).ToList(), Me(ctx));
        if (errors.Count > 0) return Invalid(errors);
        store.NotifyOwner(def, rec, Me(ctx), false);
        return Reply(ctx, new RequestResult { SUCCESS = true, MESSAGE = string.Join(", ", set.Properties().Select(p => $"{def.Field(p.Name)?.Label} set to {store.Display(def.Field(p.Name), Store.Get(rec, p.Name))}")) + "." });
    }
});
// The price book an opportunity's products are priced from
app.MapPut("/Opportunities/Pricebook", async (HttpContext ctx) =>
{
    var pb = await ReadBody<EntityPricebook>(ctx);
    lock (store.Lock)
    {
        var opps = store.Obj("OPPORTUNITY");
        var opp = pb == null ? null : store.Find(opps, pb.PARENT_ID);
        if (opp == null) return Results.NotFound();
        if (pb.PRICEBOOK_ID is long pid && store.Find(store.Obj("PRICEBOOK"), pid) == null)
            return Invalid(new List<ValidationResult> { new ValidationResult { FIELD_NAME = "PRICEBOOK_ID", MESSAGE = "Unknown price book." } });
        store.Apply(opps, opp, new List<EditField> { Ef("PRICEBOOK_ID", pb.PRICEBOOK_ID) }, Me(ctx));
        return Reply(ctx, new Opportunity { OPPORTUNITY_ID = pb.PARENT_ID, OPPORTUNITY_NAME = store.RecordName(opps, opp), PRICEBOOK_ID = pb.PRICEBOOK_ID });
    }
});
// A quote's price book, from which its products are priced.
app.MapPut("/Entities/Quotation/Pricebook", async (HttpContext ctx) =>
{
    var pb = await ReadBody<EntityPricebook>(ctx);
    lock (store.Lock)
    {
        var quotes = store.Obj("QUOTATION");
        var quote = pb == null || quotes == null ? null : store.Find(quotes, pb.PARENT_ID);
        if (quote == null) return Results.NotFound();
        if (pb.PRICEBOOK_ID is long pid && store.Find(store.Obj("PRICEBOOK"), pid) == null)
            return Invalid(new List<ValidationResult> { new ValidationResult { FIELD_NAME = "PRICEBOOK_ID", MESSAGE = "Unknown price book." } });
        store.Apply(quotes, quote, new List<EditField> { Ef("PRICEBOOK_ID", pb.PRICEBOOK_ID) }, Me(ctx));
        return Reply(ctx, new Entity { RECORD_ID = pb.PARENT_ID });
    }
});
app.MapPost("/Entities/OPPORTUNITY/OpportunityState", async (HttpContext ctx) =>
{
    var st = await ReadBody<NorvoNo.OpportunityState>(ctx);
    lock (store.Lock)
    {
        var opps = store.Obj("OPPORTUNITY");
        var opp = st == null ? null : store.Find(opps, st.OPPORTUNITY_ID);
        if (opp == null) return Results.NotFound();
        var state = opps.Field("OPPORTUNITY_STATE").Options.FirstOrDefault(x => string.Equals(x.Key, st.FOR_OPPORTUNITY_STATE, StringComparison.OrdinalIgnoreCase)).Key;
        var reason = OpportunityReasons().FirstOrDefault(r => r.STATE_REASON_ID == st.STATE_REASON_ID && string.Equals(r.FOR_OPPORTUNITY_STATE, state, StringComparison.OrdinalIgnoreCase));
        if (state == null || st.STATE_REASON_ID != null && reason == null)
            return Invalid(new List<ValidationResult> { new ValidationResult { FIELD_NAME = state == null ? "OPPORTUNITY_STATE" : "STATE_REASON_ID", MESSAGE = state == null ? "Unknown state." : "That reason is not for this state." } });
        store.Apply(opps, opp, new List<EditField> { Ef("OPPORTUNITY_STATE", state), Ef("STATE_REASON", reason?.STATE_REASON ?? st.STATE_REASON) }, Me(ctx));
        store.NotifyOwner(opps, opp, Me(ctx), false);
        return Reply(ctx, Layouts.Detail(store, opps, opp, true, true, me: Me(ctx)));
    }
});

// Notifications (the user's own, changed after updated_after_utc, newest first) and push registration
app.MapGet("/PushNotifications", (HttpContext ctx) =>
{
    var me = Me(ctx);
    var q = ctx.Request.Query;
    DateTime? after = DateTime.TryParse(q["updated_after_utc"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var a) ? a : null;
    lock (store.Lock)
    {
        store.DueReminders(me);
        var notes = store.Notifications.Where(n => n.User == me.Id && (after == null || n.Note.DATE_UPDATED_UTC > after)).Select(n => n.Note)
            .OrderByDescending(n => n.DATE_UPDATED_UTC).Take(int.TryParse(q["top"], out var top) ? top : 100).ToList();
        var related = notes.Select(n => (o: store.Obj(n.SUBJECT_TYPE), id: n.SUBJECT_ID ?? 0)).Distinct().Select(x => (x.o, r: x.o == null ? null : store.Find(x.o, x.id)))
            .Where(x => x.r != null).Select(x =>
            {
                var row = Layouts.Row(store, x.o, x.r); // with the record's fields, which reminders read (REMINDER_DATE_UTC, DUE_DATE, DETAILS)
                row.ENTITY_FIELDS = x.o.Fields.Where(f => f.When == null && Store.Get(x.r, f.Id) != null).Select(f => Layouts.Field(store, f, Store.Get(x.r, f.Id))).ToList();
                return row;
            }).ToList();
        // and the users, whom the payloads name by USER_ID
        related.AddRange(store.Users.Select(u => new ListHeader { ID = u.Id, OBJECT_NAME = "USER", TITLE = new FieldValue { STRING_VALUE = u.Name } }));
        return Reply(ctx, new GetNotificationsResponse { NOTIFICATIONS = notes, RELATED = related });
    }
});
app.MapPut("/PushNotifications/MarkRead", async (HttpContext ctx) =>
{
    var ids = (await ReadBody<MarkNotificationsRead>(ctx))?.NOTIFICATION_ID_LIST?.ToList() ?? new List<long>();
    lock (store.Lock)
        foreach (var n in store.Notifications.Where(n => n.User == Me(ctx).Id && ids.Contains(n.Note.NOTIFICATION_ID) && !n.Note.IS_READ))
        {
            n.Note.IS_READ = true;
            n.Note.DATE_UPDATED_UTC = DateTime.UtcNow;
        }
    return Results.Ok();
});
IResult Json(object value, int status = 200) => Results.Text(JsonConvert.SerializeObject(value, json), "application/json", statusCode: status);
async Task<IResult> Register(HttpContext ctx, bool isNew)
{
    var reg = await ReadBody<PushRegistration>(ctx);
    var me = Me(ctx);
    lock (store.Lock)
    {
        if (reg == null || !isNew && !(store.Registrations.TryGetValue(reg.REGISTRATION_ID, out var old) && old.User == me.Id)) return Results.NotFound();
        if (isNew) reg.REGISTRATION_ID = store.NextRegistrationId++;
        store.Registrations[reg.REGISTRATION_ID] = (me.Id, reg);
        if (reg.PUSH_NOTIFICATION_SETTINGS != null)
        {
            reg.PUSH_NOTIFICATION_SETTINGS.AUTO_FOLLOW_SETTINGS ??= PushSettings(me.Id).AUTO_FOLLOW_SETTINGS;
            store.PushSettings[me.Id] = reg.PUSH_NOTIFICATION_SETTINGS;
        }
        return Json(reg, isNew ? 201 : 200);
    }
}
app.MapPost("/PushRegistration", async (HttpContext ctx) => { return await Register(ctx, true); }); // a block that returns, so not taken for a RequestDelegate
app.MapPut("/PushRegistration", async (HttpContext ctx) => { return await Register(ctx, false); });
app.MapDelete("/PushRegistration/{id:long}", (HttpContext ctx, long id) =>
{
    lock (store.Lock)
        return store.Registrations.TryGetValue(id, out var r) && r.User == Me(ctx).Id && store.Registrations.Remove(id) ? Results.StatusCode(202) : Results.NotFound();
});
app.MapPut("/PushRegistration/Settings", async (HttpContext ctx) =>
{
    var settings = await ReadBody<PushNotificationSettings>(ctx);
    lock (store.Lock)
    {
        settings.AUTO_FOLLOW_SETTINGS ??= PushSettings(Me(ctx).Id).AUTO_FOLLOW_SETTINGS; // a change of the notification flags keeps the auto follow ones
        store.PushSettings[Me(ctx).Id] = settings;
    }
    return Json(settings);
});
// A user's notification and auto follow settings; until changed, every notification is on and nothing is followed automatically.
PushNotificationSettings PushSettings(long user)
{
    lock (store.Lock)
        return store.PushSettings.TryGetValue(user, out var push) ? push : store.PushSettings[user] = new PushNotificationSettings
        {
            ENABLED = true, AUTO_FOLLOW_SETTINGS = new AutoFollowSettings(),
            ENABLED_FLAGS = new PushNotificationEnabledFlags { TASK_REMINDER = true, TASK_ASSIGNMENT = true, LEAD_ASSIGNMENT = true, PROJECT_ASSIGNMENT = true, OPPORTUNITY_ASSIGNMENT = true, RECORD_UPDATED = true, LINK_ADDED = true, ITEM_ADDED_TO_QUEUE = true }
        };
}

// Calendar: events, tasks and milestones of the chosen users (default: the caller) in a UTC
// range; task start and due dates and milestone due dates are local days (utc_offset is in ticks).
CalendarItems Calendar(HttpContext ctx, bool search)
{
    var q = ctx.Request.Query;
    DateTime Utc(string v, DateTime or) => DateTime.TryParse(v, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var d) ? d : or;
    DateTime from = Utc(q["start_date_utc"], DateTime.MinValue), to = Utc(q["end_date_utc"], DateTime.MaxValue);
    var offset = TimeSpan.FromTicks(long.TryParse(q["utc_offset"], out var t) ? t : 0);
    DateTime dayFrom = from == DateTime.MinValue ? from : (from + offset).Date, dayTo = to == DateTime.MaxValue ? to : (to + offset).Date;
    var users = q["user_ids"].ToString().Split(',', StringSplitOptions.RemoveEmptyEntries).Select(long.Parse).DefaultIfEmpty(Me(ctx).Id).ToList();
    bool Mine(Dictionary<string, object> r) => Store.Get(r, "OWNER_USER_ID") is long u && users.Contains(u);
    var items = new CalendarItems();
    if (store.Obj("EVENT") is ObjectDef ev)
        items.EVENTS = ev.Records.Where(r => Mine(r) && Store.Get(r, "START_DATE_UTC") is DateTime st && st <= to && (Store.Get(r, "END_DATE_UTC") as DateTime? ?? st) >= from && store.Matches(ev, r, q["query"]))
            .OrderBy(r => (DateTime)r["START_DATE_UTC"]).Select(r => new CalendarEventLite
            {
                EVENT_ID = (long)r["ID"], TITLE = store.RecordName(ev, r), LOCATION = Store.Get(r, "LOCATION") as string, START_DATE_UTC = (DateTime)r["START_DATE_UTC"],
                END_DATE_UTC = Store.Get(r, "END_DATE_UTC") as DateTime? ?? (DateTime)r["START_DATE_UTC"], OWNER_USER_ID = (int)(long)r["OWNER_USER_ID"], OWNER_USER_NAME = store.UserById((long)r["OWNER_USER_ID"])?.Name,
                ALL_DAY = Store.Get(r, "ALL_DAY") is true
            }).ToList();
    if (search) return items;
    if (q["include_tasks"] == "True" && store.Obj("TASK") is ObjectDef tk)
        items.TASKS = tk.Records.Where(r => Mine(r) && new[] { "START_DATE", "DUE_DATE" }.Any(f => Store.Get(r, f) is DateTime d && d.Date >= dayFrom && d.Date <= dayTo)) // on the day it starts and the day it is due
            .Select(r => new CalendarTaskLite { TASK_ID = (long)r["ID"], TITLE = store.RecordName(tk, r), DUE_DATE = Store.Get(r, "DUE_DATE") as DateTime?, START_DATE = Store.Get(r, "START_DATE") as DateTime? }).ToList();
    if (q["include_milestones"] == "True" && store.Obj("PROJECT") is ObjectDef pr)
        items.MILESTONES = store.Milestones.Select(m => (m, p: store.Find(pr, m.PROJECT_ID ?? 0)))
            .Where(x => users.Contains(x.m.RESPONSIBLE_USER_ID ?? Store.Get(x.p, "OWNER_USER_ID") as long? ?? 0) && x.m.DUE_DATE.Date >= dayFrom && x.m.DUE_DATE.Date <= dayTo)
            .Select(x => new CalendarMilestoneLite
            {
                MILESTONE_ID = x.m.MILESTONE_ID, TITLE = x.m.TITLE, DUE_DATE = x.m.DUE_DATE, RESPONSIBLE_CONTACT = store.UserById(x.m.RESPONSIBLE_USER_ID ?? 0)?.Name,
                PROJECT_ID = x.m.PROJECT_ID ?? 0, PROJECT_NAME = x.p == null ? null : store.RecordName(pr, x.p)
            }).ToList();
    return items;
}
app.MapGet("/calendars", (HttpContext ctx) => { lock (store.Lock) return Reply(ctx, Calendar(ctx, false)); });
app.MapGet("/calendars/search", (HttpContext ctx) =>
{
    var q = ctx.Request.Query;
    lock (store.Lock)
    {
        var items = Calendar(ctx, true);
        items.EVENTS = items.EVENTS.Skip(int.TryParse(q["skip"], out var skip) ? skip : 0).Take(int.TryParse(q["top"], out var top) ? top : 50).ToList();
        return Reply(ctx, items);
    }
});
// Per local day of the range, the number of the caller's events on it (days without any are left out).
app.MapGet("/calendars/statistics", (HttpContext ctx) =>
{
    var offset = TimeSpan.FromTicks(long.TryParse(ctx.Request.Query["utc_offset"], out var t) ? t : 0);
    lock (store.Lock)
        return Reply(ctx, Calendar(ctx, false).EVENTS.SelectMany(e => Enumerable.Range(0, (int)((e.END_DATE_UTC + offset).Date - (e.START_DATE_UTC + offset).Date).TotalDays + 1)
                .Select(i => (e.START_DATE_UTC + offset).Date.AddDays(i)))
            .GroupBy(d => d).OrderBy(g => g.Key).Select(g => new CalendarStatistics { ACTIVITY_DATE = g.Key, NUMBER_OF_EVENTS = g.Count() }).ToList());
});

// Project milestones
app.MapGet("/Milestones", (HttpContext ctx) => { lock (store.Lock) return Page(ctx, store.Milestones.OrderBy(m => m.DUE_DATE).ToList()); });
async Task<IResult> SaveMilestone(HttpContext ctx, bool isNew)
{
    var m = await ReadBody<Milestone>(ctx);
    lock (store.Lock)
    {
        var old = store.Milestones.FirstOrDefault(x => x.MILESTONE_ID == m?.MILESTONE_ID);
        if (m == null || !isNew && old == null) return Results.NotFound();
        if (string.IsNullOrWhiteSpace(m.TITLE)) return Results.Text(JsonConvert.SerializeObject(new[] { new ValidationResult { FIELD_NAME = "TITLE", MESSAGE = "Title is required." } }), "application/json", statusCode: 400);
        m.DATE_UPDATED_UTC = DateTime.UtcNow;
        if (isNew)
        {
            m.MILESTONE_ID = store.NextMilestoneId++;
            m.DATE_CREATED_UTC = m.DATE_UPDATED_UTC;
            store.Milestones.Add(m);
        }
        else
        {
            // Moving a date forward can move the project's later milestones by as much (to a weekday if asked).
            var shift = m.DUE_DATE - old.DUE_DATE;
            if (m.MOVE_FORWARD && shift > TimeSpan.Zero)
                foreach (var later in store.Milestones.Where(x => x != old && x.PROJECT_ID == old.PROJECT_ID && x.DUE_DATE > old.DUE_DATE && !x.COMPLETED))
                {
                    later.DUE_DATE += shift;
                    while (m.SKIP_WEEKENDS && later.DUE_DATE.DayOfWeek is DayOfWeek.Saturday or DayOfWeek.Sunday) later.DUE_DATE = later.DUE_DATE.AddDays(1);
                }
            m.DATE_CREATED_UTC = old.DATE_CREATED_UTC;
            (m.PROJECT_ID, m.COMPLETED, m.COMPLETED_DATE_UTC) = (old.PROJECT_ID, old.COMPLETED, old.COMPLETED_DATE_UTC); // the edit form sends neither
            store.Milestones[store.Milestones.IndexOf(old)] = m;
        }
        return Reply(ctx, m);
    }
}
app.MapPost("/Milestones", async (HttpContext ctx) => { return await SaveMilestone(ctx, true); });
app.MapPut("/Milestones", async (HttpContext ctx) => { return await SaveMilestone(ctx, false); });
app.MapPut("/Milestones/{id:long}/Complete", async (HttpContext ctx, long id) =>
{
    var done = (await ReadBody<EditField>(ctx))?.BOOLEAN_VALUE ?? false;
    lock (store.Lock)
    {
        var m = store.Milestones.FirstOrDefault(x => x.MILESTONE_ID == id);
        if (m == null) return Results.NotFound();
        m.COMPLETED = done;
        m.COMPLETED_DATE_UTC = done ? DateTime.UtcNow : null;
        m.DATE_UPDATED_UTC = DateTime.UtcNow;
        return Results.StatusCode(202);
    }
});
app.MapDelete("/Milestones/{id:long}", (long id) => { lock (store.Lock) return store.Milestones.RemoveAll(x => x.MILESTONE_ID == id) > 0 ? Results.StatusCode(202) : Results.NotFound(); });

// Feedback, follows, imports, record history
app.MapPost("/feedback", async (HttpContext ctx) =>
{
    var feedback = await ReadBody<Feedback>(ctx);
    lock (store.Lock) store.Feedback.Add((Me(ctx).Id, feedback));
    Console.WriteLine($"Feedback from {Me(ctx).Email}: {feedback?.BODY}"); // what the people who read the feedback get
    ctx.Response.ContentType = "application/x-protobuf"; // no content, in the format the app asked for
    return Results.NoContent();
});
app.MapPost("/Follows", async (HttpContext ctx) =>
{
    var f = JsonConvert.DeserializeObject<Follow>(await new StreamReader(ctx.Request.Body).ReadToEndAsync());
    lock (store.Lock)
    {
        var def = store.Obj(f?.RECORD_TYPE);
        if (def == null || store.Find(def, f.RECORD_ID) == null) return Results.NotFound();
        var mine = store.Follows.FirstOrDefault(x => x.User == Me(ctx).Id && x.Type == def.Name && x.RecordId == f.RECORD_ID);
        if (mine.Id == 0) store.Follows.Add(mine = (store.NextFollowId++, Me(ctx).Id, def.Name, f.RECORD_ID));
        return Json(new Follow { FOLLOW_ID = mine.Id, RECORD_ID = f.RECORD_ID, RECORD_TYPE = def.Name }, 201);
    }
});
app.MapDelete("/Follows/{id:long}", (HttpContext ctx, long id) =>
{
    lock (store.Lock) return store.Follows.RemoveAll(f => f.Id == id && f.User == Me(ctx).Id) > 0 ? Results.StatusCode(202) : Results.NotFound();
});
int RecordsLeft() => store.RecordLimit - store.Objects.Values.Sum(o => o.Records.Count);
app.MapGet("/Import/ContactLimits", (HttpContext ctx) => { lock (store.Lock) return Reply(ctx, new ImportLimit { MaxBatchSize = store.ImportBatch, RecordLimit = Math.Max(0, RecordsLeft()) }); });
// Import/Contacts {"CONTACTS":[…]} and Import/Leads {"LEADS":[…]}: fields of the same name are taken.
app.MapPost("/Import/{what}", async (HttpContext ctx, string what) =>
{
    var body = JObject.Parse(await new StreamReader(ctx.Request.Body).ReadToEndAsync());
    var def = store.ByResource(what);
    var items = body[what.ToUpperInvariant()] as JArray;
    if (def == null || items == null) return Results.NotFound();
    lock (store.Lock)
    {
        if (items.Count > store.ImportBatch || items.Count > RecordsLeft()) return Results.Text("The record limit of your plan would be exceeded.", "text/plain", statusCode: 402);
        var errors = new List<ValidationResult>();
        var made = items.OfType<JObject>().Select(c => Create(def, Me(ctx), FromJson(def, c), errors)).ToList();
        var key = def.Name + "_ID";
        return Json(new JObject { [what.ToUpperInvariant()] = new JArray(made.Where(r => r != null).Select(r => new JObject { [key] = (long)r["ID"], ["FIRST_NAME"] = Store.Get(r, "FIRST_NAME") as string, ["LAST_NAME"] = Store.Get(r, "LAST_NAME") as string })) }, 201);
    }
});
// A user or lookup given as 0 is not set (a client's empty id), so the owner stays the caller. A field is read under the
// name the app's BL class gives it.
IEnumerable<EditField> FromJson(ObjectDef def, JObject c) => def.Fields.Select(f => (f, v: c[f.Bl ?? f.Id] as JValue))
    .Where(x => x.f.When == null && x.v?.Value != null && !((x.f.Type == "user" || x.f.Type == "lookup") && x.v.ToString() == "0"))
    .Select(x => x.f.Type == "date" || x.f.Type == "datetime" ? Ef(x.f.Id, DateTime.Parse(x.v.ToString(), CultureInfo.InvariantCulture)) : x.f.Type == "bool" ? Ef(x.f.Id, (bool)x.v) : Ef(x.f.Id, x.v.ToString()));
// POST {resource} (API.CreateRecord, e.g. a contact or lead shared into the app): one record from the JSON fields of the same name; 201 and the record as JSON.
app.MapPost("/{resource}", async (HttpContext ctx, string resource) =>
{
    var def = store.ByResource(resource);
    if (def == null) return Results.NotFound();
    var body = JObject.Parse(await new StreamReader(ctx.Request.Body).ReadToEndAsync());
    lock (store.Lock)
    {
        var errors = new List<ValidationResult>();
        var rec = Create(def, Me(ctx), FromJson(def, body), errors);
        if (rec == null) return Invalid(errors);
        var reply = new JObject { [def.Name + "_ID"] = (long)rec["ID"] };
        foreach (var f in def.Fields.Where(f => f.When == null && Store.Get(rec, f.Id) != null && !(Store.Get(rec, f.Id) is System.Collections.IEnumerable && !(Store.Get(rec, f.Id) is string))))
            reply[f.Bl ?? f.Id] = JToken.FromObject(Store.Get(rec, f.Id));
        return Json(reply, 201);
    }
});
app.MapGet("/entities/systemauditlog", (HttpContext ctx) =>
{
    lock (store.Lock)
    {
        var a = long.TryParse(ctx.Request.Query["id"], out var id) ? store.Audit.FirstOrDefault(x => x.Id == id) : null;
        var def = store.Obj(a?.Type);
        if (a == null || def == null) return Results.NotFound();
        SystemAuditLogFieldValue V(FieldDef f, object v) => v is DateTime d ? (f.Type == "date" ? new SystemAuditLogFieldValue { DATE_VALUE = d } : new SystemAuditLogFieldValue { DATETIME_VALUE = d }) : new SystemAuditLogFieldValue { STRING_VALUE = store.Display(f, v) };
        var rec = store.Find(def, a.RecordId) ?? store.Bin.FirstOrDefault(b => b.Obj == def && (long)b.Rec["ID"] == a.RecordId)?.Rec;
        return Reply(ctx, new SystemAuditLogDetail
        {
            RECORD_ID = a.Id, TITLE = rec == null ? def.Label : store.RecordName(def, rec), FIELD_NAME_LABEL = "Field", OLD_VALUE_LABEL = "Old value", NEW_VALUE_LABEL = "New value",
            USER_NAME = store.UserById(a.User)?.Name, DATE_CREATED_UTC = a.At,
            CHANGE_SET = a.Changes.Select(c => new SystemAuditLogField { FIELD_LABEL = c.Field.Label, OLD_VALUE = V(c.Field, c.Old), NEW_VALUE = V(c.Field, c.New) }).ToList()
        });
    }
});

// Email with templates: compose (session), per-recipient previews with merge fields, then send or schedule.
app.MapGet("/messages/compose", (HttpContext ctx) =>
{
    var me = Me(ctx);
    var compose = new EmailCompose
    {
        EMAIL_COMPOSE_SESSION_ID = Guid.NewGuid().ToString("N"), FROM_EMAIL = me.Email, FROM_NAME = me.Name, FROM_EMAIL_OPTIONS = new List<string> { me.Email },
        // The templates serve every kind of record that has an email address (their merge fields are looked up on the recipient).
        EMAIL_TEMPLATE_OPTIONS = store.Objects.Values.Where(o => o.Address != null).Select(o => new EmailTemplateGroup { GROUP_NAME = "Templates", OBJECT_NAME = o.Label, ITEMS = store.EmailTemplates.Select(t => new EmailTemplate { TEMPLATE_ID = t.TEMPLATE_ID, NAME = t.NAME }).ToList() }).ToList(),
        // and each template type's merge fields: the recipient's fields as {{FIELD_ID}}, which Merge fills in
        ADVANCED_MENU_ITEMS = store.Objects.Values.Where(o => o.Address != null).SelectMany(o => o.Fields.Where(f => f.When == null && !f.Hidden && f.Type != "html")
            .Select(f => new RichTextAdvancedMenuItem { NAME = "{{" + f.Id + "}}", TITLE = f.Label, DATA_TYPE = f.Type, OBJECT_NAME = o.Label })).ToList(),
        EMAIL_SCHEDULE_OPTIONS = new List<KeyValue> { new KeyValue { KEY = "NOW", VALUE = "Send now" }, new KeyValue { KEY = "CUSTOM", VALUE = "Pick a time" } },
        ALLOW_SCHEDULE_EMAILS = true, EMAIL_LIMIT_PER_DAY = 200, MAX_RECIPIENTS_ALLOWED = 50, MAX_EMAIL_ATTACHMENT_FILENAME_LENGTH = 200, COLLECTIVE_ATTACHMENT_SIZE_LIMIT_MB = 25
    };
    lock (store.Lock)
    {
        compose.EMAIL_REMAINING_TODAY = compose.EMAIL_LIMIT_PER_DAY - store.Outbox.Count(o => o.User == me.Id && o.SendAtUtc.Date == DateTime.UtcNow.Date);
        store.EmailSessions[compose.EMAIL_COMPOSE_SESSION_ID] = (me.Id, compose, new List<EmailPreviewMessage>());
    }
    return Reply(ctx, compose);
});
app.MapGet("/messages/emailtemplate", (HttpContext ctx) =>
    store.EmailTemplates.FirstOrDefault(t => t.TEMPLATE_ID.ToString() == ctx.Request.Query["id"]) is EmailTemplate t ? Reply(ctx, t) : Results.NotFound());
app.MapGet("/messages/recipients/search", (HttpContext ctx) =>
{
    var q = ctx.Request.Query;
    lock (store.Lock)
        return Reply(ctx, store.Objects.Values.Where(o => o.Address != null && (string.IsNullOrEmpty(q["objectName"]) || string.Equals(o.Name, q["objectName"], StringComparison.OrdinalIgnoreCase)))
            .SelectMany(o => store.Query(o, Me(ctx), null, q["query"], null, false, null, false).Where(r => Store.Get(r, o.Address.Id) != null)
                .Select(r => new EmailRecipient { ID = (long)r["ID"], OBJECT_NAME = o.Name, DISPLAY_NAME = store.RecordName(o, r), EMAIL = (string)r[o.Address.Id] }))
            .Take(int.TryParse(q["top"], out var top) ? top : 20).ToList());
});
// {{FIELD_ID}} in the subject and body become the recipient record's values.
string Merge(string text, EmailRecipient to)
{
    var def = store.Obj(to?.OBJECT_NAME);
    var rec = def == null ? null : store.Find(def, to.ID);
    return text == null ? null : System.Text.RegularExpressions.Regex.Replace(text, @"\{\{\s*([A-Za-z_]+)\s*\}\}", m =>
        m.Groups[1].Value.ToUpperInvariant() == "NAME" ? (rec == null ? to?.DISPLAY_NAME : store.RecordName(def, rec)) ?? ""
        : def?.Field(m.Groups[1].Value) is FieldDef f ? store.Display(f, Store.Get(rec, f.Id)) ?? "" : m.Value);
}
app.MapPut("/messages/compose", async (HttpContext ctx) =>
{
    var compose = await ReadBody<EmailCompose>(ctx);
    lock (store.Lock)
    {
        if (compose == null || !store.EmailSessions.TryGetValue(compose.EMAIL_COMPOSE_SESSION_ID ?? "", out var session) || session.User != Me(ctx).Id) return Results.NotFound();
        if (compose.TO == null || compose.TO.Count == 0 || compose.TO.Any(t => string.IsNullOrWhiteSpace(t.EMAIL)))
            return Invalid(new List<ValidationResult> { new ValidationResult { FIELD_NAME = "TO", MESSAGE = "Every recipient needs an email address." } });
        var template = store.EmailTemplates.FirstOrDefault(t => t.TEMPLATE_ID == compose.TEMPLATE_ID);
        var messages = compose.TO.Select(to => new EmailPreviewMessage
        {
            TO = to, CC = compose.CC, BCC = compose.BCC, SUBJECT = Merge(string.IsNullOrEmpty(compose.SUBJECT) ? template?.TEMPLATE_SUBJECT : compose.SUBJECT, to),
            BODY = Merge(string.IsNullOrEmpty(compose.BODY) ? template?.TEMPLATE_BODY : compose.BODY, to)
        }).ToList();
        store.EmailSessions[compose.EMAIL_COMPOSE_SESSION_ID] = (session.User, compose, messages);
        return Reply(ctx, messages);
    }
});
app.MapPut("/messages/preview", async (HttpContext ctx) =>
{
    var message = await ReadBody<EmailPreviewMessage>(ctx);
    lock (store.Lock)
    {
        if (!store.EmailSessions.TryGetValue(ctx.Request.Query["sessionId"].ToString(), out var session) || !int.TryParse(ctx.Request.Query["index"], out var i) || i < 0 || i >= session.Messages.Count) return Results.NotFound();
        session.Messages[i] = message;
        return Reply(ctx, message); // the client reads the reply as the type it sent
    }
});
app.MapPut("/messages/schedulesend", async (HttpContext ctx) =>
{
    var schedule = await ReadBody<EmailSchedule>(ctx);
    lock (store.Lock)
    {
        if (!store.EmailSessions.Remove(ctx.Request.Query["sessionId"].ToString(), out var session) || session.User != Me(ctx).Id) return Results.NotFound();
        var at = schedule?.SCHEDULE_DATE_UTC ?? DateTime.UtcNow.AddHours(schedule?.EmailScheduleType == EmailScheduleType.In3Hours ? 3 : 0); // "Delay" is in 3 hours
        // The compose's files, uploaded with it or already on a record, go with each message.
        var files = (session.Compose.UPLOADED_FILES ?? new List<string>()).Where(k => store.Uploads.TryGetValue(k, out var u) && u.Data != null).Select(k => new FileAttachment
            {
                FILE_NAME = k.Substring(k.IndexOf('/') + 1), CONTENT_TYPE = store.Uploads[k].ContentType, FILE_SIZE = store.Uploads[k].Data.Length,
                URL = $"{ctx.Request.Scheme}://{ctx.Request.Host}/uploads/{k}?token={store.Uploads[k].Token}"
            }).Concat(store.Files.Where(f => session.Compose.EXISTING_FILES?.Contains(f.FILE_ID) == true)).ToList();
        store.Outbox.AddRange(session.Messages.Select(m => (session.User, m, at, files)));
        // Each message is kept as an email record, dated when it is sent, on the recipient's record, with the files as its own.
        if (store.Obj("EMAIL") is ObjectDef emails)
            foreach (var m in session.Messages)
                if (Create(emails, Me(ctx), new[] { Ef("SUBJECT", m.SUBJECT), Ef("EMAIL_FROM", session.Compose.FROM_EMAIL ?? Me(ctx).Email), Ef("EMAIL_TO", m.TO?.EMAIL), Ef("EMAIL_CC", m.CC),
                        Ef("BODY", m.BODY), Ef("EMAIL_DATE_UTC", at), at > DateTime.UtcNow ? Ef("QUEUED_SEND_DATE_UTC", at) : null }, new List<ValidationResult>()) is Dictionary<string, object> email)
                {
                    foreach (var f in files)
                        AddFile(Me(ctx), emails, (long)email["ID"], f.FILE_NAME, f.CONTENT_TYPE, f.FILE_SIZE, f.URL);
                    if (store.Obj(m.TO?.OBJECT_NAME) is ObjectDef to && store.Find(to, m.TO.ID) != null)
                        store.Link(emails, (long)email["ID"], to, m.TO.ID);
                }
        return Reply(ctx, new EmailSchedule { EMAIL_SCHEDULE = schedule?.EMAIL_SCHEDULE, SCHEDULE_DATE_UTC = at });
    }
});

// Files: a presigned upload link on this server (its token stands in for the signature), then the
// attachment is registered on a record.
IResult UploadLink(HttpContext ctx)
{
    var q = ctx.Request.Query;
    var key = $"{Guid.NewGuid():N}/{q["fileName"]}.{q["fileExtension"]}";
    var token = Guid.NewGuid();
    lock (store.Lock) store.Uploads[key] = (token, q["contentType"], null);
    return Reply(ctx, new S3Url { BUCKET = "local", KEY = key, PRESIGNED_URL = $"{ctx.Request.Scheme}://{ctx.Request.Host}/uploads/{key}?token={token}" });
}
app.MapGet("/FileAttachments/S3Url", (HttpContext ctx) => UploadLink(ctx));
app.MapGet("/messages/S3Url", (HttpContext ctx) => UploadLink(ctx));
app.MapPut("/uploads/{**key}", async (HttpContext ctx, string key) =>
{
    using var ms = new MemoryStream();
    await ctx.Request.Body.CopyToAsync(ms);
    lock (store.Lock)
    {
        if (!store.Uploads.TryGetValue(key, out var u) || u.Token.ToString() != ctx.Request.Query["token"]) return Results.StatusCode(403);
        store.Uploads[key] = (u.Token, ctx.Request.ContentType ?? u.ContentType, ms.ToArray());
        return Results.Ok();
    }
});
app.MapGet("/uploads/{**key}", (HttpContext ctx, string key) =>
{
    lock (store.Lock)
        return store.Uploads.TryGetValue(key, out var u) && u.Data != null && u.Token.ToString() == ctx.Request.Query["token"] ? Results.Bytes(u.Data, u.ContentType) : Results.StatusCode(403);
});
app.MapPost("/FileAttachments/S3Url", async (HttpContext ctx) =>
{
    var file = await ReadBody<FileAttachment>(ctx);
    var q = ctx.Request.Query;
    lock (store.Lock)
    {
        var def = store.Obj(q["objectName"]);
        if (def == null || !long.TryParse(q["objectId"], out var id) || store.Find(def, id) == null) return Results.NotFound();
        if (file?.S3_URL?.KEY == null || !store.Uploads.TryGetValue(file.S3_URL.KEY, out var u) || u.Data == null)
            return Invalid(new List<ValidationResult> { new ValidationResult { FIELD_NAME = "S3_URL", MESSAGE = "The file has not been uploaded." } });
        if (!string.IsNullOrEmpty(q["fieldId"]) && def.Field(q["fieldId"])?.Type != "image") return Results.NotFound();
        var made = AddFile(Me(ctx), def, id, file.FILE_NAME, u.ContentType ?? file.CONTENT_TYPE, u.Data.Length, $"{ctx.Request.Scheme}://{ctx.Request.Host}/uploads/{file.S3_URL.KEY}?token={u.Token}");
        if (!string.IsNullOrEmpty(q["fieldId"])) FieldImage(Me(ctx), def, store.Find(def, id), def.Field(q["fieldId"]), made);
        ctx.Response.StatusCode = 201;
        return Reply(ctx, made);
    }
});
// An image field's picture (the upload with fieldId): the field holds its file, in place of the one it held.
void FieldImage(UserAccount me, ObjectDef def, Dictionary<string, object> rec, FieldDef field, FileAttachment made)
{
    var old = Store.Get(rec, field.Id) as long?;
    store.FieldImages[made.FILE_ID] = made.FILE_NAME;
    store.Apply(def, rec, new List<EditField> { Ef(field.Id, made.FILE_ID) }, me);
    DropFieldImage(old);
}
// The file an image field held goes, with its bytes (its name stays for the record's history).
void DropFieldImage(long? fileId)
{
    if (store.Files.FirstOrDefault(f => f.FILE_ID == fileId) is not FileAttachment file) return;
    store.Files.Remove(file);
    store.Uploads.Remove(store.Uploads.FirstOrDefault(x => file.URL?.Contains("/uploads/" + x.Key + "?") == true).Key ?? "");
}
app.MapDelete("/FileAttachments/{o}/{id:long}/{field}", (HttpContext ctx, string o, long id, string field) =>
{
    lock (store.Lock)
    {
        var def = store.Obj(o);
        var rec = def == null ? null : store.Find(def, id);
        if (rec == null || def.Field(field)?.Type != "image") return Results.NotFound();
        var old = Store.Get(rec, def.Field(field).Id) as long?;
        store.Apply(def, rec, new List<EditField> { new EditField { FIELD_ID = def.Field(field).Id } }, Me(ctx));
        DropFieldImage(old);
        return Results.StatusCode(202);
    }
});
// A file of the record, added by the user, whose link is the upload's.
FileAttachment AddFile(UserAccount me, ObjectDef def, long id, string name, string contentType, long size, string url)
{
    var made = new FileAttachment
    {
        FILE_ID = store.Files.Select(f => f.FILE_ID).DefaultIfEmpty(0).Max() + 1, FILE_NAME = name, CONTENT_TYPE = contentType, FILE_SIZE = size,
        OWNER_USER_ID = me.Id, AUTHOR = me.Name, DATE_CREATED_UTC = DateTime.UtcNow, DATE_UPDATED_UTC = DateTime.UtcNow, CAN_EDIT = true, CAN_DELETE = true, RECORD_TYPE = def.Name, RECORD_ID = id,
        URL = url
    };
    store.Files.Add(made);
    return made;
}
app.MapGet("/FileAttachments/{id:long}/Url/", (HttpContext ctx, long id) =>
{
    lock (store.Lock) return store.Files.FirstOrDefault(f => f.FILE_ID == id) is FileAttachment f ? Reply(ctx, new FileAttachmentUrl { URL = f.URL }) : Results.NotFound();
});
// A file's category is its type, from its content type, else its name's extension: "Text (TXT)", "Images (PNG)".
string FileCategory(FileAttachment f)
{
    var ext = Path.GetExtension(f.FILE_NAME ?? "").TrimStart('.').ToUpperInvariant();
    var kind = (f.CONTENT_TYPE ?? "").Split('/')[0].ToLowerInvariant() switch
    {
        "text" => "Text", "image" => "Images", "audio" => "Audio", "video" => "Video",
        _ => ext switch { "TXT" or "CSV" or "MD" => "Text", "PNG" or "JPG" or "JPEG" or "GIF" or "BMP" or "WEBP" => "Images", _ => "Documents" }
    };
    return ext.Length == 0 ? kind : $"{kind} ({ext})";
}
app.MapGet("/FileAttachments/{id:long}/Detail", (HttpContext ctx, long id) =>
{
    lock (store.Lock)
    {
        if (!(store.Files.FirstOrDefault(f => f.FILE_ID == id) is FileAttachment f)) return Results.NotFound();
        f.FILE_CATEGORY ??= FileCategory(f);
        return Reply(ctx, f);
    }
});
// Record images (the avatar of a contact, organisation, opportunity or custom object): PUT {R}/{id}/Image/{name}
// keeps the image behind a link on this server, which the record's detail header shows; DELETE {R}/{id}/Image drops it.
ObjectDef ImageObject(string resource) => resource.StartsWith("Entities/", StringComparison.OrdinalIgnoreCase) ? store.Obj(resource.Substring(9)) : store.ByResource(resource);
IResult ImageReply(HttpContext ctx, ObjectDef def, long id, string url)
{
    var entity = (NorvoNo.BL.Contracts.IEntityWithAvatar)Activator.CreateInstance(def.Name switch { "CONTACT" => typeof(Contact), "ORGANISATION" => typeof(Organisation), "OPPORTUNITY" => typeof(Opportunity), _ => typeof(Entity) });
    entity.IMAGE_URL = url;
    if (entity is Entity e) e.RECORD_ID = id;
    return Reply(ctx, entity);
}
async Task<IResult> PutImage(HttpContext ctx, string resource, long id, string name)
{
    using var ms = new MemoryStream();
    await ctx.Request.Body.CopyToAsync(ms);
    var def = ImageObject(resource);
    lock (store.Lock)
    {
        if (def?.Avatar != true || store.Find(def, id) == null) return Results.NotFound();
        if (store.Images.TryGetValue((def.Name, id), out var old)) store.Uploads.Remove(old.Key);
        var key = $"images/{def.Name}/{id}/{Guid.NewGuid():N}/{name}";
        var token = Guid.NewGuid();
        store.Uploads[key] = (token, ctx.Request.ContentType, ms.ToArray());
        var url = $"{ctx.Request.Scheme}://{ctx.Request.Host}/uploads/{key}?token={token}";
        store.Images[(def.Name, id)] = (key, url);
        ctx.Response.StatusCode = 201;
        return ImageReply(ctx, def, id, url);
    }
}
IResult DeleteImage(HttpContext ctx, string resource, long id)
{
    var def = ImageObject(resource);
    lock (store.Lock)
    {
        if (def?.Avatar != true || store.Find(def, id) == null) return Results.NotFound();
        if (store.Images.Remove((def.Name, id), out var old)) store.Uploads.Remove(old.Key);
        return ImageReply(ctx, def, id, null);
    }
}
app.MapPut("/{resource}/{id:long}/Image/{name}", async (HttpContext ctx, string resource, long id, string name) => { return await PutImage(ctx, resource, id, name); });
app.MapPut("/Entities/{o}/{id:long}/Image/{name}", async (HttpContext ctx, string o, long id, string name) => { return await PutImage(ctx, "Entities/" + o, id, name); });
app.MapDelete("/{resource}/{id:long}/Image", (HttpContext ctx, string resource, long id) => DeleteImage(ctx, resource, id));
app.MapDelete("/Entities/{o}/{id:long}/Image", (HttpContext ctx, string o, long id) => DeleteImage(ctx, "Entities/" + o, id));

// Business cards: an upload link on this server for the card's photo, then the new-record edit form of the object
// named. Reading the card's text is a recognition service that is not rebuilt: this stand-in fills no field from the
// image, so the form comes back as empty as the "new" form and the user fills it in by hand.
app.MapGet("/BusinessCards/S3Url", (HttpContext ctx) => UploadLink(ctx));
app.MapPost("/BusinessCards/Edit", async (HttpContext ctx) =>
{
    var card = JsonConvert.DeserializeObject<BusinessCard>(await new StreamReader(ctx.Request.Body).ReadToEndAsync());
    var def = store.Obj(card?.ObjectName);
    lock (store.Lock)
    {
        if (def == null) return Results.NotFound();
        if (card.S3Url?.KEY == null || !store.Uploads.TryGetValue(card.S3Url.KEY, out var u) || u.Data == null)
            return Invalid(new List<ValidationResult> { new ValidationResult { FIELD_NAME = "S3Url", MESSAGE = "The card has not been uploaded." } });
        ctx.Response.StatusCode = 201;
        return Reply(ctx, Layouts.Edit(store, def, null, 0, Me(ctx), Enumerable.Empty<KeyValuePair<string, string>>()));
    }
});

// A merge document: the template's name over the record's fields as they stand, kept as a file on the record.
app.MapPost("/Entities/{o}/{id:long}/GenerateMergeDocument", async (HttpContext ctx, string o, long id) =>
{
    var request = await ReadBody<GenerateMergeDocument>(ctx);
    var templates = store.Reference.TryGetValue("DocumentTemplates", out var t) ? JsonConvert.DeserializeObject<List<DocumentTemplate>>(t.Value) : new List<DocumentTemplate>();
    lock (store.Lock)
    {
        var def = store.Obj(o);
        var rec = def == null ? null : store.Find(def, id);
        var template = templates.FirstOrDefault(x => x.TEMPLATE_ID == request?.DOCUMENT_TEMPLATE_ID && string.Equals(x.RELATED_OBJECT_NAME, def?.Label, StringComparison.OrdinalIgnoreCase));
        if (rec == null || template == null) return Results.NotFound();
        var name = store.RecordName(def, rec);
        var text = template.TEMPLATE_NAME + "\n" + name + "\n\n" + string.Join("\n", def.Fields.Where(f => f.When == null && Store.Get(rec, f.Id) != null).Select(f => f.Label + ": " + store.Display(f, Store.Get(rec, f.Id)))) + "\n";
        var key = $"{Guid.NewGuid():N}/{template.TEMPLATE_NAME} - {name}.txt";
        var token = Guid.NewGuid();
        var data = System.Text.Encoding.UTF8.GetBytes(text);
        store.Uploads[key] = (token, "text/plain", data);
        return Reply(ctx, AddFile(Me(ctx), def, id, $"{template.TEMPLATE_NAME} - {name}.txt", "text/plain", data.Length, $"{ctx.Request.Scheme}://{ctx.Request.Host}/uploads/{key}?token={token}"));
    }
});
app.MapDelete("/FileAttachments/{id:long}", (long id) => { lock (store.Lock) return store.Files.RemoveAll(f => f.FILE_ID == id) > 0 ? Results.StatusCode(202) : Results.NotFound(); });

// Deletes: {resource}/{id} (Contacts/5) and Entities/{O}/{id} move records to the recycle bin; 202 is the app's success.
IResult Delete(HttpContext ctx, ObjectDef def, IEnumerable<long> ids)
{
    if (def == null) return Results.NotFound();
    lock (store.Lock)
        return store.Remove(def, ids, Me(ctx)) > 0 ? Results.StatusCode(202) : Results.NotFound();
}
app.MapDelete("/Entities/{o}/{id:long}", (HttpContext ctx, string o, long id) => Delete(ctx, store.Obj(o), new[] { id }));
app.MapDelete("/{resource}/{id:long}", (HttpContext ctx, string resource, long id) => Delete(ctx, store.ByResource(resource), new[] { id }));
app.MapPost("/BulkActions/{o}/BulkDelete", async (HttpContext ctx, string o) => Delete(ctx, store.Obj(o), (await ReadBody<BulkObject>(ctx))?.IDS ?? new List<long>()));

// Recycle bin: MYITEMS (deleted by the caller, the default) or ALLITEMS, newest first
List<BinItem> InBin(HttpContext ctx, string view, string query) => store.Bin
    .Where(b => (view == "ALLITEMS" || b.By == Me(ctx).Id) && store.Matches(b.Obj, b.Rec, query)).OrderByDescending(b => b.At).ToList();
app.MapGet("/RecycleBin", (HttpContext ctx) =>
{
    lock (store.Lock)
        return Page(ctx, InBin(ctx, ViewId(ctx), ctx.Request.Query["query"]).Select(b =>
        {
            var row = Layouts.Row(store, b.Obj, b.Rec);
            row.SIDE_DETAIL = new FieldValue { DATE_VALUE = b.At };
            return row;
        }).ToList());
});
async Task<IResult> FromBin(HttpContext ctx, bool restore)
{
    var rd = await ReadBody<RestoreDelete>(ctx) ?? new RestoreDelete();
    lock (store.Lock)
    {
        var picked = InBin(ctx, rd.FILTER, rd.SEARCH).Where(b => rd.ALL || rd.ITEMS?.Any(i => i.ID == (long)b.Rec["ID"] && string.Equals(i.OBJECT_NAME, b.Obj.Name, StringComparison.OrdinalIgnoreCase)) == true).ToList();
        foreach (var b in picked)
        {
            store.Bin.Remove(b);
            if (restore) b.Obj.Records.Add(b.Rec);
            else store.Links.RemoveAll(l => l.ParentType == b.Obj.Name && l.ParentId == (long)b.Rec["ID"] || l.ChildType == b.Obj.Name && l.ChildId == (long)b.Rec["ID"]);
        }
        return Reply(ctx, new RequestResult { SUCCESS = true, MESSAGE = $"{picked.Count} item{(picked.Count == 1 ? "" : "s")} {(restore ? "restored" : "deleted for good")}." });
    }
}
app.MapPost("/RecycleBin/Restore", async (HttpContext ctx) => { return await FromBin(ctx, true); });
app.MapPost("/RecycleBin/Delete", async (HttpContext ctx) => { return await FromBin(ctx, false); });

// A contact's copy of its owner's phone numbers (each the owner's user record has), or of their address (as a whole),
// into the contact's fields of the same name
IEnumerable<EditField> FromOwner(ObjectDef def, Dictionary<string, object> r, bool phones)
{
    var users = store.Obj("USER");
    var user = users != null && store.UserById(Store.Get(r, "OWNER_USER_ID") as long? ?? 0) is UserAccount owner ? store.Find(users, owner.ContactId) : null;
    if (user == null) return Enumerable.Empty<EditField>();
    var fields = users.Fields.Where(f => f.Id.StartsWith(phones ? "PHONE" : "ADDRESS_", StringComparison.Ordinal) && def.Field(f.Id) != null).ToList();
    if (phones) fields = fields.Where(f => Store.Get(user, f.Id) != null).ToList();
    else if (!fields.Any(f => Store.Get(user, f.Id) != null)) fields.Clear();
    return fields.Select(f => Ef(f.Id, Store.Get(user, f.Id)));
}

// Bulk actions on the chosen records of one type
app.MapPost("/BulkActions/{o}/BulkEdit/Edit", async (HttpContext ctx, string o) =>
{
    var def = store.Obj(o);
    var ids = JsonConvert.DeserializeObject<List<long>>(await new StreamReader(ctx.Request.Body).ReadToEndAsync()) ?? new List<long>();
    if (def == null) return Results.NotFound();
    lock (store.Lock)
        return Reply(ctx, new BulkEdit
        {
            CAN_ADD_TAGS = true, CAN_ADD_LINK = true, CAN_EDIT_FIELDS = true, CAN_CHANGE_PERMISSIONS = def.Secured,
            CAN_COPY_PHONES_AND_ADDRESSES = def.Name == "CONTACT", // from the owner's user record
            CAN_TRIGGER_WORKFLOW = true,
            TAGS = def.Records.Where(r => ids.Contains((long)r["ID"])).SelectMany(r => def.Tags(r)).Distinct().OrderBy(t => t).ToList(),
            FIELDS = def.Fields.Where(f => f.When == null).Select(f => Layouts.Field(store, f, null)).ToList()
        });
});
app.MapGet("/BulkActions/{o}/BulkApplyMacro/Edit", (HttpContext ctx, string o) => store.Obj(o)?.Field("TICKET_STATUS") is FieldDef status
    ? Reply(ctx, new BulkApplyMacro { TICKET_STATUS_OPTIONS = status.Options.Select(x => new DropdownOption { OPTION_VALUE = x.Key, OPTION_DISPLAY = x.Value }).ToList() }) : Results.NotFound());
app.MapPost("/BulkActions/{o}/{action}", async (HttpContext ctx, string o, string action) =>
{
    var def = store.Obj(o);
    var bulk = await ReadBody<BulkObject>(ctx) ?? new BulkObject();
    var fields = bulk.FIELDS ?? new List<EditField>();
    var me = Me(ctx);
    lock (store.Lock)
    {
        var recs = def == null ? new List<Dictionary<string, object>>() : def.Records.Where(r => bulk.IDS?.Contains((long)r["ID"]) == true).ToList();
        if (recs.Count == 0) return Results.NotFound();
        var errors = new List<ValidationResult>();
        void Apply(Dictionary<string, object> r, params EditField[] edits)
        {
            var owner = Store.Get(r, "OWNER_USER_ID");
            var e = store.Apply(def, r, edits.ToList(), me);
            if (e.Count == 0) store.NotifyOwner(def, r, me, !Equals(owner, Store.Get(r, "OWNER_USER_ID")));
            errors.AddRange(e.Where(x => !errors.Any(y => y.FIELD_NAME == x.FIELD_NAME)));
        }
        void AddLink(string json)
        {
            var l = JsonConvert.DeserializeObject<NorvoNo.BulkEditFieldAddLink>(json);
            var other = store.Obj(l.OBJECT_NAME);
            if (other == null || store.Find(other, l.ENTITY_ID) == null) { errors.Add(new ValidationResult { FIELD_NAME = "OBJECT_NAME", MESSAGE = "The record to link to does not exist." }); return; }
            foreach (var r in recs.Where(r => !store.Linked(def, (long)r["ID"], other).Any(x => (long)x.Rec["ID"] == l.ENTITY_ID)))
                store.Link(def, (long)r["ID"], other, l.ENTITY_ID, l.ROLE, l.DETAILS);
        }
        void Tags(List<string> tags, bool add)
        {
            foreach (var r in recs)
                if (add) def.Tags(r).AddRange((tags ?? new List<string>()).Select(t => t.Trim()).Where(t => t.Length > 0 && !def.Tags(r).Contains(t, StringComparer.OrdinalIgnoreCase)).Distinct());
                else def.Tags(r).RemoveAll(t => tags?.Contains(t, StringComparer.OrdinalIgnoreCase) == true);
        }
        switch (action.ToUpperInvariant())
        {
            case "BULKEDIT":
                foreach (var f in fields)
                    switch (f.FIELD_ID)
                    {
                        case "BulkEditFieldId_AddTags": Tags(f.STRING_VALUES, true); break;
                        case "BulkEditFieldId_RemoveTags": Tags(f.STRING_VALUES, false); break;
                        case "BulkEditFieldId_AddLink": AddLink(f.JSON_VALUE); break;
                        case "BulkEditFieldId_TriggerWorkflow": // the workflow engine is not rebuilt: the records go to the console
                            Console.WriteLine($"Workflow triggered by {me.Email} on {def.Name} {string.Join(", ", recs.Select(r => (long)r["ID"]))}");
                            break;
                        case "BulkEditFieldId_CopyPhones": case "BulkEditFieldId_CopyAddresses":
                            foreach (var r in recs)
                                if (FromOwner(def, r, f.FIELD_ID == "BulkEditFieldId_CopyPhones").ToArray() is { Length: > 0 } copy) Apply(r, copy);
                            break;
                        case "BulkEditFieldId_ChangePermissions":
                            // who may see each record: the app sends VISIBLE_TO with the team or the users it needs
                            var p = JsonConvert.DeserializeObject<BulkEditSimplePermissions>(f.JSON_VALUE ?? "{}");
                            if (!def.Secured) break;
                            if (string.IsNullOrEmpty(p.VISIBLE_TO)) { errors.Add(new ValidationResult { MESSAGE = "Permissions required" }); break; }
                            foreach (var r in recs)
                                Apply(r, Ef("VISIBLE_TO", p.VISIBLE_TO), Ef("VISIBLE_TEAM_ID", p.VISIBLE_TEAM_ID), Ef("VISIBLE_USER_IDS", string.Join(",", p.USER_IDS ?? new List<int>())));
                            break;
                        case "BulkEditFieldId_EditFields":
                            // set a new value, and/or find and replace text, and/or collapse whitespace
                            var u = JsonConvert.DeserializeObject<BulkEditFieldUpdateValue>(f.JSON_VALUE);
                            var fd = def.Field(u.FIELD_ID);
                            if (fd == null) break;
                            foreach (var r in recs)
                            {
                                // only the text editors have the switches; the other editors (dropdown, lookup...) send a new value alone
                                if ((u.CHANGE_IS_ENABLED || !u.REPLACE_IS_ENABLED && !u.REMOVE_WHITESPACE_IS_ENABLED) && u.NEW_VALUE != null) { u.NEW_VALUE.FIELD_ID = fd.Id; Apply(r, u.NEW_VALUE); }
                                if (u.REPLACE_IS_ENABLED && !string.IsNullOrEmpty(u.FIND_THIS_VALUE?.STRING_VALUE) && Store.Get(r, fd.Id) is string text)
                                    Apply(r, new EditField { FIELD_ID = fd.Id, STRING_VALUE = text.Replace(u.FIND_THIS_VALUE.STRING_VALUE, u.REPLACE_THIS_VALUE?.STRING_VALUE ?? "") });
                                if (u.REMOVE_WHITESPACE_IS_ENABLED && Store.Get(r, fd.Id) is string spaced)
                                    Apply(r, new EditField { FIELD_ID = fd.Id, STRING_VALUE = System.Text.RegularExpressions.Regex.Replace(spaced, @"\s+", " ") });
                            }
                            break;
                    }
                break;
            case "BULKADDTAGS": Tags(fields.FirstOrDefault()?.STRING_VALUES, true); break;
            case "BULKADDLINKS": AddLink(fields.FirstOrDefault()?.JSON_VALUE ?? "{}"); break;
            case "BULKCHANGERECORDOWNER": case "BULKCHANGERESPONSIBLEUSER":
                // objects without a separate responsible user keep it in the owner field
                var who = fields.FirstOrDefault() ?? new EditField();
                if (def.Field(who.FIELD_ID) == null) who.FIELD_ID = "OWNER_USER_ID";
                foreach (var r in recs) Apply(r, who);
                break;
            case "BULKADDNOTES":
                var note = store.Obj("NOTE");
                foreach (var r in recs)
                    if (Create(note, me, fields, errors) is Dictionary<string, object> n) store.Link(def, (long)r["ID"], note, (long)n["ID"]);
                    else break;
                break;
            case "BULKAPPLYMACRO": // the macro's fields as the user left them: subject, status, and a reply or an internal note on each ticket
                Func<string, string> macro = id => fields.FirstOrDefault(f => f.FIELD_ID == id)?.STRING_VALUE;
                if (!store.Macros.Any(m => m.Macro.MACRO_ID.ToString() == macro("MACRO_ID"))) { errors.Add(new ValidationResult { FIELD_NAME = "MACRO_ID", MESSAGE = "Choose a macro." }); break; }
                foreach (var r in recs)
                {
                    Apply(r, new[] { ("SUBJECT", macro("SUBJECT")), ("TICKET_STATUS", macro("STATUS")) }.Where(x => !string.IsNullOrEmpty(x.Item2)).Select(x => Ef(x.Item1, x.Item2)).ToArray());
                    foreach (var c in new[] { "PUBLIC_COMMENT", "PRIVATE_COMMENT" }.Where(c => !string.IsNullOrEmpty(macro(c))))
                        store.TicketComments.Add(((long)r["ID"], store.TicketComment(me, null, macro(c), c == "PUBLIC_COMMENT")));
                }
                break;
            case "BULKACCEPTQUEUE": // the signed-in user takes the chosen records that a queue holds
                var queued = recs.Where(r => store.UserById(Store.Get(r, "OWNER_USER_ID") as long? ?? 0)?.Queue != null).ToList();
                foreach (var r in queued) Apply(r, Ef("OWNER_USER_ID", me.Id));
                if (errors.Count > 0) break;
                return Reply(ctx, new RequestResult { SUCCESS = true, MESSAGE = $"{queued.Count} {(queued.Count == 1 ? def.Label : def.Plural).ToLowerInvariant()} accepted." });
            default: return Results.NotFound();
        }
        if (errors.Count > 0) return Results.Text(JsonConvert.SerializeObject(errors), "application/json", statusCode: 400);
        ctx.Response.StatusCode = 202;
        return Reply(ctx, new RequestResult { SUCCESS = true, MESSAGE = $"{recs.Count} {(recs.Count == 1 ? def.Label : def.Plural).ToLowerInvariant()} updated." });
    }
});

// Who-is-viewing: a web socket at /WebSocket on the API's host. A client says which record it views or has left
// ({"Action":"RealTimeEntityViewAddNewUser" or "RealTimeEntityViewRemoveUser","EntityId":1,"EntityType":"Ticket"});
// each viewer of that record is then sent the others viewing it, with each one's own contact record, as a SocketMessage.
// A closed socket views nothing.
var viewers = new Dictionary<(string Type, long Id), List<(System.Net.WebSockets.WebSocket Socket, UserAccount User)>>();
var socketSend = new System.Threading.SemaphoreSlim(1, 1);
async System.Threading.Tasks.Task SendViewers((string Type, long Id) record)
{
    List<(System.Net.WebSockets.WebSocket Socket, UserAccount User)> now;
    lock (viewers) now = viewers.TryGetValue(record, out var list) ? list.ToList() : new();
    foreach (var viewer in now)
    {
        var others = now.Select(v => v.User).Where(u => u.Id != viewer.User.Id).Distinct()
            .Select(u => new NorvoNo.RealTimeEntityViewUser { UserId = u.Id, ContactId = u.ContactId, UserName = u.Email, UserContactName = u.Name }).ToList();
        var text = JsonConvert.SerializeObject(new NorvoNo.SocketMessage { WebSocketNotificationType = "RealTimeEntityView", EntityId = record.Id, RealTimeEntityViewUsers = others });
        await socketSend.WaitAsync();
        try { await viewer.Socket.SendAsync(System.Text.Encoding.UTF8.GetBytes(text), System.Net.WebSockets.WebSocketMessageType.Text, true, default); }
        catch (Exception ex) when (ex is System.Net.WebSockets.WebSocketException || ex is ObjectDisposedException) { }
        finally { socketSend.Release(); }
    }
}
app.UseWebSockets();
app.Map("/WebSocket", async (HttpContext ctx) =>
{
    if (!ctx.WebSockets.IsWebSocketRequest)
    {
        ctx.Response.StatusCode = 400;
        return;
    }
    using var socket = await ctx.WebSockets.AcceptWebSocketAsync();
    var me = Me(ctx);
    var buffer = new byte[8192];
    var text = new System.Text.StringBuilder();
    try
    {
        while (socket.State == System.Net.WebSockets.WebSocketState.Open)
        {
            var result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), ctx.RequestAborted);
            if (result.MessageType == System.Net.WebSockets.WebSocketMessageType.Close) break;
            text.Append(System.Text.Encoding.UTF8.GetString(buffer, 0, result.Count));
            if (!result.EndOfMessage) continue;
            var said = JObject.Parse(text.ToString());
            text.Clear();
            var record = (((string)said["EntityType"] ?? "").ToUpperInvariant(), (long?)said["EntityId"] ?? 0);
            lock (viewers)
            {
                if (!viewers.TryGetValue(record, out var list)) viewers[record] = list = new();
                list.RemoveAll(v => v.Socket == socket);
                if ((string)said["Action"] == "RealTimeEntityViewAddNewUser") list.Add((socket, me));
            }
            await SendViewers(record);
        }
    }
    catch (Exception ex) when (ex is System.Net.WebSockets.WebSocketException || ex is OperationCanceledException || ex is JsonException) { }
    List<(string, long)> left;
    lock (viewers) left = viewers.Where(v => v.Value.RemoveAll(x => x.Socket == socket) > 0).Select(v => v.Key).ToList();
    foreach (var record in left) await SendViewers(record);
});

app.Run();

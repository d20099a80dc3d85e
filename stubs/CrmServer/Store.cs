// Working replacement of the CRM web API: the in-memory store, seeded from seed.json, with its
// queries (filter view, search, sort, group) and the application of edits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using NorvoNo.BL;

namespace CrmServer
{
    public sealed class UserAccount
    {
        public int Id; public string First, Last, Email, Password; public Guid ApiKey; public bool Admin;
        public long ContactId; // the user's own contact record
        public string Queue; // a queue user holds the records of this object until a person accepts them; it never signs in
        public string Name => $"{First} {Last}".Trim();
    }

    public sealed class FieldDef
    {
        public string Id, Label, Type, Section, Object, Default;
        public string Bl; // the name the app's BL class (Contact, Lead) gives the field when it creates a record, where that differs from Id
        public bool Required, Title, Header, Hidden; // Hidden: kept off the edit form (set from where the form was opened)
        public bool RelatedTo; // one of a task's related-to parts (opportunity and stage, project and milestone), which the form edits as one item
        public KeyValuePair<string, string>? When; // a flag set while another field has this value
        public string Part; // one part of an item of several fields (ADDRESS, OPPORTUNITY_VALUE), which the forms show as one
        public decimal? Min, Max; // a rating's range
        public List<KeyValuePair<string, string>> Options;
    }

    public sealed class ViewDef { public string Id, Name, Field, Value, And; public bool Default; } // And: another view whose records alone it takes

    public sealed class LinkDef { public long Id, ParentId, ChildId; public string ParentType, ChildType, Role, Details; }

    public sealed class AuditEntry { public long Id, RecordId, User; public string Type, Operation; public DateTime At; public List<(FieldDef Field, object Old, object New)> Changes; }

    public sealed class BinItem { public ObjectDef Obj; public Dictionary<string, object> Rec; public long By; public DateTime At; }

    public sealed class ObjectDef
    {
        public string Name, Resource, Label, Plural;
        public bool Menu = true; // false for notes, which live on other records
        public bool NameRequired; // the name as a whole is required: a first or a last name is enough (a contact)
        public bool FormTags; // its form edits the record's tags
        public List<string> Tags(Dictionary<string, object> r) => r.TryGetValue("#TAGS", out var t) ? (List<string>)t : (List<string>)(r["#TAGS"] = new List<string>());
        public List<FieldDef> Fields;
        public List<string> List, Sort;
        public List<KeyValuePair<string, string>> Actions;
        public string Buttons; // custom buttons, as the app's CustomButton list in JSON
        public List<ViewDef> Views;
        public List<Dictionary<string, object>> Records = new List<Dictionary<string, object>>();
        public long NextId;
        public FieldDef Field(string id) => Fields.FirstOrDefault(f => string.Equals(f.Id, id, StringComparison.OrdinalIgnoreCase));
        public bool PersonName => Fields.Any(f => f.Type == "name");
        public bool Activity => Name == "TASK" || Name == "EVENT" || Name == "EMAIL"; // listed on the activity tabs of the records they are linked to
        public bool HasActivities => Name != "TASK" && Name != "EVENT"; // has activities of its own (an email: its tasks and events)
        public bool Avatar => Name == "CONTACT" || Name == "ORGANISATION" || Name == "OPPORTUNITY" || Resource?.StartsWith("Entities/") == true; // objects with a record image
        public FieldDef DateField => Fields.FirstOrDefault(f => f.Type == "date" || f.Type == "datetime");
        public FieldDef Address => Fields.FirstOrDefault(f => (f.Bl ?? f.Id) == "EMAIL_ADDRESS"); // a record's email address, EMAIL_ADDRESS in the app's BL Contact and Lead (a lead's details name it EMAIL)
        // Who may see a record is set on it (VISIBLE_TO, VISIBLE_TEAM_ID, VISIBLE_USER_IDS) where it has an owner and the app's BL
        // class of it carries VISIBLE_TO (contacts, organisations, opportunities, projects; custom objects, the BL Entity).
        public bool Secured => Menu && Field("OWNER_USER_ID") != null
            && (typeof(Entity).Assembly.GetType("NorvoNo.BL." + Label)?.GetProperty("VISIBLE_TO") != null || Name.EndsWith("__C", StringComparison.Ordinal));
    }

    public sealed class Store
    {
        public readonly object Lock = new object();
        public int InstanceId;
        public string InstanceName;
        public List<UserAccount> Users = new List<UserAccount>();
        public List<KeyValuePair<long, string>> Teams = new List<KeyValuePair<long, string>>();
        public Dictionary<long, List<long>> TeamMembers = new Dictionary<long, List<long>>(); // the user ids of each team
        public Dictionary<string, ObjectDef> Objects = new Dictionary<string, ObjectDef>(StringComparer.OrdinalIgnoreCase);
        public List<(long User, Notification Note)> Notifications = new List<(long, Notification)>();
        readonly HashSet<(long, DateTime)> reminded = new HashSet<(long, DateTime)>();
        public Dictionary<long, (long User, PushRegistration Reg)> Registrations = new Dictionary<long, (long, PushRegistration)>();
        public long NextRegistrationId = 1;
        public Dictionary<long, PushNotificationSettings> PushSettings = new Dictionary<long, PushNotificationSettings>();
        public List<Milestone> Milestones = new List<Milestone>();
        public long NextMilestoneId = 1;
        public List<LinkDef> Links = new List<LinkDef>();
        public List<BinItem> Bin = new List<BinItem>();
        public List<AuditEntry> Audit = new List<AuditEntry>();
        public List<(long Id, long User, string Type, long RecordId)> Follows = new List<(long, long, string, long)>();
        public long NextFollowId = 1;
        public int RecordLimit = 5000, ImportBatch = 200;
        public decimal? ReferralDiscount; // the instance's refer-a-friend offer, if any
        public decimal ReferralCreditThreshold, ReferralCreditAmount; // the referrer's credit, once the friend has paid the threshold
        // Every account is on the free plan, which the app names "Gratis" and reads as unpaid. No seed value, setting or
        // start argument changes that: only a test's own call (PUT /Accounts/Plan) puts one account on another plan.
        public const string FreePlan = "Gratis";
        public Dictionary<long, string> Plans = new Dictionary<long, string>(); // by user id, the accounts a test has put on a plan
        public long MinimumAppVersion; // the oldest app version code (as the app's User-Agent carries it) that may sign in
        public List<(AppMetadata App, List<string> Objects)> Apps = new List<(AppMetadata, List<string>)>(); // custom apps and the objects in their menus
        public List<(long User, Feedback Feedback)> Feedback = new List<(long, Feedback)>();
        public List<EmailTemplate> EmailTemplates = new List<EmailTemplate>();
        public Dictionary<string, (long User, EmailCompose Compose, List<EmailPreviewMessage> Messages)> EmailSessions = new Dictionary<string, (long, EmailCompose, List<EmailPreviewMessage>)>();
        public List<(long User, EmailPreviewMessage Message, DateTime SendAtUtc, List<FileAttachment> Files)> Outbox = new List<(long, EmailPreviewMessage, DateTime, List<FileAttachment>)>();
        public Dictionary<string, (Guid Token, string ContentType, byte[] Data)> Uploads = new Dictionary<string, (Guid, string, byte[])>();
        public List<FileAttachment> Files = new List<FileAttachment>();
        public Dictionary<(string Type, long Id), (string Key, string Url)> Images = new Dictionary<(string, long), (string, string)>(); // record images: upload key and link
        public Dictionary<long, string> FieldImages = new Dictionary<long, string>(); // the names of the files image fields hold (or held), which are not among their records' files
        public long NextLinkId = 1;
        public Dictionary<string, KeyValuePair<string, string>> Reference = new Dictionary<string, KeyValuePair<string, string>>(StringComparer.OrdinalIgnoreCase);
        public List<(long Ticket, TicketCommentDetail Comment)> TicketComments = new List<(long, TicketCommentDetail)>(); // replies and internal notes, by ticket
        public long NextTicketCommentId = 1;
        public Dictionary<long, TicketCsat> Csat = new Dictionary<long, TicketCsat>(); // the requester's satisfaction rating, by ticket
        public List<(SupportMacro Macro, MacroFields Fields)> Macros = new List<(SupportMacro, MacroFields)>();

        public static Store Load(string path)
        {
            using var doc = JsonDocument.Parse(File.ReadAllText(path));
            var root = doc.RootElement;
            var s = new Store
            {
                InstanceId = root.GetProperty("instance").GetProperty("id").GetInt32(),
                InstanceName = root.GetProperty("instance").GetProperty("name").GetString()
            };
            foreach (var u in root.GetProperty("users").EnumerateArray())
                s.Users.Add(new UserAccount
                {
                    Id = u.GetProperty("id").GetInt32(), First = Str(u, "first"), Last = Str(u, "last"), Email = Str(u, "email"),
                    Password = Str(u, "password"), ApiKey = Guid.TryParse(Str(u, "apiKey"), out var key) ? key : Guid.Empty, Admin = u.TryGetProperty("admin", out var a) && a.GetBoolean(),
                    ContactId = u.TryGetProperty("contact", out var c) ? c.GetInt64() : 0, Queue = Str(u, "queue")
                });
            foreach (var t in root.GetProperty("teams").EnumerateArray())
            {
                s.Teams.Add(new KeyValuePair<long, string>(t.GetProperty("id").GetInt64(), Str(t, "name")));
                s.TeamMembers[t.GetProperty("id").GetInt64()] = t.TryGetProperty("members", out var members) ? members.EnumerateArray().Select(m => m.GetInt64()).ToList() : new List<long>();
            }
            foreach (var r in root.GetProperty("reference").EnumerateObject())
                s.Reference[r.Name] = new KeyValuePair<string, string>(Str(r.Value, "type"), r.Value.GetProperty("items").GetRawText());
            foreach (var o in root.GetProperty("objects").EnumerateObject())
            {
                var e = o.Value;
                var def = new ObjectDef
                {
                    Name = o.Name.ToUpperInvariant(), Resource = Str(e, "resource"), Label = Str(e, "label"), Plural = Str(e, "plural"),
                    Menu = !e.TryGetProperty("menu", out var menu) || menu.GetBoolean(), NameRequired = Bool(e, "nameRequired"),
                    FormTags = Bool(e, "formTags"),
                    List = e.GetProperty("list").EnumerateArray().Select(x => x.GetString()).ToList(),
                    Sort = e.GetProperty("sort").EnumerateArray().Select(x => x.GetString()).ToList(),
                    Actions = Pairs(e, "actions") ?? new List<KeyValuePair<string, string>>(),
                    Buttons = e.TryGetProperty("buttons", out var buttons) ? buttons.GetRawText() : null,
                    Views = e.GetProperty("views").EnumerateArray().Select(v => new ViewDef
                    {
                        Id = Str(v, "id"), Name = Str(v, "name"), Field = Str(v, "field"), Value = Str(v, "value"), And = Str(v, "and"),
                        Default = v.TryGetProperty("default", out var d) && d.GetBoolean()
                    }).ToList(),
                    Fields = e.GetProperty("fields").EnumerateArray().Select(f => new FieldDef
                    {
                        Id = Str(f, "id"), Label = Str(f, "label"), Type = Str(f, "type"), Section = Str(f, "section"), Object = Str(f, "object"), Default = Str(f, "default"), Bl = Str(f, "bl"),
                        Required = Bool(f, "required"), Title = Bool(f, "title"), Header = Bool(f, "header"), Hidden = Bool(f, "hidden"), RelatedTo = Bool(f, "relatedTo"),
                        Options = Pairs(f, "options"), When = Pairs(f, "when")?.First(), Min = Dec(f, "min"), Max = Dec(f, "max"),
                        Part = Str(f, "part")
                    }).ToList()
                };
                foreach (var rec in e.GetProperty("records").EnumerateArray())
                {
                    var r = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { ["ID"] = rec.GetProperty("ID").GetInt64() };
                    foreach (var p in rec.EnumerateObject())
                        if (def.Field(p.Name) is FieldDef f)
                            r[f.Id] = Parse(f, p.Value);
                        else if (p.Name == "TAGS")
                            r["#TAGS"] = p.Value.EnumerateArray().Select(x => x.GetString()).ToList();
                        else if (p.Name == "EVENTS") // a sent email's tracking: when it was opened, the links clicked, delivery errors
                            r["#EVENTS"] = p.Value.EnumerateObject().ToDictionary(k => k.Name, k => k.Value.EnumerateArray().Select(x => new EmailEvent
                            {
                                EVENT_TIME_STAMP = SeedDate(Str(x, "EVENT_TIME_STAMP")), LOCATION = Str(x, "LOCATION"), BROWSER_OS = Str(x, "BROWSER_OS"), URL = Str(x, "URL"), ERROR = Str(x, "ERROR")
                            }).ToList());
                    Set(def, r, null);
                    def.Records.Add(r);
                }
                def.NextId = def.Records.Select(x => (long)x["ID"]).DefaultIfEmpty(0).Max() + 1;
                s.Objects[def.Name] = def;
            }
            if (root.TryGetProperty("links", out var links))
                foreach (var l in links.EnumerateArray())
                    s.Links.Add(new LinkDef
                    {
                        Id = s.NextLinkId++, ParentType = Str(l, "parent"), ParentId = l.GetProperty("parentId").GetInt64(),
                        ChildType = Str(l, "child"), ChildId = l.GetProperty("childId").GetInt64(), Role = Str(l, "role"), Details = Str(l, "details")
                    });
            if (root.GetProperty("instance").TryGetProperty("recordLimit", out var limit)) s.RecordLimit = limit.GetInt32();
            if (root.GetProperty("instance").TryGetProperty("importBatch", out var batch)) s.ImportBatch = batch.GetInt32();
            if (root.GetProperty("instance").TryGetProperty("referralDiscount", out var discount)) s.ReferralDiscount = discount.GetDecimal();
            if (root.GetProperty("instance").TryGetProperty("referralCreditThreshold", out var threshold)) s.ReferralCreditThreshold = threshold.GetDecimal();
            if (root.GetProperty("instance").TryGetProperty("referralCreditAmount", out var credit)) s.ReferralCreditAmount = credit.GetDecimal();
            s.MinimumAppVersion = root.GetProperty("instance").GetProperty("minimumAppVersion").GetInt64();
            if (root.TryGetProperty("apps", out var apps))
                foreach (var a in apps.EnumerateArray())
                    s.Apps.Add((new AppMetadata { ID = a.GetProperty("id").GetInt64().ToString(), CUSTOM_APP_ID = a.GetProperty("id").GetInt64(), LABEL = Str(a, "label"), HEX_COLOR = Str(a, "color"), ICON = Str(a, "icon") },
                        a.GetProperty("objects").EnumerateArray().Select(x => x.GetString()).ToList()));
            if (root.TryGetProperty("emailTemplates", out var templates))
                s.EmailTemplates = Newtonsoft.Json.JsonConvert.DeserializeObject<List<EmailTemplate>>(templates.GetRawText());
            if (s.Reference.TryGetValue("Milestones", out var ms))
                s.Milestones = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Milestone>>(ms.Value);
            s.NextMilestoneId = s.Milestones.Select(m => m.MILESTONE_ID).DefaultIfEmpty(0).Max() + 1;
            // Files held on records: the bytes go to an upload slot; URL is the path of its link (the host is put in front at start).
            if (root.TryGetProperty("files", out var files))
                foreach (var f in files.EnumerateArray())
                {
                    var data = System.Text.Encoding.UTF8.GetBytes(Str(f, "text"));
                    var key = $"{Guid.NewGuid():N}/{Str(f, "name")}";
                    var token = Guid.NewGuid();
                    s.Uploads[key] = (token, Str(f, "contentType"), data);
                    var owner = s.UserById(f.GetProperty("owner").GetInt64());
                    s.Files.Add(new FileAttachment
                    {
                        FILE_ID = s.Files.Count + 1, FILE_NAME = Str(f, "name"), CONTENT_TYPE = Str(f, "contentType"), FILE_SIZE = data.Length, DESCRIPTION = Str(f, "description"),
                        OWNER_USER_ID = owner.Id, AUTHOR = owner.Name, DATE_CREATED_UTC = DateTime.Parse(Str(f, "date"), CultureInfo.InvariantCulture), CAN_EDIT = true, CAN_DELETE = true,
                        RECORD_TYPE = Str(f, "object"), RECORD_ID = f.GetProperty("recordId").GetInt64(), URL = $"/uploads/{key}?token={token}"
                    });
                    s.Files[^1].DATE_UPDATED_UTC = s.Files[^1].DATE_CREATED_UTC;
                }
            if (root.TryGetProperty("notifications", out var notes))
                foreach (var n in notes.EnumerateArray())
                {
                    var when = SeedDate(Str(n, "date"));
                    s.Notify(n.GetProperty("user").GetInt64(), Str(n, "type"), Str(n, "subject"), n.GetProperty("subjectId").GetInt64(), Str(n, "message"), when);
                }
            if (root.TryGetProperty("ticketComments", out var comments))
                foreach (var c in comments.EnumerateArray())
                {
                    var comment = s.TicketComment(c.TryGetProperty("user", out var u) ? s.UserById(u.GetInt64()) : null, c.TryGetProperty("contact", out var ct) ? ct.GetInt64() : (long?)null, Str(c, "body"), Bool(c, "public"),
                        SeedDate(Str(c, "date")));
                    comment.RECORD_ID = c.GetProperty("id").GetInt64();
                    s.TicketComments.Add((c.GetProperty("ticket").GetInt64(), comment));
                }
            s.NextTicketCommentId = s.TicketComments.Select(c => c.Comment.RECORD_ID).DefaultIfEmpty(0).Max() + 1;
            if (root.TryGetProperty("ticketCsat", out var csat))
                foreach (var c in csat.EnumerateArray())
                {
                    var ticket = s.Find(s.Obj("TICKET"), c.GetProperty("ticket").GetInt64());
                    var contact = Get(ticket, "CONTACT_ID") as long? ?? 0;
                    s.Csat[(long)ticket["ID"]] = new TicketCsat
                    {
                        COMMENT = Str(c, "comment"), REQUESTER_CONTACT_ID = contact, REQUESTER_CONTACT_NAME = s.Display(s.Obj("TICKET").Field("CONTACT_ID"), contact), BADGE_VALUE = Str(c, "rating"),
                        BADGE_COLOR = Str(c, "rating") == "Good" ? "#4CAF50" : "#F44336", DATE_CREATED_UTC = SeedDate(Str(c, "date"))
                    };
                }
            if (root.TryGetProperty("macros", out var macros))
                foreach (var m in macros.EnumerateArray())
                    s.Macros.Add((new SupportMacro { MACRO_ID = m.GetProperty("id").GetInt64(), NAME = Str(m, "name"), DESCRIPTION = Str(m, "description"), CATEGORY_NAME = Str(m, "category"), SORT_ORDER = m.GetProperty("order").GetInt32() },
                        new MacroFields { STATUS = Str(m, "status"), PUBLIC_COMMENT = Str(m, "public"), PRIVATE_COMMENT = Str(m, "private") }));
            return s;
        }

        /// <summary>A ticket comment written by an agent (a user) or by the requester (a contact).</summary>
        public TicketCommentDetail TicketComment(UserAccount agent, long? contact, string body, bool isPublic, DateTime? when = null)
        {
            var contacts = Obj("CONTACT");
            var rec = contact is long id ? Find(contacts, id) : null;
            return new TicketCommentDetail
            {
                RECORD_ID = NextTicketCommentId++, DATE_CREATED_UTC = when ?? DateTime.UtcNow, AUTHOR_CONTACT_ID = contact ?? agent?.ContactId, AUTHOR_IS_AGENT = agent != null,
                AUTHOR_CONTACT_NAME = agent?.Name ?? (rec == null ? null : RecordName(contacts, rec)), BODY_HTML = body, PUBLIC_COMMENT = isPublic,
                CHANNEL_ICON_NAME = "email", CHANNEL_ICON_TITLE = "Email", FILE_ATTACHMENTS = new List<RelatedFileAttachment>()
            };
        }

        public void Notify(long user, string type, string subjectType, long subjectId, string message, DateTime? when = null, DateTime? updated = null)
        {
            var at = when ?? DateTime.UtcNow;
            Notifications.Add((user, new Notification
            {
                NOTIFICATION_ID = Notifications.Count + 1, TYPE = type, MESSAGE = message, SUBJECT_TYPE = subjectType, SUBJECT_ID = subjectId, DATE_CREATED_UTC = at, DATE_UPDATED_UTC = updated ?? at
            }));
        }

        /// <summary>
        /// Tells the owner of a record that someone else assigned it to them, or changed it, and its followers that
        /// it changed: in the types the app's schedulers take (TaskAssigned, LeadAssigned, OpportunityAssigned,
        /// ProjectAssigned, else RECORD_UPDATED) with their payload, the user who did it.
        /// </summary>
        public void NotifyOwner(ObjectDef o, Dictionary<string, object> r, UserAccount by, bool assigned)
        {
            var owner = Get(r, "OWNER_USER_ID") as long? ?? 0;
            var payload = $"{{\"USER_ID\":{by.Id}}}";
            foreach (var f in Follows.Where(f => f.Type == o.Name && f.RecordId == (long)r["ID"] && f.User != by.Id && f.User != owner).Select(f => f.User).Distinct().ToList())
                Notify(f, "RECORD_UPDATED", o.Name, (long)r["ID"], payload);
            if (owner == 0 || owner == by.Id) return;
            var type = o.Label + "Assigned";
            Notify(owner, assigned && Enum.GetNames(typeof(NorvoNo.Notifications.NotificationType)).Contains(type) ? type : "RECORD_UPDATED", o.Name, (long)r["ID"], payload);
        }

        /// <summary>
        /// The reminders set on a user's open tasks become notifications (once per reminder time) ahead of time: the
        /// app presents each at its task's reminder time, by an alarm while that lies ahead.
        /// </summary>
        public void DueReminders(UserAccount me)
        {
            if (!(Obj("TASK") is ObjectDef tasks)) return;
            foreach (var r in tasks.Records.Where(r => Get(r, "OWNER_USER_ID") is long u && u == me.Id && Get(r, "COMPLETED") as bool? != true))
                if (Get(r, "REMINDER_DATE_UTC") is DateTime due && reminded.Add(((long)r["ID"], due)))
                    Notify(me.Id, "Reminder", tasks.Name, (long)r["ID"], $"Reminder: {RecordName(tasks, r)}");
        }

        static string Str(JsonElement e, string name) => e.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;
        static bool Bool(JsonElement e, string name) => e.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.True;
        static decimal? Dec(JsonElement e, string name) => e.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetDecimal() : null;
        static List<KeyValuePair<string, string>> Pairs(JsonElement e, string name) =>
            e.TryGetProperty(name, out var v) ? v.EnumerateObject().Select(x => new KeyValuePair<string, string>(x.Name, x.Value.GetString())).ToList() : null;

        static object Parse(FieldDef f, JsonElement v)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            switch (f.Type)
            {
                case "number": case "rating": return v.GetDecimal();
                case "bool": return v.GetBoolean();
                case "lookup": case "user": case "image": return v.GetInt64();
                case "date": case "datetime": return SeedDate(v.GetString());
                case "multiselect": return v.EnumerateArray().Select(x => x.GetString()).ToList();
                default: return v.GetString();
            }
        }

        /// <summary>When the server started: the seed's relative dates count from it.</summary>
        public static readonly DateTime Started = DateTime.UtcNow;

        /// <summary>
        /// A date of the seed: "today+2" or "today-3T08:12" (days from the day the server started, at a time of
        /// day, UTC), "now-00:40" (a time span before or after the moment it started), else the date as written.
        /// </summary>
        static DateTime SeedDate(string s)
        {
            if (s.StartsWith("today", StringComparison.Ordinal))
            {
                var p = s.Substring(5).Split('T');
                return Started.Date.AddDays(p[0].Length == 0 ? 0 : int.Parse(p[0], CultureInfo.InvariantCulture)) + (p.Length > 1 ? TimeSpan.Parse(p[1], CultureInfo.InvariantCulture) : TimeSpan.Zero);
            }
            if (s.StartsWith("now", StringComparison.Ordinal))
                return Started + (s[3] == '-' ? -1 : 1) * TimeSpan.Parse(s.Substring(4), CultureInfo.InvariantCulture);
            return DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        /// <summary>An opportunity without a pipeline gets the default one (the first for opportunities), and without a stage its pipeline's first stage, as the CRM does.</summary>
        public void DefaultPipeline(ObjectDef o, Dictionary<string, object> r)
        {
            if (o.Name != "OPPORTUNITY" || !Reference.TryGetValue("Pipelines", out var pipelines) || !Reference.TryGetValue("PipelineStages", out var stages)) return;
            r["PIPELINE_ID"] = Get(r, "PIPELINE_ID") ?? Newtonsoft.Json.JsonConvert.DeserializeObject<List<Pipeline>>(pipelines.Value).Where(p => p.FOR_OPPORTUNITIES).Select(p => (object)p.PIPELINE_ID).FirstOrDefault();
            r["STAGE_ID"] = Get(r, "STAGE_ID") ?? Newtonsoft.Json.JsonConvert.DeserializeObject<List<PipelineStage>>(stages.Value)
                .Where(x => x.PIPELINE_ID == (Get(r, "PIPELINE_ID") as long? ?? 0)).OrderBy(x => x.STAGE_ORDER).Select(x => (object)x.STAGE_ID).FirstOrDefault();
        }

        public ObjectDef Obj(string name) => name != null && Objects.TryGetValue(name, out var o) ? o : null;
        public ObjectDef ByResource(string resource) => Objects.Values.FirstOrDefault(o => string.Equals(o.Resource, resource, StringComparison.OrdinalIgnoreCase));
        public UserAccount UserByKey(Guid key) => Users.FirstOrDefault(u => u.ApiKey == key && key != Guid.Empty);
        public UserAccount UserById(long id) => Users.FirstOrDefault(u => u.Id == id);
        public string TeamName(long? id) => Teams.FirstOrDefault(t => t.Key == id).Value;
        public Dictionary<string, object> Find(ObjectDef o, long id) => o.Records.FirstOrDefault(r => (long)r["ID"] == id);

        /// <summary>The records of type other linked to a record, from either end of the link, with the link.</summary>
        public List<(LinkDef Link, Dictionary<string, object> Rec)> Linked(ObjectDef o, long id, ObjectDef other) => Links
            .Select(l => l.ParentType == o.Name && l.ParentId == id && l.ChildType == other.Name ? (l, Find(other, l.ChildId))
                : l.ChildType == o.Name && l.ChildId == id && l.ParentType == other.Name ? (l, Find(other, l.ParentId)) : (l, null))
            .Where(x => x.Item2 != null).ToList();

        /// <summary>Moves records to the recycle bin; returns how many there were.</summary>
        public int Remove(ObjectDef o, IEnumerable<long> ids, UserAccount by)
        {
            var gone = o.Records.Where(r => ids.Contains((long)r["ID"])).ToList();
            foreach (var r in gone)
            {
                o.Records.Remove(r);
                Bin.Add(new BinItem { Obj = o, Rec = r, By = by.Id, At = DateTime.UtcNow });
            }
            return gone.Count;
        }

        public LinkDef Link(ObjectDef parent, long pid, ObjectDef child, long cid, string role = null, string details = null)
        {
            var l = new LinkDef { Id = NextLinkId++, ParentType = parent.Name, ParentId = pid, ChildType = child.Name, ChildId = cid, Role = role, Details = details };
            Links.Add(l);
            return l;
        }

        public static object Get(Dictionary<string, object> r, string id) => r != null && r.TryGetValue(id, out var v) ? v : null;

        public string RecordName(ObjectDef o, Dictionary<string, object> r)
        {
            if (o.PersonName)
                return string.Join(" ", new[] { "SALUTATION", "FIRST_NAME", "LAST_NAME" }.Select(x => Get(r, x) as string).Where(x => !string.IsNullOrEmpty(x)));
            var title = o.Fields.FirstOrDefault(f => f.Title) ?? o.Fields.First();
            return Display(title, Get(r, title.Id));
        }

        /// <summary>The text a user sees for a value: names for lookups, labels for options.</summary>
        public string Display(FieldDef f, object v)
        {
            switch (v)
            {
                case null: return null;
                case DateTime d: return f.Type == "date" ? d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : d.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                case decimal n: return n.ToString(CultureInfo.InvariantCulture);
                case bool b: return b ? "Yes" : "No";
                case long id when f.Type == "user": return UserById(id)?.Name;
                case long id when f.Type == "lookup" && f.Object == "Milestone": return Milestones.FirstOrDefault(m => m.MILESTONE_ID == id)?.TITLE;
                case long id when f.Type == "lookup" && Obj(f.Object) == null: return ReferenceName(f.Object, id);
                case long id when f.Type == "lookup": var t = Obj(f.Object); var rec = t == null ? null : Find(t, id); return rec == null ? null : RecordName(t, rec);
                case long id when f.Type == "image": return FieldImages.GetValueOrDefault(id);
                case string s when f.Options != null: return f.Options.FirstOrDefault(x => x.Key == s).Value ?? s;
                case List<string> chosen: return string.Join(", ", chosen.Select(x => f.Options?.FirstOrDefault(o => o.Key == x).Value ?? x));
                case List<DateToRemember> dates: return string.Join(", ", dates.Select(x => $"{x.OCCASION_NAME} {x.OCCASION_DATE:yyyy-MM-dd}"));
                case string s when f.Type == "ccbcc": return string.Join(", ", Newtonsoft.Json.JsonConvert.DeserializeObject<List<EmailRecipient>>(s).Select(x => x.ToString()));
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>The name of a reference list item (e.g. a lead status) by its type and id (its first field): its label, else its first text.</summary>
        string ReferenceName(string type, long id)
        {
            var list = Reference.Values.FirstOrDefault(r => r.Key == type).Value;
            var item = list == null ? null : Newtonsoft.Json.Linq.JArray.Parse(list).OfType<Newtonsoft.Json.Linq.JObject>()
                .FirstOrDefault(x => x.Properties().First().Value.Type == Newtonsoft.Json.Linq.JTokenType.Integer && (long)x.Properties().First().Value == id);
            return (string)item?["LABEL"] ?? item?.Properties().Select(p => p.Value).FirstOrDefault(v => v.Type == Newtonsoft.Json.Linq.JTokenType.String)?.ToString();
        }

        public bool Matches(ObjectDef o, Dictionary<string, object> r, string query)
        {
            if (string.IsNullOrWhiteSpace(query)) return true;
            return (RecordName(o, r) ?? "").Contains(query.Trim(), StringComparison.OrdinalIgnoreCase)
                || o.Fields.Where(f => f.Type != "name").Any(f => (Display(f, Get(r, f.Id)) ?? "").Contains(query.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        bool InView(ObjectDef o, Dictionary<string, object> r, string viewId, UserAccount me)
        {
            // A tag filter: "TAGS" and the tags joined with "||" ("none": no tags); a record with any of them is in it.
            if (viewId != null && viewId.StartsWith("TAGS", StringComparison.Ordinal))
                return viewId.Substring(4).Split("||", StringSplitOptions.RemoveEmptyEntries).Any(t => t == "none" ? o.Tags(r).Count == 0 : o.Tags(r).Contains(t, StringComparer.OrdinalIgnoreCase));
            var view = o.Views.FirstOrDefault(v => string.Equals(v.Id, viewId, StringComparison.OrdinalIgnoreCase));
            if (view?.And != null && !InView(o, r, view.And, me)) return false;
            if (view?.Field == null) return true;
            var value = Get(r, view.Field);
            if (view.Value == "@me") return value is long id && id == me.Id;
            var text = value is bool b ? (b ? "true" : "false") : Convert.ToString(value, CultureInfo.InvariantCulture) ?? (o.Field(view.Field)?.Type == "bool" ? "false" : "");
            return string.Equals(text, view.Value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// May the user see the record: its owner always; others as its VISIBLE_TO says: EVERYONE (or not set), OWNER (no one
        /// else), TEAM (the members of VISIBLE_TEAM_ID) or INDIVIDUALS (the users in VISIBLE_USER_IDS). No user: the server itself.
        /// </summary>
        public bool Visible(Dictionary<string, object> r, UserAccount me)
        {
            if (me == null || Get(r, "OWNER_USER_ID") is long owner && owner == me.Id) return true;
            switch (Get(r, "VISIBLE_TO") as string)
            {
                case "OWNER": return false;
                case "TEAM": return TeamMembers.TryGetValue(Get(r, "VISIBLE_TEAM_ID") as long? ?? 0, out var members) && members.Contains(me.Id);
                case "INDIVIDUALS": return Ids(Get(r, "VISIBLE_USER_IDS") as string).Contains(me.Id);
                default: return true;
            }
        }

        /// <summary>Ids written as the app writes them, comma-separated ("1,2").</summary>
        public static List<long> Ids(string text) => (text ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(x => long.TryParse(x.Trim(), out var id) ? id : 0).Where(id => id > 0).ToList();

        /// <summary>A visibility that needs a choice that is missing, with the app's own message for it (its PermissionsViewModel.Validate).</summary>
        public List<ValidationResult> VisibilityErrors(Dictionary<string, object> r)
        {
            var errors = new List<ValidationResult>();
            if (Get(r, "VISIBLE_TO") as string == "TEAM" && TeamName(Get(r, "VISIBLE_TEAM_ID") as long?) == null)
                errors.Add(new ValidationResult { MESSAGE = "Choose the team that can see this record." });
            if (Get(r, "VISIBLE_TO") as string == "INDIVIDUALS" && Ids(Get(r, "VISIBLE_USER_IDS") as string).Count == 0)
                errors.Add(new ValidationResult { MESSAGE = "Choose the people who can see this record." });
            return errors;
        }

        /// <summary>Sort key of a field: the raw value for numbers, dates and flags, the shown text otherwise.</summary>
        object SortKey(ObjectDef o, Dictionary<string, object> r, string fieldId)
        {
            var f = o.Field(fieldId);
            if (f == null) return RecordName(o, r)?.ToUpperInvariant();
            var v = Get(r, f.Id);
            return v is decimal || v is DateTime || v is bool ? v : Display(f, v)?.ToUpperInvariant();
        }

        static int CompareKeys(object a, object b) => a == null ? (b == null ? 0 : 1) : b == null ? -1 : Comparer<object>.Default.Compare(a, b);

        public List<Dictionary<string, object>> Query(ObjectDef o, UserAccount me, string viewId, string query, string sortField, bool sortDesc, string groupField, bool groupDesc)
        {
            var rows = o.Records.Where(r => InView(o, r, viewId, me) && Matches(o, r, query) && Visible(r, me)).ToList();
            Comparison<Dictionary<string, object>> bySort = (a, b) =>
            {
                var c = CompareKeys(SortKey(o, a, sortField), SortKey(o, b, sortField));
                return sortDesc ? -c : c;
            };
            Comparison<Dictionary<string, object>> cmp = bySort;
            if (!string.IsNullOrEmpty(groupField))
                cmp = (a, b) =>
                {
                    var c = CompareKeys(SortKey(o, a, groupField), SortKey(o, b, groupField));
                    return c != 0 ? (groupDesc ? -c : c) : bySort(a, b);
                };
            var indexed = rows.Select((r, i) => (r, i)).ToList();
            indexed.Sort((x, y) => { var c = cmp(x.r, y.r); return c != 0 ? c : x.i.CompareTo(y.i); });
            return indexed.Select(x => x.r).ToList();
        }

        /// <summary>
        /// Applies the client's edit fields to a copy of the record and checks required fields; the
        /// record is only changed when nothing is missing.
        /// </summary>
        public List<ValidationResult> Apply(ObjectDef o, Dictionary<string, object> target, List<EditField> fields, UserAccount by = null)
        {
            var r = new Dictionary<string, object>(target, StringComparer.OrdinalIgnoreCase);
            Set(o, r, fields);
            var errors = o.Fields.Where(f => f.Required && IsEmpty(Get(r, f.Id)))
                .Select(f => new ValidationResult { FIELD_NAME = f.Id, MESSAGE = $"{f.Label} is required." }).ToList();
            if (o.NameRequired && IsEmpty(Get(r, "FIRST_NAME")) && IsEmpty(Get(r, "LAST_NAME")))
                errors.Add(new ValidationResult { FIELD_NAME = "FULL_NAME", MESSAGE = "Name is required." });
            foreach (var f in o.Fields.Where(x => (Get(r, x.Id) as List<DateToRemember>)?.Any(d => string.IsNullOrWhiteSpace(d.OCCASION_NAME)) == true))
                errors.Add(new ValidationResult { FIELD_NAME = f.Id, MESSAGE = "Occasion name is required." }); // each date to remember needs its name
            errors.AddRange(OutOfRange(o, r));
            errors.AddRange(VisibilityErrors(r));
            if (errors.Count > 0) return errors;
            // What a user changed goes into the record's history (audit log).
            var changes = o.Fields.Where(f => Display(f, Get(target, f.Id)) != Display(f, Get(r, f.Id))).Select(f => (f, Get(target, f.Id), Get(r, f.Id))).ToList();
            if (by != null && changes.Count > 0)
                Audit.Add(new AuditEntry { Id = Audit.Count + 1, Type = o.Name, RecordId = (long)r["ID"], User = by.Id, At = DateTime.UtcNow, Operation = o.Records.Contains(target) ? "Update" : "Create", Changes = changes });
            foreach (var p in r) target[p.Key] = p.Value;
            return errors;
        }

        public static void Set(ObjectDef o, Dictionary<string, object> r, IEnumerable<EditField> fields)
        {
            foreach (var ef in fields ?? Enumerable.Empty<EditField>())
            {
                if (string.Equals(ef.FIELD_ID, "TAGS", StringComparison.OrdinalIgnoreCase)) // a form's tags item: a new list, so that a refused edit leaves the record's tags as they were
                    r["#TAGS"] = Texts(ef.STRING_VALUES);
                var f = o.Field(ef.FIELD_ID);
                if (f == null && o.PersonName && string.Equals(ef.FIELD_ID, "SALUTATION", StringComparison.OrdinalIgnoreCase))
                    f = new FieldDef { Id = "SALUTATION", Type = "name" };
                if (f != null && f.When == null)
                    r[f.Id] = Value(f, ef);
                else if (f == null && o.Secured)
                    SetVisibility(r, ef);
                else if (f == null && o.Name == "TASK")
                    SetAssignment(o, r, ef);
            }
            foreach (var f in o.Fields.Where(x => x.When != null))
                r[f.Id] = string.Equals(Get(r, f.When.Value.Key) as string, f.When.Value.Value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A contact's dates to remember as saved: a new one (no id) takes the next id of the record's dates; none is null.</summary>
        static List<DateToRemember> Dates(List<DateToRemember> dates)
        {
            if (dates == null || dates.Count == 0) return null;
            var next = dates.Max(d => d.DATE_ID ?? 0) + 1;
            return dates.Select(d => new DateToRemember
            {
                DATE_ID = d.DATE_ID > 0 ? d.DATE_ID : next++, OCCASION_NAME = d.OCCASION_NAME?.Trim(), REPEAT_YEARLY = d.REPEAT_YEARLY, CREATE_TASK_YEARLY = d.CREATE_TASK_YEARLY,
                OCCASION_DATE = d.OCCASION_DATE.HasValue ? DateTime.SpecifyKind(d.OCCASION_DATE.Value.Date, DateTimeKind.Utc) : (DateTime?)null
            }).ToList();
        }

        /// <summary>A rating outside its field's range.</summary>
        static IEnumerable<ValidationResult> OutOfRange(ObjectDef o, Dictionary<string, object> r) => o.Fields.Where(f => f.Type == "rating" && Get(r, f.Id) is decimal d && (d < (f.Min ?? 0) || d > (f.Max ?? 5)))
            .Select(f => new ValidationResult { FIELD_NAME = f.Id, MESSAGE = $"{f.Label} must be between {f.Min ?? 0} and {f.Max ?? 5}." });

        /// <summary>The visibility as the app's SIMPLE_PERMISSIONS item saves it: VISIBLE_TO, the team's id as a number, the users' ids as text.</summary>
        static void SetVisibility(Dictionary<string, object> r, EditField ef)
        {
            switch (ef.FIELD_ID?.ToUpperInvariant())
            {
                case "VISIBLE_TO": r["VISIBLE_TO"] = string.IsNullOrWhiteSpace(ef.STRING_VALUE) ? null : ef.STRING_VALUE.Trim().ToUpperInvariant(); break;
                case "VISIBLE_TEAM_ID": r["VISIBLE_TEAM_ID"] = ef.DECIMAL_VALUE is decimal team && team > 0 ? (long)team : null; break;
                case "VISIBLE_USER_IDS": r["VISIBLE_USER_IDS"] = Ids(ef.STRING_VALUE).Count == 0 ? null : string.Join(",", Ids(ef.STRING_VALUE)); break;
            }
        }

        /// <summary>
        /// A task's assignment as the app's ASSIGNMENT item saves it: RESPONSIBLE_USER_ID is the task's owner field, ASSIGNED_TEAM_ID
        /// the team it is given to (shared by its members, or copied to each of them on saving), OWNER_VISIBLE kept as sent.
        /// </summary>
        static void SetAssignment(ObjectDef o, Dictionary<string, object> r, EditField ef)
        {
            switch (ef.FIELD_ID?.ToUpperInvariant())
            {
                case "RESPONSIBLE_USER_ID": r["OWNER_USER_ID"] = Value(o.Field("OWNER_USER_ID"), ef); break;
                case "ASSIGNED_TEAM_ID": r["ASSIGNED_TEAM_ID"] = Value(new FieldDef { Type = "lookup" }, ef); break;
                case "OWNER_VISIBLE": r["OWNER_VISIBLE"] = ef.BOOLEAN_VALUE ?? false; break;
            }
        }

        /// <summary>Texts typed as a list (tags, domains): trimmed, none empty, each once whatever its case; a new list.</summary>
        static List<string> Texts(List<string> values) => (values ?? new List<string>()).Select(x => x?.Trim()).Where(x => !string.IsNullOrEmpty(x)).Distinct(StringComparer.OrdinalIgnoreCase).ToList();

        static bool IsEmpty(object v) => v == null || v is string s && string.IsNullOrWhiteSpace(s);

        static object Value(FieldDef f, EditField ef)
        {
            var text = string.IsNullOrWhiteSpace(ef.STRING_VALUE) ? null : ef.STRING_VALUE.Trim();
            switch (f.Type)
            {
                case "number": case "rating":
                    return ef.DECIMAL_VALUE ?? (decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var n) ? n : (decimal?)null);
                case "bool":
                    return ef.BOOLEAN_VALUE ?? (bool.TryParse(text, out var b) ? b : (bool?)null);
                case "date": case "datetime":
                    return ef.DATE_VALUE.HasValue ? DateTime.SpecifyKind(ef.DATE_VALUE.Value, DateTimeKind.Utc) : (DateTime?)null;
                case "multiselect": // the chosen options; none chosen is no value
                    var chosen = ef.STRING_VALUES?.Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
                    return chosen?.Count > 0 ? chosen : null;
                case "lookup": case "user": case "image":
                    var id = ef.DECIMAL_VALUE.HasValue ? (long)ef.DECIMAL_VALUE.Value : long.TryParse(text, out var l) ? l : 0;
                    return id == 0 ? null : (object)id;
                case "dates":
                    return Dates(ef.DATE_TO_REMEMBER_VALUES);
                case "domains":
                    var domains = Texts(ef.STRING_VALUES);
                    return domains.Count == 0 ? null : domains;
                case "ccbcc": // the app's EmailRecipient list in JSON; none is no value
                    var json = ef.JSON_VALUE ?? text;
                    return (Newtonsoft.Json.JsonConvert.DeserializeObject<List<EmailRecipient>>(json ?? "[]")?.Count ?? 0) == 0 ? null : json;
                default:
                    return text;
            }
        }
    }
}

/*
 * Runs the home-screen task widget. OnUpdate builds one RemoteViews per widget instance: it binds
 * the list to AlrivanWidgetService through an intent that carries the widget id, and wires the
 * task button, the refresh button and a row-click template to PendingIntents. A refresh tap comes
 * back to this receiver as an ACTION_REFRESH_CLICK broadcast. The private OnUpdate overload then
 * requests a sync, invalidates the list data and rebuilds every instance. OnEnabled posts a
 * widget-installed analytics event once, guarded by a stored setting.
 */
using System;
using Android.App;
using Android.Content;
using Android.Appwidget;
using Android.Widget;
using NorvoNo.Reference;
using NorvoNo.ViewModels;
using Android.Net;
using Android.Runtime;
using NorvoNo.Shared.Droid;
using Debug = System.Diagnostics.Debug;


namespace NorvoNo.App.Crm.Droid
{
    [BroadcastReceiver(Label = "Alrivan Widget", Exported = false)]
    [IntentFilter(new[] { "android.appwidget.action.APPWIDGET_UPDATE" })]
    [MetaData("android.appwidget.provider", Resource = "@xml/alrivan_widget_provider")]
    public class AlrivanWidgetProvider : AppWidgetProvider
    {
        public const string TASK_ID_KEY = "ly.insight.TASK_ID";

        // Custom action that the refresh button broadcasts back to this provider; OnReceive
        // matches on this exact string.
        private const string ACTION_REFRESH_CLICK = "ly.insight.widget.UPDATE";

        // Static, so every provider instance in the process shares one lock around the
        // check-then-post of the install event.
        private static object analyticsLocker = new object();

        public override void OnEnabled(Context context)
        {
            base.OnEnabled(context);

            // Registers services first, because ServiceContainer.Resolve on the next line needs
            // them.
            ServiceRegistration.Initialize(context);

            var settings = ServiceContainer.Resolve<ISettingsRepository>();
            // Double-checked flag: the outer read skips the lock once the flag is set, and the
            // inner re-read stops two concurrent calls from both posting the event. Any non-empty
            // value counts as installed.
            if (string.IsNullOrEmpty(settings.Get("Widget_Installed")))
            {
                lock (analyticsLocker)
                {
                    if (string.IsNullOrEmpty(settings.Get("Widget_Installed")))
                    {
                        AlrivanServices.UserAnalytics.PostAction(UserAction.WidgetInstalled);
                        settings.Put("Widget_Installed", "true");
                        // Save follows Put so the flag is committed; once it is set, later
                        // OnEnabled calls skip the analytics post.
                        settings.Save();
                    }
                }
            }
        }

        public override void OnRestored(Context context, int[] oldWidgetIds, int[] newWidgetIds)
        {
            base.OnRestored(context, oldWidgetIds, newWidgetIds);
            // Restored widgets reach this receiver too, so services are registered here as well.
            ServiceRegistration.Initialize(context);
        }

        // Finds every instance of this provider and marks their widgetList collection as changed.
        // The launcher then calls the factory's OnDataSetChanged and re-reads rows. The factory
        // also calls this when a task screen reloads.
        public static void UpdateTaskWidget(Context context)
        {
            AppWidgetManager appWidgetManager = AppWidgetManager.GetInstance(context);
            int[]? appWidgetIds = appWidgetManager.GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(typeof(AlrivanWidgetProvider))));
            appWidgetManager.NotifyAppWidgetViewDataChanged(appWidgetIds, Resource.Id.widgetList);
        }

        public override void OnUpdate(Context context, AppWidgetManager appWidgetManager, int[] appWidgetIds)
        {
            for (int i = 0; i < appWidgetIds.Length; i++)
            {
                Intent intent = new Intent(context, typeof(AlrivanWidgetService));
                // Add the app widget ID to the intent extras.
                intent.PutExtra(AppWidgetManager.ExtraAppwidgetId, appWidgetIds[i]);

                // Putting the intent's own URI form into its data embeds the widget-id extra, so
                // intents for different widget ids no longer compare equal and each instance gets
                // its own factory.
                intent.SetData(global::Android.Net.Uri.Parse(intent.ToUri(IntentUriType.Scheme)));
                RemoteViews widget = new RemoteViews(context.PackageName, Resource.Layout.widget_layout);
                widget.SetRemoteAdapter(Resource.Id.widgetList, intent);

                // Shown in place of the list whenever the adapter reports zero rows.
                widget.SetEmptyView(Resource.Id.widgetList, Resource.Id.widgetEmptyView);
                // The task button opens MainActivity on the deep link for the task object type,
                // with no id.
                widget.SetOnClickPendingIntent(Resource.Id.widgetTaskButton, BuildButtonIntent(context, Intent.ActionView, DeepLinkResolver.DeepLinkForObject(ObjectType.Task)));
                widget.SetOnClickPendingIntent(Resource.Id.refresh, BuildPendingSelfIntent(context, ACTION_REFRESH_CLICK));

                // A template with no data: each row's fill-in intent (set in GetTaskViewAt)
                // supplies the task link. The Mutable flag in BuildButtonIntent lets that fill-in
                // merge into this template.
                PendingIntent clickIntentTemplate = BuildButtonIntent(context, Intent.ActionView, null);

                widget.SetPendingIntentTemplate(Resource.Id.widgetList, clickIntentTemplate);

                appWidgetManager.UpdateAppWidget(appWidgetIds[i], widget);
            }

            base.OnUpdate(context, appWidgetManager, appWidgetIds);
        }

        public override void OnReceive(Context context, Intent intent)
        {
            base.OnReceive(context, intent);

            // Only the refresh action is handled here; base.OnReceive already dispatches the
            // standard update broadcast to OnUpdate.
            if (intent.Action == ACTION_REFRESH_CLICK)
            {
                OnUpdate(context);
            }
        }

        private PendingIntent BuildButtonIntent(Context context, string action, string url = null)
        {
            Intent intent = new Intent(context, typeof(MainActivity));
            intent.SetAction(action);
            if (url != null)
            {
                intent.SetData(global::Android.Net.Uri.Parse(url));
            }
            return PendingIntent.GetActivity(context, 0, intent, PendingIntentFlags.Mutable);
        }

        // An explicit broadcast to this provider class, so the refresh tap arrives in OnReceive
        // with its action intact.
        private PendingIntent BuildPendingSelfIntent(Context context, string action)
        {
            Intent intent = new Intent(context, typeof(AlrivanWidgetProvider));
            intent.SetAction(action);
            return PendingIntent.GetBroadcast(context, 0, intent, PendingIntentFlags.Mutable);
        }

        // Order matters: Sync sets the static flag so the next factory load schedules a sync.
        // UpdateTaskWidget then invalidates the list data, and the final OnUpdate rebuilds the
        // RemoteViews for all current widget ids.
        private void OnUpdate(Context context)
        {
            // Update data.
            TaskRemoteViewsFactory.Sync();

            // Update widget.
            UpdateTaskWidget(context);

            (AppWidgetManager, int[]) getAllWidgets(System.Type type, Context context)
            {
                AppWidgetManager appWidgetManager = AppWidgetManager.GetInstance(context);
                int[]? appWidgetIds = appWidgetManager.GetAppWidgetIds(new ComponentName(context, Java.Lang.Class.FromType(type)));
                return (appWidgetManager, appWidgetIds);
            }
            var (appWidgetManager, appWidgetIds) = getAllWidgets(typeof(AlrivanWidgetProvider), context);

            // Re-trigger OnUpdate to update widgets with new data.
            OnUpdate(context, appWidgetManager, appWidgetIds);
        }
    }
}

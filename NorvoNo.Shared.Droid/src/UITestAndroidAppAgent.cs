/*
 * Lets the UI-test agent request navigation by handing an object type and id to
 * NavigationRequestReceiver through CoreReceiver's OnReceive.
 */
using static NorvoNo.AlrivanServices;
using NorvoNo.Notifications;
using NorvoNo.Reference;
using NorvoNo.Testing;

namespace NorvoNo.Shared.Droid
{
    public class UITestAndroidAppAgent : UITestAppAgent
    {
        protected override void NavigateTo(ObjectType objectType, long objectId)
        {
            CoreReceiver<NavigationRequestReceiver, NavigationRequestReceiver.Parameters>.OnReceive(new NavigationRequestReceiver.Parameters { ObjectType = objectType, ObjectId = objectId });    
        }
    }
}

/*
 * Declares a content provider that is not exported, is marked syncable and holds no data. OnCreate
 * reports success, and every query, insert, update, delete or type lookup returns null or zero.
 * Preserve keeps the class from being removed by the linker.
 */
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Runtime;

namespace NorvoNo.App.Crm.Droid
{
    [ContentProvider(
        new[] { "com.alrivan.droid.provider" },
        Name = "norvono.glider.StubContentProvider",
        Exported = false, Syncable = true)]
    [Preserve]
    public class StubContentProvider : ContentProvider
    {
        public override bool OnCreate()
        {
            // Returning true reports that the provider loaded successfully.
            return true;
        }

        public override string GetType(Uri uri)
        {
            return null;
        }

        public override ICursor Query(Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            return null;
        }

        public override Uri Insert(Uri uri, ContentValues values)
        {
            return null;
        }

        public override int Delete(Uri uri, string selection, string[] selectionArgs)
        {
            // default for int is 0, meaning no rows affected; Update does the same.
            return default;
        }

        public override int Update(Uri uri, ContentValues values, string selection, string[] selectionArgs)
        {
            return default;
        }
    }
}

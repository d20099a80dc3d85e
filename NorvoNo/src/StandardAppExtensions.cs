/*
 * Maps the CRM and Service standard apps to their metadata, lowercase name and deep-link scheme,
 * prefix and base URL; every method throws NotImplementedException for any other enum value.
 */
using NorvoNo.BL;
using NorvoNo.Reference;
using System;

namespace NorvoNo
{
    public static class StandardAppExtensions
    {
        public static AppMetadata ToAppMetadata(this StandardApp standardApp)
        {
            switch (standardApp)
            {
                case StandardApp.CRM:
                    return Constants.CrmAppMetadata;
                case StandardApp.Service:
                    return Constants.ServiceAppMetadata;
                default:
                    throw new NotImplementedException();
            }
        }

        public static string ToStandardAppString(this StandardApp standardApp)
        {
            switch (standardApp)
            {
                case StandardApp.CRM:
                case StandardApp.Service:
                    // Lowercases the enum name, so CRM gives "crm" and Service gives "service".
                    return standardApp.ToString().ToLowerInvariant();
                default:
                    throw new NotImplementedException();
            }
        }

        public static string ToAlrivanDeepLinksUrlScheme(this StandardApp standardApp)
        {
            switch (standardApp)
            {
                case StandardApp.CRM:
                    return "alrivancrm";
                case StandardApp.Service:
                    return "alrivanservice";
                default:
                    throw new NotImplementedException();
            }
        }

        public static string ToAlrivanDeepLinksUrlPrefix(this StandardApp standardApp)
        {
            switch (standardApp)
            {
                case StandardApp.CRM:
                    // The prefix is the scheme from the method above followed by "://", so the two
                    // must be changed together.
                    return "alrivancrm://";
                case StandardApp.Service:
                    return "alrivanservice://";
                default:
                    throw new NotImplementedException();
            }
        }

        public static string ToAlrivanDeepLinksUrl(this StandardApp standardApp)
        {
            switch (standardApp)
            {
                case StandardApp.CRM:
                    // The base URL is the prefix followed by a host, so scheme, prefix and URL
                    // must all stay consistent for each app.
                    return "alrivancrm://mobileapp.example";
                case StandardApp.Service:
                    return "alrivanservice://mobileapp.example";
                default:
                    throw new NotImplementedException();
            }
        }
    }
}

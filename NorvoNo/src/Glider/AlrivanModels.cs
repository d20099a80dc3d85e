using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using NorvoNo.BL;
using NorvoNo.Reference;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoNo.BL.Contracts;


namespace NorvoNo.Glider
{
    public class EditableAttribute : Attribute
    {
        public EditableAttribute()
        {

        }
    }

    /// <summary>
    /// Resource is the bare resource name. Any default query string goes in Parameters, separately.
    /// </summary>
    public class EndPointAttribute : Attribute
    {
        /// <summary>
        /// A uri string without slashes or parameters.
        /// </summary>
        /// <param name="resource">A Resource ie. Activity</param>
        public EndPointAttribute(string resource)
        {
            Resource = resource;
        }

        public string Resource { get; private set; }

        /// <summary>
        /// This will set a default querystring ie. "?pagesize=100&count_total=true ... etc."
        /// </summary>
        public string Parameters { get; set; }
    }

    /// <summary>
    /// Used for properties that you do not want to be used as part of the diff payload.
    /// </summary>
    public class DiffIgnoreAttribute : Attribute
    {
        public DiffIgnoreAttribute()
        {
        }
    }



}

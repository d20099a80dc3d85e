namespace NorvoNo.BL
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents a signin.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    [Serializable]
    public class Signin
    {
        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password { get; set; }
    }
}
